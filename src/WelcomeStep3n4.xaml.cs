/*
 * Shows welcome step 3 or 4 as a borderless flyout window with a step image, a looping help video
 * and a Next button, positioned through a GlassBubbleWindowWrapper. The constructor loads the
 * media, hides the window at zero opacity and starts a timer that primes the video, then pauses
 * and rewinds it once the window handle exists. Go then asks the wrapper to fade in, and the
 * wrapper's FadeInComplete event plays the bubble sound and starts the video. The Next button and
 * closing the window both go through DoProceed, so the step callback fires only once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TaskbarDockUI.Controls;
using TaskbarDock;
using System.Windows.Media.Animation;
using System.IO;
using TaskbarDockUtils;

namespace TaskbarDockUI.Settings
{
    /// <summary>
    /// Interaction logic for WelcomeStep3n4.xaml
    /// </summary>
    public partial class WelcomeStep3n4 : Window
    {

        public Action ProceedToNextStep;
        private GlassBubbleWindowWrapper Wrapper;


        public WelcomeStep3n4(int WhichStep, Action ProceedToNextStep)
        {

            this.ProceedToNextStep = ProceedToNextStep;
            InitializeComponent();
            // The CounteractDPI call comes right after InitializeComponent, so the named elements
            // exist before any sizing.
            Utils.CounteractDPI(this);
            this.Background = new SolidColorBrush(Color.FromArgb(1, 0, 0, 0));
            this.Width = ContentCanvas.Width;
            this.Height = ContentCanvas.Height;

            // Any WhichStep other than 3 or 4 leaves image1 without a source.
            if (WhichStep == 3)
                image1.Source = Utils.ConvertBitmapToImageSource(Properties.Resources.WelcomeScreen3);
            else if (WhichStep == 4)
                image1.Source = Utils.ConvertBitmapToImageSource(Properties.Resources.WelcomeScreen4);

            // The label counts from the second screen: step 3 gives "Next (2/4)" and step 4 gives
            // "Next (3/4)".
            button1.Content = "Next (" + (WhichStep - 1) + "/4)";

            // InitSound below hooks FadeInComplete on this wrapper, so the wrapper must exist
            // before InitSound is called.
            Wrapper = new GlassBubbleWindowWrapper(this);
            Wrapper.SetFlyoutInfo(WelcomeScreenControllerUtils.TaskbarPopupDirection, TaskbarDockUI.Controls.PopupAlignment.LeftTop, WelcomeScreenControllerUtils.PlusIconArea, true);
            Wrapper.ShowInnerFrame = false;
            Wrapper.IsResizable = false;
            Wrapper.UpdateSizePosition();

            this.Opacity = 0;
            this.Visibility = System.Windows.Visibility.Visible;

            try
            {
                // Play, Pause and Position only control a MediaElement when LoadedBehavior is
                // Manual.
                mediaElement2.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                mediaElement2.UnloadedBehavior = System.Windows.Controls.MediaState.Manual;

                // Every step other than 3 loads the arranging-and-splitting video.
                if (WhichStep == 3)
                    mediaElement2.Source = new Uri(System.IO.Path.Combine(Utils.CurrentFolder, @"Help\Bins-HowToAdd.avi"));
                else
                    mediaElement2.Source = new Uri(System.IO.Path.Combine(Utils.CurrentFolder, @"Help\Bins-ArrangingAndSplitting.avi"));
                
                mediaElement2.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
                mediaElement2.UnloadedBehavior = System.Windows.Controls.MediaState.Manual;
                // Rewinding on MediaEnded makes the help video loop for as long as the window is
                // open.
                mediaElement2.MediaEnded += (e, m) =>
                {
                    mediaElement2.Position = TimeSpan.FromMilliseconds(0);
                    mediaElement2.Play();
                };
                mediaElement2.Play();
            }
            catch { }

            DateTime TimeStartedWaiting = DateTime.Now;
            // This WinForms timer ticks on the UI thread about every millisecond until both
            // conditions below are met.
            System.Windows.Forms.Timer QuickTimer = new System.Windows.Forms.Timer();
            QuickTimer.Interval = 1;
            QuickTimer.Tick += (e, m) =>
            {
                TimeSpan elapsed = DateTime.Now - TimeStartedWaiting;
                // Waits until the video has actually advanced, or gives up after 2 seconds. For
                // example, a missing file never moves Position, so the second branch ends the
                // wait.
                if (this.mediaElement2.Position > TimeSpan.FromMilliseconds(0)
                    || elapsed.TotalSeconds > 2)
                {
                    // If the window never gets a handle, the timer keeps ticking.
                    if (FlyoutServices.Wrappers.GetWindowHandle(this) != IntPtr.Zero)
                    {
                        QuickTimer.Stop();
                        // The video is held at its start and starts again when the fade-in
                        // completes.
                        this.mediaElement2.Pause();
                        this.mediaElement2.Position = TimeSpan.FromMilliseconds(0);
                        this.Opacity = 0;

                        // Width is set one pixel short and then back, so the width really changes
                        // and is restored even when it already matched.
                        this.Width = ContentCanvas.Width - 1;
                        this.Width = ContentCanvas.Width;
                        this.Height = ContentCanvas.Height;
                    }
                }

            };
            QuickTimer.Start();


            InitSound();
            this.Visibility = System.Windows.Visibility.Visible;

            this.SourceInitialized += WelcomeStep3n4_SourceInitialized;
        }

        public void Go()
        {
            // Activate comes before the focus call, so keyboard focus lands on the Next button.
            this.Activate();
            button1.Focus();

            this.Width = ContentCanvas.Width - 1;
            this.Width = ContentCanvas.Width;
            this.Height = ContentCanvas.Height;
            // The size is set again after 1 ms and again 200 ms after the fade-in starts.
            Utils.QuickTimer(1, () =>
            {
                this.Width = ContentCanvas.Width - 1;
                this.Width = ContentCanvas.Width;
                this.Height = ContentCanvas.Height;
                Wrapper.FadeIn();

                Utils.QuickTimer(200, () =>
                {
                    this.Width = ContentCanvas.Width - 1;
                    this.Width = ContentCanvas.Width;
                    this.Height = ContentCanvas.Height;
                });
            });
        }

        private void InitSound()
        {
            // Without the sound file, the fade-in still starts the help video.
            string WavFile = System.IO.Path.Combine(Utils.CurrentFolder, @"Sounds\Bubble.wav");
            if (!File.Exists(WavFile))
            {
                // The handler plays only the video.
                Wrapper.FadeInComplete += () => this.mediaElement2.Play();
                return;
            }

            this.mediaElement1.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            this.mediaElement1.UnloadedBehavior = System.Windows.Controls.MediaState.Manual;

            this.mediaElement1.Source = new Uri(WavFile);

            this.mediaElement1.LoadedBehavior = System.Windows.Controls.MediaState.Manual;
            this.mediaElement1.UnloadedBehavior = System.Windows.Controls.MediaState.Manual;
            // The sound plays before the video starts. A failed sound is ignored, so the video
            // still starts.
            Wrapper.FadeInComplete += () =>
            {
                if (this.mediaElement1 != null)
                    try
                    {
                        this.mediaElement1.Play();
                    }
                    catch { }
                this.mediaElement2.Play();
            };
        }

        void WelcomeStep3n4_SourceInitialized(object sender, EventArgs e)
        {
            // The size is set again 100 ms after the handle exists and once more 600 ms after
            // that.
            Utils.QuickTimer(100, () =>
            {
                this.Width = ContentCanvas.Width - 1;
                this.Width = ContentCanvas.Width;
                this.Height = ContentCanvas.Height;

                Utils.QuickTimer(600, () =>
                {
                    this.Width = ContentCanvas.Width - 1;
                    this.Width = ContentCanvas.Width;
                    this.Height = ContentCanvas.Height;
                });
            });
        }

        protected override void OnClosed(EventArgs e)
        {
            // Closing the window by any route still advances the welcome sequence.
            DoProceed();
            base.OnClosed(e);
        }



        private int CanShowIfReaches2 = 0;


        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // DoProceed runs first, so the OnClosed call that follows the fade-out finds no
            // callback left.
            DoProceed();
            Wrapper.FadeOutAndClose();
        }

        private void DoProceed()
        {

            // The field is cleared before the callback is invoked, so a nested call, such as one
            // from OnClosed during the callback, finds null and each assigned callback runs at
            // most once.
            Action CallMe = ProceedToNextStep;
            ProceedToNextStep = null;
            if (CallMe != null)
                CallMe();

        }
    }


}
