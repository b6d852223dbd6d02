using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Microsoft.Win32;
using Xunit;

namespace TaskbarDockUI.Settings.Tests
{
    public class OptionsDlgTests : StandInDesktop
    {
        [Fact]
        public void TickingAnOptionStoresItAndBroadcasts()
        {
            using (OptionsDlg options = new OptionsDlg())
            {
                CheckBox instantAeroPeek = Find<CheckBox>(options, "InstantAeroPeek");
                Assert.False(instantAeroPeek.Checked);
                Click(instantAeroPeek);
            }

            Assert.True(TaskbarDock.Settings.InstantAeroPeek);
            Assert.Equal(1, Broadcasts(SettingsChanged));
            using (OptionsDlg reopened = new OptionsDlg())
                Assert.True(Find<CheckBox>(reopened, "InstantAeroPeek").Checked);
        }

        [Fact]
        public void LoadingStoresAndBroadcastsNothing()
        {
            TaskbarDock.Settings.NubsEnabled = false;
            using (OptionsDlg options = new OptionsDlg())
                Assert.False(Find<CheckBox>(options, "ShowNubsOption").Checked);

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\TaskbarDock"))
                Assert.Equal(new[] { "NubsEnabled" }, key.GetValueNames());
            Assert.Equal(0, Broadcasts(SettingsChanged));
        }

        [Theory]
        [InlineData("top", "1", "Move AeroPeek below Bins' popups", true)]
        [InlineData("bottom", "1", "Move AeroPeek above Bins' popups", true)]
        [InlineData("right", "1", "Move AeroPeek above Bins' popups", false)]
        [InlineData("top", "0", "Move AeroPeek below Bins' popups", false)]
        public void AeroPeekOptionFollowsTheTaskbarEdgeAndComposition(string edge, string composition, string text, bool enabled)
        {
            System.Environment.SetEnvironmentVariable("STANDIN_TASKBAR_EDGE", edge);
            System.Environment.SetEnvironmentVariable("STANDIN_COMPOSITION", composition);
            using (OptionsDlg options = new OptionsDlg())
            {
                CheckBox aeroPeek = Find<CheckBox>(options, "AdjustAeroPeekOption");
                Assert.Equal(text, aeroPeek.Text);
                Assert.Equal(enabled, aeroPeek.Enabled);
            }
        }

        [Fact]
        public void AboutStartsBinsFromTheProgramsFolder()
        {
            using (OptionsDlg options = new OptionsDlg())
                ClickLink(Find<LinkLabel>(options, "AboutLink"));

            Assert.Equal("Bins.exe /about", WaitForLaunches().Trim());
        }

        [Fact]
        public void DebugInfoNeedsTheErrorFolderThenWritesTheCrashInstructions()
        {
            string errorFolder = Path.Combine(TaskbarDock.Constants.Directories.BinnyAppData, "Error");
            using (OptionsDlg options = new OptionsDlg())
            {
                LinkLabel debugInfo = Find<LinkLabel>(options, "DebugInfoLink");
                Assert.Equal(new[] { "Debug information folder does not exist" }, ClosingMessageBoxes(() => ClickLink(debugInfo)));
                Assert.False(Directory.Exists(errorFolder));

                Directory.CreateDirectory(errorFolder);
                Assert.Contains("support@vendor.example", Assert.Single(ClosingMessageBoxes(() => ClickLink(debugInfo))));
            }
            Assert.Contains("support@vendor.example", File.ReadAllText(Path.Combine(errorFolder, "CrashInstructions.txt")));
        }

        static void ClickLink(LinkLabel link)
        {
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }
    }
}
