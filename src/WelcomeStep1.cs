using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;

using TaskbarDockUI.Controls;

namespace TaskbarDockUI.Settings
{
    /// <summary>
    /// The welcome tour's first step: where the taskbar is, and a greeting bubble beside the plus
    /// icon.
    /// </summary>
    public static class WelcomeStep1
    {
        /// <summary>
        /// Reads the taskbar's edge and bounds from the shell, for the bubbles that follow.
        /// </summary>
        public static void LoadTaskbarState()
        {
            Rectangle bounds;
            WelcomeScreenControllerUtils.TaskbarEdge = TaskbarDock.Settings.ReadTaskbarPosition(out bounds);
            WelcomeScreenControllerUtils.TaskbarBounds = bounds;
        }

        /// <summary>
        /// Shows the greeting bubble; next runs once, when it is closed by its button or otherwise.
        /// </summary>
        public static void DoWelcomePopups(Action next)
        {
            Window bubble = new Window();
            bubble.WindowStyle = WindowStyle.None;
            bubble.ResizeMode = ResizeMode.NoResize;
            bubble.ShowInTaskbar = false;
            bubble.Topmost = true;
            bubble.Width = 320;
            bubble.Height = 120;

            Button button = new Button();
            button.Content = "Next";
            button.HorizontalAlignment = HorizontalAlignment.Right;
            button.MinWidth = 75;
            StackPanel panel = new StackPanel();
            panel.Margin = new Thickness(12);
            panel.Children.Add(new TextBlock { Text = "Welcome to Bins! This short tour shows you how to use it.", TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 0, 0, 12) });
            panel.Children.Add(button);
            bubble.Content = panel;

            GlassBubbleWindowWrapper wrapper = new GlassBubbleWindowWrapper(bubble);
            wrapper.SetFlyoutInfo(WelcomeScreenControllerUtils.TaskbarPopupDirection, PopupAlignment.Center, WelcomeScreenControllerUtils.PlusIconArea, true);
            wrapper.UpdateSizePosition();

            Action proceed = next;
            Action done = delegate
            {
                Action callMe = proceed;
                proceed = null;
                if (callMe != null)
                    callMe();
            };
            button.Click += delegate
            {
                done();
                wrapper.FadeOutAndClose();
            };
            bubble.Closed += delegate { done(); };

            bubble.Opacity = 0;
            bubble.Show();
            wrapper.FadeIn();
        }
    }
}
