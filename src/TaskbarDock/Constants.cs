using System;
using System.IO;

namespace TaskbarDock
{
    public class Constants
    {
        public static class Directories
        {
            static string RoamingAppData
            {
                get { return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData); }
            }

            /// <summary>
            /// The program's folder in the user's application data.
            /// </summary>
            public static string BinnyAppData
            {
                get { return Path.Combine(RoamingAppData, "Bins"); }
            }

            /// <summary>
            /// Where links are written before they are pinned.
            /// </summary>
            public static string TemporaryDragLinks
            {
                get { return Path.Combine(BinnyAppData, "TemporaryDragLinks"); }
            }

            public static class PinnedLinksFolders
            {
                /// <summary>
                /// The shell's folder of the links pinned to the taskbar.
                /// </summary>
                public static string TaskbarPinnedApps
                {
                    get { return Path.Combine(RoamingAppData, "Microsoft", "Internet Explorer", "Quick Launch", "User Pinned", "TaskBar"); }
                }
            }
        }
    }
}
