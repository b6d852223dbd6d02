/*
 * Keeps the Bins appearance settings and this panel's controls in step: style radios, mini-icon
 * transparency slider, indicator and star checkboxes, and label mode. The constructor first
 * adjusts stored style pairs that cannot be shown together, then Initalize loads the controls. The
 * Initalized flag is cleared during programmatic updates so that the handlers ignore those
 * updates. Style_CheckedChanged checks each choice against the live taskbar icon size and combine
 * mode, writes StyleIdle or StyleRunning, then UpdateTransparencySliderControl and
 * UpdateCheckboxes rebuild the controls from the saved settings. Every accepted change ends with
 * BroadcastBinsSettingsChange; slider drags reach it through a 50 ms timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TaskbarDockUI.Settings.Panels
{
    public partial class SettingsPanel_Appearance : Base.BaseSettingsPanel
    {
        private const bool ALLOW_MODE_3 = false;

        public SettingsPanel_Appearance()
        {
            InitializeComponent();

            // A top taskbar says "below", a bottom one keeps the designer's "above", and left or
            // right edges say "beside"; Replace only affects text that contains "above".
            System.Windows.Forms.DockStyle bar = global::TaskbarDock.Settings.TaskbarEdge;
            if (bar == DockStyle.Top)
                OptionShowIndicator.Text = OptionShowIndicator.Text.Replace("above", "below");
            else if (bar == DockStyle.Bottom)
                OptionShowIndicator.Text = OptionShowIndicator.Text;
            else
                OptionShowIndicator.Text = OptionShowIndicator.Text.Replace("above", "beside");


            // UpdateCheckboxes only ticks 1B when the running style is 3, so idle 1 paired with
            // running 2 is turned back into idle 0 (1A).
            if (global::TaskbarDock.Settings.StyleRunning == 2 && global::TaskbarDock.Settings.StyleIdle == 1)
                global::TaskbarDock.Settings.StyleIdle = 0;

            // TransparencySlider_Scroll treats a transparency of 0 or 1 as running style 2, so
            // under any other running style such a value is replaced by the default.
            if (global::TaskbarDock.Settings.StyleRunning != 2 && global::TaskbarDock.Settings.StyleTransparencyMinis <= 1)
                global::TaskbarDock.Settings.StyleTransparencyMinis = global::TaskbarDock.Settings.StyleTransparencyMinis_Default;

            // With 2C hidden, running style 2 is shown on the 2D radio, whose picture switches to
            // the 2C image when transparency is 0 or 1.
            Style2CArea.Visible = false;

            
            Initalize();

        }

        /// <summary>
        /// Loads every control from settings and then sets Initalized, which arms the
        /// CheckedChanged and Scroll handlers; they return early while it is false.
        /// </summary>
        void Initalize()
        {
            UpdateCheckboxes();
            UpdateTransparencySliderControl();

            try
            {
                // TrackBar.Value throws ArgumentOutOfRangeException outside 0..255; the exception
                // is swallowed and the slider keeps its old position.
                TransparencySlider.Value = global::TaskbarDock.Settings.StyleTransparencyMinis;
            }
            catch { }
            // A transparency of 0 or 1 means the 2D radio stands for style 2, so it shows the 2C
            // picture.
            if (global::TaskbarDock.Settings.StyleTransparencyMinis <= 1)
                Style2DImage.Image = Properties.Resources.Style2C;


            OptionShowIndicator.Checked = global::TaskbarDock.Settings.NubsEnabled;
            OptionShowStar.Checked = global::TaskbarDock.Settings.HilightPrimaryIcon;

            // LabelsMode values other than 0 or 1 leave both label radios unticked.
            if (global::TaskbarDock.Settings.LabelsMode == 0)
                OptionLabelsNone.Checked = true;
            else if (global::TaskbarDock.Settings.LabelsMode == 1)
                OptionLabelsBins.Checked = true;

            Initalized = true;

        }

        /// <summary>
        /// Recomputes every style tick from settings and the live taskbar with Initalized cleared,
        /// so these programmatic Checked changes do not re-enter Style_CheckedChanged; the caller's
        /// flag is restored at the end.
        /// </summary>
        void UpdateCheckboxes()
        {
            bool wasInit = Initalized;
            Initalized = false;

            int styleIdle = global::TaskbarDock.Settings.StyleIdle;
            // styleTaskbar chooses the 2A–2D tick and styleRunning drives the 1B test; both start
            // from StyleRunning but are overridden separately below.
            int styleTaskbar = global::TaskbarDock.Settings.StyleRunning;
            int styleRunning = global::TaskbarDock.Settings.StyleRunning;
            
            // 32 is used when reading the icon size throws; only a value of 16 or less changes the
            // outcome.
            int iconSize = 32;
            try { iconSize = global::TaskbarDock.ShellIntegrationInterface.TaskbarListIcons.IconSize; }
            catch { /*not running*/ }


            // Small icons force 1A and 2A. A taskbar not in AlwaysCombineHide mode forces 2A but
            // sets styleRunning to 3, so 1B can still show when idle is 1.
            if (iconSize <= 16)
            {
                styleIdle = 0;
                styleTaskbar = 0; // in this case use 1A
            } else if (global::TaskbarDock.ShellIntegrationInterface.Taskbar.TaskbarMode != global::TaskbarDock.ShellIntegrationInterface.Taskbar.TaskbarModeType.AlwaysCombineHide)
            {
                styleRunning = 3;
                styleTaskbar = 0;
            }

            // Exactly one of 1A and 1B is ticked, and 1B needs idle 1 with running 3. Example:
            // idle 1 with running 2 ticks 1A.
            Style1A.Checked = (styleIdle == 0 || styleRunning != 3);
            Style1B.Checked = (styleIdle == 1 && styleRunning == 3);
            
            Style2A.Checked = (styleTaskbar == 0);
            Style2B.Checked = (styleTaskbar == 1);
            Style2C.Checked = (styleTaskbar == 2);

            // 2D is ticked for running 2 or 3, so under style 2 both the hidden 2C and 2D are
            // ticked.
            Style2D.Checked = (styleTaskbar == 2 || styleTaskbar == 3);
            
            Initalized = wasInit;
        }

        /// <summary>
        /// Both label radios share this handler. The one being unticked also fires and is dropped
        /// by the Checked test, so each switch writes and broadcasts once.
        /// </summary>
        private void OptionLabels_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized)
                return; // prevents calling this section when initalizing the form

            RadioButton radio = sender as RadioButton;
            if (radio == null)
                return;
            if (!radio.Checked)
                return;

            if (radio == OptionLabelsNone)
                global::TaskbarDock.Settings.LabelsMode = 0;
            else if (radio == OptionLabelsBins)
                global::TaskbarDock.Settings.LabelsMode = 1;

            global::TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

        /// <summary>
        /// Writes no setting; it only rebroadcasts once the panel is initialised.
        /// </summary>
        private void OptionLabelsFilesOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized)
                return; // prevents calling this section when initalizing the form

            global::TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

        /// <summary>
        /// The checkbox state is copied straight to the setting and broadcast at once.
        /// </summary>
        private void OptionShowIndicator_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized)
                return; // prevents calling this section when initalizing the form
            global::TaskbarDock.Settings.NubsEnabled = OptionShowIndicator.Checked;
            global::TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }

        private void OptionShowStar_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized)
                return; // prevents calling this section when initalizing the form
            global::TaskbarDock.Settings.HilightPrimaryIcon = OptionShowStar.Checked;
            global::TaskbarDock.Settings.BroadcastBinsSettingsChange();
        }
        
        /// <summary>
        /// Ticking the radio raises its CheckedChanged, so a click on a picture goes through
        /// Style_CheckedChanged just like a click on the radio.
        /// </summary>
        private void Style1AImage_Click(object sender, EventArgs e)
        {
            Style1A.Checked = true;
        }
        /// <summary>
        /// If 1B is already ticked while running is 2, running is set to 1, the repeat guard is
        /// cleared and 1B is unticked. Re-ticking 1B then runs Style_CheckedChanged afresh, which
        /// sets running to 3.
        /// </summary>
        private void Style1BImage_Click(object sender, EventArgs e)
        {
            if (global::TaskbarDock.Settings.StyleRunning == 2 && Style1B.Checked)
            {
                global::TaskbarDock.Settings.StyleRunning = 1;
                CheckboxChangingLast = null;
                Style1B.Checked = false;
            }

            Style1B.Checked = true;
        }
        private void Style2AImage_Click(object sender, EventArgs e)
        {
            Style2A.Checked = true;
        }
        private void Style2BImage_Click(object sender, EventArgs e)
        {
            Style2B.Checked = true;
        }
        private void Style2CImage_Click(object sender, EventArgs e)
        {
            Style2C.Checked = true;
        }
        private void Style2DImage_Click(object sender, EventArgs e)
        {
            Style2D.Checked = true;
        }

        /// <summary>
        /// Shared by all six style radios. It drops untick events, repeats and disabled radios, and
        /// refuses choices the current taskbar cannot show. It then saves the choice, refreshes the
        /// slider and ticks from settings, and broadcasts.
        /// </summary>
        private void Style_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized)
                return; // prevents calling this section when initalizing the form

            RadioButton radio = sender as RadioButton;
            if (radio == null)
                return;
            if (!radio.Checked)
                return;
            if (!radio.Enabled)
                return;
            // Ticking the same radio again is ignored, so a repeated check does not save and
            // broadcast twice. The guard is only cleared by the 1B picture handler, and a refused
            // radio is not recorded, so trying it again warns again.
            if (radio == CheckboxChangingLast)
                return;

            int iconSize = 32;
            try { iconSize = global::TaskbarDock.ShellIntegrationInterface.TaskbarListIcons.IconSize; }
            catch { /*not running*/ }

            // With icons of 16 or less every style radio is refused, 1A included.
            if (iconSize <= 16)
            {
                // wee icons i.e. XP / classic style

                bool warn = true;
                if (warn)
                {
                    // Unticking re-enters this handler, which returns at the Checked test before
                    // any setting is written.
                    radio.Checked = false;
                    MessageBox.Show("This setting is not available when using small taskbar icons. To change this setting, adjust your taskbar to show larger icons.", "Bins", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else if (global::TaskbarDock.ShellIntegrationInterface.Taskbar.TaskbarMode != global::TaskbarDock.ShellIntegrationInterface.Taskbar.TaskbarModeType.AlwaysCombineHide)
            {
                // only allow 1A or 1B

                bool warn = false;
                // Without always-combine mode only the idle choices 1A and 1B get past this check.
                if (radio == Style2A) warn = true;
                else if (radio == Style2B) warn = true;
                else if (radio == Style2C) warn = true;
                else if (radio == Style2D) warn = true;

                if (warn)
                {
                    radio.Checked = false;
                    MessageBox.Show("This setting is not available when the taskbar is not set to always combine programs. To change this setting, adjust your taskbar settings.", "Bins", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            CheckboxChangingLast = radio;

            // make sure the other radios from this category get unchecked
            if (radio == Style1A || radio == Style1B)
            {
                // Each radio sits alone in its own table panel, so WinForms does not uncheck its
                // siblings automatically. Those unticks re-enter this handler and stop at the
                // Checked test.
                if (radio != Style1A) Style1A.Checked = false;
                if (radio != Style1B) Style1B.Checked = false;
            }
            else
            {
                if (radio != Style2A) Style2A.Checked = false;
                if (radio != Style2B) Style2B.Checked = false;
                if (radio != Style2C) Style2C.Checked = false;
                if (radio != Style2D) Style2D.Checked = false;
            }


            if (radio == Style1A) global::TaskbarDock.Settings.StyleIdle = 0;
            else if (radio == Style1B) global::TaskbarDock.Settings.StyleIdle = 1;
            else if (radio == Style2A) global::TaskbarDock.Settings.StyleRunning = 0;
            else if (radio == Style2B) global::TaskbarDock.Settings.StyleRunning = 1;
            else if (radio == Style2C) global::TaskbarDock.Settings.StyleRunning = 2;
            else if (radio == Style2D)
            {
                // 2D keeps a running style of 2 or 3 unchanged. From any other value it picks 2
                // when transparency is 0 or 1, and 3 otherwise. Example: running 1 with
                // transparency 128 gives 3; running 0 with transparency 1 gives 2.
                int i = 3;
                if (global::TaskbarDock.Settings.StyleRunning == 2 ||
                    global::TaskbarDock.Settings.StyleRunning == 3)
                    i = global::TaskbarDock.Settings.StyleRunning;
                else if (global::TaskbarDock.Settings.StyleTransparencyMinis <= 1)
                    i = 2;
                else
                    i = 3;
                global::TaskbarDock.Settings.StyleRunning = i;
            }


            // 1B needs running style 3, so it forces running to 3. It also raises a transparency
            // of 0 or 1 to the default so the value no longer reads as style 2, and restores the
            // 2D picture.
            if (radio == Style1B)
            {
                // Idle: Style1B

                global::TaskbarDock.Settings.StyleRunning = 3;

                if (global::TaskbarDock.Settings.StyleTransparencyMinis <= 1)
                    global::TaskbarDock.Settings.StyleTransparencyMinis = global::TaskbarDock.Settings.StyleTransparencyMinis_Default;

                Style2DImage.Image = Properties.Resources.Style2D;

            }
            
            // Initalized is cleared around the slider refresh so that any handler raised by it
            // returns early.
            Initalized = false;
            UpdateTransparencySliderControl();
            Initalized = true;

            // Ticks are rebuilt from the settings just written, so a forced change, such as 1B
            // setting running to 3, shows on the 2x radios.
            UpdateCheckboxes();

            global::TaskbarDock.Settings.BroadcastBinsSettingsChange();

        }

        /// <summary>
        /// The slider is enabled only when the running style is above 0 and not 1, Style1Area is
        /// enabled, icons are larger than 16 and the taskbar always combines. Example: running 3 on
        /// such a taskbar enables it; running 0 or 1 disables it.
        /// </summary>
        void UpdateTransparencySliderControl()
        {
            bool setEnabled = (global::TaskbarDock.Settings.StyleRunning > 0 && Style1Area.Enabled);

            int iconSize = 32;
            try { iconSize = global::TaskbarDock.ShellIntegrationInterface.TaskbarListIcons.IconSize; }
            catch { /*not running*/ }

            if (iconSize <= 16)
                setEnabled = false;
            if (global::TaskbarDock.ShellIntegrationInterface.Taskbar.TaskbarMode != global::TaskbarDock.ShellIntegrationInterface.Taskbar.TaskbarModeType.AlwaysCombineHide)
                setEnabled = false;
            switch (global::TaskbarDock.Settings.StyleRunning)
            {
                case 1:
                    setEnabled = false; //new hotness
                    break;
                default: break;
            }
            TransparencySlider.Enabled = setEnabled;
            TransparencyLabel.Enabled = TransparencySlider.Enabled;

            // The stored value is pushed only while the slider is enabled; an out-of-range value
            // throws and is ignored.
            if (TransparencySlider.Enabled)
            {
                try
                {
                    TransparencySlider.Value = global::TaskbarDock.Settings.StyleTransparencyMinis;
                }
                catch { /*slider failed!*/ }
            }
            // The label text is set only for running style 3; otherwise it keeps its current text.
            if (global::TaskbarDock.Settings.StyleRunning == 3)
                TransparencyLabel.Text = "Mini-icon transparency";
        }

        private void TransparencySlider_Scroll(object sender, EventArgs e)
        {
            if (!Initalized)
                return; // prevents calling this section when initalizing the form

            // Saved on every Scroll event, even in the middle of a drag; only the broadcast is
            // delayed.
            global::TaskbarDock.Settings.StyleTransparencyMinis = TransparencySlider.Value;

            //case 3 -> 2
            if (global::TaskbarDock.Settings.StyleRunning == 3 && TransparencySlider.Value <= 1)
            {
                // Dragging to 1 or below under style 3 turns it into style 2, the backdrop
                // transparency is cleared and idle falls back to 1A, as 1B needs style 3. Dragging
                // back above 1 under style 2 restores style 3. Either way the 2D picture and the
                // ticks follow.
                global::TaskbarDock.Settings.StyleTransparencyBackdrop = 0;
                global::TaskbarDock.Settings.StyleRunning = 2;
                global::TaskbarDock.Settings.StyleIdle = 0;

                Style2DImage.Image = Properties.Resources.Style2C;
                UpdateCheckboxes();
            }
            //case 2 -> 3
            else if (global::TaskbarDock.Settings.StyleRunning == 2 && TransparencySlider.Value > 1)
            {
                 
                global::TaskbarDock.Settings.StyleRunning = 3;

                Style2DImage.Image = Properties.Resources.Style2D;
                UpdateCheckboxes();
            }

            // The timer is created once and reused. Setting Enabled to true on a timer that is
            // already running does not restart it, so during a drag the broadcast goes out about
            // every 50 ms rather than on every Scroll. The tick stops the timer before
            // broadcasting, so each tick broadcasts once.
            if (DelayedUpdate == null)
            {
                DelayedUpdate = new System.Windows.Forms.Timer();
                DelayedUpdate.Interval = 50;
                DelayedUpdate.Tick += new EventHandler((o, ea) =>
                    {
                        DelayedUpdate.Stop();
                        global::TaskbarDock.Settings.BroadcastBinsSettingsChange();
                    });
            }
            DelayedUpdate.Enabled = true;
            
        } System.Windows.Forms.Timer DelayedUpdate = null;
    }
}
