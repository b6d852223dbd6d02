using System.Drawing;
using System.Windows.Forms;

namespace TaskbarDockUI.Settings.Controls
{
    /// <summary>
    /// The scrolling content area of a settings panel. A control that takes the focus is not
    /// scrolled into view, so clicking an option never makes the page jump.
    /// </summary>
    public class CustomScrollFlowLayoutPanel : FlowLayoutPanel
    {
        protected override Point ScrollToControl(Control activeControl)
        {
            return DisplayRectangle.Location;
        }
    }
}
