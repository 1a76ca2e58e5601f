/*
 * Base for one cleaner: a caller checks Detector, calls Run, then reads the counters. ScanFolder
 * only adds to the counters, so a fresh instance is needed for each run. ScanFolder does the file
 * work for folder-based subclasses.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Cleaner
{
    /// <summary>
    /// One cleaner: Run counts (and in Clean mode removes) the traces it finds.
    /// </summary>
    public abstract class BaseAppProcess
    {
        public abstract string Name { get; }

        public abstract AppDetector Detector { get; }

        public abstract int ImageIndex { get; }

        public abstract string UniqueId { get; }

        public int ObjectsFound { get; protected set; }

        public int ObjectsDeleted { get; protected set; }

        // Bytes found; -1 means not applicable.
        public long DiskUsage { get; protected set; }

        public abstract void Run(Mode mode, List<CookieExclude> cookieExcludes);

        /// <summary>
        /// Counts every matching file that is not excluded and adds its size, even when the delete
        /// later fails. ObjectsDeleted grows only on a successful delete, and locked or protected
        /// files are silently left. A missing or empty folder changes nothing.
        /// </summary>
        protected void ScanFolder(string folder, Mode mode, bool recursive, string searchPattern, List<CookieExclude> cookieExcludes)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return;

            var pattern = string.IsNullOrEmpty(searchPattern) ? "*" : searchPattern;

            foreach (var file in Directory.GetFiles(folder, pattern, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
            {
                // Exclusion tests only the file name and ignores case; an empty Domain matches
                // every name.
                var name = Path.GetFileName(file);

                // Files naming an excluded cookie's domain are kept and not counted.
                if (cookieExcludes != null && cookieExcludes.Exists(c => name.IndexOf(c.Domain, StringComparison.OrdinalIgnoreCase) >= 0))
                    continue;

                ObjectsFound++;
                DiskUsage += new FileInfo(file).Length;

                if (mode != Mode.Clean)
                    continue;

                try
                {
                    File.Delete(file);
                    ObjectsDeleted++;
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }
    }
}
