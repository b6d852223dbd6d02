using System;
using System.Windows;
using System.Windows.Interop;

namespace TaskbarDockUtils
{
    public static class FlyoutServices
    {
        public static class Wrappers
        {
            /// <summary>
            /// The window's handle, or zero until it has one.
            /// </summary>
            public static IntPtr GetWindowHandle(Window window)
            {
                return new WindowInteropHelper(window).Handle;
            }
        }
    }
}
