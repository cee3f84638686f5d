/*
 * Creates, removes and checks Windows shell shortcuts (.lnk files) to a given program. The
 * shortcuts live either in the user's Startup folder or in the Quick Launch folder under
 * ApplicationData. The four public wrappers only choose a special folder and subpath. LinkExists
 * and UpdateShellLink then build the same link path from that folder, the subpath and the target's
 * file name minus its last four characters, so a link made by one is found by the other.
 * FolderPath supplies a Startup path when the runtime reports none.
 */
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

		/// <summary>
		/// Appended directly after the special folder path, so it must start with a backslash and
		/// have none at the end.
		/// </summary>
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

		/// <summary>
		/// Mono on Linux has no Startup folder; there it is the per-user one that Windows keeps under
		/// ApplicationData.
		/// </summary>
		static string FolderPath(Environment.SpecialFolder folder)
		{
			string path = Environment.GetFolderPath(folder);
			// An empty result means the runtime has no mapping for Startup, so a Windows-style
			// path is built under ApplicationData instead.
			if (path == "" && folder == Environment.SpecialFolder.Startup)
				path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Microsoft\Windows\Start Menu\Programs\Startup";
			return path;
		}

		public static bool LinkExists(Environment.SpecialFolder folder, string SpecialDirPath, string FullPathName)
		{
			DirectoryInfo Di = new DirectoryInfo(FolderPath(folder));
			string FileName = new FileInfo(FullPathName).Name;
			// Drops the last four characters, the extension for a name like App.exe, giving
			// App.lnk; a name shorter than four characters makes Remove throw.
			FileName = FileName.Remove(FileName.Length-4, 4);
			// For example, ApplicationData + QuickLaunch + "\App.lnk"; with an empty subpath the
			// link sits directly in the folder.
			string LinkPath = Di.FullName + SpecialDirPath + @"\" + FileName + ".lnk";
			FileInfo Fi  = new FileInfo(LinkPath);
			return Fi.Exists;
		}

		public static bool UpdateShellLink(Environment.SpecialFolder folder, string SpecialDirPath, string FullPathName, bool install)
		{
			DirectoryInfo Di = new DirectoryInfo(FolderPath(folder));
			FileInfo targ = new FileInfo(FullPathName);
			string FileName = targ.Name;
			FileName = FileName.Remove(FileName.Length-4, 4);
			string LinkPath = Di.FullName + SpecialDirPath + @"\" + FileName + ".lnk";
			FileInfo Fi  = new FileInfo(LinkPath);

			// Both branches return true when the link is already in the wanted state, and false
			// only when creating or deleting throws.
			if(install)  // if add, check if already there
			{
				if(Fi.Exists)
					return true;			// already there
				try
				{
					// The Windows Script Host COM object creates the shortcut; Save writes the
					// .lnk file pointing at the target, with the target's own directory as working
					// directory.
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
