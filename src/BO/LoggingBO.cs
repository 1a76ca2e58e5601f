/*
 * Gives one shared logger whose lock serializes appends from any thread in the process; each call
 * creates the settings folder if needed and writes one line.
 */
using System;
using System.IO;

namespace notracks.client.BO
{
    /// <summary>
    /// Appends time-stamped lines to log.txt beside the settings.
    /// </summary>
    public class LoggingBO
    {
        private static readonly LoggingBO _instance = new LoggingBO();
        private readonly object _lock = new object();

        public static LoggingBO Instance
        {
            get { return _instance; }
        }

        public void Log(string message)
        {
            Log(message, null);
        }

        public void Log(string message, Exception exception)
        {
            lock (_lock)
            {
                Directory.CreateDirectory(ConfigManager.Folder);
                // Only the exception's message is written, after the text; with no exception the
                // line ends in a trailing space.
                File.AppendAllText(Path.Combine(ConfigManager.Folder, "log.txt"),
                                   string.Format("{0:u} {1} {2}{3}", DateTime.Now, message, exception == null ? "" : exception.Message, Environment.NewLine));
            }
        }
    }
}
