using System.Drawing;
using System.Windows.Forms;

namespace TaskbarDockUI.Settings.Controls
{
    /// <summary>
    /// A radio button whose text wraps to the width its container gives it.
    /// </summary>
    public class WrappingRadioButton : RadioButton
    {
        public override Size GetPreferredSize(Size proposedSize)
        {
            return WrappingText.PreferredSize(this, base.GetPreferredSize(proposedSize));
        }
    }
}
