using System;
using System.Windows.Forms;

using TaskbarDockUI.Settings.Panels;

namespace TaskbarDockUI.Settings
{
    static class Program
    {
        /// <summary>
        /// The folder the program runs from.
        /// </summary>
        public static string CurrentFolder
        {
            get { return TaskbarDock.Utils.CurrentFolder; }
        }

        /// <summary>
        /// No switch shows the Options window; /appearance the Appearance panel; /addrecyclebin
        /// and /addspacer add to the taskbar, exiting with 1 when that fails; /welcome runs the
        /// welcome tour; /options and /optionsnew show the WPF settings windows. The WPF paths
        /// sit in methods of their own, so the Windows Forms paths run without WPF.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            string command = args.Length > 0 ? args[0].ToLowerInvariant() : "";
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            switch (command)
            {
                case "/appearance":
                    Application.Run(CreateAppearanceForm());
                    return 0;
                case "/addrecyclebin":
                    return SettingsPanel_PowerupsHelpers.DoAddRecycleBin() ? 0 : 1;
                case "/addspacer":
                    return SettingsPanel_PowerupsHelpers.DoAddSpacer() ? 0 : 1;
                case "/welcome":
                    RunWelcome();
                    return 0;
                case "/options":
                case "/optionsnew":
                    RunWpfOptions(command == "/optionsnew");
                    return 0;
                default:
                    Application.Run(new OptionsDlg());
                    return 0;
            }
        }

        internal static Form CreateAppearanceForm()
        {
            SettingsPanel_Appearance panel = new SettingsPanel_Appearance();
            panel.Dock = DockStyle.Fill;
            Form form = new Form();
            form.Text = "Appearance";
            form.Icon = Properties.Resources.Bins;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ClientSize = panel.Size;
            form.Controls.Add(panel);
            return form;
        }

        static void RunWelcome()
        {
            WelcomeScreenController.DoWelcome();
        }

        static void RunWpfOptions(bool newWindow)
        {
            System.Windows.Application application = new System.Windows.Application();
            application.Run(newWindow ? (System.Windows.Window)new OptionsNew() : new Options());
        }
    }
}
