/*
 * Drives the settings window for the taskbar dock. The constructor copies each value from
 * TaskbarDock.Settings into its checkbox and relabels the options that depend on position, using
 * the taskbar edge that SHAppBarMessage reports. Only after that does it set Initalized, so the
 * Checked handlers ignore those programmatic assignments and later write only the user's changes
 * back and broadcast them. Two links switch tabs, and SelectedLink decides which hover highlight
 * stays lit. The demo buttons toggle a global atom that marks the dock disabled and post a
 * registered message to all windows. A worker thread pins or unpins links, and closing waits for a
 * fade-out storyboard.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Diagnostics;
using TaskbarDockUtils;
using System.IO;
using System.Windows.Threading;
using RenvaVex.Common;
using System.Threading;
using TaskbarDockUI.Installer.ActivationScreens;

namespace TaskbarDockUI.Settings
{
    /// <summary>
    /// Interaction logic for Options.xaml
    /// </summary>
    public partial class Options : Window
    {
        /// <summary>
        /// Every Checked handler returns early while this is false. Initalize clears it before
        /// assigning IsChecked, because those assignments raise Checked and would otherwise save
        /// the same values back and broadcast them.
        /// </summary>
        bool Initalized = false;
        /// <summary>
        /// Index of the selected link: 0 for the tweaks tab, 1 for the extras tab. The MouseLeave
        /// handlers use it to keep the selected link's highlight visible after hover ends.
        /// </summary>
        int SelectedLink = 0;

        public Options()
        {
            InitializeComponent();

            Title = "Bins Settings";


            // A window handle exists only from SourceInitialized onwards, so tagging the handle
            // with a property has to wait for this event.
            SourceInitialized += new EventHandler(Options_SourceInitialized);

            // Must run after InitializeComponent, since it reads and writes the named controls
            // created there.
            Initalize();

        }

        void Options_SourceInitialized(object sender, EventArgs e)
        {
            // Puts a named property with value 1 on this window's handle, the same mechanism
            // DemoRepin_Click uses to find the tray-icon window. Any failure is ignored.
            try { Win32.SetProp(new WindowInteropHelper(this).Handle, "TaskbarDockUI.Settings", (IntPtr)1); }
            catch { }
        }

        void CaptionArea_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove is valid only while the left button is down, so the state is checked
                // first and any exception is swallowed.
                if (e.LeftButton == MouseButtonState.Pressed)
                    DragMove();
            }
            catch { }
        }

        /// <summary>
        /// Configure the controls based on existing settings
        /// </summary>
        void Initalize()
        {
            // Cleared again here so that calling Initalize a second time also keeps its IsChecked
            // assignments from being saved.
            Initalized = false;

            //Load the app icon
            try
            {
                Uri uri = new Uri("pack://application:,,,/Resources/Bins.ico", UriKind.RelativeOrAbsolute);
                this.Icon = BitmapFrame.Create(uri);
            }
            catch { }


            //Show bin min nubs?
            ShowNubsOption.IsChecked = TaskbarDock.Settings.NubsEnabled;


            //Adjust AeroPeek + Jumplist?
            AdjustAeroPeekOption.IsChecked = TaskbarDock.Settings.AeroPeekAbovePopupEnabled;
            // The AeroPeek options depend on desktop composition and are greyed out when it is
            // off. For a left or right taskbar, the edge check further down disables this option
            // again.
            AdjustAeroPeekOption.IsEnabled = TaskbarDock.DWM.IsCompositionEnabled;

            //Complete autohide
            CompleteAutohideOption.IsChecked = TaskbarDock.Settings.CompleteAutohideEnabled;


            //Super drag+drop
            SuperDragDropOption.IsChecked = TaskbarDock.Settings.DropFilesEnabled;


            //Show unbinned items in the tray
            QuickShowTrayOption.IsChecked = TaskbarDock.Settings.TrayPopupEnabled;

            //Cycle open windows on click
            CycleOpenWindowsOnClick.IsChecked = TaskbarDock.Settings.CycleOpenWindowsOnClick;

            //Instant AeroPeek
            InstantAeroPeek.IsChecked = TaskbarDock.Settings.InstantAeroPeek;


            //Filter Aero
            FilterAeroPeek.IsEnabled = TaskbarDock.DWM.IsCompositionEnabled;
            // FilterAeroPeek gets the same composition-based enabling as AdjustAeroPeekOption
            // above.
            FilterAeroPeek.IsChecked = TaskbarDock.Settings.FilterAeroPeek;


            //LockBins
            LockBins.IsChecked = TaskbarDock.Settings.LockBins;
            // Drag-and-drop cannot be changed while bins are locked. LockBins_Checked keeps this
            // enabled state in step when the lock is toggled.
            SuperDragDropOption.IsEnabled = !TaskbarDock.Settings.LockBins;


            //Demo Buttons
            UpdateDemoButtons();


            //Determine where the taskbar is so we can update the labels accordingly
            System.Windows.Forms.DockStyle Anchor = System.Windows.Forms.DockStyle.Bottom;
            // Anchor defaults to Bottom and stays Bottom if the query below fails or returns an
            // unknown edge.
            Win32.APPBARDATA abd = new Win32.APPBARDATA();
            // SHAppBarMessage expects cbSize to hold the marshalled size of the structure.
            abd.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(typeof(Win32.APPBARDATA));
            abd.hWnd = Win32.FindWindow("Shell_TrayWnd", "");
            abd.lParam = IntPtr.Zero;
            // A zero return means the taskbar position could not be read, so the Bottom default is
            // kept.
            if (Win32.SHAppBarMessage(Win32.ABM_GETTASKBARPOS, ref abd) != IntPtr.Zero)
            {
                if (abd.uEdge == Win32.ABE_LEFT) Anchor = System.Windows.Forms.DockStyle.Left;
                else if (abd.uEdge == Win32.ABE_RIGHT) Anchor = System.Windows.Forms.DockStyle.Right;
                else if (abd.uEdge == Win32.ABE_TOP) Anchor = System.Windows.Forms.DockStyle.Top;
                else if (abd.uEdge == Win32.ABE_BOTTOM) Anchor = System.Windows.Forms.DockStyle.Bottom;
                else Anchor = System.Windows.Forms.DockStyle.Bottom;
            }

            // "Above" and "below" only make sense for a horizontal taskbar. For example, uEdge
            // ABE_LEFT gives Anchor Left, and the AeroPeek option is then disabled whatever the
            // composition state.
            if (Anchor == System.Windows.Forms.DockStyle.Top)
                AdjustAeroPeekOption.Content = "Move AeroPeek below Bins' popups";
            else if (Anchor == System.Windows.Forms.DockStyle.Bottom)
                AdjustAeroPeekOption.Content = "Move AeroPeek above Bins' popups";
            else
                AdjustAeroPeekOption.IsEnabled = false;


            // The indicator-line label follows the same edge. A left or right taskbar gets the
            // "beside" wording instead of being disabled.
            if (Anchor == System.Windows.Forms.DockStyle.Top)
                ShowNubsOption.Content = "Show indicator-line below icons with bins";
            else if (Anchor == System.Windows.Forms.DockStyle.Bottom)
                ShowNubsOption.Content = "Show indicator-line above icons with bins";
            else
                ShowNubsOption.Content = "Show indicator-line beside icons with bins";


            // The indicator-line option is offered only when the taskbar is in its normal mode.
            if (TaskbarDock.ShellIntegrationInterface.Taskbar.TaskbarMode != TaskbarDock.ShellIntegrationInterface.Taskbar.TaskbarModeType.TaskbarModeNormal)
                ShowNubsOption.IsEnabled = false;
        


            // Runs before Initalized is set, so it happens during setup like the other control
            // changes.
            UpdateUnlockPurchaseVisibility();

            Initalized = true;
        }


        /// <summary>
        /// IsChecked.Value assumes a two-state checkbox, because reading Value on a null Nullable
        /// throws. All the handlers below follow the same pattern.
        /// </summary>
        void ShowNubsOption_Checked(object sender, RoutedEventArgs e)
        {
            if (!Initalized)
                return;

            TaskbarDock.Settings.NubsEnabled = ShowNubsOption.IsChecked.Value;
            // Each change is stored first and then announced with BroadcastBinsSettingsChange.
            TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

        void AdjustAeroPeekOption_Checked(object sender, RoutedEventArgs e)
        {
            if (!Initalized)
                return;

            TaskbarDock.Settings.AeroPeekAbovePopupEnabled = AdjustAeroPeekOption.IsChecked.Value;
            TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

        void CompleteAutohideOption_Checked(object sender, RoutedEventArgs e)
        {
            if (!Initalized)
                return;

            TaskbarDock.Settings.CompleteAutohideEnabled = CompleteAutohideOption.IsChecked.Value;
            TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }


        void SuperDragDropOption_Checked(object sender, RoutedEventArgs e)
        {
            if (!Initalized)
                return;

            TaskbarDock.Settings.DropFilesEnabled = SuperDragDropOption.IsChecked.Value;
            TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

        void QuickShowTrayOption_Checked(object sender, RoutedEventArgs e)
        {
            if (!Initalized)
                return;

            TaskbarDock.Settings.TrayPopupEnabled = QuickShowTrayOption.IsChecked.Value;
            TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

        void CycleOpenWindowsOnClick_Checked(object sender, RoutedEventArgs e)
        {
            if (!Initalized)
                return;

            TaskbarDock.Settings.CycleOpenWindowsOnClick = CycleOpenWindowsOnClick.IsChecked.Value;
            TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

        void InstantAeroPeek_Checked(object sender, RoutedEventArgs e)
        {
            if (!Initalized)
                return;

            TaskbarDock.Settings.InstantAeroPeek = InstantAeroPeek.IsChecked.Value;
            TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

       


        void About_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Starts Bins.exe from TaskbarDock.Utils.CurrentFolder with the /about argument. A
                // missing file or a failed start is ignored.
                Process.Start(System.IO.Path.Combine(TaskbarDock.Utils.CurrentFolder, @"Bins.exe"), "/about");
            }
            catch { }
        }

        void SupportLink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Opens the feedback page through the shell. Any failure to launch is ignored.
                Process.Start("http://feedback.example?insettings");
            }
            catch { }
        }

        void MinBoxImage_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover swaps between the "M" and "D" image variants, and MouseLeave restores the "D"
            // one. A new BitmapImage is created on every event.
            this.MinBoxImage.Source = new BitmapImage(new Uri("pack://application:,,,/Resources/SettingsMinM.png"));
        }

        void MinBoxImage_MouseLeave(object sender, MouseEventArgs e)
        {
            this.MinBoxImage.Source = new BitmapImage(new Uri("pack://application:,,,/Resources/SettingsMinD.png"));
        }

        void CloseBoxImage_MouseEnter(object sender, MouseEventArgs e)
        {
            this.CloseBoxImage.Source = new BitmapImage(new Uri("pack://application:,,,/Resources/SettingsCloseM.png"));
        }

        void CloseBoxImage_MouseLeave(object sender, MouseEventArgs e)
        {
            this.CloseBoxImage.Source = new BitmapImage(new Uri("pack://application:,,,/Resources/SettingsCloseD.png"));
        }

        void CloseBoxImage_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Marking the event handled stops it from routing further up the element tree before
            // the window closes.
            e.Handled = true;
            Close();
        }

        void MinBoxImage_MouseUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            // The minimize box does its work on mouse-up. The matching MouseDown handler only
            // consumes the press.
            WindowState = WindowState.Minimized;
        }

        void MinBoxImage_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Consuming the press keeps ancestor elements from acting on it.
            e.Handled = true;
        }

        void CloseBoxImage_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        void TweaksLink_MouseUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            // SelectedLink is set first so that TweaksLink_MouseLeave, which checks it, leaves
            // this highlight on.
            SelectedLink = 0;
            this.TweaksLink_Selection.Visibility = Visibility.Visible;
            this.ExtrasLnk_Selection.Visibility = Visibility.Hidden;

            // Selects the tab through both the item and the control index, so both agree on tab 0.
            this.tabItem1.IsSelected = true;
            this.tabControl1.SelectedIndex = 0;

            InvalidateVisual();
        }

        void ExtrasLnk_MouseUp(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
            SelectedLink = 1;
            this.TweaksLink_Selection.Visibility = Visibility.Hidden;
            this.ExtrasLnk_Selection.Visibility = Visibility.Visible;

            // Same pattern as the tweaks link, for tab 1.
            this.tabItem2.IsSelected = true;
            this.tabControl1.SelectedIndex = 1;

            InvalidateVisual();
        }

        void ExtrasLnk_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        void TweaksLink_MouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }


        void Button_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            // Switches to the extras tab the way ExtrasLnk_MouseUp does, recording SelectedLink as
            // 1, but leaves the highlight visibility as it is.
            SelectedLink = 1;

            this.tabItem2.IsSelected = true;
            this.tabControl1.SelectedIndex = 1;

            InvalidateVisual();
        }

        void ExtrasLnk_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hover always shows the highlight. MouseLeave hides it again only when this link is
            // not the selected one.
            ExtrasLnk_Selection.Visibility = Visibility.Visible;
        }

        void ExtrasLnk_MouseLeave(object sender, MouseEventArgs e)
        {
            // With SelectedLink 1, leaving the extras link keeps its highlight. With 0, it is
            // hidden.
            if (SelectedLink != 1)
                ExtrasLnk_Selection.Visibility = Visibility.Hidden;
        }

        void TweaksLink_MouseEnter(object sender, MouseEventArgs e)
        {
            TweaksLink_Selection.Visibility = Visibility.Visible;
        }

        void TweaksLink_MouseLeave(object sender, MouseEventArgs e)
        {
            if (SelectedLink != 0)
                TweaksLink_Selection.Visibility = Visibility.Hidden;
        }





        /// <summary>
        /// The first Close request is cancelled while the fade runs. The storyboard's Completed
        /// handler sets this flag and calls Close again, and that call passes through.
        /// </summary>
        bool closeStoryBoardCompleted = false;

        private void Window_Closing(object sender, CancelEventArgs e)
        {

            if (!closeStoryBoardCompleted)
            {
                // Create a storyboard to contain the animations.
                System.Windows.Media.Animation.Storyboard fadeOutStoryboard = new System.Windows.Media.Animation.Storyboard();
                // Completed fires once the 0.15 second opacity animation from 1.0 to 0.0 has
                // finished.
                fadeOutStoryboard.Completed += new EventHandler(fadeOutStoryboard_Completed);

                // Create a DoubleAnimation to fade out the window
                System.Windows.Media.Animation.DoubleAnimation animation = new System.Windows.Media.Animation.DoubleAnimation(1.0, 0.0, new Duration(TimeSpan.FromSeconds(0.15)));

                // Configure the animation to target de property Opacity
                System.Windows.Media.Animation.Storyboard.SetTarget(animation, this);
                System.Windows.Media.Animation.Storyboard.SetTargetProperty(animation, new PropertyPath(Window.OpacityProperty));

                // Add the animation to the storyboard
                fadeOutStoryboard.Children.Add(animation);

                // The storyboard is started through the dispatcher at Render priority instead of
                // inline, after this Closing handler has returned with Cancel set.
                Dispatcher.BeginInvoke(new Action(fadeOutStoryboard.Begin), DispatcherPriority.Render, null);

                // Cancels this close so the window stays open until the fade completes.
                e.Cancel = true;
            }
        }

        void fadeOutStoryboard_Completed(object sender, EventArgs e)
        {
            closeStoryBoardCompleted = true;
            // With the flag now true, Window_Closing lets this second Close go through.
            this.Close();
        }

        /// <summary>
        /// RegisterWindowMessage gives the same message id for the same string in every process.
        /// This lets the tray-icon window in another process recognise these requests.
        /// </summary>
        static int TDN_PINBINNEDLINKS = Win32.RegisterWindowMessage("TaskbarDock.Action::PinBinnedLinks");
        static int TDN_UNPINBINNEDLINKS = Win32.RegisterWindowMessage("TaskbarDock.Action::UnPinBinnedLinks");

       
        /// <summary>
        /// The dock counts as disabled while the global atom exists. The repin label is chosen with
        /// "Working..." taking precedence over "Undo".
        /// </summary>
        void UpdateDemoButtons()
        {
            if (Win32.GlobalFindAtom("TaskbarDock::Disabled") != 0)
                DemoDisable.Content = "Re-Enable Bins";
            else
                DemoDisable.Content = "Disable Bins";

            if (IsPinningWorking)
                DemoRepin.Content = "Working...";
            else if (DidPinAllLinks)
                DemoRepin.Content = "Undo";
            else
                DemoRepin.Content = "Disable Bins + Pin all my Binned links to the taskbar";
        }

        void DemoDisable_Click(object sender, RoutedEventArgs e)
        {

            // Toggles the disabled atom. Both branches post the registered BinnedItemsChanged
            // message to every top-level window.
            if (Win32.GlobalFindAtom("TaskbarDock::Disabled") != 0)
            {
                // When re-enabling, this window's taskbar button is removed first.
                if (this.ShowInTaskbar)
                    this.ShowInTaskbar = false;

                Win32.GlobalKillAtom("TaskbarDock::Disabled");
                Win32.PostMessage(Win32.HWND_BROADCAST, Win32.RegisterWindowMessage("TaskbarDock.AppIntegration::BinnedItemsChanged"), IntPtr.Zero, IntPtr.Zero);
            }
            else
            {
                Win32.GlobalAddAtom("TaskbarDock::Disabled");
                Win32.PostMessage(Win32.HWND_BROADCAST, Win32.RegisterWindowMessage("TaskbarDock.AppIntegration::BinnedItemsChanged"), IntPtr.Zero, IntPtr.Zero);
            }

            UpdateDemoButtons();
        }

        bool IsPinningWorking = false;
        bool DidPinAllLinks = false;

        void DemoRepin_Click(object sender, RoutedEventArgs e)
        {
            // Before pinning, Bins is disabled, if it is not already, and every window is told that
            // binned items changed. When undoing, the atom is removed only after the unpin
            // finishes, in the Dispatcher callback below.
            if (!DidPinAllLinks && Win32.GlobalFindAtom("TaskbarDock::Disabled") == 0)
            {
                // Adding the atom here means the undo path in the dispatcher callback is what
                // later removes it.
                Win32.GlobalAddAtom("TaskbarDock::Disabled");
                Win32.PostMessage(Win32.HWND_BROADCAST, Win32.RegisterWindowMessage("TaskbarDock.AppIntegration::BinnedItemsChanged"), IntPtr.Zero, IntPtr.Zero);
            }

            // While the worker runs, both demo buttons are disabled, so neither the atom nor
            // DidPinAllLinks can change under it.
            IsPinningWorking = true;
            DemoRepin.IsEnabled = false;
            DemoDisable.IsEnabled = false;
            UpdateDemoButtons();

            if (this.ShowInTaskbar)
            {
                this.ShowInTaskbar = false;
                // Blocks the UI thread for 500 ms after the settings window's taskbar button is
                // removed, before pinning starts.
                System.Threading.Thread.Sleep(500);
            }

            // The enumeration and SendMessage run on a separate thread. SendMessage waits until
            // the target window has processed the message.
            new Thread(delegate()
            {

                Win32.EnumWindowsProc ewp = null;
                try
                {

                    if (ewp == null)
                        ewp = new Win32.EnumWindowsProc(
                        delegate(IntPtr hwnd, IntPtr lParam)
                        {

                            // Windows without the "TaskbarDockUI.TrayIcon" property are skipped.
                            IntPtr trayIcon = Win32.GetProp(hwnd, "TaskbarDockUI.TrayIcon");

                            if (trayIcon == IntPtr.Zero)
                                return true;

                            else
                            {
                                if (DidPinAllLinks)
                                    Win32.SendMessage(hwnd, TDN_UNPINBINNEDLINKS, IntPtr.Zero, IntPtr.Zero);
                                else
                                    Win32.SendMessage(hwnd, TDN_PINBINNEDLINKS, IntPtr.Zero, IntPtr.Zero);

                                // Returning false ends EnumWindows, so only the first tagged
                                // window gets the pin or unpin request.
                                return false;
                            }

                        }
                        );

                    // Any exception during enumeration is swallowed, and the dispatcher callback
                    // below still runs to restore the buttons.
                    Win32.EnumWindows(ewp, IntPtr.Zero);
                }
                catch { }

                // Dispatcher.Invoke marshals the UI updates back to the window's thread and blocks
                // the worker until they are done.
                Dispatcher.Invoke(new Action(() => {

                    if (DidPinAllLinks)
                    {
                        // Only an undo removes the disabled atom, after the links have been
                        // unpinned, and then announces the change.
                        Win32.GlobalKillAtom("TaskbarDock::Disabled");
                        Win32.PostMessage(Win32.HWND_BROADCAST, Win32.RegisterWindowMessage("TaskbarDock.AppIntegration::BinnedItemsChanged"), IntPtr.Zero, IntPtr.Zero);
                    }

                    IsPinningWorking = false;
                    DemoRepin.IsEnabled = true;
                    DemoDisable.IsEnabled = true;

                    // Flipped only after the request has been sent, so the next click does the
                    // opposite action.
                    DidPinAllLinks = !DidPinAllLinks;

                    UpdateDemoButtons();

                }), DispatcherPriority.Normal);
            }
            ).Start();

            


        }

        void FilterAeroPeek_Checked(object sender, RoutedEventArgs e)
        {
            if (!Initalized)
                return;

            TaskbarDock.Settings.FilterAeroPeek = FilterAeroPeek.IsChecked.Value;
            TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

        void LockBins_Checked(object sender, RoutedEventArgs e)
        {
            if (!Initalized)
                return;

            TaskbarDock.Settings.LockBins = LockBins.IsChecked.Value;
            // Re-applies the rule from Initalize that drag-and-drop cannot be changed while bins
            // are locked.
            SuperDragDropOption.IsEnabled = !TaskbarDock.Settings.LockBins;
            TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }


        void UnlockPurchase_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog is modal, so the visibility check below runs only after the entry window
            // closes.
            new SerialNumberEntry_Beta().ShowDialog();
            UpdateUnlockPurchaseVisibility();
        }

        void UpdateUnlockPurchaseVisibility()
        {
            // The purchase prompt is hidden once a serial number is stored. Nothing here ever
            // makes it visible again.
            if (TaskbarDock.Settings.SerialNumber != "")
            {
                UnlockPurchaseText.Visibility = System.Windows.Visibility.Hidden;
            }
        }
    }
}
