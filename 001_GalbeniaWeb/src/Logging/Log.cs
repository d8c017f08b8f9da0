using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Galbenia.Logging
{
    /// <summary>
    /// The framework's own log: data/GalbeniaLog.txt under the application, one line per entry.
    /// On the first entry of a new day the file of the day before becomes
    /// GalbeniaLog.txt.yyyyMMdd (the log module deletes the oldest of those).
    /// </summary>
    public static class Log
    {
        private static readonly object writeLock = new object();

        internal static string FileName
        {
            get { return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), "GalbeniaLog.txt"); }
        }

        public static void Debug(string message) { Write("DEBUG", message, null); }
        public static void Info(string message) { Write("INFO", message, null); }
        public static void Warn(string message) { Write("WARN", message, null); }
        public static void WarnFormat(string format, params object[] args) { Write("WARN", String.Format(format, args), null); }
        public static void Error(string message) { Write("ERROR", message, null); }
        public static void Error(string message, Exception ex) { Write("ERROR", message, ex); }
        public static void Fatal(string message) { Write("FATAL", message, null); }
        public static void Fatal(string message, Exception ex) { Write("FATAL", message, ex); }

        private static void Write(string level, string message, Exception ex)
        {
            DateTime now = DateTime.Now;
            StringBuilder line = new StringBuilder();
            line.Append(now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)).Append(' ').Append(level).Append(' ').Append(message);
            if (ex != null) line.Append(Environment.NewLine).Append(ex);
            try
            {
                lock (writeLock)
                {
                    string file = FileName;
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    if (File.Exists(file))
                    {
                        DateTime last = File.GetLastWriteTime(file);
                        if (last.Date < now.Date)
                        {
                            string rolled = file + "." + last.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                            if (!File.Exists(rolled)) File.Move(file, rolled);
                        }
                    }
                    File.AppendAllText(file, line.Append(Environment.NewLine).ToString(), Encoding.UTF8);
                }
            }
            catch (IOException)
            {
                // A log that cannot be written must not break the request that logs.
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
