/*
 * Cleaner item for Internet Explorer saved passwords. Like the form-data item, it always reports
 * one object and in Clean mode launches rundll32 with ClearMyTracksByProcess 32.
 */
using Cleaner;
using System.Security;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Diagnostics;

namespace notracks.client
{
	public class IE_SavedPasswords:BaseAppProcess
	{
		public override string Name
		{
			get { return "Saved Passwords"; }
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

		public override void Run(Mode mode, List<CookieExclude> cookieExcludes)
		{
			ObjectsFound=1;
			DiskUsage=-1;
			
			if(mode!=Mode.Clean)
				return;

			try{
				ProcessStartInfo psi=new ProcessStartInfo("rundll32.exe","InetCpl.cpl,ClearMyTracksByProcess 32");
				Process p=new Process();
				p.StartInfo=psi;
				p.Start();
				p.Dispose();
				// Set once the process starts, without waiting for it to finish; any failure is
				// swallowed and ObjectsDeleted stays unchanged.
				ObjectsDeleted=ObjectsFound;
			}
			catch{}
		}

		public override string UniqueId
		{
			get { return "EF1813E5-53B5-450E-AA8E-8C972FC5E87E"; }
		}
	}
}
