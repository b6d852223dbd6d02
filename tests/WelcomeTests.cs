/*
 * Checks how the welcome tour reads the taskbar. STANDIN_TASKBAR_EDGE picks the screen edge the
 * taskbar occupies, and LoadTaskbarState is called again after it is set.
 * WelcomeScreenControllerUtils then reports the popup direction, taskbar bounds and plus-icon
 * area. The last test checks that EnsureOnly grants a name only once.
 */
using System.Drawing;
using System.Windows.Forms;

using RenvaVex.Common;
using Xunit;

using TaskbarDockUI.Controls;

namespace TaskbarDockUI.Settings.Tests
{
    public class WelcomeTests : StandInDesktop
    {
        [Theory]
        [InlineData("bottom", Direction.Down)]
        [InlineData("top", Direction.Up)]
        [InlineData("left", Direction.Left)]
        [InlineData("right", Direction.Right)]
        public void BubblesPointAtTheTaskbarsEdge(string edge, Direction direction)
        {
            System.Environment.SetEnvironmentVariable("STANDIN_TASKBAR_EDGE", edge);
            WelcomeStep1.LoadTaskbarState();
            Assert.Equal(direction, WelcomeScreenControllerUtils.TaskbarPopupDirection);
        }

        [Theory]
        [InlineData("bottom")]
        [InlineData("left")]
        public void PlusIconAreaSpansTheIconAlongTheTaskbarAndTheTaskbarAcross(string edge)
        {
            System.Environment.SetEnvironmentVariable("STANDIN_TASKBAR_EDGE", edge);
            WelcomeStep1.LoadTaskbarState();
            Rectangle taskbar = WelcomeScreenControllerUtils.TaskbarBounds;
            // Both edges give a taskbar that reaches the screen's bottom; with no registered
            // plus-icon window, the area is the whole taskbar.
            Assert.Equal(Screen.PrimaryScreen.Bounds.Bottom, taskbar.Bottom);
            Assert.Equal(taskbar, WelcomeScreenControllerUtils.PlusIconArea);

            using (Form plusIcon = new Form())
            {
                plusIcon.StartPosition = FormStartPosition.Manual;
                plusIcon.Bounds = new Rectangle(300, 200, 120, 30);
                // The plus icon is found through a window property on the Shell_TrayWnd window
                // that holds its handle; it is reset to zero in finally so later tests see no
                // icon.
                Win32.SetProp(Win32.FindWindow("Shell_TrayWnd", ""), "TaskbarDock::PlusIcon::hwnd", plusIcon.Handle);
                try
                {
                    // The area takes the icon's extent along the taskbar and the taskbar's extent
                    // across it: at the bottom x runs from 300 to 420 (300 + 120), and at the left
                    // y runs from 200 to 230.
                    Rectangle expected = edge == "bottom"
                        ? Rectangle.FromLTRB(300, taskbar.Top, 420, taskbar.Bottom)
                        : Rectangle.FromLTRB(taskbar.Left, 200, taskbar.Right, 230);
                    Assert.Equal(expected, WelcomeScreenControllerUtils.PlusIconArea);
                }
                finally
                {
                    Win32.SetProp(Win32.FindWindow("Shell_TrayWnd", ""), "TaskbarDock::PlusIcon::hwnd", System.IntPtr.Zero);
                }
            }
        }

        [Fact]
        public void TheTourRunsOnceAtATime()
        {
            // A second claim of the same name fails.
            Assert.True(TaskbarDock.Utils.EnsureOnly("TaskbarDock::WelcomeScreen::Test"));
            Assert.False(TaskbarDock.Utils.EnsureOnly("TaskbarDock::WelcomeScreen::Test"));
        }
    }
}
