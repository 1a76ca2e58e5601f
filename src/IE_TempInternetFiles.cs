/*
 * Cleaner item for Internet Explorer's temporary files. It scans the InternetCache special folder
 * through the inherited ScanFolder.
 */
using Cleaner;
using System;
using System.Security.Permissions;
using System.Collections.Generic;

namespace notracks.client
{
	public class IE_TempInternetFiles:BaseAppProcess
	{
		public override string Name
		{
			get { return "Temporary Internet Files"; }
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
			get { return 1; }
		}

		public override string UniqueId
		{
			get { return "BE121096-1B43-4D12-9DBB-DB8C23494222"; }
		}

        public override void Run(Mode mode, List<CookieExclude> cookieExcludes)
		{
			string tif=System.Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
            // Passes null for excludes, so the cache is scanned without the cookie exclude list.
            ScanFolder(tif, mode, true, "", null);
		}
    }
}
