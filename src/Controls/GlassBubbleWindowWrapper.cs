using System;
using System.Drawing;
using System.Windows;
using System.Windows.Media.Animation;

namespace TaskbarDockUI.Controls
{
    /// <summary>
    /// Where a bubble points: toward the taskbar, so Down sits above a bottom taskbar.
    /// </summary>
    public enum Direction { Down, Up, Left, Right }

    /// <summary>
    /// How a bubble lines up with its anchor along the taskbar: centred, or at the anchor's left or
    /// top edge.
    /// </summary>
    public enum PopupAlignment { Center, LeftTop }

    /// <summary>
    /// Shows a WPF window as a bubble beside an anchor on the taskbar, and fades it in and out.
    /// </summary>
    public class GlassBubbleWindowWrapper
    {
        readonly Window Window;
        Direction PopupDirection = Direction.Down;
        PopupAlignment Alignment = PopupAlignment.Center;
        Rectangle Anchor = Rectangle.Empty;
        bool KeepOnScreen = true;

        /// <summary>
        /// Raised when FadeIn has brought the window to full opacity.
        /// </summary>
        public event Action FadeInComplete;

        public GlassBubbleWindowWrapper(Window window)
        {
            Window = window;
        }

        public bool ShowInnerFrame
        {
            get { return Window.BorderThickness != new Thickness(0); }
            set
            {
                Window.BorderBrush = System.Windows.SystemColors.ActiveBorderBrush;
                Window.BorderThickness = new Thickness(value ? 1 : 0);
            }
        }

        public bool IsResizable
        {
            get { return Window.ResizeMode != ResizeMode.NoResize; }
            set { Window.ResizeMode = value ? ResizeMode.CanResizeWithGrip : ResizeMode.NoResize; }
        }

        /// <summary>
        /// The anchor is in screen pixels. With keepOnScreen the bubble is moved back inside the
        /// anchor's screen when it would run off it.
        /// </summary>
        public void SetFlyoutInfo(Direction direction, PopupAlignment alignment, Rectangle anchor, bool keepOnScreen)
        {
            PopupDirection = direction;
            Alignment = alignment;
            Anchor = anchor;
            KeepOnScreen = keepOnScreen;
        }

        /// <summary>
        /// Places the window beside the anchor, on the side away from the taskbar.
        /// </summary>
        public void UpdateSizePosition()
        {
            double width = Window.Width;
            double height = Window.Height;
            double left;
            double top;
            if (PopupDirection == Direction.Down || PopupDirection == Direction.Up)
            {
                left = Alignment == PopupAlignment.Center ? Anchor.Left + (Anchor.Width - width) / 2 : Anchor.Left;
                top = PopupDirection == Direction.Down ? Anchor.Top - height : Anchor.Bottom;
            }
            else
            {
                top = Alignment == PopupAlignment.Center ? Anchor.Top + (Anchor.Height - height) / 2 : Anchor.Top;
                left = PopupDirection == Direction.Right ? Anchor.Left - width : Anchor.Right;
            }

            if (KeepOnScreen)
            {
                Rectangle screen = System.Windows.Forms.Screen.FromRectangle(Anchor).Bounds;
                left = Math.Max(screen.Left, Math.Min(left, screen.Right - width));
                top = Math.Max(screen.Top, Math.Min(top, screen.Bottom - height));
            }

            Window.Left = left;
            Window.Top = top;
        }

        public void FadeIn()
        {
            DoubleAnimation fade = new DoubleAnimation(1.0, new Duration(TimeSpan.FromMilliseconds(200)));
            fade.Completed += delegate
            {
                if (FadeInComplete != null)
                    FadeInComplete();
            };
            Window.BeginAnimation(UIElement.OpacityProperty, fade);
        }

        public void FadeOutAndClose()
        {
            DoubleAnimation fade = new DoubleAnimation(0.0, new Duration(TimeSpan.FromMilliseconds(150)));
            fade.Completed += delegate { Window.Close(); };
            Window.BeginAnimation(UIElement.OpacityProperty, fade);
        }
    }
}
