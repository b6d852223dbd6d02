using System;
using System.Drawing;
using System.Windows.Forms;

namespace TaskbarDockUI.Settings.Controls
{
    /// <summary>
    /// A check box whose text wraps to the width its container gives it.
    /// </summary>
    public class WrappingCheckBox : CheckBox
    {
        public override Size GetPreferredSize(Size proposedSize)
        {
            return WrappingText.PreferredSize(this, base.GetPreferredSize(proposedSize));
        }
    }

    static class WrappingText
    {
        /// <summary>
        /// Room for the check mark or radio circle beside the text.
        /// </summary>
        const int GlyphWidth = 20;

        /// <summary>
        /// The one-line size when it fits; else the width left in the parent past the control's
        /// left edge and right margin, with the height the wrapped text needs.
        /// </summary>
        public static Size PreferredSize(ButtonBase control, Size oneLine)
        {
            if (control.Parent == null)
                return oneLine;
            int width = control.Parent.ClientSize.Width - control.Left - control.Margin.Right;
            if (width <= GlyphWidth || oneLine.Width <= width)
                return oneLine;
            Size text = TextRenderer.MeasureText(control.Text, control.Font, new Size(width - GlyphWidth, int.MaxValue), TextFormatFlags.WordBreak);
            return new Size(width, Math.Max(oneLine.Height, text.Height + control.Padding.Vertical));
        }
    }
}
