using System;

using RenvaVex.Common;

namespace TaskbarDock.ShellIntegrationInterface
{
    /// <summary>
    /// The taskbar as the shell sets it up.
    /// </summary>
    public static class Taskbar
    {
        public enum TaskbarModeType { TaskbarModeNormal, DesktopToolbar, AlwaysCombineHide }

        internal const string ExplorerAdvancedKey = @"Software\Microsoft\Windows\CurrentVersion\Explorer\Advanced";

        /// <summary>
        /// The shell's TaskbarGlomLevel: 0, the default, always combines buttons and hides labels.
        /// </summary>
        public static TaskbarModeType TaskbarMode
        {
            get
            {
                if (Settings.ReadInt(ExplorerAdvancedKey, "TaskbarGlomLevel", 0) == 0)
                    return TaskbarModeType.AlwaysCombineHide;
                return TaskbarModeType.TaskbarModeNormal;
            }
        }

        /// <summary>
        /// The Recycle Bin's name as the shell shows it: the user's own name for it when renamed.
        /// </summary>
        public static string RecycleBinLocalizedName
        {
            get
            {
                string name = Settings.Read(@"Software\Microsoft\Windows\CurrentVersion\Explorer\CLSID\{645FF040-5081-101B-9F08-00AA002F954E}", "", null) as string;
                return string.IsNullOrEmpty(name) ? "Recycle Bin" : name;
            }
        }

        /// <summary>
        /// Asks the shell to pin the link; true when it did.
        /// </summary>
        public static bool PinToTaskbar(string path)
        {
            return Win32.ShellExecute(IntPtr.Zero, "taskbarpin", path, null, null, 0).ToInt64() > 32;
        }
    }

    public static class TaskbarListIcons
    {
        /// <summary>
        /// 16 with the shell's small taskbar icons, else 32.
        /// </summary>
        public static int IconSize
        {
            get { return Settings.ReadInt(Taskbar.ExplorerAdvancedKey, "TaskbarSmallIcons", 0) == 1 ? 16 : 32; }
        }
    }
}
