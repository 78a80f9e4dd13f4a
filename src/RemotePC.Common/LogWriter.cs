/*
 * Appends a line stamped with local time and marked ERROR to RemotePC.log in the application base
 * directory; the shared lock keeps concurrent calls in this process from interleaving their
 * appends.
 */
using System;
using System.IO;

namespace RemotePC.Common
{
    public static class LogWriter
    {
        private static readonly object fileLock = new object();

        public static void Error(string message)
        {
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} ERROR {1}{2}", DateTime.Now, message, Environment.NewLine);
            lock (fileLock)
            {
                File.AppendAllText(Path.Combine(AppContext.BaseDirectory, "RemotePC.log"), line);
            }
        }
    }
}
