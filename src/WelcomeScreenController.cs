/*
 * Runs the one-time welcome tour as a chain of popup windows on a WinForms message loop. DoWelcome
 * returns early if the tour was already shown or EnsureOnly refuses. Otherwise it marks the tour
 * shown, brings an auto-hidden taskbar into view and starts the loop. A 1 ms timer on that loop
 * reads the taskbar state, builds the step windows, each with a callback that starts the next, and
 * shows step 2. The final step turns off the forced plus icon and exits the loop two seconds
 * later. Static fields hold the taskbar edge and bounds that the steps use to aim their bubbles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;

using System.Windows;
using System.Windows.Media;

using RenvaVex.Common;

using TaskbarDockUI.Controls;

using TaskbarDockUI.Settings.Properties;

using TaskbarDock;

namespace TaskbarDockUI.Settings
{
    public class WelcomeScreenController
    {
        /// <summary>
        /// These are created only inside the timer tick. The Step methods below call Go on them, so
        /// they must not run before that tick.
        /// </summary>
        static WelcomeStep2n5 Step2 = null;
        static WelcomeStep3n4 Step3 = null;
        static WelcomeStep3n4 Step4 = null;
        static WelcomeStep2n5 Step5 = null;

        public static void DoWelcome()
        {
            if (InstallationSettings.ShowedWelcomeScreen)
                return;
            if (!TaskbarDock.Utils.EnsureOnly("TaskbarDock::WelcomeScreen"))
                return;
            // The shown flag is written only after both checks pass, so a run that stops at either
            // check leaves it unset.
            InstallationSettings.ShowedWelcomeScreen = true;

            // Raises this process to high priority. Nothing in this code lowers it again.
            Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.High;

            // Waits half a second only when ShowAutohiddenTaskbar reports true, meaning the
            // taskbar is auto-hidden and is now held open, before any popup is placed.
            if (TaskbarUtils.AutohideControl.ShowAutohiddenTaskbar())
                Thread.Sleep(500);

            WelcomePopup_Initalize();
            // Blocks on a message loop with no main form. The loop ends only through
            // Application.Exit, which WelcomePopup_StepDone calls.
            System.Windows.Forms.Application.Run();
        }

        public static void WelcomePopup_Initalize()
        {
            // The timer defers setup until the loop started in DoWelcome is pumping, so the
            // windows are built and shown on that loop's thread.
            System.Windows.Forms.Timer DelayTimer = new System.Windows.Forms.Timer();
            DelayTimer.Interval = 1;
            DelayTimer.Tick += delegate
            {
                // Stopped first so the setup runs only once.
                DelayTimer.Stop();

                WelcomeStep1.LoadTaskbarState();

                // Each window gets the method that shows the following step, and step 5 ends the
                // tour. Steps 2 and 5 share one window class and steps 3 and 4 another, told apart
                // by the number passed in.
                Step2 = new WelcomeStep2n5(2, delegate
                {
                    WelcomePopup_Step3();
                });

                Step3 = new WelcomeStep3n4(3, delegate
                {
                    WelcomePopup_Step4();
                });

                Step4 = new WelcomeStep3n4(4, delegate
                {
                    WelcomePopup_Step5();
                });

                Step5 = new WelcomeStep2n5(5, delegate
                {
                    WelcomePopup_StepDone();
                });

                WelcomePopup_Step2();
            };
            DelayTimer.Start();
        }

        public static void WelcomePopup_Step1()
        {
            // Runs the step 1 popups and hands them a callback that moves on to step 2.
            WelcomeStep1.DoWelcomePopups(delegate
            {
                WelcomePopup_Step2();
            });
        }

        public static void WelcomePopup_Step2()
        {
            // Step 2 is where the installation dialog is signalled, and it is reached both from
            // the timer setup and from step 1.
            InstallationSettings.SignalCloseInstallationDialog(false);
            Step2.Go();
        }

        public static void WelcomePopup_Step3()
        {
            Step3.Go();
        }

        public static void WelcomePopup_Step4()
        {
            Step4.Go();
        }

        public static void WelcomePopup_Step5()
        {
            Step5.Go();
        }

        public static void WelcomePopup_StepDone()
        {
            // Undoes the forced plus-icon visibility that each step 2/5 window turns on in Go.
            // Application.Exit then runs two seconds later and ends the Application.Run in
            // DoWelcome.
            WelcomeScreenControllerUtils.PlusIconForceVisible = false;

            TaskbarDock.Utils.QuickTimer(2000, (Action)delegate
            {
                System.Windows.Forms.Application.Exit();
            });
        }
    }

    /// <summary>
    /// Shared static state the step windows use to aim popups at the taskbar and at the plus icon
    /// window registered on it.
    /// </summary>
    public class WelcomeScreenControllerUtils
    {
        public static DockStyle TaskbarEdge = DockStyle.Bottom;
        public static Rectangle TaskbarBounds = new Rectangle();
        public static List<Rectangle> TaskbarItems = new List<Rectangle>();

        /// <summary>
        /// Maps the taskbar edge to a popup direction: Bottom to Down, Top to Up, Right to Right
        /// and Left to Left. Any other DockStyle, such as Fill or None, falls back to Down.
        /// </summary>
        public static TaskbarDockUI.Controls.Direction TaskbarPopupDirection
        {
            get
            {
                if (WelcomeScreenControllerUtils.TaskbarEdge == DockStyle.Bottom)
                    return TaskbarDockUI.Controls.Direction.Down;
                else if (TaskbarEdge == DockStyle.Top)
                    return TaskbarDockUI.Controls.Direction.Up;
                else if (TaskbarEdge == DockStyle.Right)
                    return TaskbarDockUI.Controls.Direction.Right;
                else if (TaskbarEdge == DockStyle.Left)
                    return TaskbarDockUI.Controls.Direction.Left;
                else
                    return TaskbarDockUI.Controls.Direction.Down;
            }
        }

        public static IntPtr PlusIconWindow
        {
            get
            {
                // Reads a window handle stored as a named property on the taskbar window. It
                // yields IntPtr.Zero when no such property is set.
                return Win32.GetProp(Win32.FindWindow("Shell_TrayWnd", ""), "TaskbarDock::PlusIcon::hwnd");
            }
        }

        /// <summary>
        /// The area the step 2/5 bubbles point at. With no plus icon window it is the whole
        /// taskbar. Otherwise the icon's rectangle is stretched across the taskbar's thickness.
        /// Example: on a bottom taskbar spanning y 1040 to 1080, an icon at x 600 to 640 and y 1050
        /// to 1070 gives 600,1040 to 640,1080. Left and right taskbars take the taskbar's
        /// horizontal span instead.
        /// </summary>
        public static Rectangle PlusIconArea
        {
            get
            {
                IntPtr h = PlusIconWindow;
                if (h == IntPtr.Zero)
                    return TaskbarBounds;

                Win32.Rect rect = new Win32.Rect();
                Win32.GetWindowRect(h, ref rect);

                if (TaskbarEdge == DockStyle.Top || TaskbarEdge == DockStyle.Bottom)
                {
                    rect.top = TaskbarBounds.Top;
                    rect.bottom = TaskbarBounds.Bottom;
                }
                else
                {
                    rect.left = TaskbarBounds.Left;
                    rect.right = TaskbarBounds.Right;
                }

                return Rectangle.FromLTRB(rect.left, rect.top, rect.right, rect.bottom);
            }
        }

        public static bool PlusIconForceVisible
        {
            set
            {
                // Write-only. It posts message 1442 to the plus icon window with wParam 1 for true
                // and 0 for false, and it does not wait for the message to be handled.
                Win32.PostMessage(PlusIconWindow, 1442, new IntPtr(value ? 1 : 0), IntPtr.Zero);
            }
        }
    }

    public class TaskbarUtils
    {
        public class AutohideControl
        {
            #region Structures / Classes
            /// <summary>
            /// cbSize must hold the marshalled size of this struct before SHAppBarMessage is
            /// called.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct APPBARDATA
            {
                public uint cbSize;
                public IntPtr hWnd;
                public uint uCallbackMessage;
                public uint uEdge;
                public Win32.Rect rc;
                public IntPtr lParam; // message specific
            }
            #endregion

            #region Win32 constants
            private const uint ABM_GETSTATE = 0x00000004;
            private const uint ABS_AUTOHIDE = 0x00000001;
            private const uint ABS_ALWAYSONTOP = 0x00000002;
            private const uint WM_TIMER = 0x00000113;
            #endregion

            #region Win32 Calls
            [DllImport("shell32.dll")]
            static extern IntPtr SHAppBarMessage(uint dwMessage, [In] ref APPBARDATA pData);
            #endregion

            /// <summary>
            /// Showsthe autohidden taskbar, and prevents it from hiding until it is set to visible.
            /// Returns true if taskbar was hidden, false ortherwise.
            /// </summary>
            public static bool ShowAutohiddenTaskbar()
            {
                // A non-null form means the taskbar is already held open, so a repeat call reports
                // true without redoing the work.
                if (KeepTaskbarShowingForm != null)
                    return true;

                IntPtr ptrTaskbar = Win32.FindWindow("Shell_TrayWnd", "");

                if (ptrTaskbar == IntPtr.Zero)
                    return false;

                APPBARDATA appBarData = new APPBARDATA();
                appBarData.cbSize = (uint)Marshal.SizeOf(typeof(APPBARDATA));
                appBarData.hWnd = ptrTaskbar;
                appBarData.lParam = IntPtr.Zero;

                // ABM_GETSTATE returns state flags in the result, and only the autohide bit is
                // tested.
                IntPtr ptrResult = SHAppBarMessage(ABM_GETSTATE, ref appBarData);

                bool blnResult = false;
                try
                {
                    blnResult = ((int)ptrResult & ABS_AUTOHIDE) == ABS_AUTOHIDE;
                }
                catch
                {
                }

                // A taskbar that is not auto-hidden needs no hold, and false tells DoWelcome to
                // skip its wait.
                if (!blnResult)
                    return false;

                // A 1x1 form placed off-screen at (-100,-100). Its handle is stored on the taskbar
                // under a named property. Its non-null reference is the flag tested at the top of
                // this method and cleared by HideAutohiddenTaskbar.
                KeepTaskbarShowingForm = new System.Windows.Forms.Form();
                KeepTaskbarShowingForm.CreateControl();
                KeepTaskbarShowingForm.Size = new System.Drawing.Size(1, 1);
                KeepTaskbarShowingForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                KeepTaskbarShowingForm.Location = new System.Drawing.Point(-100, -100);

                Win32.SetProp(ptrTaskbar, "TaskbarDock::AutohideLocked", KeepTaskbarShowingForm.Handle);

                // By moving the cursor, we can leave the window in the "moused " state.
                // This helps us to keep the taskbar showing even after deprecating our mouse lock (the hack below)
                Win32.Point cursorPoint = new Win32.Point();
                Win32.Rect taskbarRect = new Win32.Rect();
                Win32.GetWindowRect(ptrTaskbar, ref taskbarRect);

                // Tries the four taskbar corners in order and keeps the first whose top-level
                // window is the taskbar. If none matches, it falls back to the top-left corner.
                // The -1 keeps right and bottom points inside, since those edges are exclusive.
                cursorPoint = new Win32.Point(taskbarRect.left, taskbarRect.top);
                if (Win32.GetAncestor(Win32.WindowFromPoint(cursorPoint), (uint)(Win32.GetAncestorFlags.GA_ROOT)) != ptrTaskbar)
                    cursorPoint = new Win32.Point(taskbarRect.left, taskbarRect.bottom - 1);
                if (Win32.GetAncestor(Win32.WindowFromPoint(cursorPoint), (uint)(Win32.GetAncestorFlags.GA_ROOT)) != ptrTaskbar)
                    cursorPoint = new Win32.Point(taskbarRect.right - 1, taskbarRect.top);
                if (Win32.GetAncestor(Win32.WindowFromPoint(cursorPoint), (uint)(Win32.GetAncestorFlags.GA_ROOT)) != ptrTaskbar)
                    cursorPoint = new Win32.Point(taskbarRect.right - 1, taskbarRect.bottom - 1);
                if (Win32.GetAncestor(Win32.WindowFromPoint(cursorPoint), (uint)(Win32.GetAncestorFlags.GA_ROOT)) != ptrTaskbar)
                    cursorPoint = new Win32.Point(taskbarRect.left, taskbarRect.top);

                Win32.Point mousePos = new Win32.Point();
                Win32.GetCursorPos(ref mousePos);
                // ShowCursor keeps a display counter and draws the cursor only while it is 0 or
                // more. Four decrements hide the jump to the taskbar and back, and the finally
                // block adds four back so the counter is restored even if a call throws.
                Win32.ShowCursor(false);
                Win32.ShowCursor(false); // Drain showcursor value below 0
                Win32.ShowCursor(false);
                Win32.ShowCursor(false);
                try
                {
                    // While the cursor sits over the taskbar, two WM_TIMER messages with timer id
                    // 3 are sent to it. The cursor is then put back where it was.
                    Win32.SetCursorPos(cursorPoint.x, cursorPoint.y);
                    Win32.SendMessageTimeout(ptrTaskbar, WM_TIMER, new IntPtr(3), new IntPtr(0));
                    Win32.SendMessageTimeout(ptrTaskbar, WM_TIMER, new IntPtr(3), new IntPtr(0));
                    Win32.SetCursorPos(mousePos.x, mousePos.y);
                }
                finally
                {
                    Win32.ShowCursor(true);
                    Win32.ShowCursor(true); // Drain showcursor value above 0
                    Win32.ShowCursor(true);
                    Win32.ShowCursor(true);
                }

                return true;
            }

            /// <summary>
            /// Holds the off-screen form while the taskbar is being kept open, and is null
            /// otherwise.
            /// </summary>
            static System.Windows.Forms.Form KeepTaskbarShowingForm = null;

            /// <summary>
            /// Resets the autohidden taskbar to whatever state it normally is in.
            /// </summary>
            public static void HideAutohiddenTaskbar()
            {
                // Errors from Close are ignored and the field is cleared anyway, so a later
                // ShowAutohiddenTaskbar call takes hold again.
                if (KeepTaskbarShowingForm != null)
                {
                    // Cancel hack to keep taskbar showing
                    try
                    {
                        KeepTaskbarShowingForm.Close();
                    }
                    catch
                    {
                    }

                    KeepTaskbarShowingForm = null;
                }
            }
        }
    }
}
