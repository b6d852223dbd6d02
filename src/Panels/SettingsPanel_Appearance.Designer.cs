namespace TaskbarDockUI.Settings.Panels
{
    partial class SettingsPanel_Appearance
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ContentsPanel = new TaskbarDockUI.Settings.Controls.CustomScrollFlowLayoutPanel();
            this.AlwaysThereCheckbox = new System.Windows.Forms.CheckBox();
            this.HomeCheckbox = new System.Windows.Forms.CheckBox();
            this.FullWidthPanel = new System.Windows.Forms.Panel();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.HeaderText = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new TaskbarDockUI.Settings.Controls.FullWidthTablePanel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Style1Label = new System.Windows.Forms.Label();
            this.Style1Area = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.Style1AImage = new System.Windows.Forms.PictureBox();
            this.Style1A = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.Style1BImage = new System.Windows.Forms.PictureBox();
            this.Style1B = new System.Windows.Forms.RadioButton();
            this.Style2Label = new System.Windows.Forms.Label();
            this.Style2Area = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.Style2AImage = new System.Windows.Forms.PictureBox();
            this.Style2A = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.Style2BImage = new System.Windows.Forms.PictureBox();
            this.Style2B = new System.Windows.Forms.RadioButton();
            this.Style2CArea = new System.Windows.Forms.TableLayoutPanel();
            this.Style2CImage = new System.Windows.Forms.PictureBox();
            this.Style2C = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.Style2DImage = new System.Windows.Forms.PictureBox();
            this.Style2D = new System.Windows.Forms.RadioButton();
            this.TransparencyLabel = new System.Windows.Forms.Label();
            this.TransparencySlider = new System.Windows.Forms.TrackBar();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.OptionShowIndicator = new TaskbarDockUI.Settings.Controls.WrappingCheckBox();
            this.OptionShowStar = new TaskbarDockUI.Settings.Controls.WrappingCheckBox();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.label22 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.OptionLabelsNone = new TaskbarDockUI.Settings.Controls.WrappingRadioButton();
            this.OptionLabelsBins = new TaskbarDockUI.Settings.Controls.WrappingRadioButton();
            this.BottomOfPageScrollbarSpacer = new System.Windows.Forms.Panel();
            this.ContentsPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.Style1Area.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Style1AImage)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Style1BImage)).BeginInit();
            this.Style2Area.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Style2AImage)).BeginInit();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Style2BImage)).BeginInit();
            this.Style2CArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Style2CImage)).BeginInit();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Style2DImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TransparencySlider)).BeginInit();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentsPanel
            // 
            this.ContentsPanel.AutoScroll = true;
            this.ContentsPanel.Controls.Add(this.AlwaysThereCheckbox);
            this.ContentsPanel.Controls.Add(this.HomeCheckbox);
            this.ContentsPanel.Controls.Add(this.FullWidthPanel);
            this.ContentsPanel.Controls.Add(this.HeaderLabel);
            this.ContentsPanel.Controls.Add(this.HeaderText);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel1);
            this.ContentsPanel.Controls.Add(this.Style1Label);
            this.ContentsPanel.Controls.Add(this.Style1Area);
            this.ContentsPanel.Controls.Add(this.Style2Label);
            this.ContentsPanel.Controls.Add(this.Style2Area);
            this.ContentsPanel.Controls.Add(this.TransparencyLabel);
            this.ContentsPanel.Controls.Add(this.TransparencySlider);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel6);
            this.ContentsPanel.Controls.Add(this.OptionShowIndicator);
            this.ContentsPanel.Controls.Add(this.OptionShowStar);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel13);
            this.ContentsPanel.Controls.Add(this.OptionLabelsNone);
            this.ContentsPanel.Controls.Add(this.OptionLabelsBins);
            this.ContentsPanel.Controls.Add(this.BottomOfPageScrollbarSpacer);
            this.ContentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ContentsPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentsPanel.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.ContentsPanel.Name = "ContentsPanel";
            this.ContentsPanel.Padding = new System.Windows.Forms.Padding(16, 13, 0, 0);
            this.ContentsPanel.Size = new System.Drawing.Size(621, 488);
            this.ContentsPanel.TabIndex = 23;
            this.ContentsPanel.WrapContents = false;
            // 
            // AlwaysThereCheckbox
            // 
            this.AlwaysThereCheckbox.Location = new System.Drawing.Point(16, 13);
            this.AlwaysThereCheckbox.Margin = new System.Windows.Forms.Padding(0);
            this.AlwaysThereCheckbox.Name = "AlwaysThereCheckbox";
            this.AlwaysThereCheckbox.Size = new System.Drawing.Size(0, 0);
            this.AlwaysThereCheckbox.TabIndex = 1;
            this.AlwaysThereCheckbox.UseVisualStyleBackColor = true;
            // 
            // HomeCheckbox
            // 
            this.HomeCheckbox.Location = new System.Drawing.Point(16, 13);
            this.HomeCheckbox.Margin = new System.Windows.Forms.Padding(0);
            this.HomeCheckbox.Name = "HomeCheckbox";
            this.HomeCheckbox.Size = new System.Drawing.Size(0, 0);
            this.HomeCheckbox.TabIndex = 0;
            this.HomeCheckbox.UseVisualStyleBackColor = true;
            // 
            // FullWidthPanel
            // 
            this.FullWidthPanel.Location = new System.Drawing.Point(16, 13);
            this.FullWidthPanel.Margin = new System.Windows.Forms.Padding(0);
            this.FullWidthPanel.Name = "FullWidthPanel";
            this.FullWidthPanel.Size = new System.Drawing.Size(200, 1);
            this.FullWidthPanel.TabIndex = 12;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(51)))), ((int)(((byte)(153)))));
            this.HeaderLabel.Location = new System.Drawing.Point(17, 15);
            this.HeaderLabel.Margin = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(101, 23);
            this.HeaderLabel.TabIndex = 35;
            this.HeaderLabel.Text = "Appearance";
            // 
            // HeaderText
            // 
            this.HeaderText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.HeaderText.AutoSize = true;
            this.HeaderText.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HeaderText.ForeColor = System.Drawing.Color.Black;
            this.HeaderText.Location = new System.Drawing.Point(19, 38);
            this.HeaderText.Margin = new System.Windows.Forms.Padding(3, 0, 0, 25);
            this.HeaderText.Name = "HeaderText";
            this.HeaderText.Size = new System.Drawing.Size(192, 17);
            this.HeaderText.TabIndex = 36;
            this.HeaderText.Tag = "15,144";
            this.HeaderText.Text = "Adjust the look and feel of Bins.";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(19, 80);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 10);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(585, 19);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "Style";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel1.Location = new System.Drawing.Point(35, 10);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 3, 15, 0);
            this.panel1.MaximumSize = new System.Drawing.Size(6364, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(535, 1);
            this.panel1.TabIndex = 5;
            // 
            // Style1Label
            // 
            this.Style1Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.Style1Label.AutoSize = true;
            this.Style1Label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Style1Label.ForeColor = System.Drawing.Color.Black;
            this.Style1Label.Location = new System.Drawing.Point(35, 111);
            this.Style1Label.Margin = new System.Windows.Forms.Padding(19, 2, 0, 0);
            this.Style1Label.Name = "Style1Label";
            this.Style1Label.Size = new System.Drawing.Size(72, 15);
            this.Style1Label.TabIndex = 45;
            this.Style1Label.Tag = "15,144";
            this.Style1Label.Text = "Not running";
            // 
            // Style1Area
            // 
            this.Style1Area.AutoSize = true;
            this.Style1Area.Controls.Add(this.tableLayoutPanel2);
            this.Style1Area.Controls.Add(this.tableLayoutPanel3);
            this.Style1Area.Location = new System.Drawing.Point(51, 129);
            this.Style1Area.Margin = new System.Windows.Forms.Padding(35, 3, 3, 3);
            this.Style1Area.Name = "Style1Area";
            this.Style1Area.Padding = new System.Windows.Forms.Padding(3);
            this.Style1Area.Size = new System.Drawing.Size(210, 50);
            this.Style1Area.TabIndex = 0;
            this.Style1Area.WrapContents = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.Style1AImage, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.Style1A, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(92, 44);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // Style1AImage
            // 
            this.Style1AImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Style1AImage.Image = global::TaskbarDockUI.Settings.Properties.Resources.Style1A;
            this.Style1AImage.Location = new System.Drawing.Point(16, 0);
            this.Style1AImage.Margin = new System.Windows.Forms.Padding(0);
            this.Style1AImage.Name = "Style1AImage";
            this.Style1AImage.Size = new System.Drawing.Size(76, 44);
            this.Style1AImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Style1AImage.TabIndex = 0;
            this.Style1AImage.TabStop = false;
            this.Style1AImage.Click += new System.EventHandler(this.Style1AImage_Click);
            // 
            // Style1A
            // 
            this.Style1A.AutoSize = true;
            this.Style1A.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Style1A.Location = new System.Drawing.Point(0, 14);
            this.Style1A.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
            this.Style1A.Name = "Style1A";
            this.Style1A.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.Style1A.Size = new System.Drawing.Size(16, 13);
            this.Style1A.TabIndex = 0;
            this.Style1A.TabStop = true;
            this.Style1A.UseVisualStyleBackColor = true;
            this.Style1A.CheckedChanged += new System.EventHandler(this.Style_CheckedChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.Style1BImage, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.Style1B, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(105, 3);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(92, 44);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // Style1BImage
            // 
            this.Style1BImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Style1BImage.Image = global::TaskbarDockUI.Settings.Properties.Resources.Style1B;
            this.Style1BImage.Location = new System.Drawing.Point(16, 0);
            this.Style1BImage.Margin = new System.Windows.Forms.Padding(0);
            this.Style1BImage.Name = "Style1BImage";
            this.Style1BImage.Size = new System.Drawing.Size(76, 44);
            this.Style1BImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Style1BImage.TabIndex = 0;
            this.Style1BImage.TabStop = false;
            this.Style1BImage.Click += new System.EventHandler(this.Style1BImage_Click);
            // 
            // Style1B
            // 
            this.Style1B.AutoSize = true;
            this.Style1B.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Style1B.Location = new System.Drawing.Point(0, 14);
            this.Style1B.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
            this.Style1B.Name = "Style1B";
            this.Style1B.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.Style1B.Size = new System.Drawing.Size(16, 13);
            this.Style1B.TabIndex = 0;
            this.Style1B.TabStop = true;
            this.Style1B.UseVisualStyleBackColor = true;
            this.Style1B.CheckedChanged += new System.EventHandler(this.Style_CheckedChanged);
            // 
            // Style2Label
            // 
            this.Style2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.Style2Label.AutoSize = true;
            this.Style2Label.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Style2Label.ForeColor = System.Drawing.Color.Black;
            this.Style2Label.Location = new System.Drawing.Point(35, 196);
            this.Style2Label.Margin = new System.Windows.Forms.Padding(19, 14, 0, 0);
            this.Style2Label.Name = "Style2Label";
            this.Style2Label.Size = new System.Drawing.Size(103, 15);
            this.Style2Label.TabIndex = 45;
            this.Style2Label.Tag = "15,144";
            this.Style2Label.Text = "Programs running";
            // 
            // Style2Area
            // 
            this.Style2Area.AutoSize = true;
            this.Style2Area.Controls.Add(this.tableLayoutPanel4);
            this.Style2Area.Controls.Add(this.tableLayoutPanel7);
            this.Style2Area.Controls.Add(this.Style2CArea);
            this.Style2Area.Controls.Add(this.tableLayoutPanel8);
            this.Style2Area.Location = new System.Drawing.Point(51, 214);
            this.Style2Area.Margin = new System.Windows.Forms.Padding(35, 3, 3, 3);
            this.Style2Area.Name = "Style2Area";
            this.Style2Area.Padding = new System.Windows.Forms.Padding(3);
            this.Style2Area.Size = new System.Drawing.Size(414, 50);
            this.Style2Area.TabIndex = 1;
            this.Style2Area.WrapContents = false;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(this.Style2AImage, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.Style2A, 0, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(92, 44);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // Style2AImage
            // 
            this.Style2AImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Style2AImage.Image = global::TaskbarDockUI.Settings.Properties.Resources.Style2A;
            this.Style2AImage.Location = new System.Drawing.Point(16, 0);
            this.Style2AImage.Margin = new System.Windows.Forms.Padding(0);
            this.Style2AImage.Name = "Style2AImage";
            this.Style2AImage.Size = new System.Drawing.Size(76, 44);
            this.Style2AImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Style2AImage.TabIndex = 0;
            this.Style2AImage.TabStop = false;
            this.Style2AImage.Click += new System.EventHandler(this.Style2AImage_Click);
            // 
            // Style2A
            // 
            this.Style2A.AutoSize = true;
            this.Style2A.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Style2A.Location = new System.Drawing.Point(0, 14);
            this.Style2A.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
            this.Style2A.Name = "Style2A";
            this.Style2A.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.Style2A.Size = new System.Drawing.Size(16, 13);
            this.Style2A.TabIndex = 0;
            this.Style2A.TabStop = true;
            this.Style2A.UseVisualStyleBackColor = true;
            this.Style2A.CheckedChanged += new System.EventHandler(this.Style_CheckedChanged);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.AutoSize = true;
            this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.Controls.Add(this.Style2BImage, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.Style2B, 0, 0);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(105, 3);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(92, 44);
            this.tableLayoutPanel7.TabIndex = 1;
            // 
            // Style2BImage
            // 
            this.Style2BImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Style2BImage.Image = global::TaskbarDockUI.Settings.Properties.Resources.Style2B;
            this.Style2BImage.Location = new System.Drawing.Point(16, 0);
            this.Style2BImage.Margin = new System.Windows.Forms.Padding(0);
            this.Style2BImage.Name = "Style2BImage";
            this.Style2BImage.Size = new System.Drawing.Size(76, 44);
            this.Style2BImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Style2BImage.TabIndex = 0;
            this.Style2BImage.TabStop = false;
            this.Style2BImage.Click += new System.EventHandler(this.Style2BImage_Click);
            // 
            // Style2B
            // 
            this.Style2B.AutoSize = true;
            this.Style2B.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Style2B.Location = new System.Drawing.Point(0, 14);
            this.Style2B.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
            this.Style2B.Name = "Style2B";
            this.Style2B.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.Style2B.Size = new System.Drawing.Size(16, 13);
            this.Style2B.TabIndex = 0;
            this.Style2B.TabStop = true;
            this.Style2B.UseVisualStyleBackColor = true;
            this.Style2B.CheckedChanged += new System.EventHandler(this.Style_CheckedChanged);
            // 
            // Style2CArea
            // 
            this.Style2CArea.AutoSize = true;
            this.Style2CArea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Style2CArea.ColumnCount = 2;
            this.Style2CArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.Style2CArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.Style2CArea.Controls.Add(this.Style2CImage, 1, 0);
            this.Style2CArea.Controls.Add(this.Style2C, 0, 0);
            this.Style2CArea.Location = new System.Drawing.Point(207, 3);
            this.Style2CArea.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.Style2CArea.Name = "Style2CArea";
            this.Style2CArea.RowCount = 1;
            this.Style2CArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.Style2CArea.Size = new System.Drawing.Size(92, 44);
            this.Style2CArea.TabIndex = 2;
            // 
            // Style2CImage
            // 
            this.Style2CImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Style2CImage.Image = global::TaskbarDockUI.Settings.Properties.Resources.Style2C;
            this.Style2CImage.Location = new System.Drawing.Point(16, 0);
            this.Style2CImage.Margin = new System.Windows.Forms.Padding(0);
            this.Style2CImage.Name = "Style2CImage";
            this.Style2CImage.Size = new System.Drawing.Size(76, 44);
            this.Style2CImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Style2CImage.TabIndex = 0;
            this.Style2CImage.TabStop = false;
            this.Style2CImage.Click += new System.EventHandler(this.Style2CImage_Click);
            // 
            // Style2C
            // 
            this.Style2C.AutoSize = true;
            this.Style2C.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Style2C.Location = new System.Drawing.Point(0, 14);
            this.Style2C.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
            this.Style2C.Name = "Style2C";
            this.Style2C.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.Style2C.Size = new System.Drawing.Size(16, 13);
            this.Style2C.TabIndex = 0;
            this.Style2C.TabStop = true;
            this.Style2C.UseVisualStyleBackColor = true;
            this.Style2C.CheckedChanged += new System.EventHandler(this.Style_CheckedChanged);
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel8.Controls.Add(this.Style2DImage, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.Style2D, 0, 0);
            this.tableLayoutPanel8.Location = new System.Drawing.Point(309, 3);
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 1;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Size = new System.Drawing.Size(92, 44);
            this.tableLayoutPanel8.TabIndex = 3;
            // 
            // Style2DImage
            // 
            this.Style2DImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Style2DImage.Image = global::TaskbarDockUI.Settings.Properties.Resources.Style2D;
            this.Style2DImage.Location = new System.Drawing.Point(16, 0);
            this.Style2DImage.Margin = new System.Windows.Forms.Padding(0);
            this.Style2DImage.Name = "Style2DImage";
            this.Style2DImage.Size = new System.Drawing.Size(76, 44);
            this.Style2DImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Style2DImage.TabIndex = 0;
            this.Style2DImage.TabStop = false;
            this.Style2DImage.Click += new System.EventHandler(this.Style2DImage_Click);
            // 
            // Style2D
            // 
            this.Style2D.AutoSize = true;
            this.Style2D.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Style2D.Location = new System.Drawing.Point(0, 14);
            this.Style2D.Margin = new System.Windows.Forms.Padding(0, 14, 0, 0);
            this.Style2D.Name = "Style2D";
            this.Style2D.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.Style2D.Size = new System.Drawing.Size(16, 13);
            this.Style2D.TabIndex = 0;
            this.Style2D.TabStop = true;
            this.Style2D.UseVisualStyleBackColor = true;
            this.Style2D.CheckedChanged += new System.EventHandler(this.Style_CheckedChanged);
            // 
            // TransparencyLabel
            // 
            this.TransparencyLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.TransparencyLabel.AutoSize = true;
            this.TransparencyLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TransparencyLabel.ForeColor = System.Drawing.Color.Black;
            this.TransparencyLabel.Location = new System.Drawing.Point(35, 281);
            this.TransparencyLabel.Margin = new System.Windows.Forms.Padding(19, 14, 0, 4);
            this.TransparencyLabel.Name = "TransparencyLabel";
            this.TransparencyLabel.Size = new System.Drawing.Size(130, 15);
            this.TransparencyLabel.TabIndex = 45;
            this.TransparencyLabel.Tag = "15,144";
            this.TransparencyLabel.Text = "Mini-icon transparency";
            // 
            // TransparencySlider
            // 
            this.TransparencySlider.Location = new System.Drawing.Point(49, 304);
            this.TransparencySlider.Margin = new System.Windows.Forms.Padding(33, 4, 0, 0);
            this.TransparencySlider.Maximum = 255;
            this.TransparencySlider.Name = "TransparencySlider";
            this.TransparencySlider.Size = new System.Drawing.Size(320, 45);
            this.TransparencySlider.TabIndex = 0;
            this.TransparencySlider.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TransparencySlider.Scroll += new System.EventHandler(this.TransparencySlider_Scroll);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.label9, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel6.Location = new System.Drawing.Point(19, 364);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(3, 15, 0, 8);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(585, 19);
            this.tableLayoutPanel6.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(0, 0);
            this.label9.Margin = new System.Windows.Forms.Padding(0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(50, 17);
            this.label9.TabIndex = 0;
            this.label9.Text = "Tweaks";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel3.Location = new System.Drawing.Point(50, 10);
            this.panel3.Margin = new System.Windows.Forms.Padding(0, 3, 15, 0);
            this.panel3.MaximumSize = new System.Drawing.Size(6364, 1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(520, 1);
            this.panel3.TabIndex = 5;
            // 
            // OptionShowIndicator
            // 
            this.OptionShowIndicator.AutoSize = true;
            this.OptionShowIndicator.ForeColor = System.Drawing.Color.Black;
            this.OptionShowIndicator.Location = new System.Drawing.Point(39, 394);
            this.OptionShowIndicator.Margin = new System.Windows.Forms.Padding(23, 3, 3, 3);
            this.OptionShowIndicator.Name = "OptionShowIndicator";
            this.OptionShowIndicator.Size = new System.Drawing.Size(276, 19);
            this.OptionShowIndicator.TabIndex = 6;
            this.OptionShowIndicator.Tag = "14,3";
            this.OptionShowIndicator.Text = "Show a line above icons that have a Bins popup";
            this.OptionShowIndicator.UseVisualStyleBackColor = true;
            this.OptionShowIndicator.CheckedChanged += new System.EventHandler(this.OptionShowIndicator_CheckedChanged);
            // 
            // OptionShowStar
            // 
            this.OptionShowStar.AutoSize = true;
            this.OptionShowStar.ForeColor = System.Drawing.Color.Black;
            this.OptionShowStar.Location = new System.Drawing.Point(39, 419);
            this.OptionShowStar.Margin = new System.Windows.Forms.Padding(23, 3, 3, 3);
            this.OptionShowStar.Name = "OptionShowStar";
            this.OptionShowStar.Size = new System.Drawing.Size(236, 19);
            this.OptionShowStar.TabIndex = 7;
            this.OptionShowStar.Tag = "14,3";
            this.OptionShowStar.Text = "Show a star on the primary icons in Bins";
            this.OptionShowStar.UseVisualStyleBackColor = true;
            this.OptionShowStar.CheckedChanged += new System.EventHandler(this.OptionShowStar_CheckedChanged);
            // 
            // tableLayoutPanel13
            // 
            this.tableLayoutPanel13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel13.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel13.ColumnCount = 2;
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.Controls.Add(this.label22, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.panel4, 1, 0);
            this.tableLayoutPanel13.Location = new System.Drawing.Point(19, 469);
            this.tableLayoutPanel13.Margin = new System.Windows.Forms.Padding(3, 28, 0, 8);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.RowCount = 1;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel13.Size = new System.Drawing.Size(585, 19);
            this.tableLayoutPanel13.TabIndex = 5;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(0, 0);
            this.label22.Margin = new System.Windows.Forms.Padding(0);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(45, 17);
            this.label22.TabIndex = 0;
            this.label22.Text = "Labels";
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel4.Location = new System.Drawing.Point(45, 10);
            this.panel4.Margin = new System.Windows.Forms.Padding(0, 3, 15, 0);
            this.panel4.MaximumSize = new System.Drawing.Size(6364, 1);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(525, 1);
            this.panel4.TabIndex = 5;
            // 
            // OptionLabelsNone
            // 
            this.OptionLabelsNone.AutoSize = true;
            this.OptionLabelsNone.Location = new System.Drawing.Point(39, 498);
            this.OptionLabelsNone.Margin = new System.Windows.Forms.Padding(23, 2, 3, 3);
            this.OptionLabelsNone.Name = "OptionLabelsNone";
            this.OptionLabelsNone.Size = new System.Drawing.Size(74, 19);
            this.OptionLabelsNone.TabIndex = 3;
            this.OptionLabelsNone.TabStop = true;
            this.OptionLabelsNone.Text = "No labels";
            this.OptionLabelsNone.UseVisualStyleBackColor = true;
            this.OptionLabelsNone.CheckedChanged += new System.EventHandler(this.OptionLabels_CheckedChanged);
            // 
            // OptionLabelsBins
            // 
            this.OptionLabelsBins.AutoSize = true;
            this.OptionLabelsBins.Location = new System.Drawing.Point(39, 522);
            this.OptionLabelsBins.Margin = new System.Windows.Forms.Padding(23, 2, 3, 3);
            this.OptionLabelsBins.Name = "OptionLabelsBins";
            this.OptionLabelsBins.Size = new System.Drawing.Size(204, 19);
            this.OptionLabelsBins.TabIndex = 4;
            this.OptionLabelsBins.TabStop = true;
            this.OptionLabelsBins.Text = "Show labels on mouseover in Bins";
            this.OptionLabelsBins.UseVisualStyleBackColor = true;
            this.OptionLabelsBins.CheckedChanged += new System.EventHandler(this.OptionLabels_CheckedChanged);
            // 
            // BottomOfPageScrollbarSpacer
            // 
            this.BottomOfPageScrollbarSpacer.Location = new System.Drawing.Point(16, 544);
            this.BottomOfPageScrollbarSpacer.Margin = new System.Windows.Forms.Padding(0);
            this.BottomOfPageScrollbarSpacer.Name = "BottomOfPageScrollbarSpacer";
            this.BottomOfPageScrollbarSpacer.Size = new System.Drawing.Size(127, 30);
            this.BottomOfPageScrollbarSpacer.TabIndex = 31;
            // 
            // SettingsPanel_Appearance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Controls.Add(this.ContentsPanel);
            this.Name = "SettingsPanel_Appearance";
            this.Size = new System.Drawing.Size(621, 488);
            this.ContentsPanel.ResumeLayout(false);
            this.ContentsPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.Style1Area.ResumeLayout(false);
            this.Style1Area.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Style1AImage)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Style1BImage)).EndInit();
            this.Style2Area.ResumeLayout(false);
            this.Style2Area.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Style2AImage)).EndInit();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Style2BImage)).EndInit();
            this.Style2CArea.ResumeLayout(false);
            this.Style2CArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Style2CImage)).EndInit();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Style2DImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TransparencySlider)).EndInit();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel BottomOfPageScrollbarSpacer;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label9;
        private Controls.FullWidthTablePanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label HeaderText;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.Panel FullWidthPanel;
        private System.Windows.Forms.RadioButton CheckboxChangingLast = null;
        private System.Windows.Forms.CheckBox HomeCheckbox;
        private System.Windows.Forms.CheckBox AlwaysThereCheckbox;
        private Controls.CustomScrollFlowLayoutPanel ContentsPanel;
        private Controls.WrappingRadioButton OptionLabelsNone;
        private Controls.WrappingRadioButton OptionLabelsBins;
        private Controls.WrappingCheckBox OptionShowIndicator;
        private Controls.WrappingCheckBox OptionShowStar;
        private System.Windows.Forms.Label Style1Label;
        private System.Windows.Forms.FlowLayoutPanel Style1Area;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.PictureBox Style1AImage;
        private System.Windows.Forms.RadioButton Style1A;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.PictureBox Style1BImage;
        private System.Windows.Forms.RadioButton Style1B;
        private System.Windows.Forms.Label Style2Label;
        private System.Windows.Forms.FlowLayoutPanel Style2Area;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.PictureBox Style2AImage;
        private System.Windows.Forms.RadioButton Style2A;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.PictureBox Style2BImage;
        private System.Windows.Forms.RadioButton Style2B;
        private System.Windows.Forms.TableLayoutPanel Style2CArea;
        private System.Windows.Forms.PictureBox Style2CImage;
        private System.Windows.Forms.RadioButton Style2C;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.PictureBox Style2DImage;
        private System.Windows.Forms.RadioButton Style2D;
        private System.Windows.Forms.Label TransparencyLabel;
        private System.Windows.Forms.TrackBar TransparencySlider;
    }
}
