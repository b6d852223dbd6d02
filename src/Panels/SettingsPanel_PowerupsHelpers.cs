/*
 * Adds items to the taskbar by writing shortcuts into a temporary folder and pinning them through
 * the shell integration layer. Both methods look for BinsLauncher.exe, first in the parent of the
 * program folder and then in the program folder, and build a launcher shortcut to it.
 * DoAddRecycleBin pins a launcher shortcut, waits for its pinned copy to appear, then overwrites
 * that copy with a shortcut to the Recycle Bin namespace. DoAddSpacer picks an unused Spacer name,
 * pins a launcher shortcut tagged with a fresh GUID, and asks the launcher to blink it. Both
 * return a bool and log exceptions rather than throwing.
 */
using System;
using System.IO;

using System.Windows.Forms;

using TaskbarDock;
using TaskbarDock.ShellIntegrationInterface;


using TaskbarDock.ShellUtils;

namespace TaskbarDockUI.Settings.Panels
{
	/// <summary>
	/// Functionality for the powerups panel. Separate from main UI class.
	/// </summary>
	static class SettingsPanel_PowerupsHelpers
	{
		// Create a Recycle Bin even if the user doesn't have one pinned
		
		public static bool DoAddRecycleBin()
		{
			try
			{
				string BinName = TaskbarDock.ShellIntegrationInterface.Taskbar.RecycleBinLocalizedName;
				
				string PinnedLink = "";
				string RecycleBinLink = "";
				string LauncherLink = "";
				
				try
				{
					PinnedLink = Path.Combine(Constants.Directories.PinnedLinksFolders.TaskbarPinnedApps, BinName + ".lnk");
					if (!Directory.Exists(Constants.Directories.TemporaryDragLinks)) Directory.CreateDirectory(Constants.Directories.TemporaryDragLinks);
					RecycleBinLink = Path.Combine(Constants.Directories.TemporaryDragLinks, BinName + "_Real.lnk");
					LauncherLink = Path.Combine(Constants.Directories.TemporaryDragLinks, BinName + ".lnk");
				}
				catch
				{
					PinnedLink = "";
					RecycleBinLink = "";
					throw;
				}
				
				if (PinnedLink == "") return false;
				
				// An existing pinned shortcut with the bin's localized name counts as success, so
				// nothing is created twice.
				if (File.Exists(PinnedLink))
				{
					MessageBox.Show("The Recycle Bin appears to be already pinned to the taskbar.\n\nIf this is not the case, please add it manually by dragging from your desktop to the taskbar.",
					                "Bins",
					                MessageBoxButtons.OK,
					                MessageBoxIcon.Asterisk);
					
					return true;
				}
				
				// If neither location holds BinsLauncher.exe, the method returns false before any
				// shortcut is written.
				string BinsPath = Path.Combine(new DirectoryInfo(Program.CurrentFolder).Parent.FullName, "BinsLauncher.exe");
				
				if (!File.Exists(BinsPath))
					BinsPath = Path.Combine(Program.CurrentFolder, "BinsLauncher.exe");
				
				if (!File.Exists(BinsPath))
					return false;
				
				// RecycleBinLink targets the Recycle Bin shell namespace directly, and it is not
				// pinned itself; it is only copied over the pinned shortcut once the pin exists.
				ShellLinks.CreateLinkBasic(RecycleBinLink, "::{645FF040-5081-101B-9F08-00AA002F954E}", "", "", "", "");
				// The launcher shortcut uses icon index 3 of BinsLauncher.exe, and its arguments
				// include the current time, so the argument string differs on each call.
				ShellLinks.CreateLinkBasic(LauncherLink, BinsPath, new FileInfo(BinsPath).DirectoryName, "/recyclebin " + DateTime.Now.ToString(), BinsPath + ",3", "::{645FF040-5081-101B-9F08-00AA002F954E}");
				
				if (!File.Exists(RecycleBinLink)) return false;
				if (!File.Exists(LauncherLink)) return false;
				
				bool PinSuccess = TaskbarDock.ShellIntegrationInterface.Taskbar.PinToTaskbar(LauncherLink);
				
				if (!PinSuccess) return false;
				
				// i hate this, it takes a random number of seconds
				if (!File.Exists(PinnedLink)) System.Threading.Thread.Sleep(10);
				if (!File.Exists(PinnedLink)) System.Threading.Thread.Sleep(10);
				if (!File.Exists(PinnedLink)) System.Threading.Thread.Sleep(100);
				if (!File.Exists(PinnedLink)) System.Threading.Thread.Sleep(100);
				if (!File.Exists(PinnedLink)) System.Threading.Thread.Sleep(100);
				if (!File.Exists(PinnedLink)) System.Threading.Thread.Sleep(100);
				if (!File.Exists(PinnedLink)) System.Threading.Thread.Sleep(100);
				if (!File.Exists(PinnedLink)) System.Threading.Thread.Sleep(1000);
				// GIVE UP? :/
				if (!File.Exists(PinnedLink)) return false;
				
				// Overwriting the pinned file keeps the pin made for the launcher shortcut while
				// its contents become the link to the Recycle Bin namespace.
				File.Copy(RecycleBinLink, PinnedLink, true);
				
				MessageBox.Show("A Recycle Bin icon has been added to your taskbar!\n\nDue to technical limitations its icon will not update to show the full/empty status of the bin, but it is otherwise fully-functional for dragging things to or for right clicking to empty.",
				                "Bins",
				                MessageBoxButtons.OK,
				                MessageBoxIcon.Asterisk);
				
				return true;
			}
			catch (Exception ex)
			{
				TaskbarDock.Error.Log("Failure creating spacer", ex);
				return false;
			}
		}
		
