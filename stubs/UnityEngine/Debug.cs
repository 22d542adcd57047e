// Stand-in for UnityEngine.Debug: the log prints.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine("log: " + message);
        }
    }
}
