// Stand-in for the maker's BBLogLibraryCore library, which no package registry serves: only the
// members GarnoRa calls. Each entry becomes one line on System.Diagnostics.Trace, with the time,
// the level and the calling method.
using System;
using System.Diagnostics;
using System.Reflection;

namespace BBLogLibraryCore
{
    /// <summary>
    /// Log levels, one for each of BBLog's writing methods.
    /// </summary>
    public enum BBLogLevel
    {
        Info,
        Warning,
        Error
    }

    public static class BBLog
    {
        public static void Info(MethodBase method, string format, params object[] args)
        {
            Write(BBLogLevel.Info, method, format, args);
        }

        public static void Warning(MethodBase method, string format, params object[] args)
        {
            Write(BBLogLevel.Warning, method, format, args);
        }

        public static void Error(MethodBase method, string format, params object[] args)
        {
            Write(BBLogLevel.Error, method, format, args);
        }

        public static void Exception(MethodBase method, Exception ex)
        {
            Write(BBLogLevel.Error, method, "{0}", new object[] { ex });
        }

        private static void Write(BBLogLevel level, MethodBase method, string format, object[] args)
        {
            string text = (args == null || args.Length == 0) ? format : string.Format(format, args);
            Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}.{3}: {4}", DateTime.Now, level,
                method == null ? "" : method.DeclaringType.Name, method == null ? "" : method.Name, text));
        }
    }
}
