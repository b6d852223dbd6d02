using System.Collections.Specialized;
using System.Configuration;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace TaskbarDockUI.Installer.ActivationScreens
{
    /// <summary>
    /// Asks for a serial number and has the activation server check it; it is stored only when
    /// the server accepts it. The server's address is the ActivationServer setting in the
    /// program's .config file.
    /// </summary>
    public class SerialNumberEntry_Beta : Window
    {
        readonly TextBox SerialBox = new TextBox();

        public SerialNumberEntry_Beta()
        {
            Title = "Bins - Enter your serial number";
            Width = 360;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            Button activate = new Button { Content = "Activate", IsDefault = true, MinWidth = 75, Margin = new Thickness(0, 0, 8, 0) };
            activate.Click += Activate_Click;
            Button cancel = new Button { Content = "Cancel", IsCancel = true, MinWidth = 75 };
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(activate);
            buttons.Children.Add(cancel);

            StackPanel panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new Label { Content = "Serial number:" });
            SerialBox.Margin = new Thickness(0, 0, 0, 12);
            panel.Children.Add(SerialBox);
            panel.Children.Add(buttons);
            Content = panel;
        }

        void Activate_Click(object sender, RoutedEventArgs e)
        {
            string serial = SerialBox.Text.Trim();
            if (serial == "")
            {
                MessageBox.Show(this, "Please enter your serial number.", "Bins");
                return;
            }

            string answer;
            try
            {
                using (WebClient client = new WebClient())
                    answer = Encoding.UTF8.GetString(client.UploadValues(ConfigurationManager.AppSettings["ActivationServer"], new NameValueCollection { { "serial", serial } }));
            }
            catch (WebException)
            {
                MessageBox.Show(this, "The activation server could not be reached. Please try again later.", "Bins");
                return;
            }

            if (answer.Trim() != "accepted")
            {
                MessageBox.Show(this, "This serial number was not accepted.", "Bins");
                return;
            }

            TaskbarDock.Settings.SerialNumber = serial;
            DialogResult = true;
        }
    }
}
