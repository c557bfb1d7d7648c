// Stand-in for Unity's engine: Debug, writing to the console.
using System;

namespace UnityEngine
{
    public class Logger
    {
        public bool logEnabled = true;
    }

    public static class Debug
    {
        public static readonly Logger unityLogger = new Logger();

        /// <summary>
        /// Messages go to standard output with a text prefix, unlike Unity, which sends them to its
        /// log handler with a log type.
        /// </summary>
        private static void Write(string kind, object message)
        {
            if (unityLogger.logEnabled)
                Console.WriteLine(kind + message);
        }

        public static void Log(object message)
        {
            Write("", message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Write("", string.Format(format, args));
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message);
        }

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Write("Error: ", string.Format(format, args));
        }

        public static void LogException(Exception exception)
        {
            Write("Exception: ", exception);
        }
    }
}