		// this function does the spacer creation:
		//  creates a link and pins it to the taskbar
		
		public static bool DoAddSpacer()
		{
			try
			{
				string lpath = "";
				string tpath = "";
				
				try
				{
					// Tries "Spacer.lnk", then "Spacer .lnk", adding one space each time, for at
					// most 30 checks; if "Spacer.lnk" and "Spacer .lnk" are both pinned, name ends
					// as two spaces.
					int i = 30;
					string name = "";
					while (i > 0 && File.Exists(lpath = Path.Combine(Constants.Directories.PinnedLinksFolders.TaskbarPinnedApps, "Spacer" + name + ".lnk")))
					{
						name += " ";
						--i;
					}
					if (!Directory.Exists(Constants.Directories.TemporaryDragLinks))
						Directory.CreateDirectory(Constants.Directories.TemporaryDragLinks);
					tpath = Path.Combine(Constants.Directories.TemporaryDragLinks, "Spacer" + name + ".lnk");
					
					// If all 30 checked names were taken, lpath still names an existing file, so
					// both paths are cleared and the method returns false.
					if (File.Exists(lpath))
					{
						lpath = "";
						tpath = "";
					}
				}
				catch
				{
					lpath = "";
					tpath = "";
					throw;
				}
				
				if (lpath == "") return false;
				
				// The same GUID goes into the pinned shortcut's "/donothing" arguments and into
				// the later "/showspacer" call, so both launcher runs get the same identifier.
				Guid g = Guid.NewGuid();
				
				string bpath = Path.Combine(new DirectoryInfo(Program.CurrentFolder).Parent.FullName, "BinsLauncher.exe");
				
				if (!File.Exists(bpath))
					bpath = Path.Combine(Program.CurrentFolder, "BinsLauncher.exe");
				
				if (!File.Exists(bpath))
					return false;
				
				ShellLinks.CreateLinkBasic(
					tpath,
					bpath,
					new FileInfo(bpath).DirectoryName,
					"/donothing " + g.ToString(),
					bpath + ",2",
					g.ToString());
				
				if (!File.Exists(tpath)) return false;
				
				bool success = Taskbar.PinToTaskbar(tpath);
				
				if (!success) return false;
				
				MessageBox.Show("A spacer has been added to the end of your taskbar.\n\nIt's invisible, but you can drag it to move it around.\nWe'll blink it for you now to help you find it.",
				                "Bins",
				                MessageBoxButtons.OK,
				                MessageBoxIcon.Asterisk);
				
				try
				{
					// A failure to start the blink process is ignored, because the spacer is
					// already pinned and the method still returns true.
					System.Diagnostics.Process.Start(bpath, "/showspacer " + g.ToString());
				}
				catch {}
				
				return true;
			}
			catch (Exception ex)
			{
				// Any exception thrown above, including those rethrown from the path setup, is
				// logged here and reported as false.
				TaskbarDock.Error.Log("Failure creating spacer", ex);
				return false;
			}
		}
	}
}
