// Stand-in for the Fabric Answers SDK's Android event object (Fabric.Answers.Internal.
// AnswersEventInstanceJavaObject), which src/Fabric/Answers/Internal/AnswersSharedInstanceJavaObject.cs
// takes as a parameter. There is no Java side here: the object carries nothing.
namespace Fabric.Answers.Internal
{
    public class AnswersEventInstanceJavaObject
    {
    }
}
