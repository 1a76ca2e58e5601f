/*
 * Cleaner item that counts and, in Clean mode, deletes every value under the current user's
 * Internet Explorer TypedURLs registry key.
 */
using Cleaner;
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace notracks.client
{
	public class IE_RecentlyTypedUrls:BaseAppProcess
	{
		public override string Name
		{
			get { return "Recently Typed URLs"; }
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
			DiskUsage=-1;

			// Opened writable because Clean mode deletes values; a missing key reports zero
			// objects.
			RegistryKey rk=Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Internet Explorer\\TypedURLs",true);
			if(rk==null){
				ObjectsFound=0;
				return;
			}

			string[] valueNames=rk.GetValueNames();
			ObjectsFound=valueNames.Length;

			if(mode==Mode.Clean){
				foreach(string valueName in valueNames){
					try{
						rk.DeleteValue(valueName);
						// Counts only values actually deleted; a value that fails to delete is
						// skipped silently.
						ObjectsDeleted++;
					}
					catch(Exception){}
				}
			}

			rk.Close();
		}

		public override string UniqueId
		{
			get { return "514C9FFD-8389-43E3-A97E-8322E4CF62B4"; }
		}
	}
}
