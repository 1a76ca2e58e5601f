/*
 * Cleaner item for Internet Explorer saved form data. Scanning counts nothing and always reports
 * one object with unknown disk usage. Cleaning launches rundll32 with ClearMyTracksByProcess 16.
 */
using Cleaner;
using System.Security;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Diagnostics;

namespace notracks.client
{
	public class IE_AutoCompleteHistory:BaseAppProcess
	{
		public override string Name
		{
			get { return "Saved Form Data"; }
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
			get { return "61E81B19-3BE0-4CD2-9E12-6E48BFE711FA"; }
		}

        public override void Run(Mode mode, List<CookieExclude> cookieExcludes)
        {
            ObjectsFound = 1;
            DiskUsage = -1;

            if (mode != Mode.Clean)
                return;

            try
            {
                ProcessStartInfo psi = new ProcessStartInfo("rundll32.exe", "InetCpl.cpl,ClearMyTracksByProcess 16");
                Process p = new Process();
                p.StartInfo = psi;
                p.Start();
                // The process is not awaited, so ObjectsDeleted is set once it starts, not when
                // clearing finishes; a start failure is swallowed and leaves it unchanged.
                p.Dispose();
                ObjectsDeleted = ObjectsFound;
            }
            catch { }
		}
	}
}
