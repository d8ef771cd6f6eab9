/*
 * Gives each caller a new TraceSource that logs at every level, with one shared text listener on
 * the log file as its only listener. The first call creates that listener under a lock, and later
 * calls reuse it.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace OutlookMM.Log
{
    /// <summary>
    /// Hands out named trace sources that all write to one log file, OutlookMM.log in the user
    /// data folder (ApplicationData\OutlookMM).
    /// </summary>
    public static class LogManager
    {
        private static readonly object Sync = new object();
        private static TraceListener listener;

        public static TraceSource GetLogger(string name)
        {
            lock (Sync)
            {
                if (listener == null)
                {
                    string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OutlookMM");
                    Directory.CreateDirectory(folder);
                    // Append keeps the lines of earlier runs, FileShare.ReadWrite lets others open
                    // the file while it is held, and AutoFlush writes each line at once.
                    var writer = new StreamWriter(new FileStream(Path.Combine(folder, "OutlookMM.log"), FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) { AutoFlush = true };
                    listener = new TextWriterTraceListener(writer, "OutlookMM");
                }
                var source = new TraceSource(name, SourceLevels.All);
                // Clear drops the default listener, so output goes only to the file.
                source.Listeners.Clear();
                source.Listeners.Add(listener);
                return source;
            }
        }
    }
}
