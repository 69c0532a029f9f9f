// Stand-in for Unity's Debug: prints the message and hands it to the log callback.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print("Log: " + message);
            Application.Log(message?.ToString(), "", LogType.Log);
        }

        public static void LogError(object message)
        {
            Engine.Print("Error: " + message);
            Application.Log(message?.ToString(), "", LogType.Error);
        }
    }
}
