/*
 * Provides an Answers shared-instance bridge whose constructor and Log call do nothing.
 */
namespace Fabric.Answers.Internal
{
    internal class AnswersSharedInstanceJavaObject
    {
        public AnswersSharedInstanceJavaObject() {}
        
        public void Log(string methodName, AnswersEventInstanceJavaObject eventInstance) {}
    }
}
