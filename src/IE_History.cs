/*
 * Cleaner item for Internet Explorer browsing history. It scans the user's History special folder
 * through the inherited ScanFolder.
 */
using Cleaner;
using System;
using System.Security.Permissions;
using System.Collections.Generic;

namespace notracks.client
{
	public class IE_History:BaseAppProcess
	{
		public override string Name
		{
			get { return "Browse History"; }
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
			get { return "3B181E9D-E44E-4C1A-B348-3198E55133C2"; }
		}

        public override void Run(Mode mode, List<CookieExclude> cookieExcludes)
		{
			string hist=System.Environment.GetFolderPath(Environment.SpecialFolder.History);
            // No exclude list is passed, so any cookieExcludes given to Run have no effect here.
            ScanFolder(hist, mode, true, "", null);
		}
	}
}
