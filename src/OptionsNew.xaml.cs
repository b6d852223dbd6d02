/*
 * Shows the Bins settings window, loads the current TaskbarDock.Settings values into its
 * checkboxes and writes each one back when the user toggles it, broadcasting every change so
 * running Bins processes can pick it up. Initalize fills the controls while the Initalized flag is
 * false, so the Checked handlers ignore those loads, then sets the flag. Four section links share
 * SelectedLink to decide which tab and selection marker stay shown. The disabled state of Bins is
 * the global atom "TaskbarDock::Disabled", and changes to it are announced by broadcasting a
 * registered window message. Other actions pin a spacer or recycle bin shortcut, or ask the tray
 * window of another process to pin or unpin binned links on a worker thread.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Runtime.InteropServices;
using TaskbarDock;
using RenvaVex.Common;
using System.IO;
namespace TaskbarDockUI.Settings
{
	public partial class OptionsNew : Window
	{
		/// <summary>
		/// False while Initalize copies settings into the controls; every option handler returns at
		/// once while it is false, so loading a value neither writes it back nor broadcasts it.
		/// </summary>
		private bool Initalized = false;

		/// <summary>
		/// Selected section: 0 Tweaks, 1 Extras, 3 Appearance, 4 Interaction. The MouseLeave
		/// handlers compare against it so the selected link keeps its marker when the mouse leaves
		/// it.
		/// </summary>
		private int SelectedLink = 0;

		/// <summary>
		/// Set only by fadeOutStoryboard_Completed, so the second Close call gets past
		/// Window_Closing instead of starting another fade.
		/// </summary>
		private bool closeStoryBoardCompleted = false;

		/// <summary>
		/// Flipped after each pin or unpin round; it decides which message the next round sends and
		/// whether the button reads "Undo".
		/// </summary>
		private bool DidPinAllLinks = false;

		/// <summary>
		/// True while the worker thread in DemoRepin_Click runs; UpdateDemoButtons shows
		/// "Working..." while it is set.
		/// </summary>
		private bool IsPinningWorking = false;

		/// <summary>
		/// RegisterWindowMessage returns the same id for the same string in every process, so a
		/// receiver that registers this name gets the matching message id.
		/// </summary>
		private static int TDN_PINBINNEDLINKS = Win32.RegisterWindowMessage("TaskbarDock.Action::PinBinnedLinks");

		private static int TDN_UNPINBINNEDLINKS = Win32.RegisterWindowMessage("TaskbarDock.Action::UnPinBinnedLinks");

		public OptionsNew()
		{
			InitializeComponent();

			Title = "Bins Settings";
			// Subscribed before the window has a handle, so SetProp runs once the HWND exists.
			SourceInitialized += Options_SourceInitialized;
			// Runs after InitializeComponent because it writes to the named controls created
			// there.
			Initalize();
			
			//First link is selected by default.
			AppearanceLink_MouseUp(AppearanceLink, null);

			// Creates a WinForms context menu and a 1x1 borderless helper form with no taskbar
			// entry, shows the form off-screen, builds a one-item drop-down, then closes the form
			// before the constructor returns.
			System.Windows.Forms.ContextMenu wfContextMenu2 = new System.Windows.Forms.ContextMenu();

			//A helper form for displaying our form on top
			System.Windows.Forms.Form helperForm = new System.Windows.Forms.Form();
			helperForm.ShowInTaskbar = false;
			helperForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			helperForm.Width = 1;
			helperForm.Height = 1;
			helperForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;

			// The handle is created first, then the form is moved to -10000,-10000, so when
			// ShowWindow shows it, it sits outside the visible desktop.
			helperForm.CreateControl();
			helperForm.Left = -10000;
			helperForm.Top = -10000;
			helperForm.CreateControl();
			Win32.ShowWindow(helperForm.Handle, 4);


			var newMenu = new System.Windows.Forms.ToolStripDropDownMenu();
			newMenu.CreateControl();
			newMenu.Items.Add("Test", null, (e, m) => {
			});
			helperForm.Close();
		}

		void Options_SourceInitialized(object sender, EventArgs e)
		{
			try
			{
				// Tags this window's HWND with the "TaskbarDockUI.Settings" property (value 1),
				// the same marking scheme DemoRepin_Click uses to find the tray window via
				// GetProp. Any failure is ignored.
				Win32.SetProp(new System.Windows.Interop.WindowInteropHelper(this).Handle, "TaskbarDockUI.Settings", new IntPtr(1));
			}
			catch { }
		}

		private void CaptionArea_MouseDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// DragMove throws unless the left button is down, hence the button check and the
				// empty catch.
				if (e.LeftButton == MouseButtonState.Pressed) DragMove();
			}
			catch { }
		}

        #region Initalization

        private void Initalize()
        {
			Initalized = false;
			//Icon
			try
			{
				// Pack URI into the application's own resources; if loading fails the window keeps
				// its default icon.
				Uri IconUri = new Uri("pack://application:,,,/Resources/Bins.ico", UriKind.RelativeOrAbsolute);
				this.Icon = BitmapFrame.Create(IconUri);
			}
			catch { }


			//Current values			
			ShowNubsOption.IsChecked = TaskbarDock.Settings.NubsEnabled;
			// The AeroPeek options depend on DWM composition, so both are enabled only while it is
			// on.
			AdjustAeroPeekOption.IsChecked = TaskbarDock.Settings.AeroPeekAbovePopupEnabled;
			AdjustAeroPeekOption.IsEnabled = DWM.IsCompositionEnabled;
			CompleteAutohideOption.IsChecked = TaskbarDock.Settings.CompleteAutohideEnabled;
			SuperDragDropOption.IsChecked = TaskbarDock.Settings.DropFilesEnabled;
			QuickShowTrayOption.IsChecked = TaskbarDock.Settings.TrayPopupEnabled;
			CycleOpenWindowsOnClick.IsChecked = TaskbarDock.Settings.CycleOpenWindowsOnClick;
			InstantAeroPeek.IsChecked = TaskbarDock.Settings.InstantAeroPeek;
			FilterAeroPeek.IsEnabled = DWM.IsCompositionEnabled;
			FilterAeroPeek.IsChecked = TaskbarDock.Settings.FilterAeroPeek;
			LockBins.IsChecked = TaskbarDock.Settings.LockBins;
			// Drag-and-drop is greyed out while Bins are locked; LockBins_Checked keeps the same
			// rule on later changes.
			SuperDragDropOption.IsEnabled = !TaskbarDock.Settings.LockBins;
			OptimizeMemory.IsChecked = TaskbarDock.Settings.OptimizeForLowMemory;
			
			HilightPrimaryIcon.IsChecked = TaskbarDock.Settings.HilightPrimaryIcon;


			//Hotkey Options
			HotkeyShowsBins.IsChecked = TaskbarDock.Settings.HotkeyShowsBins;
			HotkeyChords.IsChecked = TaskbarDock.Settings.HotkeyChordsEnabled;

			//Promote Demo
			
			UpdateDemoButtons();
			

			//Check taskbar location for helper text display.
			Win32.APPBARDATA data = new Win32.APPBARDATA();
			// SHAppBarMessage needs cbSize set to the struct size. ABM_GETTASKBARPOS fills uEdge
			// and returns nonzero on success; a zero result leaves the Bottom default.
			data.cbSize = (uint)Marshal.SizeOf(typeof(Win32.APPBARDATA));
			data.hWnd = Win32.FindWindow("Shell_TrayWnd", "");
			data.lParam = IntPtr.Zero;
			IntPtr Result = Win32.SHAppBarMessage((uint)Win32.AppBarMessages.ABM_GETTASKBARPOS, ref data);
			System.Windows.Forms.DockStyle ConfiguredTaskbarDock = System.Windows.Forms.DockStyle.Bottom;
			if (Result != IntPtr.Zero)
			{
				// Example: a taskbar on the left edge gives Left, which disables the AeroPeek
				// option below and makes the indicator text read "beside".
				if (data.uEdge == (uint)Win32.ABEdge.ABE_LEFT) ConfiguredTaskbarDock = System.Windows.Forms.DockStyle.Left;
				else if (data.uEdge == (uint)Win32.ABEdge.ABE_RIGHT) ConfiguredTaskbarDock = System.Windows.Forms.DockStyle.Right;
				else if (data.uEdge == (uint)Win32.ABEdge.ABE_TOP) ConfiguredTaskbarDock = System.Windows.Forms.DockStyle.Top;
				else if (data.uEdge == (uint)Win32.ABEdge.ABE_BOTTOM) ConfiguredTaskbarDock = System.Windows.Forms.DockStyle.Bottom;
				else ConfiguredTaskbarDock = System.Windows.Forms.DockStyle.Bottom;
			}

			// For top and bottom only the label changes, so the composition-based IsEnabled set
			// above stands; a side taskbar always disables the option.
			if (ConfiguredTaskbarDock == System.Windows.Forms.DockStyle.Top) AdjustAeroPeekOption.Content = "Move AeroPeek below Bins' popups";
			else if (ConfiguredTaskbarDock == System.Windows.Forms.DockStyle.Bottom) AdjustAeroPeekOption.Content = "Move AeroPeek above Bins' popups";
			else AdjustAeroPeekOption.IsEnabled = false;

			if (ConfiguredTaskbarDock == System.Windows.Forms.DockStyle.Top) ShowNubsOption.Content = "Show indicator-line below icons with bins";
			else if (ConfiguredTaskbarDock == System.Windows.Forms.DockStyle.Bottom) ShowNubsOption.Content = "Show indicator-line above icons with bins";
			else if (ConfiguredTaskbarDock == System.Windows.Forms.DockStyle.Left || ConfiguredTaskbarDock == System.Windows.Forms.DockStyle.Right) ShowNubsOption.Content = "Show indicator-line beside icons with bins";

			// Whatever the edge, the indicator option is disabled unless the taskbar mode is
			// DesktopToolbar.
			if (TaskbarDock.ShellIntegrationInterface.Taskbar.TaskbarMode != TaskbarDock.ShellIntegrationInterface.Taskbar.TaskbarModeType.DesktopToolbar) ShowNubsOption.IsEnabled = false;

			// Set last, so only user changes from here on reach the settings store.
			Initalized = true;
		}
        #endregion

		#region Options Page
		/// <summary>
		/// Every option handler has the same shape: skip while loading, copy the box's current
		/// IsChecked into the setting, then broadcast. It copies the state instead of assuming
		/// true, so it stores whichever state the box is in. IsChecked.Value assumes a two-state
		/// checkbox, since a null state would throw.
		/// </summary>
		private void ShowNubsOption_Checked(object sender, RoutedEventArgs e)
		{
			if (!Initalized) return;
			TaskbarDock.Settings.NubsEnabled = ShowNubsOption.IsChecked.Value;
			TaskbarDock.Settings.BroadcastBinsSettingsChange();
		}

		private void AdjustAeroPeekOption_Checked(object sender, RoutedEventArgs e)
		{
			if (!Initalized) return;
			TaskbarDock.Settings.AeroPeekAbovePopupEnabled = AdjustAeroPeekOption.IsChecked.Value;
			TaskbarDock.Settings.BroadcastBinsSettingsChange();
		}

		private void CompleteAutohideOption_Checked(object sender, RoutedEventArgs e)
		{
			if (!Initalized) return;
			TaskbarDock.Settings.CompleteAutohideEnabled = CompleteAutohideOption.IsChecked.Value;
			TaskbarDock.Settings.BroadcastBinsSettingsChange();
		}

		private void SuperDragDropOption_Checked(object sender, RoutedEventArgs e)
		{
			if (!Initalized) return;
			TaskbarDock.Settings.DropFilesEnabled = SuperDragDropOption.IsChecked.Value;
			TaskbarDock.Settings.BroadcastBinsSettingsChange();
		}


		private void QuickShowTrayOption_Checked(object sender, RoutedEventArgs e)
		{
			if (!Initalized) return;
			TaskbarDock.Settings.TrayPopupEnabled = QuickShowTrayOption.IsChecked.Value;
			TaskbarDock.Settings.BroadcastBinsSettingsChange();
		}

		private void CycleOpenWindowsOnClick_Checked(object sender, RoutedEventArgs e)
		{
			if (!Initalized) return;
			TaskbarDock.Settings.CycleOpenWindowsOnClick = CycleOpenWindowsOnClick.IsChecked.Value;
			TaskbarDock.Settings.BroadcastBinsSettingsChange();
		}

		private void InstantAeroPeek_Checked(object sender, RoutedEventArgs e)
		{
			if (!Initalized) return;
			TaskbarDock.Settings.InstantAeroPeek = InstantAeroPeek.IsChecked.Value;
			TaskbarDock.Settings.BroadcastBinsSettingsChange();
		}

		#endregion

		#region Title Box
		private void About_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Starts Bins.exe from Utils.CurrentFolder with /about; a missing file or launch
				// error is swallowed.
				System.Diagnostics.Process.Start(System.IO.Path.Combine(Utils.CurrentFolder, "Bins.exe"), "/about");
			}
			catch { }
		}

		private void SupportLink_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Opens the support page through the shell's default handler; errors are
				// swallowed.
				System.Diagnostics.Process.Start("http://feedback.vendor.example?insettings");
			}
			catch { }
		}



		#endregion
		#region Close,Min Buttons

		private void MinBoxImage_MouseEnter(object sender, MouseEventArgs e)
		{
			// Hover swaps between the "M" image on enter and the "D" image on leave, building a
			// new BitmapImage each time.
			MinBoxImage.Source = new BitmapImage(new Uri("pack://application:,,,/Resources/SettingsMinM.png"));
		}
		private void MinBoxImage_MouseLeave(object sender, MouseEventArgs e)
		{
			MinBoxImage.Source = new BitmapImage(new Uri("pack://application:,,,/Resources/SettingsMinD.png"));
		}
		private void CloseBoxImage_MouseEnter(object sender, MouseEventArgs e)
		{
			CloseBoxImage.Source = new BitmapImage(new Uri("pack://application:,,,/Resources/SettingsCloseM.png"));
		}
		private void CloseBoxImage_MouseLeave(object sender, MouseEventArgs e)
		{
			CloseBoxImage.Source = new BitmapImage(new Uri("pack://application:,,,/Resources/SettingsCloseD.png"));
		}

		private void CloseBoxImage_MouseUp(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
			// Close passes through Window_Closing, so the fade animation plays first.
			Close();
		}


		private void MinBoxImage_MouseUp(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
			WindowState = WindowState.Minimized;
		}
		/// <summary>
		/// Marks the press handled so ancestor MouseDown handlers, such as the caption drag, do not
		/// see it.
		/// </summary>
		private void MinBoxImage_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		private void CloseBoxImage_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		#endregion Close,Min buttons

		#region Section Links

		private void TweaksLink_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// e is null when this is called from code (MoreMiscOptions_Click passes null), so
			// Handled is set only for real clicks.
			if(e != null) e.Handled = true;
			SelectedLink = 0;
			TweaksLink_Selection.Visibility = System.Windows.Visibility.Visible;
			AppearanceLink_Selection.Visibility = System.Windows.Visibility.Hidden;
			InteractionLink_Selection.Visibility = System.Windows.Visibility.Hidden;
			ExtrasLnk_Selection.Visibility = System.Windows.Visibility.Hidden;
			tabItem1.IsSelected = true;
			tabControl1.SelectedIndex = 0;
			InvalidateVisual();
		}
		/// <summary>
		/// Called from the constructor with a null event to make this the default section.
		/// </summary>
		private void AppearanceLink_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (e != null) e.Handled = true;
			SelectedLink = 3;
			TweaksLink_Selection.Visibility = System.Windows.Visibility.Hidden;
			AppearanceLink_Selection.Visibility = System.Windows.Visibility.Visible;
			InteractionLink_Selection.Visibility = System.Windows.Visibility.Hidden;
			ExtrasLnk_Selection.Visibility = System.Windows.Visibility.Hidden;
			tabItem1.IsSelected = true;
			// The later SelectedIndex assignment decides the tab: tabItem1 is selected first, then
			// index 2 becomes the selected tab.
			tabControl1.SelectedIndex = 2;
			InvalidateVisual();
		}
		private void InteractionLink_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (e != null) e.Handled = true;
			SelectedLink = 4;
			TweaksLink_Selection.Visibility = System.Windows.Visibility.Hidden;
			AppearanceLink_Selection.Visibility = System.Windows.Visibility.Hidden;
			InteractionLink_Selection.Visibility = System.Windows.Visibility.Visible;
			ExtrasLnk_Selection.Visibility = System.Windows.Visibility.Hidden;
			tabItem1.IsSelected = true;
			tabControl1.SelectedIndex = 3;
			InvalidateVisual();
		}
		private void ExtrasLnk_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (e != null) e.Handled = true;
			SelectedLink = 1;
			TweaksLink_Selection.Visibility = System.Windows.Visibility.Hidden;
			AppearanceLink_Selection.Visibility = System.Windows.Visibility.Hidden;
			InteractionLink_Selection.Visibility = System.Windows.Visibility.Hidden;
			ExtrasLnk_Selection.Visibility = System.Windows.Visibility.Visible;
			tabItem2.IsSelected = true;
			tabControl1.SelectedIndex = 1;
			InvalidateVisual();
		}

		private void ExtrasLnk_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}
		private void AppearanceLink_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}
		private void InteractionLink_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}
		private void TweaksLink_MouseDown(object sender, MouseButtonEventArgs e)
		{
			e.Handled = true;
		}

		/// <summary>
		/// Hover shows a link's marker; its MouseLeave hides it again unless SelectedLink says that
		/// link is the selected one.
		/// </summary>
		private void ExtrasLnk_MouseEnter(object sender, MouseEventArgs e)
		{
			ExtrasLnk_Selection.Visibility = System.Windows.Visibility.Visible;
		}
		private void ExtrasLnk_MouseLeave(object sender, MouseEventArgs e)
		{
			if (SelectedLink != 1) ExtrasLnk_Selection.Visibility = System.Windows.Visibility.Hidden;
		}

		private void AppearanceLink_MouseEnter(object sender, MouseEventArgs e)
		{
			AppearanceLink_Selection.Visibility = System.Windows.Visibility.Visible;
		}
		private void AppearanceLink_MouseLeave(object sender, MouseEventArgs e)
		{
			if (SelectedLink != 3) AppearanceLink_Selection.Visibility = System.Windows.Visibility.Hidden;
		}

		private void InteractionLink_MouseEnter(object sender, MouseEventArgs e)
		{
			InteractionLink_Selection.Visibility = System.Windows.Visibility.Visible;
		}
		private void InteractionLink_MouseLeave(object sender, MouseEventArgs e)
		{
			if (SelectedLink != 4) InteractionLink_Selection.Visibility = System.Windows.Visibility.Hidden;
		}

		private void TweaksLink_MouseEnter(object sender, MouseEventArgs e)
		{
			TweaksLink_Selection.Visibility = System.Windows.Visibility.Visible;
		}
		private void TweaksLink_MouseLeave(object sender, MouseEventArgs e)
		{
			if (SelectedLink != 0) TweaksLink_Selection.Visibility = System.Windows.Visibility.Hidden;
		}


		#endregion
		#region Window Events

		/// <summary>
		/// The first Close is cancelled and a 0.15 s opacity fade from 1 to 0 is built on the
		/// window. Its Completed handler sets closeStoryBoardCompleted and calls Close again, which
		/// this handler then lets through.
		/// </summary>
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//Fading Close Animation
			if (!closeStoryBoardCompleted)
			{
				var fadeOutStoryboard = new System.Windows.Media.Animation.Storyboard();
				fadeOutStoryboard.Completed += new EventHandler(fadeOutStoryboard_Completed);

				var fadeOutOpacityAnimation = new System.Windows.Media.Animation.DoubleAnimation(1.0, 0.0,
					new Duration(TimeSpan.FromSeconds(.15)));
				System.Windows.Media.Animation.Storyboard.SetTarget(fadeOutOpacityAnimation, this);
				System.Windows.Media.Animation.Storyboard.SetTargetProperty(fadeOutOpacityAnimation,
					new PropertyPath(System.Windows.Controls.Image.OpacityProperty));
				fadeOutStoryboard.Children.Add(fadeOutOpacityAnimation);

				// Starts the storyboard, closes when it has completed
				Dispatcher.BeginInvoke(new Action(fadeOutStoryboard.Begin),
					System.Windows.Threading.DispatcherPriority.Render, null);

				// Cancel is set synchronously while the storyboard start is only queued at Render
				// priority, so the window stays open for the fade.
				e.Cancel = true;
			}
		}


		private void fadeOutStoryboard_Completed(object sender, EventArgs e)
		{
			closeStoryBoardCompleted = true;
			Close();
		}
		#endregion


		//Promotional Features

		private void UpdateDemoButtons()
		{
			//Disable, enable
			if (Win32.GlobalFindAtom("TaskbarDock::Disabled") != 0) DemoDisable.Content = "Re-Enable Bins";
			else DemoDisable.Content = "Disable Bins";

			// Order matters: "Working..." takes priority over "Undo", which takes priority over
			// the default offer text.
			if (IsPinningWorking) DemoRepin.Content = "Working...";
			else if (DidPinAllLinks) DemoRepin.Content = "Undo";
			else DemoRepin.Content = "Disable Bins + Pin all my Binned links to the taskbar";
		}

		private void DemoDisable_Click(object sender, RoutedEventArgs e)
		{
			// GlobalFindAtom returns 0 when the atom does not exist, so nonzero means Bins is
			// currently disabled and this click re-enables it.
			if (Win32.GlobalFindAtom("TaskbarDock::Disabled") != 0)
			{
				//currently disabled, we should re-enable

				//"Disable" option will only show when DemoRepin button has Disable Bins in it's text,
				// so we don't need to track if the main window has ShowInTaskbar
				if (this.ShowInTaskbar) this.ShowInTaskbar = false;

				//If icon already shows, Bins will show the window taskbar icon positions on next update

				Win32.GlobalKillAtom("TaskbarDock::Disabled");
				// Broadcasts the registered BinnedItemsChanged message so listening windows
				// re-read the atom state; PostMessage does not wait for them.
				Win32.PostMessage(Win32.HWND_BROADCAST, Win32.RegisterWindowMessage("TaskbarDock.AppIntegration::BinnedItemsChanged"), IntPtr.Zero, IntPtr.Zero);
			}
			else
			{
				Win32.GlobalAddAtom("TaskbarDock::Disabled");
				Win32.PostMessage(Win32.HWND_BROADCAST, Win32.RegisterWindowMessage("TaskbarDock.AppIntegration::BinnedItemsChanged"), IntPtr.Zero, IntPtr.Zero);
			}
			UpdateDemoButtons();
		}
		/// <summary>
		/// If no pin round has run yet and Bins is enabled, Bins is disabled first. Both buttons
		/// are then locked and, if needed, ShowInTaskbar is dropped with a 500 ms pause on the UI
		/// thread. A worker thread sends the pin or unpin request to the tray window, and the UI is
		/// updated back on the dispatcher.
		/// </summary>
		private void DemoRepin_Click(object sender, RoutedEventArgs e)
		{
			if (!DidPinAllLinks && Win32.GlobalFindAtom("TaskbarDock::Disabled") == 0)
			{
				Win32.GlobalAddAtom("TaskbarDock::Disabled");
				Win32.PostMessage(Win32.HWND_BROADCAST, Win32.RegisterWindowMessage("TaskbarDock.AppIntegration::BinnedItemsChanged"), IntPtr.Zero, IntPtr.Zero);
			}

			IsPinningWorking = true;
			DemoRepin.IsEnabled = false;
			DemoDisable.IsEnabled = false;
			UpdateDemoButtons();

			if (this.ShowInTaskbar)
			{
				ShowInTaskbar = false;
				System.Threading.Thread.Sleep(500);
			}

			//Actual setting
			new System.Threading.Thread(() =>
				{
					Win32.EnumWindowsProc enumerateWindowsCB = null;
					try
					{

						if (enumerateWindowsCB == null) enumerateWindowsCB = (hwnd, lParam) =>
						{
							// Only a window carrying the "TaskbarDockUI.TrayIcon" property gets
							// the request; returning true keeps the enumeration going.
							if (Win32.GetProp(hwnd, "TaskbarDockUI.TrayIcon") == IntPtr.Zero) return true;
							else {
								// SendMessage blocks this worker thread until the tray window has
								// handled the request. DidPinAllLinks picks the message: true
								// means undo, so unpin.
								if (DidPinAllLinks) Win32.SendMessage(hwnd, TDN_UNPINBINNEDLINKS, IntPtr.Zero, IntPtr.Zero);
								else Win32.SendMessage(hwnd, TDN_PINBINNEDLINKS, IntPtr.Zero, IntPtr.Zero);
								// Returning false stops EnumWindows, so at most one matching
								// window receives the request.
								return false;
							}
						};
						Win32.EnumWindows(enumerateWindowsCB, IntPtr.Zero);
					}
					catch { }


					// Runs on the UI thread because it touches controls. Enumeration errors were
					// swallowed above, so this still runs and unlocks the buttons. DidPinAllLinks
					// still holds its old value here, so an undo round removes the disabled atom
					// and re-enables Bins.
					this.Dispatcher.Invoke(new Action(() =>
						{
							if (DidPinAllLinks)
							{
								Win32.GlobalKillAtom("TaskbarDock::Disabled");
								Win32.PostMessage(Win32.HWND_BROADCAST, Win32.RegisterWindowMessage("TaskbarDock.AppIntegration::BinnedItemsChanged"), IntPtr.Zero, IntPtr.Zero);
							}

							IsPinningWorking = false;
							DemoRepin.IsEnabled = true;
							DemoDisable.IsEnabled = true;
							// Flipped after the round completes. Example: false on the first click
							// gives a pin round, then true, so the button reads "Undo" and the
							// next click unpins.
							DidPinAllLinks = !DidPinAllLinks;
							UpdateDemoButtons();
						}));
				}).Start();
		}
		
		private void FilterAeroPeek_Checked(object sender, RoutedEventArgs e)
		{
			if (!Initalized) return;
			TaskbarDock.Settings.FilterAeroPeek = FilterAeroPeek.IsChecked.Value;
			TaskbarDock.Settings.BroadcastBinsSettingsChange();
		}

		private void LockBins_Checked(object sender, RoutedEventArgs e)
		{
			if (!Initalized) return;
			TaskbarDock.Settings.LockBins = LockBins.IsChecked.Value;
			// Re-applies the rule that drag-and-drop cannot be enabled while Bins are locked.
			SuperDragDropOption.IsEnabled = !TaskbarDock.Settings.LockBins;
			TaskbarDock.Settings.BroadcastBinsSettingsChange();
		}
		
		private void UnlockPurchase_Click(object sender, RoutedEventArgs e)
		{
			// ShowDialog blocks this window until the dialog closes.
			new Installer.ActivationScreens.SerialNumberEntry_Beta().ShowDialog();
		}

		private void AddSpacerLink_Click(object sender, RoutedEventArgs e)
		{
			//Add's a spacer to the taskbar
			if(!DoAddSpacer()) 

				MessageBox.Show(this, "Sorry but we were unable to add a spacer to your taskbar at this time.\n\nPlease try again.", "Bins", MessageBoxButton.OK, MessageBoxImage.Asterisk);
		}

		/// <summary>
		/// Pins an invisible spacer by building a launcher shortcut in the temp folder under a free
		/// name and pinning it. Returns false on any failed step; exceptions are logged and also
		/// give false.
		/// </summary>
		private bool DoAddSpacer()
		{
			try
			{
				//Try up to 30 times to find an available space character to search for
				string LinkPath = "";
				string LinkCachePath = "";

				try
                {
					int TotalTries = 30;
					string SpaceString = "";
					// Appends spaces until the name is free, up to 30 times. Example: "Spacer.lnk"
					// and "Spacer .lnk" exist, so SpaceString grows to two spaces and "Spacer
					// .lnk" is used. When tries run out the condition stops before reassigning, so
					// LinkPath still names an existing file and is cleared below.
					while (TotalTries > 0 && System.IO.File.Exists(LinkPath = System.IO.Path.Combine(Constants.Directories.PinnedLinksFolders.TaskbarPinnedApps, "Spacer" + SpaceString + ".lnk")))
					{
						SpaceString += " ";
						TotalTries--;
					}

					if (!System.IO.Directory.Exists(Constants.Directories.TemporaryDragLinks)) System.IO.Directory.CreateDirectory(Constants.Directories.TemporaryDragLinks);
					// The temp copy uses the same name as the free pinned-folder slot.
					LinkCachePath = System.IO.Path.Combine(Constants.Directories.TemporaryDragLinks, "Spacer" + SpaceString + ".lnk");

					if (System.IO.File.Exists(LinkPath))
					{
						//If spacer exists, error.
						LinkPath = "";
						LinkCachePath = "";
					}

				}
				catch {
					LinkPath = "";
					LinkCachePath = "";
					// The rethrow reaches the outer catch, which logs the exception and returns
					// false.
					throw;
				}

				if (LinkPath == "") return false;
				
				// The same GUID is passed as the /donothing argument, as the last CreateLinkBasic
				// value, and later to /showspacer, tying the blink request to this spacer's link.
				Guid UniqueGuid = Guid.NewGuid();

				//Bins Launch
				string AppPath = System.IO.Path.Combine(new System.IO.DirectoryInfo(Program.CurrentFolder).Parent.FullName, "BinsLauncher.exe");
				// The launcher is looked for in the parent of Program.CurrentFolder first, then in
				// that folder itself; if neither has it, the spacer is not created.
				if (!System.IO.File.Exists(AppPath)) AppPath = System.IO.Path.Combine(Program.CurrentFolder, "BinsLauncher.exe");
				if (!System.IO.File.Exists(AppPath)) return false;

				//Create our shell link
				TaskbarDock.ShellUtils.ShellLinks.CreateLinkBasic(LinkCachePath, AppPath, new FileInfo(AppPath).DirectoryName, "/donothing " +UniqueGuid.ToString(), AppPath + ",2", UniqueGuid.ToString());
				// CreateLinkBasic's own result is not checked; the file's existence is the success
				// test.
				if(!System.IO.File.Exists(LinkCachePath)) return false;


				//Try pinning to the taskbar.
				bool WasPinnedSuccessfully = TaskbarDock.ShellIntegrationInterface.Taskbar.PinToTaskbar(LinkCachePath);
				// On failure no message appears here; the caller shows the generic failure box.
				if (!WasPinnedSuccessfully) return false;

				MessageBox.Show(this, "A spacer has been added to the end of your taskbar." +
						"\n\nIt's invisible, but you can drag it to move it around.\nWe'll blink it for you now to help you find it.", "Bins", MessageBoxButton.OK, MessageBoxImage.Asterisk);

				//Blink the icon to help the user find it.
				try
				{
					// Starts the launcher with /showspacer and the GUID after the user dismisses
					// the message; a launch error does not turn the result into a failure.
					System.Diagnostics.Process.Start(AppPath, "/showspacer " + UniqueGuid.ToString());
				}
				catch { }



				//All is complete, return true.
				return true;
			}
			catch(Exception E)
			{

				TaskbarDock.Error.Log("Failure creating spacer", E);
				return false;
			}
		}

		private void AddRecycleBinLink_Click(object sender, RoutedEventArgs e)
		{
			//Add's the recycle bin to the taskbar
			if (!DoAddRecycleBin())

				MessageBox.Show(this, "Sorry but we were unable to add the recycle bin to your taskbar at this time.\n\nPlease try again, or try dragging it from the desktop to your taskbar.", "Bins", MessageBoxButton.OK, MessageBoxImage.Asterisk);
		}

		/// <summary>
		/// Builds two temp links: a "_Real" link whose target is the "::"-prefixed shell path, and
		/// a launcher link (icon index 3, /recyclebin plus the current time) whose last value is
		/// that same path. The launcher link is pinned, the code waits for the pinned-folder file
		/// to appear, then overwrites that file with the "_Real" link. Returns false on any failed
		/// step or exception.
		/// </summary>
		private bool DoAddRecycleBin()
		{

			try
			{
				// The shell's localized name is used so the file name matches what the pinned
				// folder would hold.
				string LinkName = TaskbarDock.ShellIntegrationInterface.Taskbar.RecycleBinLocalizedName;
				
				string LinkPath = "";
				string LinkCachePathReal = "";
				string LinkCachePath = "";
				
				try
				{
					LinkPath = System.IO.Path.Combine(Constants.Directories.PinnedLinksFolders.TaskbarPinnedApps, LinkName + ".lnk");
					if (!System.IO.Directory.Exists(Constants.Directories.TemporaryDragLinks)) System.IO.Directory.CreateDirectory(Constants.Directories.TemporaryDragLinks);
					LinkCachePathReal = System.IO.Path.Combine(Constants.Directories.TemporaryDragLinks, LinkName + "_Real.lnk");
					LinkCachePath = System.IO.Path.Combine(Constants.Directories.TemporaryDragLinks, LinkName + ".lnk");
				}
				catch
				{
					LinkPath = "";
					LinkCachePathReal = "";
					throw;
				}

				if (LinkPath == "") return false;

				// An existing file of that name counts as already pinned; a notice is shown and
				// true is returned, so no failure box follows.
				if (System.IO.File.Exists(LinkPath))
				{
					MessageBox.Show(this, "The Recycle Bin appears to be already pinned to the taskbar.\n\nIf this is not the case, please add it manually by dragging from your desktop to the taskbar.", "Bins", MessageBoxButton.OK, MessageBoxImage.Asterisk);
					return true;
				}

				//Bins Launcher
				string AppPath = System.IO.Path.Combine(new System.IO.DirectoryInfo(Program.CurrentFolder).Parent.FullName, "BinsLauncher.exe");
				if (!System.IO.File.Exists(AppPath)) AppPath = System.IO.Path.Combine(Program.CurrentFolder, "BinsLauncher.exe");
				if (!System.IO.File.Exists(AppPath)) return false;

				//Create our shell link
				TaskbarDock.ShellUtils.ShellLinks.CreateLinkBasic(LinkCachePathReal, "::{645FF040-5081-101B-9F08-00AA002F954E}", "", "", "", "");
				TaskbarDock.ShellUtils.ShellLinks.CreateLinkBasic(LinkCachePath, AppPath, new FileInfo(AppPath).DirectoryName, "/recyclebin " + System.DateTime.Now.ToString(), AppPath + ",3", "::{645FF040-5081-101B-9F08-00AA002F954E}");
				if (!System.IO.File.Exists(LinkCachePathReal)) return false;
				if (!System.IO.File.Exists(LinkCachePath)) return false;


				//Try pinning to the taskbar.
				bool WasPinnedSuccessfully = TaskbarDock.ShellIntegrationInterface.Taskbar.PinToTaskbar(LinkCachePath);
				if (!WasPinnedSuccessfully) return false;

				//Wait for icon to show (for a max of about 1.5 seconds)
				if (!System.IO.File.Exists(LinkPath)) System.Threading.Thread.Sleep(10);
				if (!System.IO.File.Exists(LinkPath)) System.Threading.Thread.Sleep(10);
				if (!System.IO.File.Exists(LinkPath)) System.Threading.Thread.Sleep(100);
				if (!System.IO.File.Exists(LinkPath)) System.Threading.Thread.Sleep(100);
				if (!System.IO.File.Exists(LinkPath)) System.Threading.Thread.Sleep(100);
				if (!System.IO.File.Exists(LinkPath)) System.Threading.Thread.Sleep(100);
				if (!System.IO.File.Exists(LinkPath)) System.Threading.Thread.Sleep(100);
				if (!System.IO.File.Exists(LinkPath)) System.Threading.Thread.Sleep(1000);

				//If still doesn't exist, error.
				if (!System.IO.File.Exists(LinkPath)) return false;

				//Copy back the real recycle bin link
				System.IO.File.Copy(LinkCachePathReal, LinkPath, true);



				MessageBox.Show(this, "A Recycle Bin icon has been added to your taskbar!\n\nDue to technical limitations its icon will not update to show the full/empty status of the bin, but it is otherwise fully-functional for dragging things to or for right clicking to empty.", "Bins", MessageBoxButton.OK, MessageBoxImage.Asterisk);

				//All is complete, return true.
				return true;
			}
			catch (Exception E)
			{

				// Any exception in the steps above is logged and reported as false.
				TaskbarDock.Error.Log("Failure creating spacer", E);
				return false;
			}
		}

		private void OptimizeMemory_Checked(object sender, RoutedEventArgs e)
		{
			if (!Initalized) return;
			TaskbarDock.Settings.OptimizeForLowMemory = OptimizeMemory.IsChecked.Value;
			TaskbarDock.Settings.BroadcastBinsSettingsChange();
		}

		private void HilightPrimaryIcon_Checked(object sender, RoutedEventArgs e)
		{
			if (!Initalized) return;
			TaskbarDock.Settings.HilightPrimaryIcon = HilightPrimaryIcon.IsChecked.Value;
			TaskbarDock.Settings.BroadcastBinsSettingsChange();
		}

		private void KeyboardTip_Click(object sender, RoutedEventArgs e)
		{
			// No owner window is passed, so this box is not tied to the settings window.
			MessageBox.Show(
				"To quickly open programs from your taskbar, hold the Windows key and press the number that corresponds to that application's placement in the taskbar." +
				"\n\nWith the options below, you can have Bins open the Bin for that icon rather than open it's primary icon, or even open programs within the Bin directly by pressing a series of numbers."
				, "Bins - Tip", MessageBoxButton.OK
				);
		}

		/// <summary>
		/// Shows a WinForms drop-down of hotkey checkboxes under the ConfigureHotkeysText element,
		/// anchored to an off-screen helper form in the same way as the constructor.
		/// </summary>
		private void ConfigureHotkeys_Click(object sender, RoutedEventArgs e)
		{
			System.Windows.Forms.ContextMenu contextMenu = new System.Windows.Forms.ContextMenu();

			//A helper form for displaying our form on top
			System.Windows.Forms.Form helperForm = new System.Windows.Forms.Form();
			helperForm.ShowInTaskbar = false;
			helperForm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			helperForm.Width = 1;
			helperForm.Height = 1;
			helperForm.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			helperForm.CreateControl();
			helperForm.Left = -10000;
			helperForm.Top = -10000;
			Win32.ShowWindow(helperForm.Handle, 4);


			//Show below the hotkeys text.
			Win32.Point p = new Win32.Point();
			Win32.GetCursorPos(ref p);

			// Converts the text's bottom-left corner (0, its rendered height) to screen
			// coordinates.
			Point TextLocation = ConfigureHotkeysText.PointToScreen(new Point(0, ConfigureHotkeysText.RenderSize.Height));


			System.Windows.Forms.ToolStripDropDownMenu upNextMenu = new System.Windows.Forms.ToolStripDropDownMenu();
			upNextMenu.ShowCheckMargin = false;
			upNextMenu.ShowImageMargin = false;
			// Caps the drop-down at 700x500 pixels.
			upNextMenu.MaximumSize = new System.Drawing.Size(700, 500);
			upNextMenu.BackColor = System.Drawing.Color.White;
			System.Windows.Forms.CheckBox c1 = new System.Windows.Forms.CheckBox();
			c1.Text = "Pressing WinKey+# for a binned icon should open the bin,\ninstead of executing the primary program of the bin.";
			c1.Checked = false;
			c1.CheckedChanged += (cb, m) =>
			{
			};
			c1.BackColor = System.Drawing.Color.White;
			upNextMenu.Items.Add(new System.Windows.Forms.ToolStripControlHost(c1));

			System.Windows.Forms.CheckBox c2 = new System.Windows.Forms.CheckBox();
			c2.Text = "Pressing WinKey+# for a binned icon should open the bin,\ninstead of executing the primary program of the bin.";
			c2.Checked = false;
			c2.CheckedChanged += (cc, m) =>
			{
			};
			c2.BackColor = System.Drawing.Color.White;
			upNextMenu.Items.Add(new System.Windows.Forms.ToolStripControlHost(c2));

			System.Windows.Forms.Label cText = new System.Windows.Forms.Label();
			cText.Text = " ";
			upNextMenu.Items.Add(new System.Windows.Forms.ToolStripControlHost(cText));


			// Screen coordinates become form-relative by subtracting the form's position. Example:
			// text bottom at screen (400, 300) with the form at (-10000, -10000) gives (10400,
			// 10300), which lands back at (400, 300) on screen.
			upNextMenu.Show(helperForm, new System.Drawing.Point((int)(-helperForm.Left + TextLocation.X), (int)(-helperForm.Top + TextLocation.Y)), System.Windows.Forms.ToolStripDropDownDirection.BelowRight);

			helperForm.Close();
		}


		private void ConfigureMouse_Click(object sender, RoutedEventArgs e)
		{

		}






		private void LabelsOptions_Click(object sender, RoutedEventArgs e)
		{
		}

		private void HotkeyShowsBins_Checked(object sender, RoutedEventArgs e)
		{
			if (!Initalized) return;
			// Same guard-store-broadcast pattern as the other option handlers.
			TaskbarDock.Settings.HotkeyShowsBins = HotkeyShowsBins.IsChecked.Value;
			TaskbarDock.Settings.BroadcastBinsSettingsChange();
		}

		private void HotkeyChords_Checked(object sender, RoutedEventArgs e)
		{
			if (!Initalized) return;
			TaskbarDock.Settings.HotkeyChordsEnabled = HotkeyChords.IsChecked.Value;
			TaskbarDock.Settings.BroadcastBinsSettingsChange();
		}

		private void MoreMiscOptions_Click(object sender, RoutedEventArgs e)
		{
			// Passes a null event, as the constructor does, to switch to the Extras section from
			// code.
			ExtrasLnk_MouseUp(ExtrasLnk, null);
		}
		
	}
}
