/*
 * Provides WinForms label and link-label subclasses that paint double-buffered. SelecterLabel also
 * stores a selection index and a selected flag, and it repaints only when the flag changes. Tips
 * has no members.
 */
using System.Windows.Forms;


namespace TaskbarDockUI.Settings
{
    public class Tips
    {
    }

    class SelecterLabel : Label
    {
        private int _SelectionIndex = 0;
        private bool _IsSelected = false;

        public SelecterLabel()
        : base()
        {
            // All painting in WM_PAINT, combined with the optimized double buffer, draws
            // background and text into one buffer.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Changing the index does not trigger a repaint.
        /// </summary>
        public int SelectionIndex
        {
            get { return _SelectionIndex; }
            set { _SelectionIndex = value; }
        }

        public bool IsSelected
        {
            get { return _IsSelected; }
            set {
                // Setting the same value returns early and skips a needless Invalidate.
                if (_IsSelected == value)
                    return;
                _IsSelected = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
        }
    }

    class TransparentLabel : Label
    {
        public TransparentLabel()
        : base()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
        }
    }


    class TransparentLinkLabel : LinkLabel
    {
        public TransparentLinkLabel()
        : base()
        {
            // Same double-buffer setup as TransparentLabel, applied to the link-label base.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.DoubleBuffered = true;
        }
    }
}
