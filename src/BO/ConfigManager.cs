/*
 * Looks up one key=value setting in config.txt under the user's application-data folder, reading
 * the file again on each lookup so edits apply at once; a missing file or key yields the caller's
 * default.
 */
using System;
using System.IO;

namespace notracks.client.BO
{
    /// <summary>
    /// Reads the settings: key=value lines in config.txt, read again on each call.
    /// </summary>
    public class ConfigManager
    {
        public static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "notracks.client");

        private static readonly ConfigManager _instance = new ConfigManager();

        public static ConfigManager Instance
        {
            get { return _instance; }
        }

        public string GetSingleString(string key, string defaultValue)
        {
            var file = Path.Combine(Folder, "config.txt");

            if (!File.Exists(file))
                return defaultValue;

            foreach (var line in File.ReadAllLines(file))
            {
                var split = line.IndexOf('=');

                // Keys compare case-sensitively after trimming, and the first match wins; for "a =
                // b=c" the value is "b=c".
                if (split > 0 && line.Substring(0, split).Trim() == key)
                    return line.Substring(split + 1).Trim();
            }

            return defaultValue;
        }
    }
}
