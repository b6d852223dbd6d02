/*
 * Implements a clickable header link label whose selection is exclusive across the window:
 * selecting one clears every other label of this type under the top-level control, except
 * same-named ones. Selection also spreads to siblings named in a comma-separated pairing list,
 * while a second list shares only the bold look. Font and colour are rebuilt from the state after
 * most changes, and a selected indented label gets a painted bullet. Two static flags shared by
 * all instances keep the pairing and clearing passes from re-entering while they set other labels'
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TaskbarDockUI.Settings.Controls
{
    internal class HeaderLabel1 : Label
    {
        public HeaderLabel1()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = true;
            BackColor = Color.Transparent;
            Cursor = Cursors.Hand;
            // Applies the normal font and link colour at once, so a new label already shows its
            // unselected look.
            UpdateFontStyle();
        }

        /// <summary>
        /// The setter compares with ==, which for object is reference equality, so an equal but
        /// separately boxed value is still stored.
        /// </summary>
        object _Data = false;
        public object Data
        {
            get { return _Data; }
            set
            {
                if (_Data == value) return;
                _Data = value;
            }
        }

        bool _MouseDown = false;
        public bool MouseDown
        {
            get { return _MouseDown; }
            private set
            {
                if (_MouseDown == value) return;
                _MouseDown = value;
            }
        }

        bool _MouseOver = false;
        public bool MouseOver
        {
            get { return _MouseOver; }
            private set
            {
                if (_MouseOver == value) return;
                _MouseOver = value;
                UpdateFontStyle();
            }
        }

        bool _Selected = false;
        public bool Selected
        {
            get { return _Selected; }
            set
            {
                if (_Selected == value) return;
                _Selected = value;
                // Runs before UpdatePairs because it would otherwise clear the partners that
                // UpdatePairs has just selected; it returns at once while a pair pass is running.
                if (value) UnselectAllOthers(this);
                UpdateFontStyle();
                UpdatePairs(this);
                Invalidate();

                // LinkSelected fires only on becoming selected, after partners are updated;
                // SelectedChanged fires in both directions.
                if (value && LinkSelected != null) LinkSelected(this, new EventArgs());

                if (SelectedChanged != null) SelectedChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Bold look shared through PairedWithBold; unlike Selected it draws no bullet and raises
        /// no events.
        /// </summary>
        bool _SelectedNoBullet = false;
        private bool SelectedNoBullet
        {
            get { return _SelectedNoBullet; }
            set
            {
                if (_SelectedNoBullet == value) return;
                _SelectedNoBullet = value;
                UpdateFontStyle();
                Invalidate();
            }
        }

        bool _AlwaysBold = false;
        public bool AlwaysBold
        {
            get { return _AlwaysBold; }
            set
            {
                if (_AlwaysBold == value) return;
                _AlwaysBold = value;
                UpdateFontStyle();
                Invalidate();
            }
        }

        bool _AlwaysStrikeout = false;
        public bool AlwaysStrikeout
        {
            get { return _AlwaysStrikeout; }
            set
            {
                if (_AlwaysStrikeout == value) return;
                _AlwaysStrikeout = value;
                UpdateFontStyle();
                Invalidate();
            }
        }

        /// <summary>
        /// A disabled link shows the arrow cursor and ignores hover and clicks; in its normal state
        /// it keeps any ForeColor it was given.
        /// </summary>
        bool _LinkEnabled = true;
        public bool LinkEnabled
        {
            get { return _LinkEnabled; }
            set
            {
                if (_LinkEnabled == value) return;
                _LinkEnabled = value;
                if (LinkEnabled) Cursor = Cursors.Hand;
                else Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Comma-separated Names of sibling labels whose Selected follows this one; spaces around
        /// names are trimmed.
        /// </summary>
        string _PairedWith = "";
        public string PairedWith
        {
            get { return _PairedWith; }
            set { _PairedWith = value; }
        }

        /// <summary>
        /// Comma-separated Names of sibling labels sharing only the bold look: the group is bold
        /// while any member is selected.
        /// </summary>
        string _PairedWithBold = "";
        public string PairedWithBold
        {
            get { return _PairedWithBold; }
            set { _PairedWithBold = value; }
        }

        /// <summary>
        /// True while a pair pass sets properties on other labels; nested pair passes and
        /// UnselectAllOthers then return at once, which stops the chain after one level.
        /// </summary>
        static bool UpdatingPairs = false;

        /// <summary>
        /// Set while UnselectAllOthers clears a label, so that clearing does not spread to the
        /// cleared label's partners.
        /// </summary>
        static bool DisablePairs = false;

        public event EventHandler LinkSelected;

        public event EventHandler SelectedChanged;

        bool _Indented = false;
        public bool Indented
        {
            get { return _Indented; }
            set
            {
                _Indented = value;
                if (value)
                    Padding = new Padding(10, Padding.Top, Padding.Right, Padding.Bottom);
                else
                    Padding = new Padding(21, Padding.Top, Padding.Right, Padding.Bottom);
            }
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            // Keeps the left padding at 10 when indented, leaving room for the bullet drawn at x 4
            // to 9, and at 1 otherwise, so the 21 set by Indented becomes 1. Setting Padding here
            // raises this method again, which then finds the value correct.
            if (Indented && Padding.Left != 10)
            {
                Padding = new Padding(10, Padding.Top, Padding.Right, Padding.Bottom);
            }
            else if (!Indented && Padding.Left != 1)
            {
                Padding = new Padding(1, Padding.Top, Padding.Right, Padding.Bottom);
            }
            base.OnPaddingChanged(e);
        }

        static void UpdatePairs(HeaderLabel1 ControlChanging)
        {
            // The bold pass runs first and clears UpdatingPairs again before the Selected pass
            // takes the flag.
            UpdatePairsBold(ControlChanging);
            if (ControlChanging == null) return;
            if (ControlChanging.Parent == null) return;
            if (DisablePairs) return;
            if (UpdatingPairs) return;
            UpdatingPairs = true;

            // The group is this label's own list plus any sibling whose list names this label,
            // along with every name in that sibling's list; with A.PairedWith "B" and C.PairedWith
            // "A, D", changing A gives B, C, A and D.
            List<string> PairedNames = new List<string>();
            foreach (string s in ControlChanging.PairedWith.Split(",".ToCharArray()))
            {
                if (!PairedNames.Contains(s.Trim())) PairedNames.Add(s.Trim());
            }
            foreach (Control c in ControlChanging.Parent.Controls)
            {
                HeaderLabel1 lbl = c as HeaderLabel1;
                if (lbl == null || lbl == ControlChanging) continue;
                foreach (string s in lbl.PairedWith.Split(",".ToCharArray()))
                {
                    if (s.Trim() != ControlChanging.Name) continue;
                    if (!PairedNames.Contains(lbl.Name)) PairedNames.Add(lbl.Name);
                    foreach (string s2 in lbl.PairedWith.Split(",".ToCharArray()))
                    {
                        if (!PairedNames.Contains(s2.Trim())) PairedNames.Add(s2.Trim());
                    }
                }
            }

            // Only labels with the same Parent are matched, by Name, and the changing label itself
            // is skipped.
            List<HeaderLabel1> otherLabels = new List<HeaderLabel1>();
            foreach (Control c in ControlChanging.Parent.Controls)
            {
                HeaderLabel1 lbl = c as HeaderLabel1;
                if (lbl == null || lbl == ControlChanging) continue;
                if (PairedNames.Contains(lbl.Name))
                    otherLabels.Add(lbl);
            }
            foreach (HeaderLabel1 lbl in otherLabels)
            {
                // With UpdatingPairs set, each partner's Selected setter skips UnselectAllOthers
                // and both pair passes.
                lbl.Selected = ControlChanging.Selected;
            }

            UpdatingPairs = false;
        }

        static void UpdatePairsBold(HeaderLabel1 ControlChanging)
        {
            if (ControlChanging == null) return;
            if (ControlChanging.Parent == null) return;
            if (DisablePairs) return;
            if (UpdatingPairs) return;
            UpdatingPairs = true;

            List<string> PairedNames = new List<string>();
            foreach (string s in ControlChanging.PairedWithBold.Split(",".ToCharArray()))
            {
                if (!PairedNames.Contains(s.Trim())) PairedNames.Add(s.Trim());
            }
            foreach (Control c in ControlChanging.Parent.Controls)
            {
                HeaderLabel1 lbl = c as HeaderLabel1;
                if (lbl == null || lbl == ControlChanging) continue;
                foreach (string s in lbl.PairedWithBold.Split(",".ToCharArray()))
                {
                    if (s.Trim() != ControlChanging.Name) continue;
                    if (!PairedNames.Contains(lbl.Name)) PairedNames.Add(lbl.Name);
                    foreach (string s2 in lbl.PairedWithBold.Split(",".ToCharArray()))
                    {
                        if (!PairedNames.Contains(s2.Trim())) PairedNames.Add(s2.Trim());
                    }
                }
            }

            List<HeaderLabel1> otherLabels = new List<HeaderLabel1>();
            foreach (Control c in ControlChanging.Parent.Controls)
            {
                HeaderLabel1 lbl = c as HeaderLabel1;
                if (lbl == null || lbl == ControlChanging) continue;
                if (PairedNames.Contains(lbl.Name))
                    otherLabels.Add(lbl);
            }
            // The group is bold if any member is selected: with A selected and B not, both get
            // SelectedNoBullet true, but only A draws the bullet.
            bool Selected = ControlChanging.Selected;
            foreach (HeaderLabel1 lbl in otherLabels)
            {
                Selected |= lbl.Selected;
            }
            if (otherLabels.Count > 0) ControlChanging.SelectedNoBullet = Selected;
            foreach (HeaderLabel1 lbl in otherLabels)
            {
                lbl.SelectedNoBullet = Selected;
            }

            UpdatingPairs = false;
        }

        private static void UnselectAllOthers(HeaderLabel1 ExceptThis)
        {
            if (UpdatingPairs) return;
            // Climbs to the top-level control so labels in every container of the window are
            // cleared, not just siblings.
            Control c = ExceptThis;
            while (c.Parent != null) c = c.Parent;
            UnselectAllOthers(c, ExceptThis);
        }

        private static void UnselectAllOthers(Control SearchChildren, HeaderLabel1 ExceptThis)
        {
            foreach (Control c in SearchChildren.Controls)
            {
                UnselectAllOthers(c, ExceptThis);
                HeaderLabel1 lbl = c as HeaderLabel1;
                // Labels sharing ExceptThis's Name are left as they are.
                if (lbl == null || lbl == ExceptThis || (ExceptThis != null && lbl.Name == ExceptThis.Name)) continue;
                DisablePairs = true;
                lbl.Selected = false;
                lbl.SelectedNoBullet = false;
                DisablePairs = false;
            }
        }

        private event MouseEventHandler MouseClickNew;

        protected override void OnMouseEnter(EventArgs e)
        {
            if (LinkEnabled)
            {
                MouseOver = true;
                // Re-applies this label's Selected value to its partners and refreshes the group's
                // bold look.
                UpdatePairs(this);
            }
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            MouseOver = false;
            UpdatePairs(this);
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            MouseDown = true;
            // Capturing the mouse lets OnMouseUp see a release outside the label, so a press
            // dragged off and released elsewhere is not a click.
            Capture = true;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            Capture = false;
            if (MouseDown)
            {
                MouseDown = false;
                // Coordinates are client-relative; on a 100 by 20 label a release at (-3, 5) or
                // (100, 5) is ignored.
                if (e.X >= 0 && e.Y >= 0 && e.X < Width && e.Y < Height)
                    OnMouseClickNew(e);
            }
            base.OnMouseUp(e);
        }

        public void OnMouseClickNew(MouseEventArgs e)
        {
            if (!LinkEnabled) return;
            Selected = true;
            if (MouseClickNew != null) MouseClickNew(this, e);
        }

        /// <summary>
        /// True while UpdateFontStyle assigns Font and ForeColor, so the change handlers below do
        /// not call it again recursively.
        /// </summary>
        private bool UpdatingFontStyle = false;

        protected override void OnFontChanged(EventArgs e)
        {
            // An outside Font change is re-styled at once: its family and size are kept, but its
            // style bits are recomputed from the state.
            if (!UpdatingFontStyle) UpdateFontStyle();
            base.OnFontChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            // An outside ForeColor survives only in the normal state with LinkEnabled false;
            // otherwise it is replaced at once.
            if (!UpdatingFontStyle) UpdateFontStyle();
            base.OnForeColorChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int lineWidth = 5;
            int left = 4;
            // Centres the 5-pixel bullet, shifted by half the padding difference: with Height 20
            // and equal top and bottom padding, top is (20 - 5 - 0) / 2 = 7.
            int top = (Height - lineWidth - (Padding.Bottom - Padding.Top)) / 2;
            if (Selected && Indented)
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                using (SolidBrush brush = new SolidBrush(ForeColor))
                    e.Graphics.FillEllipse(brush, new Rectangle(left, top, lineWidth, lineWidth));
            }
        }

        void UpdateFontStyle()
        {
            UpdatingFontStyle = true;
            // Priority is selected or bold-paired, then hover, then normal; AlwaysBold and
            // AlwaysStrikeout bits are added in every case, keeping the current family and size.
            FontStyle newFontStyle = FontStyle.Regular;
            if (AlwaysBold) newFontStyle |= FontStyle.Bold;
            if (AlwaysStrikeout) newFontStyle |= FontStyle.Strikeout;

            if (Selected || SelectedNoBullet)
            {
                Font = new Font(Font, newFontStyle | FontStyle.Bold);
                ForeColor = Color.FromArgb(21, 28, 85);
            }
            else if (MouseOver)
            {
                Font = new Font(Font, newFontStyle | FontStyle.Underline);
                ForeColor = Color.FromArgb(7, 74, 229);
            }
            else
            {
                Font = new Font(Font, newFontStyle);
                // The normal state uses the selection colour, but only for enabled links.
                if (LinkEnabled)
                    ForeColor = Color.FromArgb(21, 28, 85);
            }
            // The font built by the previous update is no longer shown, so it is released.
            if (OwnFont != null && OwnFont != Font) OwnFont.Dispose();
            OwnFont = Font;
            UpdatingFontStyle = false;
        }
        /// <summary>
        /// Font created by the latest UpdateFontStyle call, kept so the next call can dispose it
        /// once it is replaced.
        /// </summary>
        Font OwnFont = null;
    }
}
