// Stand-in for the SimpleLogger logging library, which no package registry here serves.
// It appends timestamped, levelled lines to a dated file in the folder given and never throws.
using System;
using System.IO;

namespace SimpleLogger
{
    public static class SimpleLog
    {
        static string logFile;

        public static void SetLogFile(string folder, string prefix)
        {
            try
            {
                Directory.CreateDirectory(folder);
                logFile = Path.Combine(folder, prefix + DateTime.Now.ToString("yyyy_MM_dd") + ".log");
            }
            catch
            {
                logFile = null;
            }
        }

        public static void Info(string message, bool flag = false) { Write("Info", message); }
        public static void Warning(string message, bool flag = false) { Write("Warning", message); }
        public static void Error(string message, bool flag = false) { Write("Error", message); }
        public static void WarningFormat(string format, params object[] args) { Write("Warning", Format(format, args)); }
        public static void ErrorFormat(string format, params object[] args) { Write("Error", Format(format, args)); }

        static string Format(string format, object[] args)
        {
            try { return string.Format(format, args); }
            catch (FormatException) { return format; }
        }

        static void Write(string level, string message)
        {
            try
            {
                lock (typeof(SimpleLog))
                    File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + ": " + message + Environment.NewLine);
            }
            catch
            {
            }
        }
    }
}
