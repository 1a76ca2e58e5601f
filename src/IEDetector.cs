using Cleaner;
using Microsoft.Win32;

namespace notracks.client
{
    /// <summary>
    /// Internet Explorer is present when the current user has its registry key.
    /// </summary>
    public class IEDetector : AppDetector
    {
        public override bool Detect()
        {
            using (var key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Internet Explorer"))
                return key != null;
        }
    }
}
