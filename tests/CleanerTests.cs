/*
 * Exercises the cleaners against the current user's registry and a temporary folder: typed URLs,
 * the saved-password and form-data cleaners in both modes, and ScanFolder's counting, recursion
 * and cookie exclusion.
 */
using System.Collections.Generic;
using System.IO;
using Cleaner;
using Microsoft.Win32;
using Xunit;

namespace notracks.client.Tests
{
    public class CleanerTests
    {
        /// <summary>
        /// Derives from a concrete cleaner only to reach the protected ScanFolder.
        /// </summary>
        private class FolderCleaner : IE_Cookies
        {
            public void Scan(string folder, Mode mode, List<CookieExclude> cookieExcludes)
            {
                // An empty pattern becomes "*", and the search is recursive.
                ScanFolder(folder, mode, true, "", cookieExcludes);
            }
        }

        [Fact]
        public void RecentlyTypedUrlsAreCountedAndDeleted()
        {
            Settings.TypedUrlsWithTwoValues();
            var scan = new IE_RecentlyTypedUrls();
            scan.Run(Mode.Scan, null);
            // Scan counts the two values but deletes none.
            Assert.Equal(new[] {2, 0}, new[] {scan.ObjectsFound, scan.ObjectsDeleted});

            var clean = new IE_RecentlyTypedUrls();
            clean.Run(Mode.Clean, null);
            Assert.Equal(2, clean.ObjectsDeleted);
            // Clean removes both values but keeps the key itself, which must still open.
            Assert.Empty(Registry.CurrentUser.OpenSubKey(Settings.TypedUrls).GetValueNames());

            Registry.CurrentUser.DeleteSubKeyTree(Settings.TypedUrls);
            var absent = new IE_RecentlyTypedUrls();
            absent.Run(Mode.Clean, null);
            // With the key gone, the cleaner finds nothing and does not throw.
            Assert.Equal(0, absent.ObjectsFound);
        }

        [Fact]
        public void SavedPasswordsAndFormDataAreHandedToTheControlPanel()
        {
            foreach (var mode in new[] {Mode.Scan, Mode.Clean})
            {
                BaseAppProcess[] cleaners = {new IE_SavedPasswords(), new IE_AutoCompleteHistory()};

                foreach (var cleaner in cleaners)
                {
                    cleaner.Run(mode, null);
                    // Each cleaner reports one object found, deleted only in Clean mode.
                    Assert.Equal(new[] {1, mode == Mode.Clean ? 1 : 0}, new[] {cleaner.ObjectsFound, cleaner.ObjectsDeleted});
                }
            }
        }

        [Fact]
        public void ScanFolderCountsAndDeletesAllButExcludedCookies()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            // Five bytes here plus three in the subfolder make the 8 bytes the scan expects.
            File.WriteAllText(Path.Combine(folder, "user@Example.com.txt"), "12345");
            File.WriteAllText(Path.Combine(folder, "sub", "user@other.org.txt"), "123");

            var scan = new FolderCleaner();
            scan.Scan(folder, Mode.Scan, null);
            Assert.Equal(new long[] {2, 8, 0}, new long[] {scan.ObjectsFound, scan.DiskUsage, scan.ObjectsDeleted});

            var clean = new FolderCleaner();
            clean.Scan(folder, Mode.Clean, new List<CookieExclude> {new CookieExclude {Domain = "example.com"}});
            Assert.Equal(new long[] {1, 1}, new long[] {clean.ObjectsFound, clean.ObjectsDeleted});
            // Only the excluded file is left; the empty subfolder stays, but GetFiles lists only
            // files.
            Assert.Equal(new[] {Path.Combine(folder, "user@Example.com.txt")}, Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
        }
    }
}
