/*
 * Shows a step 2 or step 5 welcome bubble: a nearly transparent WPF window wrapped in a glass
 * bubble flyout aimed at the plus icon area, with a step-specific image and button text. The
 * constructor builds and positions the window at opacity 0. Go activates it, fades it in, forces
 * the plus icon visible and nudges the size twice. The next-step callback runs once, from the
 * button or when the window closes, and a bubble sound plays after the fade-in when the sound file
 * exists.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Forms;

using TaskbarDockUI.Settings.Properties;
using RenvaVex.Common;
using TaskbarDockUI.Controls;

namespace TaskbarDockUI.Settings
{
    public partial class WelcomeStep2n5 : Window
    {
        public Action ProceedToNextStep = null;
        GlassBubbleWindowWrapper Wrapper;

        public WelcomeStep2n5(int WhichStep, Action ProceedToNextStep)
        {
            this.ProceedToNextStep = ProceedToNextStep;

            this.InitializeComponent();

            TaskbarDock.Utils.CounteractDPI(this);

            // An alpha of 1 out of 255 keeps the background almost invisible without being fully
            // transparent.
            this.Background = new SolidColorBrush(Color.FromArgb(1, 0, 0, 0));
            this.Width = ContentCanvas.Width;
            this.Height = ContentCanvas.Height;
            if (WhichStep == 2)
                image1.Source = TaskbarDock.Utils.ConvertBitmapToImageSource(Properties.Resources.WelcomeScreen2);
            else
                image1.Source = TaskbarDock.Utils.ConvertBitmapToImageSource(Properties.Resources.WelcomeScreen5);

            // Step 2 shows "Next (1/4)", and step 5 shows "Done".
            if (WhichStep == 2)
                button1.Content = "Next (" + (WhichStep-1) + "/4)";
            else
                button1.Content = "Done";

            Wrapper = new GlassBubbleWindowWrapper(this);
            Wrapper.SetFlyoutInfo(WelcomeScreenControllerUtils.TaskbarPopupDirection, PopupAlignment.Center, WelcomeScreenControllerUtils.PlusIconArea, true);
            Wrapper.ShowInnerFrame = false;
            Wrapper.IsResizable = false;
            Wrapper.UpdateSizePosition();
            // The window is visible but at opacity 0, so it already exists when the wrapper's
            // FadeIn in Go brings it into view.
            this.Opacity = 0;
            this.Visibility = Visibility.Visible;
            InitSound();

            this.Visibility = Visibility.Visible;

            this.SourceInitialized += new EventHandler(WelcomeStep2n5_SourceInitialized);
        }

        public void Go()
        {
            this.Activate();
            this.button1.Focus();

            // Running these on a 1 ms timer lets the fade-in and the forced plus icon happen after
            // Activate and Focus have returned.
            TaskbarDock.Utils.QuickTimer(1, (MethodInvoker)delegate
            {
                Wrapper.FadeIn();
                WelcomeScreenControllerUtils.PlusIconForceVisible = true;
            });

            TaskbarDock.Utils.QuickTimer(200, (MethodInvoker)delegate
            {
                // Setting the width one pixel narrower and then back forces a real size change.
                // That makes the window lay out again, at 200 ms and again 400 ms later, the same
                // sequence used after SourceInitialized.
                this.Width = ContentCanvas.Width - 1;
                this.Width = ContentCanvas.Width;
                this.Height = ContentCanvas.Height;
                TaskbarDock.Utils.QuickTimer(400, (MethodInvoker)delegate
                {
                    this.Width = ContentCanvas.Width - 1;
                    this.Width = ContentCanvas.Width;
                    this.Height = ContentCanvas.Height;
                });
            });
        }

        void InitSound()
        {
            string WavFile = System.IO.Path.Combine(TaskbarDock.Utils.CurrentFolder, "Sounds\\Bubble.wav");

            // Without the sound file, no media source and no FadeInComplete handler are set, so
            // the bubble stays silent.
            if (!System.IO.File.Exists(WavFile))
                return;

            mediaElement1.LoadedBehavior = MediaState.Manual;
            mediaElement1.UnloadedBehavior = MediaState.Manual;
            mediaElement1.Source = new Uri(WavFile);
            mediaElement1.LoadedBehavior = MediaState.Manual;
            mediaElement1.UnloadedBehavior = MediaState.Manual;

            // Playback waits until the fade-in finishes, and any error from Play is swallowed.
            Wrapper.FadeInComplete += delegate
            {
                if (mediaElement1 != null)
                {
                    try
                    {
                        mediaElement1.Play();
                    }
                    catch
                    {
                    }
                }
            };
        }

        void WelcomeStep2n5_SourceInitialized(object sender, EventArgs e)
        {
            TaskbarDock.Utils.QuickTimer(200, (MethodInvoker)delegate
            {
                this.Width = ContentCanvas.Width - 1;
                this.Width = ContentCanvas.Width;
                this.Height = ContentCanvas.Height;
                TaskbarDock.Utils.QuickTimer(400, (MethodInvoker)delegate
                {
                    this.Width = ContentCanvas.Width - 1;
                    this.Width = ContentCanvas.Width;
                    this.Height = ContentCanvas.Height;
                });
            });
        }

        protected override void OnClosed(EventArgs e)
        {
            // Closing the window by any means still advances the tour. After a button click this
            // call does nothing, because the callback was already cleared.
            DoProceed();

            base.OnClosed(e);
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            DoProceed();
            Wrapper.FadeOutAndClose();
        }

        void DoProceed()
        {
            // Clears the callback before calling it, so the button and OnClosed together run it at
            // most once, even if the callback closes this window.
            Action tmp = ProceedToNextStep;
            ProceedToNextStep = null;
            if (tmp != null)
                tmp();
        }
    }
}
