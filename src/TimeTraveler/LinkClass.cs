using System;
using System.IO;
using IWshRuntimeLibrary;

namespace TimeTraveler
{
	public class LinkClass
	{
		public LinkClass()
		{
		}

		const string QuickLaunch = @"\Microsoft\Internet Explorer\Quick Launch";

		public static bool StartupLinkExists(string FullPathName)
		{
			return LinkExists(Environment.SpecialFolder.Startup, "", FullPathName);
		}

		public static bool QuickLaunchLinkExists(string FullPathName)
		{
			return LinkExists(Environment.SpecialFolder.ApplicationData, QuickLaunch, FullPathName);
		}

		public static bool UpdateStartupLink(string FullPathName, bool install)
		{
			return UpdateShellLink(Environment.SpecialFolder.Startup, "", FullPathName, install);
		}

		public static bool UpdateQuickLaunchLink(string FullPathName, bool install)
		{
			return UpdateShellLink(Environment.SpecialFolder.ApplicationData, QuickLaunch, FullPathName, install);
		}

		public static bool LinkExists(Environment.SpecialFolder folder, string SpecialDirPath, string FullPathName)
		{
			// A special folder that this system lacks (Mono gives "") holds no link.
			if (Environment.GetFolderPath(folder) == "")
				return false;
			DirectoryInfo Di = new DirectoryInfo(Environment.GetFolderPath(folder));
			string FileName = new FileInfo(FullPathName).Name;
			// Strips the last four characters as the extension, so this assumes a three-letter
			// extension; a name shorter than four characters throws.
			FileName = FileName.Remove(FileName.Length-4, 4);
			// SpecialDirPath is joined as is, so it must be empty or start with a backslash.
			string LinkPath = Di.FullName + SpecialDirPath + @"\" + FileName + ".lnk";
			FileInfo Fi  = new FileInfo(LinkPath);
			return Fi.Exists;
		}

		/// <summary>
		/// Returns true when the link ends up in the requested state, false when creating or
		/// deleting it fails.
		/// </summary>
		public static bool UpdateShellLink(Environment.SpecialFolder folder, string SpecialDirPath, string FullPathName, bool install)
		{
			if (Environment.GetFolderPath(folder) == "")
				return false;
			DirectoryInfo Di = new DirectoryInfo(Environment.GetFolderPath(folder));
			FileInfo targ = new FileInfo(FullPathName);
			string FileName = targ.Name;
			FileName = FileName.Remove(FileName.Length-4, 4);
			string LinkPath = Di.FullName + SpecialDirPath + @"\" + FileName + ".lnk";
			FileInfo Fi  = new FileInfo(LinkPath);

			if(install)  // if add, check if already there
			{
				// An existing link counts as success even if it points elsewhere.
				if(Fi.Exists)
					return true;			// already there
				try
				{
					WshShell Wsh = new WshShell();  
					IWshShortcut Wlink = (IWshShortcut)Wsh.CreateShortcut(Fi.FullName);  
	
					Wlink.TargetPath = targ.FullName;
					Wlink.Description = "Launch TimeTraveler";
					Wlink.WorkingDirectory = targ.DirectoryName;
					Wlink.Save(); 
					return true;
				}
				catch
				{
					return false;
				}
			}

			else
			{
				if(!Fi.Exists)
					return true;			// already removed
				try
				{
					Fi.Delete();
					return true;
				}
				catch
				{
					return false;
				}
			}
		}
	}
}
