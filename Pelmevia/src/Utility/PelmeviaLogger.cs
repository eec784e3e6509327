using System;
using System.IO;

namespace Pelmevia.Utility
{
    /// <summary>
    /// Appends timestamped lines to the program's log file. Messages below LogLevel are dropped,
    /// and nothing is written until LogFileName is set.
    /// </summary>
    public static class PelmeviaLogger
    {
        // Level names by value, so the aliases of one level all print the same way.
        private static readonly string[] m_asLevelNames = { "DEBUG", "INFO", "WARN", "ERROR", "FATAL" };
        private static readonly object m_oLock = new object();

        public static string LogFileName = "";
        public static WtLogLevel LogLevel = WtLogLevel.debug;

        public static void Log(WtLogLevel level, string sMessage)
        {
            if (level < LogLevel || String.IsNullOrEmpty(LogFileName))
                return;

            string sLine = String.Format("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}{3}", DateTime.Now, m_asLevelNames[(int)level], sMessage, Environment.NewLine);
            // The sync worker thread logs too, so writes are serialised. A log that can't be
            // written never stops the caller, which often logs from inside a catch block.
            lock (m_oLock)
            {
                try
                {
                    File.AppendAllText(LogFileName, sLine);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
