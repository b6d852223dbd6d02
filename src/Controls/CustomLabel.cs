/*
 * Draws a label by filling the whole control with BackColor and drawing Text at the top-left
 * corner, so TextAlign and Padding take no part in painting; it also reports a preferred width two
 * pixels below the base size.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TaskbarDockUI.Settings.Controls
{
    public class CustomLabel : Label
    {
        public CustomLabel()
        {
            UseCompatibleTextRendering = true;
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size preferredSize = base.GetPreferredSize(proposedSize);
            // Widths of 2 or less are returned unchanged, so 50 becomes 48 but 2 stays 2.
            if (preferredSize.Width > 2) preferredSize.Width -= 2;
            return preferredSize;
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            using (SolidBrush SolidBrushBackground = new SolidBrush(BackColor))
                pevent.Graphics.FillRectangle(SolidBrushBackground, 0, 0, Width, Height);

            using (SolidBrush drawBrush = new SolidBrush(ForeColor))
                pevent.Graphics.DrawString(Text, Font, drawBrush, 0, 0);
        }
    }
}
