/*
 * Keeps a TableLayoutPanel stretched from its own left edge to the right edge of the control that
 * currently hosts it. When the parent changes, it moves its SizeChanged and Layout handlers from
 * the old parent to the new one and resizes at once. Later size or layout events on that parent
 * resize it again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using TaskbarDock;

namespace TaskbarDockUI.Settings.Controls
{
    public class FullWidthTablePanel : TableLayoutPanel
    {
        /// <summary>
        /// Parent whose events are subscribed now. It is kept because this.Parent already points to
        /// the new parent by the time the handlers must be detached from the old one.
        /// </summary>
        Control PreviousParent = null;

        public FullWidthTablePanel()
        {
        }

        protected override void OnParentChanged(EventArgs e)
        {
            try
            {
                // Acts only on a real change of parent, so a repeated notification with the same
                // parent does not subscribe the handlers a second time.
                if (this.Parent != PreviousParent)
                {
                    if (PreviousParent != null && !PreviousParent.IsDisposed)
                    {
                        PreviousParent.SizeChanged -= PreviousParent_SizeChanged;
                        PreviousParent.Layout -= PreviousParent_SizeChanged;
                    }

                    PreviousParent = this.Parent;

                    if (PreviousParent != null && !PreviousParent.IsDisposed)
                    {
                        PreviousParent.SizeChanged += PreviousParent_SizeChanged;
                        PreviousParent.Layout += PreviousParent_SizeChanged;
                    }

                    UpdateWidthForParent();
                }
            }
            catch
            {
            }

            base.OnParentChanged(e);
        }

        void UpdateWidthForParent()
        {
            try
            {
                if (this.Parent == null || this.Parent.IsDisposed || this.IsDisposed)
                    return;

                // Example: with a parent client width of 500 and Left at 20, the width becomes
                // 480.
                this.Width = this.Parent.ClientRectangle.Width - this.Left;
            }
            catch
            {
            }
        }

        void PreviousParent_SizeChanged(object sender, EventArgs e)
        {
            UpdateWidthForParent();
        }

        /// <summary>
        /// Returns the proposed size unchanged instead of a size computed from the cells.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return proposedSize;
        }
    }
}
