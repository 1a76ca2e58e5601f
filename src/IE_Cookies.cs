/*
 * Cleaner item for Internet Explorer cookies. It scans the user's Cookies special folder through
 * the inherited ScanFolder in whatever mode is given.
 */
using Cleaner;
using System;
using System.Security.Permissions;
using System.Collections.Generic;

namespace notracks.client
{
	public class IE_Cookies:BaseAppProcess
	{
        public override string Name
        {
            get { return "Internet Cookies"; }
        }

        public override AppDetector Detector
        {
            get
            {
                return new IEDetector();
            }
        }

		public override int ImageIndex
		{
			get	{return 1; }
		}

		public override string UniqueId
		{
			get { return "7C2A9BDA-619C-4BC0-A60A-16BF15C5F759"; }
		}

        public override void Run(Mode mode, List<CookieExclude> cookieExcludes)
		{
			string cookies=System.Environment.GetFolderPath(Environment.SpecialFolder.Cookies);
            // Forwards cookieExcludes, unlike the history and cache items here, which pass null.
            ScanFolder(cookies, mode, true, "", cookieExcludes);
		}
	}
}
