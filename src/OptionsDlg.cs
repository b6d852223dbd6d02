/*
 * A settings window shows a set of on/off taskbar options kept in TaskbarDock.Settings as
 * checkboxes and writes each toggle back. Each change is followed by a broadcast. The constructor
 * asks the shell which screen edge the taskbar is docked to. That edge decides the wording of the
 * Aero Peek placement option, or disables it. Initalize then loads the current values, with the
 * Initalized flag stopping the change handlers from writing during that load. The link labels
 * start an executable with an argument, open a debug folder or hand a web address to the shell,
 * and ignore any exception.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using RenvaVex.Common;

namespace TaskbarDockUI.Settings
{
    public class OptionsDlg : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private CheckBox ShowNubsOption;
        private CheckBox CompleteAutohideOption;
        private CheckBox SuperDragDropOption;
        private CheckBox QuickShowTrayOption;
        private Label label1;
        private Label label2;
        private CheckBox AdjustAeroPeekOption;
        private Label label3;
        private CheckBox CycleOpenWindowsOnClick;
        private Label label4;
        private CheckBox InstantAeroPeek;
        private LinkLabel AboutLink;
        private LinkLabel SupportLink;
        private LinkLabel DebugInfoLink;
        /// <summary>
        /// Stays false while Initalize copies settings into the checkboxes, so the CheckedChanged
        /// events raised by those assignments return early instead of writing the same values back
        /// and broadcasting.
        /// </summary>
        private Boolean Initalized = false;

        public OptionsDlg()
        {
            InitializeComponent();
            // Painting happens in WM_PAINT into an off-screen buffer to reduce flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            DoubleBuffered = true;
            // The fallback when the shell query below fails or reports an unexpected edge.
            DockStyle dockedEdge = DockStyle.Bottom;

            Win32.APPBARDATA abd = new Win32.APPBARDATA();
            // The shell requires cbSize to equal the struct size. The taskbar window is located by
            // its window class name.
            abd.cbSize = (UInt32)Marshal.SizeOf(typeof(Win32.APPBARDATA));
            abd.hWnd = Win32.FindWindow("Shell_TrayWnd", "");
            abd.lParam = IntPtr.Zero;
            // A nonzero return means the query succeeded and uEdge holds the taskbar's edge. On
            // zero, dockedEdge stays Bottom.
            if (Win32.SHAppBarMessage((uint)Win32.ABMsg.GetTaskbarPos, ref abd) != IntPtr.Zero)
            {
                if (abd.uEdge == (uint)Win32.ABEdge.Left)
                    dockedEdge = DockStyle.Left;
                else if (abd.uEdge == (uint)Win32.ABEdge.Right)
                    dockedEdge = DockStyle.Right;
                else if (abd.uEdge == (uint)Win32.ABEdge.Top)
                    dockedEdge = DockStyle.Top;
                else if (abd.uEdge == (uint)Win32.ABEdge.Bottom)
                    dockedEdge = DockStyle.Bottom;
                else
                    dockedEdge = DockStyle.Bottom;

            }

            // A top taskbar gets the "below" wording and a bottom one gets "above". A left or
            // right taskbar disables the option instead. That disable stays in force because
            // Initalize only ANDs further conditions onto Enabled.
            if (dockedEdge == DockStyle.Top)
                AdjustAeroPeekOption.Text = "Move AeroPeek below Bins' popups";
            else if (dockedEdge == DockStyle.Bottom)
                AdjustAeroPeekOption.Text = "Move AeroPeek above Bins' popups";
            else
                AdjustAeroPeekOption.Enabled = false;


            // Has to run after the Enabled decision above, because Initalize combines its
            // composition check with the existing Enabled value rather than replacing it.
            Initalize();
        }

        void Initalize()
        {
            // Reset first so that a repeated call also mutes the handlers while values are
            // reloaded.
            Initalized = false;
            ShowNubsOption.Checked = TaskbarDock.Settings.NubsEnabled;
            AdjustAeroPeekOption.Checked = TaskbarDock.Settings.AeroPeekAbovePopupEnabled;
            // Composition off disables it too; a side taskbar was disabled in the constructor.
            AdjustAeroPeekOption.Enabled &= TaskbarDock.DWM.IsCompositionEnabled;
            CompleteAutohideOption.Checked = TaskbarDock.Settings.CompleteAutohideEnabled;
            SuperDragDropOption.Checked = TaskbarDock.Settings.DropFilesEnabled;
            QuickShowTrayOption.Checked = TaskbarDock.Settings.TrayPopupEnabled;
            CycleOpenWindowsOnClick.Checked = TaskbarDock.Settings.CycleOpenWindowsOnClick;
            InstantAeroPeek.Checked = TaskbarDock.Settings.InstantAeroPeek;
            // Set only after every checkbox is loaded. From here on, a user click is persisted.
            Initalized = true;
        }

        /// <summary>
        /// Each CheckedChanged handler follows this shape: ignore events raised during loading,
        /// store the checkbox state in its setting, then broadcast so other listeners pick up the
        /// change.
        /// </summary>
        void ShowNubsOption_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            TaskbarDock.Settings.NubsEnabled = ShowNubsOption.Checked;
            TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

        private void AdjustAeroPeekOption_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            TaskbarDock.Settings.AeroPeekAbovePopupEnabled = AdjustAeroPeekOption.Checked;
            TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

        private void CompleteAutohideOption_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            TaskbarDock.Settings.CompleteAutohideEnabled = CompleteAutohideOption.Checked;
            TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

        private void SuperDragDropOption_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            TaskbarDock.Settings.DropFilesEnabled = SuperDragDropOption.Checked;
            TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

        private void QuickShowTrayOption_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            TaskbarDock.Settings.TrayPopupEnabled = QuickShowTrayOption.Checked;
            TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

        private void CycleOpenWindowsOnClick_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            TaskbarDock.Settings.CycleOpenWindowsOnClick = CycleOpenWindowsOnClick.Checked;
            TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

        private void InstantAeroPeek_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            TaskbarDock.Settings.InstantAeroPeek = InstantAeroPeek.Checked;
            TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

        private void AboutLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Starts the executable found in the current folder with an about argument. A
                // failure, such as a missing file, is swallowed and nothing is shown.
                System.Diagnostics.Process.Start(System.IO.Path.Combine(TaskbarDock.Utils.CurrentFolder, "Bins.exe"), "/about");
            }
            catch { }
        }

        private void CheckUpdatesLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(System.IO.Path.Combine(TaskbarDock.Utils.CurrentFolder, "Bins.exe"), "/forcecheckforupdates");
            }
            catch { }
        }

        private void DebugInfoLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Debug data is expected in an Error subfolder of the application data directory.
                string debugInfoPath = System.IO.Path.Combine(TaskbarDock.Constants.Directories.BinnyAppData, "Error");
                if (!System.IO.Directory.Exists(debugInfoPath))
                {
                    // Without the folder the user only gets this notice, and no instructions or
                    // folder are opened.
                    MessageBox.Show("Debug information folder does not exist");
                    return;
                }

                // The modal message blocks until dismissed, so the crash instructions and the
                // folder open only afterwards.
                MessageBox.Show(this, "If you are experiencing errors with Bins, please contact the developer at support@vendor.example with a description of the problem you're experiencing. Please include your error log and crash data files from the Bins' debug-info folder which will now be opened for you.\n\nYour help during the beta period of Bins is appreciated!", "Bins Debug Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                TaskbarDock.Error.WriteAndOpenCrashInstructions();
                // Starts the folder path through Process.Start. An exception here or in the steps
                // above is swallowed by the catch.
                System.Diagnostics.Process.Start(debugInfoPath);


            }
            catch { }

        }

        private void SupportLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Passes a web address to Process.Start. Any failure to launch is ignored.
                System.Diagnostics.Process.Start("http://feedback.vendor.example?insettings");
            }
            catch { }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ShowNubsOption = new System.Windows.Forms.CheckBox();
            this.CompleteAutohideOption = new System.Windows.Forms.CheckBox();
            this.SuperDragDropOption = new System.Windows.Forms.CheckBox();
            this.QuickShowTrayOption = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.AdjustAeroPeekOption = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CycleOpenWindowsOnClick = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.InstantAeroPeek = new System.Windows.Forms.CheckBox();
            this.AboutLink = new System.Windows.Forms.LinkLabel();
            this.SupportLink = new System.Windows.Forms.LinkLabel();
            this.DebugInfoLink = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // ShowNubsOption
            // 
            this.ShowNubsOption.AutoSize = true;
            this.ShowNubsOption.Location = new System.Drawing.Point(9, 32);
            this.ShowNubsOption.Name = "ShowNubsOption";
            this.ShowNubsOption.Size = new System.Drawing.Size(201, 19);
            this.ShowNubsOption.TabIndex = 0;
            this.ShowNubsOption.Text = "Show nubs on icons with popups";
            this.ShowNubsOption.UseVisualStyleBackColor = true;
            this.ShowNubsOption.CheckedChanged += new System.EventHandler(this.ShowNubsOption_CheckedChanged);
            // 
            // CompleteAutohideOption
            // 
            this.CompleteAutohideOption.AutoSize = true;
            this.CompleteAutohideOption.Location = new System.Drawing.Point(9, 258);
            this.CompleteAutohideOption.Name = "CompleteAutohideOption";
            this.CompleteAutohideOption.Size = new System.Drawing.Size(349, 19);
            this.CompleteAutohideOption.TabIndex = 0;
            this.CompleteAutohideOption.Text = "When taskbar is autohidden, hide the single-line that remains";
            this.CompleteAutohideOption.UseVisualStyleBackColor = true;
            this.CompleteAutohideOption.CheckedChanged += new System.EventHandler(this.CompleteAutohideOption_CheckedChanged);
            // 
            // SuperDragDropOption
            // 
            this.SuperDragDropOption.AutoSize = true;
            this.SuperDragDropOption.Location = new System.Drawing.Point(9, 283);
            this.SuperDragDropOption.Name = "SuperDragDropOption";
            this.SuperDragDropOption.Size = new System.Drawing.Size(259, 19);
            this.SuperDragDropOption.TabIndex = 0;
            this.SuperDragDropOption.Text = "Enable pinning files/folders onto the taskbar";
            this.SuperDragDropOption.UseVisualStyleBackColor = true;
            this.SuperDragDropOption.CheckedChanged += new System.EventHandler(this.SuperDragDropOption_CheckedChanged);
            // 
            // QuickShowTrayOption
            // 
            this.QuickShowTrayOption.AutoSize = true;
            this.QuickShowTrayOption.Location = new System.Drawing.Point(9, 308);
            this.QuickShowTrayOption.Name = "QuickShowTrayOption";
            this.QuickShowTrayOption.Size = new System.Drawing.Size(360, 19);
            this.QuickShowTrayOption.TabIndex = 0;
            this.QuickShowTrayOption.Text = "Show all system tray icons when the mouse is over the tray area";
            this.QuickShowTrayOption.UseVisualStyleBackColor = true;
            this.QuickShowTrayOption.CheckedChanged += new System.EventHandler(this.QuickShowTrayOption_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 25);
            this.label1.TabIndex = 1;
            this.label1.Text = "Bins";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(5, 236);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Misc Extras";
            // 
            // AdjustAeroPeekOption
            // 
            this.AdjustAeroPeekOption.AutoSize = true;
            this.AdjustAeroPeekOption.Location = new System.Drawing.Point(8, 106);
            this.AdjustAeroPeekOption.Name = "AdjustAeroPeekOption";
            this.AdjustAeroPeekOption.Size = new System.Drawing.Size(215, 19);
            this.AdjustAeroPeekOption.TabIndex = 0;
            this.AdjustAeroPeekOption.Text = "Move AeroPeek above Bins\' popups";
            this.AdjustAeroPeekOption.UseVisualStyleBackColor = true;
            this.AdjustAeroPeekOption.CheckedChanged += new System.EventHandler(this.AdjustAeroPeekOption_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 174);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "Taskbar Tweaks";
            // 
            // CycleOpenWindowsOnClick
            // 
            this.CycleOpenWindowsOnClick.AutoSize = true;
            this.CycleOpenWindowsOnClick.Location = new System.Drawing.Point(10, 194);
            this.CycleOpenWindowsOnClick.Name = "CycleOpenWindowsOnClick";
            this.CycleOpenWindowsOnClick.Size = new System.Drawing.Size(297, 19);
            this.CycleOpenWindowsOnClick.TabIndex = 0;
            this.CycleOpenWindowsOnClick.Text = "Clicking taskbar icon cycles through open windows\r\n";
            this.CycleOpenWindowsOnClick.UseVisualStyleBackColor = true;
            this.CycleOpenWindowsOnClick.CheckedChanged += new System.EventHandler(this.CycleOpenWindowsOnClick_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(5, 87);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 15);
            this.label4.TabIndex = 2;
            this.label4.Text = "Aero Peek";
            // 
            // InstantAeroPeek
            // 
            this.InstantAeroPeek.AutoSize = true;
            this.InstantAeroPeek.Location = new System.Drawing.Point(8, 130);
            this.InstantAeroPeek.Name = "InstantAeroPeek";
            this.InstantAeroPeek.Size = new System.Drawing.Size(235, 19);
            this.InstantAeroPeek.TabIndex = 3;
            this.InstantAeroPeek.Text = "Show AeroPeek instantly on mouseover";
            this.InstantAeroPeek.UseVisualStyleBackColor = true;
            this.InstantAeroPeek.CheckedChanged += new System.EventHandler(this.InstantAeroPeek_CheckedChanged);
            // 
            // AboutLink
            // 
            this.AboutLink.AutoSize = true;
            this.AboutLink.Location = new System.Drawing.Point(115, 362);
            this.AboutLink.Name = "AboutLink";
            this.AboutLink.Size = new System.Drawing.Size(40, 15);
            this.AboutLink.TabIndex = 4;
            this.AboutLink.TabStop = true;
            this.AboutLink.Text = "About";
            this.AboutLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.AboutLink_LinkClicked);
            // 
            // SupportLink
            // 
            this.SupportLink.AutoSize = true;
            this.SupportLink.Location = new System.Drawing.Point(170, 362);
            this.SupportLink.Name = "SupportLink";
            this.SupportLink.Size = new System.Drawing.Size(110, 15);
            this.SupportLink.TabIndex = 4;
            this.SupportLink.TabStop = true;
            this.SupportLink.Text = "Support / Feedback";
            this.SupportLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SupportLink_LinkClicked);
            // 
            // DebugInfoLink
            // 
            this.DebugInfoLink.AutoSize = true;
            this.DebugInfoLink.Location = new System.Drawing.Point(296, 362);
            this.DebugInfoLink.Name = "DebugInfoLink";
            this.DebugInfoLink.Size = new System.Drawing.Size(66, 15);
            this.DebugInfoLink.TabIndex = 4;
            this.DebugInfoLink.TabStop = true;
            this.DebugInfoLink.Text = "Debug Info";
            this.DebugInfoLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.DebugInfoLink_LinkClicked);
            // 
            // OptionsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(374, 386);
            this.Controls.Add(this.DebugInfoLink);
            this.Controls.Add(this.SupportLink);
            this.Controls.Add(this.AboutLink);
            this.Controls.Add(this.InstantAeroPeek);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.QuickShowTrayOption);
            this.Controls.Add(this.SuperDragDropOption);
            this.Controls.Add(this.AdjustAeroPeekOption);
            this.Controls.Add(this.CycleOpenWindowsOnClick);
            this.Controls.Add(this.CompleteAutohideOption);
            this.Controls.Add(this.ShowNubsOption);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::TaskbarDockUI.Settings.Properties.Resources.Bins;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Options";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
