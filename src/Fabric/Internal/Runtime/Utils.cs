/*
 * Provides a static Log(kit, message) entry point whose body performs no action.
 */
namespace Fabric.Internal.Runtime
{
  public static class Utils
  {
    public static void Log(string kit, string message)
    {
    }
  }
}
