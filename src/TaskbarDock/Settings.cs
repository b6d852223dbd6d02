using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Microsoft.Win32;

using RenvaVex.Common;

namespace TaskbarDock
{
    /// <summary>
    /// The stored settings, kept per user under HKCU\Software\TaskbarDock. A setting that was
    /// never stored reads as its default.
    /// </summary>
    public static class Settings
    {
        const string KeyPath = @"Software\TaskbarDock";

        public const int StyleTransparencyMinis_Default = 160;

        public static bool NubsEnabled { get { return GetBool(true); } set { Set(value); } }
        public static bool AeroPeekAbovePopupEnabled { get { return GetBool(true); } set { Set(value); } }
        public static bool CompleteAutohideEnabled { get { return GetBool(false); } set { Set(value); } }
        public static bool DropFilesEnabled { get { return GetBool(true); } set { Set(value); } }
        public static bool TrayPopupEnabled { get { return GetBool(false); } set { Set(value); } }
        public static bool CycleOpenWindowsOnClick { get { return GetBool(false); } set { Set(value); } }
        public static bool InstantAeroPeek { get { return GetBool(false); } set { Set(value); } }
        public static bool FilterAeroPeek { get { return GetBool(false); } set { Set(value); } }
        public static bool LockBins { get { return GetBool(false); } set { Set(value); } }
        public static bool OptimizeForLowMemory { get { return GetBool(false); } set { Set(value); } }
        public static bool HilightPrimaryIcon { get { return GetBool(true); } set { Set(value); } }
        public static bool HotkeyShowsBins { get { return GetBool(false); } set { Set(value); } }
        public static bool HotkeyChordsEnabled { get { return GetBool(false); } set { Set(value); } }

        public static int StyleIdle { get { return GetInt(0); } set { Set(value); } }
        public static int StyleRunning { get { return GetInt(3); } set { Set(value); } }
        public static int StyleTransparencyMinis { get { return GetInt(StyleTransparencyMinis_Default); } set { Set(value); } }
        public static int StyleTransparencyBackdrop { get { return GetInt(0); } set { Set(value); } }
        public static int LabelsMode { get { return GetInt(1); } set { Set(value); } }

        public static string SerialNumber { get { return Read(KeyPath, "SerialNumber", "").ToString(); } set { Set(value); } }

        /// <summary>
        /// The edge the taskbar sits on, as the shell reports it; Bottom when it can't be read.
        /// </summary>
        public static DockStyle TaskbarEdge
        {
            get
            {
                Rectangle bounds;
                return ReadTaskbarPosition(out bounds);
            }
        }

        internal static DockStyle ReadTaskbarPosition(out Rectangle bounds)
        {
            Win32.APPBARDATA abd = new Win32.APPBARDATA();
            abd.cbSize = (uint)Marshal.SizeOf(typeof(Win32.APPBARDATA));
            abd.hWnd = Win32.FindWindow("Shell_TrayWnd", "");
            bool known = Win32.SHAppBarMessage(Win32.ABM_GETTASKBARPOS, ref abd) != IntPtr.Zero;
            bounds = Rectangle.FromLTRB(abd.rc.left, abd.rc.top, abd.rc.right, abd.rc.bottom);
            if (known && abd.uEdge == Win32.ABE_LEFT) return DockStyle.Left;
            if (known && abd.uEdge == Win32.ABE_RIGHT) return DockStyle.Right;
            if (known && abd.uEdge == Win32.ABE_TOP) return DockStyle.Top;
            return DockStyle.Bottom;
        }

        /// <summary>
        /// Tells the running add-on to reread its settings.
        /// </summary>
        public static void BroadcastBinsSettingsChange()
        {
            Win32.PostMessage(Win32.HWND_BROADCAST, Win32.RegisterWindowMessage("TaskbarDock.AppIntegration::SettingsChanged"), IntPtr.Zero, IntPtr.Zero);
        }

        static bool GetBool(bool defaultValue, [CallerMemberName] string name = null)
        {
            return ReadBool(KeyPath, name, defaultValue);
        }

        static int GetInt(int defaultValue, [CallerMemberName] string name = null)
        {
            return ReadInt(KeyPath, name, defaultValue);
        }

        static void Set(object value, [CallerMemberName] string name = null)
        {
            Write(KeyPath, name, value is bool ? ((bool)value ? 1 : 0) : value);
        }

        internal static object Read(string keyPath, string name, object defaultValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath))
                return key == null ? defaultValue : key.GetValue(name, defaultValue);
        }

        internal static int ReadInt(string keyPath, string name, int defaultValue)
        {
            return Convert.ToInt32(Read(keyPath, name, defaultValue));
        }

        internal static bool ReadBool(string keyPath, string name, bool defaultValue)
        {
            return ReadInt(keyPath, name, defaultValue ? 1 : 0) != 0;
        }

        internal static void Write(string keyPath, string name, object value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath))
                key.SetValue(name, value);
        }
    }

    /// <summary>
    /// What the installer and the first run share, stored like the settings.
    /// </summary>
    public static class InstallationSettings
    {
        const string KeyPath = @"Software\TaskbarDock\Installation";

        public static bool ShowedWelcomeScreen { get { return Settings.ReadBool(KeyPath, "ShowedWelcomeScreen", false); } set { Settings.Write(KeyPath, "ShowedWelcomeScreen", value ? 1 : 0); } }

        /// <summary>
        /// Asks the installer's dialog to close; wParam carries the flag.
        /// </summary>
        public static void SignalCloseInstallationDialog(bool value)
        {
            Win32.PostMessage(Win32.HWND_BROADCAST, Win32.RegisterWindowMessage("TaskbarDock.AppIntegration::CloseInstallationDialog"), new IntPtr(value ? 1 : 0), IntPtr.Zero);
        }
    }

    public static class DWM
    {
        public static bool IsCompositionEnabled
        {
            get
            {
                bool enabled;
                return Win32.DwmIsCompositionEnabled(out enabled) == 0 && enabled;
            }
        }
    }
}
