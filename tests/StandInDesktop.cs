/*
 * Gives every test class the same empty starting point: xUnit builds a new instance for each test,
 * so the constructor runs before each one. It wipes the user's TaskbarDock and Microsoft registry
 * keys, the Bins and Microsoft roaming folders, the taskbar environment variables, recorded window
 * messages and the launch log. Tests then set only the state they need and read results back
 * through the helpers: launches logged to a file, broadcasts counted from Win32.Messages, controls
 * found by name, and clicks and dialogs driven through reflection. Parallel runs are off because
 * all this state is shared across the process and user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;
using RenvaVex.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TaskbarDockUI.Settings.Tests
{
    /// <summary>
    /// Each test starts on an empty stand-in desktop: no stored or shell settings, no application
    /// data, no messages, no launches, a bottom taskbar with composition on.
    /// </summary>
    public abstract class StandInDesktop
    {
        protected const string SettingsChanged = "TaskbarDock.AppIntegration::SettingsChanged";

        protected StandInDesktop()
        {
            // Passing false means a missing key is not an error.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\TaskbarDock", false);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Microsoft", false);
            string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            foreach (string folder in new[] { Path.Combine(appData, "Bins"), Path.Combine(appData, "Microsoft") })
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            foreach (string name in new[] { "STANDIN_TASKBAR_EDGE", "STANDIN_TASKBAR_AUTOHIDE", "STANDIN_COMPOSITION" })
                Environment.SetEnvironmentVariable(name, null);
            Win32.Messages.Clear();
            File.Delete(LaunchLog);
        }

        protected static string LaunchLog
        {
            get { return Path.Combine(TaskbarDock.Utils.CurrentFolder, "launches.log"); }
        }

        /// <summary>
        /// The launches the stand-in programs logged, once the first one has arrived.
        /// </summary>
        protected static string WaitForLaunches()
        {
            // Polls every 50 ms for up to 200 tries, about 10 seconds. If nothing arrives, the
            // read throws because the file still doesn't exist, and otherwise it returns only what
            // was written by the time the file first appeared.
            for (int i = 0; i < 200 && !File.Exists(LaunchLog); i++)
                Thread.Sleep(50);
            return File.ReadAllText(LaunchLog);
        }

        protected static int Broadcasts(string message)
        {
            // Registering the same string again returns the id already assigned, so it matches the
            // id the code under test broadcast.
            int id = Win32.RegisterWindowMessage(message);
            return Win32.Messages.Count(m => m.hWnd == Win32.HWND_BROADCAST && m.Msg == id);
        }

        protected static void SetShellSetting(string name, int value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\Advanced"))
                key.SetValue(name, value);
        }

        protected static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; Single throws unless exactly one control has the name.
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// A click as the mouse gives it.
        /// </summary>
        protected static void Click(Control control)
        {
            // Calls the protected OnClick through reflection, so Click handlers run with no real
            // mouse input.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action, reading and closing each message box it shows; returns their texts.
        /// </summary>
        protected static List<string> ClosingMessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            // A Forms timer ticks on this thread, which can happen during the action only because
            // a modal box runs its own message loop. Each tick collects any open MessageBoxForm,
            // reads its private text field and closes it, which lets the action return.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposed even if the action throws, so no tick reaches the dialogs of a later
                // test.
                timer.Dispose();
            }
            // Empty if the action showed no box.
            return texts;
        }
    }
}
