using System.Windows.Forms;

using Xunit;

using TaskbarDock;

namespace TaskbarDockUI.Settings.Tests
{
    public class AppearancePanelTests : StandInDesktop
    {
        [Fact]
        public void ChoosingAStyleStoresItAndBroadcasts()
        {
            using (Form appearance = Program.CreateAppearanceForm())
            {
                Assert.True(Find<RadioButton>(appearance, "Style2D").Checked);
                Click(Find<PictureBox>(appearance, "Style2BImage"));

                Assert.True(Find<RadioButton>(appearance, "Style2B").Checked);
                Assert.False(Find<RadioButton>(appearance, "Style2D").Checked);
            }
            Assert.Equal(1, TaskbarDock.Settings.StyleRunning);
            Assert.Equal(1, Broadcasts(SettingsChanged));
        }

        [Fact]
        public void LoadingCorrectsIdle1BUnderRunning2AndAnUnusableTransparency()
        {
            TaskbarDock.Settings.StyleRunning = 2;
            TaskbarDock.Settings.StyleIdle = 1;
            TaskbarDock.Settings.StyleTransparencyMinis = 0;
            using (Program.CreateAppearanceForm()) { }
            Assert.Equal(0, TaskbarDock.Settings.StyleIdle);
            Assert.Equal(0, TaskbarDock.Settings.StyleTransparencyMinis);

            TaskbarDock.Settings.StyleRunning = 3;
            TaskbarDock.Settings.StyleTransparencyMinis = 1;
            using (Program.CreateAppearanceForm()) { }
            Assert.Equal(TaskbarDock.Settings.StyleTransparencyMinis_Default, TaskbarDock.Settings.StyleTransparencyMinis);
            Assert.Equal(0, Broadcasts(SettingsChanged));
        }

        [Theory]
        [InlineData("bottom", "Show a line above icons that have a Bins popup")]
        [InlineData("top", "Show a line below icons that have a Bins popup")]
        [InlineData("left", "Show a line beside icons that have a Bins popup")]
        public void IndicatorTextFollowsTheTaskbarEdge(string edge, string text)
        {
            System.Environment.SetEnvironmentVariable("STANDIN_TASKBAR_EDGE", edge);
            using (Form appearance = Program.CreateAppearanceForm())
                Assert.Equal(text, Find<CheckBox>(appearance, "OptionShowIndicator").Text);
        }

        [Fact]
        public void Choosing1BForcesRunning3AndLiftsTheTransparency()
        {
            TaskbarDock.Settings.StyleRunning = 2;
            TaskbarDock.Settings.StyleTransparencyMinis = 1;
            using (Form appearance = Program.CreateAppearanceForm())
                Click(Find<PictureBox>(appearance, "Style1BImage"));

            Assert.Equal(1, TaskbarDock.Settings.StyleIdle);
            Assert.Equal(3, TaskbarDock.Settings.StyleRunning);
            Assert.Equal(TaskbarDock.Settings.StyleTransparencyMinis_Default, TaskbarDock.Settings.StyleTransparencyMinis);
        }

        [Theory]
        [InlineData(2, 200, 2)]
        [InlineData(0, 200, 3)]
        [InlineData(0, 1, 2)]
        public void Choosing2DKeeps2Or3ElsePicksByTransparency(int running, int transparency, int chosen)
        {
            TaskbarDock.Settings.StyleRunning = running;
            using (Form appearance = Program.CreateAppearanceForm())
            {
                TaskbarDock.Settings.StyleTransparencyMinis = transparency;
                Click(Find<PictureBox>(appearance, "Style2DImage"));
            }
            Assert.Equal(chosen, TaskbarDock.Settings.StyleRunning);
        }

        [Fact]
        public void SliderSwitchesRunning3And2AndBroadcastsOnceAfterTheDrag()
        {
            TaskbarDock.Settings.StyleTransparencyBackdrop = 40;
            TaskbarDock.Settings.StyleIdle = 1;
            using (Form appearance = Program.CreateAppearanceForm())
            {
                TrackBar slider = Find<TrackBar>(appearance, "TransparencySlider");
                Assert.True(slider.Enabled);
                Drag(slider, 1);
                Assert.Equal(2, TaskbarDock.Settings.StyleRunning);
                Assert.Equal(0, TaskbarDock.Settings.StyleTransparencyBackdrop);
                Assert.Equal(0, TaskbarDock.Settings.StyleIdle);
                Drag(slider, 90);
                Assert.Equal(3, TaskbarDock.Settings.StyleRunning);
                Assert.Equal(90, TaskbarDock.Settings.StyleTransparencyMinis);
                Assert.Equal(0, Broadcasts(SettingsChanged));

                System.DateTime until = System.DateTime.Now.AddMilliseconds(300);
                while (System.DateTime.Now < until)
                    Application.DoEvents();
            }
            Assert.Equal(1, Broadcasts(SettingsChanged));
        }

        [Fact]
        public void SmallIconsShow1AAnd2AAndRefuseEveryChoice()
        {
            SetShellSetting("TaskbarSmallIcons", 1);
            TaskbarDock.Settings.StyleIdle = 1;
            using (Form appearance = Program.CreateAppearanceForm())
            {
                Assert.True(Find<RadioButton>(appearance, "Style1A").Checked);
                Assert.True(Find<RadioButton>(appearance, "Style2A").Checked);

                RadioButton style1B = Find<RadioButton>(appearance, "Style1B");
                Assert.Contains("small taskbar icons", Assert.Single(ClosingMessageBoxes(() => Click(style1B))));
                Assert.False(style1B.Checked);
            }
            Assert.Equal(1, TaskbarDock.Settings.StyleIdle);
            Assert.Equal(3, TaskbarDock.Settings.StyleRunning);
            Assert.Equal(0, Broadcasts(SettingsChanged));
        }

        [Fact]
        public void WithoutAlwaysCombineA2xChoiceIsRefusedEachTime()
        {
            SetShellSetting("TaskbarGlomLevel", 1);
            using (Form appearance = Program.CreateAppearanceForm())
            {
                RadioButton style2B = Find<RadioButton>(appearance, "Style2B");
                for (int attempt = 0; attempt < 2; attempt++)
                {
                    Assert.Contains("always combine", Assert.Single(ClosingMessageBoxes(() => Click(style2B))));
                    Assert.False(style2B.Checked);
                }
            }
            Assert.Equal(3, TaskbarDock.Settings.StyleRunning);
        }

        [Fact]
        public void IndicatorStarAndLabelOptionsStoreAndBroadcast()
        {
            using (Form appearance = Program.CreateAppearanceForm())
            {
                Click(Find<CheckBox>(appearance, "OptionShowIndicator"));
                Click(Find<CheckBox>(appearance, "OptionShowStar"));
                Click(Find<RadioButton>(appearance, "OptionLabelsNone"));
            }
            Assert.False(TaskbarDock.Settings.NubsEnabled);
            Assert.False(TaskbarDock.Settings.HilightPrimaryIcon);
            Assert.Equal(0, TaskbarDock.Settings.LabelsMode);
            Assert.Equal(3, Broadcasts(SettingsChanged));
        }

        static void Drag(TrackBar slider, int value)
        {
            slider.Value = value;
            typeof(TrackBar).GetMethod("OnScroll", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(slider, new object[] { System.EventArgs.Empty });
        }
    }
}
