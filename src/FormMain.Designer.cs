namespace LightBridge
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.picTopIcon = new System.Windows.Forms.PictureBox();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemLoadMode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSaveMode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTools = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemConfigurator = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTopMost = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCopyDiag = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemUpgrateFirmware = new System.Windows.Forms.ToolStripMenuItem();
            this.userManualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonMode = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItemStandard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSequence = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDemo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMinimize = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBasic = new System.Windows.Forms.Panel();
            this.pnlBasicControls = new System.Windows.Forms.Panel();
            this.pictureBoxWave0 = new System.Windows.Forms.PictureBox();
            this.colorSlider0 = new LightBridge.ColorSlider();
            this.percentageUpDown0 = new LightBridge.PercentageUpDown();
            this.checkBoxSelection0 = new System.Windows.Forms.CheckBox();
            this.lblSequence0 = new System.Windows.Forms.Label();
            this.pictureBoxWave1 = new System.Windows.Forms.PictureBox();
            this.colorSlider1 = new LightBridge.ColorSlider();
            this.percentageUpDown1 = new LightBridge.PercentageUpDown();
            this.checkBoxSelection1 = new System.Windows.Forms.CheckBox();
            this.lblSequence1 = new System.Windows.Forms.Label();
            this.pictureBoxWave2 = new System.Windows.Forms.PictureBox();
            this.colorSlider2 = new LightBridge.ColorSlider();
            this.percentageUpDown2 = new LightBridge.PercentageUpDown();
            this.checkBoxSelection2 = new System.Windows.Forms.CheckBox();
            this.lblSequence2 = new System.Windows.Forms.Label();
            this.pictureBoxWave3 = new System.Windows.Forms.PictureBox();
            this.colorSlider3 = new LightBridge.ColorSlider();
            this.percentageUpDown3 = new LightBridge.PercentageUpDown();
            this.checkBoxSelection3 = new System.Windows.Forms.CheckBox();
            this.lblSequence3 = new System.Windows.Forms.Label();
            this.pictureBoxWave4 = new System.Windows.Forms.PictureBox();
            this.colorSlider4 = new LightBridge.ColorSlider();
            this.percentageUpDown4 = new LightBridge.PercentageUpDown();
            this.checkBoxSelection4 = new System.Windows.Forms.CheckBox();
            this.lblSequence4 = new System.Windows.Forms.Label();
            this.pictureBoxWave5 = new System.Windows.Forms.PictureBox();
            this.colorSlider5 = new LightBridge.ColorSlider();
            this.percentageUpDown5 = new LightBridge.PercentageUpDown();
            this.checkBoxSelection5 = new System.Windows.Forms.CheckBox();
            this.lblSequence5 = new System.Windows.Forms.Label();
            this.pictureBoxWave6 = new System.Windows.Forms.PictureBox();
            this.colorSlider6 = new LightBridge.ColorSlider();
            this.percentageUpDown6 = new LightBridge.PercentageUpDown();
            this.checkBoxSelection6 = new System.Windows.Forms.CheckBox();
            this.lblSequence6 = new System.Windows.Forms.Label();
            this.pictureBoxWave7 = new System.Windows.Forms.PictureBox();
            this.colorSlider7 = new LightBridge.ColorSlider();
            this.percentageUpDown7 = new LightBridge.PercentageUpDown();
            this.checkBoxSelection7 = new System.Windows.Forms.CheckBox();
            this.lblSequence7 = new System.Windows.Forms.Label();
            this.lblPercent = new System.Windows.Forms.Label();
            this.btnOnOff = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.chkAnalogMode = new System.Windows.Forms.CheckBox();
            this.lblAnalog = new System.Windows.Forms.Label();
            this.pnlDemo = new System.Windows.Forms.Panel();
            this.rdDemoPulse = new System.Windows.Forms.RadioButton();
            this.rdDemoRamp = new System.Windows.Forms.RadioButton();
            this.lblInterval = new System.Windows.Forms.Label();
            this.udDemoInterval = new System.Windows.Forms.NumericUpDown();
            this.btnInfo = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelLine = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
            this.timerStatusRefresh = new System.Windows.Forms.Timer(this.components);
            this.timerDemo = new System.Windows.Forms.Timer(this.components);
            this.timerMonitoring = new System.Windows.Forms.Timer(this.components);
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.backgroundWorkerComPortCheck = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.percentageUpDown0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentageUpDown1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentageUpDown2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentageUpDown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentageUpDown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentageUpDown5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentageUpDown6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentageUpDown7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDemoInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTopIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWave0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWave1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWave2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWave3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWave4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWave5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWave6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWave7)).BeginInit();
            this.pnlMenu.SuspendLayout();
            this.pnlBasic.SuspendLayout();
            this.pnlBasicControls.SuspendLayout();
            this.pnlDemo.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlMenu
            //
            this.pnlMenu.Controls.Add(this.menuStrip);
            this.pnlMenu.Controls.Add(this.picTopIcon);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(320, 22);
            //
            // picTopIcon
            //
            this.picTopIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.picTopIcon.Name = "picTopIcon";
            this.picTopIcon.Size = new System.Drawing.Size(22, 22);
            this.picTopIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picTopIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picTopIcon_MouseDown);
            //
            // menuStrip
            //
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripMenuItemFile, this.toolStripMenuItemTools, this.toolStripDropDownButtonMode,
                this.toolStripMenuItemClose, this.toolStripMenuItemMinimize, this.toolStripMenuItemZoomIn, this.toolStripMenuItemZoomOut});
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(0);
            //
            // toolStripMenuItemFile
            //
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Text = "File";
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripMenuItemLoadMode, this.toolStripMenuItemSaveMode});
            //
            // toolStripMenuItemLoadMode
            //
            this.toolStripMenuItemLoadMode.Name = "toolStripMenuItemLoadMode";
            this.toolStripMenuItemLoadMode.Text = "Load Preset...";
            this.toolStripMenuItemLoadMode.Click += new System.EventHandler(this.toolStripMenuItemLoadMode_Click);
            //
            // toolStripMenuItemSaveMode
            //
            this.toolStripMenuItemSaveMode.Name = "toolStripMenuItemSaveMode";
            this.toolStripMenuItemSaveMode.Text = "Save Preset...";
            this.toolStripMenuItemSaveMode.Click += new System.EventHandler(this.toolStripMenuItemSaveMode_Click);
            //
            // toolStripMenuItemTools
            //
            this.toolStripMenuItemTools.Name = "toolStripMenuItemTools";
            this.toolStripMenuItemTools.Text = "Tools";
            this.toolStripMenuItemTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripMenuItemConfigurator, this.toolStripMenuItemTopMost, this.toolStripMenuItemCopyDiag,
                this.toolStripMenuItemUpgrateFirmware, this.userManualToolStripMenuItem});
            //
            // toolStripMenuItemConfigurator
            //
            this.toolStripMenuItemConfigurator.Name = "toolStripMenuItemConfigurator";
            this.toolStripMenuItemConfigurator.Text = "Configurator";
            this.toolStripMenuItemConfigurator.Click += new System.EventHandler(this.toolStripMenuItemConfigurator_Click);
            //
            // toolStripMenuItemTopMost
            //
            this.toolStripMenuItemTopMost.Name = "toolStripMenuItemTopMost";
            this.toolStripMenuItemTopMost.Text = "Always on Top";
            this.toolStripMenuItemTopMost.CheckOnClick = true;
            this.toolStripMenuItemTopMost.Click += new System.EventHandler(this.toolStripMenuItemTopMost_Click);
            //
            // toolStripMenuItemCopyDiag
            //
            this.toolStripMenuItemCopyDiag.Name = "toolStripMenuItemCopyDiag";
            this.toolStripMenuItemCopyDiag.Text = "Copy Diagnostics";
            this.toolStripMenuItemCopyDiag.Click += new System.EventHandler(this.toolStripMenuItemCopyDiag_Click);
            //
            // toolStripMenuItemUpgrateFirmware
            //
            this.toolStripMenuItemUpgrateFirmware.Name = "toolStripMenuItemUpgrateFirmware";
            this.toolStripMenuItemUpgrateFirmware.Text = "Upgrade Firmware";
            this.toolStripMenuItemUpgrateFirmware.Click += new System.EventHandler(this.toolStripMenuItemUpgrateFirmware_Click);
            //
            // userManualToolStripMenuItem
            //
            this.userManualToolStripMenuItem.Name = "userManualToolStripMenuItem";
            this.userManualToolStripMenuItem.Text = "User Manual";
            this.userManualToolStripMenuItem.Click += new System.EventHandler(this.userManualToolStripMenuItem_Click);
            //
            // toolStripDropDownButtonMode
            //
            this.toolStripDropDownButtonMode.Name = "toolStripDropDownButtonMode";
            this.toolStripDropDownButtonMode.Text = "Standard/TTL";
            this.toolStripDropDownButtonMode.AutoSize = false;
            this.toolStripDropDownButtonMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripMenuItemStandard, this.toolStripMenuItemSequence, this.toolStripMenuItemDemo});
            this.toolStripDropDownButtonMode.ToolTipText = "Standard Mode";
            //
            // toolStripMenuItemStandard
            //
            this.toolStripMenuItemStandard.Name = "toolStripMenuItemStandard";
            this.toolStripMenuItemStandard.Text = "Standard/TTL";
            this.toolStripMenuItemStandard.Tag = LightBridge.FormMain.Mode.Standard;
            this.toolStripMenuItemStandard.Click += new System.EventHandler(this.toolStripMenuItemMode_Click);
            //
            // toolStripMenuItemSequence
            //
            this.toolStripMenuItemSequence.Name = "toolStripMenuItemSequence";
            this.toolStripMenuItemSequence.Text = "Sequence ";
            this.toolStripMenuItemSequence.Tag = LightBridge.FormMain.Mode.Sequence;
            this.toolStripMenuItemSequence.Click += new System.EventHandler(this.toolStripMenuItemMode_Click);
            //
            // toolStripMenuItemDemo
            //
            this.toolStripMenuItemDemo.Name = "toolStripMenuItemDemo";
            this.toolStripMenuItemDemo.Text = "Demo";
            this.toolStripMenuItemDemo.Tag = LightBridge.FormMain.Mode.Demo;
            this.toolStripMenuItemDemo.Click += new System.EventHandler(this.toolStripMenuItemMode_Click);
            //
            // toolStripMenuItemZoomOut
            //
            this.toolStripMenuItemZoomOut.Name = "toolStripMenuItemZoomOut";
            this.toolStripMenuItemZoomOut.Text = "Zoom Out";
            this.toolStripMenuItemZoomOut.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripMenuItemZoomOut.AutoSize = false;
            this.toolStripMenuItemZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItemZoomOut.Click += new System.EventHandler(this.toolStripMenuItemZoomOut_Click);
            //
            // toolStripMenuItemZoomIn
            //
            this.toolStripMenuItemZoomIn.Name = "toolStripMenuItemZoomIn";
            this.toolStripMenuItemZoomIn.Text = "Zoom In";
            this.toolStripMenuItemZoomIn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripMenuItemZoomIn.AutoSize = false;
            this.toolStripMenuItemZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripMenuItemZoomIn.Click += new System.EventHandler(this.toolStripMenuItemZoomIn_Click);
            //
            // toolStripMenuItemMinimize
            //
            this.toolStripMenuItemMinimize.Name = "toolStripMenuItemMinimize";
            this.toolStripMenuItemMinimize.Text = "_";
            this.toolStripMenuItemMinimize.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripMenuItemMinimize.AutoSize = false;
            this.toolStripMenuItemMinimize.Click += new System.EventHandler(this.toolStripMenuItemMinimize_Click);
            //
            // toolStripMenuItemClose
            //
            this.toolStripMenuItemClose.Name = "toolStripMenuItemClose";
            this.toolStripMenuItemClose.Text = "X";
            this.toolStripMenuItemClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripMenuItemClose.AutoSize = false;
            this.toolStripMenuItemClose.Click += new System.EventHandler(this.toolStripMenuItemClose_Click);
            //
            // pnlBasic
            //
            this.pnlBasic.Controls.Add(this.pnlBasicControls);
            this.pnlBasic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBasic.Name = "pnlBasic";
            this.pnlBasic.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlBasic_MouseDown);
            //
            // pnlBasicControls
            //
            this.pnlBasicControls.Controls.Add(this.pictureBoxWave0);
            this.pnlBasicControls.Controls.Add(this.colorSlider0);
            this.pnlBasicControls.Controls.Add(this.percentageUpDown0);
            this.pnlBasicControls.Controls.Add(this.checkBoxSelection0);
            this.pnlBasicControls.Controls.Add(this.lblSequence0);
            this.pnlBasicControls.Controls.Add(this.pictureBoxWave1);
            this.pnlBasicControls.Controls.Add(this.colorSlider1);
            this.pnlBasicControls.Controls.Add(this.percentageUpDown1);
            this.pnlBasicControls.Controls.Add(this.checkBoxSelection1);
            this.pnlBasicControls.Controls.Add(this.lblSequence1);
            this.pnlBasicControls.Controls.Add(this.pictureBoxWave2);
            this.pnlBasicControls.Controls.Add(this.colorSlider2);
            this.pnlBasicControls.Controls.Add(this.percentageUpDown2);
            this.pnlBasicControls.Controls.Add(this.checkBoxSelection2);
            this.pnlBasicControls.Controls.Add(this.lblSequence2);
            this.pnlBasicControls.Controls.Add(this.pictureBoxWave3);
            this.pnlBasicControls.Controls.Add(this.colorSlider3);
            this.pnlBasicControls.Controls.Add(this.percentageUpDown3);
            this.pnlBasicControls.Controls.Add(this.checkBoxSelection3);
            this.pnlBasicControls.Controls.Add(this.lblSequence3);
            this.pnlBasicControls.Controls.Add(this.pictureBoxWave4);
            this.pnlBasicControls.Controls.Add(this.colorSlider4);
            this.pnlBasicControls.Controls.Add(this.percentageUpDown4);
            this.pnlBasicControls.Controls.Add(this.checkBoxSelection4);
            this.pnlBasicControls.Controls.Add(this.lblSequence4);
            this.pnlBasicControls.Controls.Add(this.pictureBoxWave5);
            this.pnlBasicControls.Controls.Add(this.colorSlider5);
            this.pnlBasicControls.Controls.Add(this.percentageUpDown5);
            this.pnlBasicControls.Controls.Add(this.checkBoxSelection5);
            this.pnlBasicControls.Controls.Add(this.lblSequence5);
            this.pnlBasicControls.Controls.Add(this.pictureBoxWave6);
            this.pnlBasicControls.Controls.Add(this.colorSlider6);
            this.pnlBasicControls.Controls.Add(this.percentageUpDown6);
            this.pnlBasicControls.Controls.Add(this.checkBoxSelection6);
            this.pnlBasicControls.Controls.Add(this.lblSequence6);
            this.pnlBasicControls.Controls.Add(this.pictureBoxWave7);
            this.pnlBasicControls.Controls.Add(this.colorSlider7);
            this.pnlBasicControls.Controls.Add(this.percentageUpDown7);
            this.pnlBasicControls.Controls.Add(this.checkBoxSelection7);
            this.pnlBasicControls.Controls.Add(this.lblSequence7);
            this.pnlBasicControls.Controls.Add(this.lblPercent);
            this.pnlBasicControls.Controls.Add(this.btnOnOff);
            this.pnlBasicControls.Controls.Add(this.btnClear);
            this.pnlBasicControls.Controls.Add(this.btnInfo);
            this.pnlBasicControls.Controls.Add(this.chkAnalogMode);
            this.pnlBasicControls.Controls.Add(this.lblAnalog);
            this.pnlBasicControls.Controls.Add(this.pnlDemo);
            this.pnlBasicControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBasicControls.Name = "pnlBasicControls";
            this.pnlBasicControls.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlBasic_MouseDown);
            //
            // pictureBoxWave0
            //
            this.pictureBoxWave0.Name = "pictureBoxWave0";
            this.pictureBoxWave0.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxWave0.Tag = 0;
            this.pictureBoxWave0.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxWave_Paint);
            //
            // colorSlider0
            //
            this.colorSlider0.Maximum = 100;
            this.colorSlider0.Minimum = 0;
            this.colorSlider0.Name = "colorSlider0";
            this.colorSlider0.Tag = 0;
            this.colorSlider0.Scroll += new System.Windows.Forms.ScrollEventHandler(this.colorSlider_Scroll);
            //
            // percentageUpDown0
            //
            this.percentageUpDown0.Maximum = 100;
            this.percentageUpDown0.Minimum = 0;
            this.percentageUpDown0.Name = "percentageUpDown0";
            this.percentageUpDown0.Tag = 0;
            this.percentageUpDown0.ValueChanged += new System.EventHandler(this.intensityUpdown_ValueChanged);
            //
            // checkBoxSelection0
            //
            this.checkBoxSelection0.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxSelection0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxSelection0.FlatAppearance.BorderSize = 0;
            this.checkBoxSelection0.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.checkBoxSelection0.Image = global::LightBridge.Properties.Resources.Checkbox_OFF;
            this.checkBoxSelection0.Name = "checkBoxSelection0";
            this.checkBoxSelection0.Tag = 0;
            this.checkBoxSelection0.Click += new System.EventHandler(this.selectionCheckBox_Click);
            //
            // lblSequence0
            //
            this.lblSequence0.AutoSize = true;
            this.lblSequence0.Name = "lblSequence0";
            this.lblSequence0.Tag = 0;
            this.lblSequence0.Text = "0";
            this.lblSequence0.Visible = false;
            //
            // pictureBoxWave1
            //
            this.pictureBoxWave1.Name = "pictureBoxWave1";
            this.pictureBoxWave1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxWave1.Tag = 1;
            this.pictureBoxWave1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxWave_Paint);
            //
            // colorSlider1
            //
            this.colorSlider1.Maximum = 100;
            this.colorSlider1.Minimum = 0;
            this.colorSlider1.Name = "colorSlider1";
            this.colorSlider1.Tag = 1;
            this.colorSlider1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.colorSlider_Scroll);
            //
            // percentageUpDown1
            //
            this.percentageUpDown1.Maximum = 100;
            this.percentageUpDown1.Minimum = 0;
            this.percentageUpDown1.Name = "percentageUpDown1";
            this.percentageUpDown1.Tag = 1;
            this.percentageUpDown1.ValueChanged += new System.EventHandler(this.intensityUpdown_ValueChanged);
            //
            // checkBoxSelection1
            //
            this.checkBoxSelection1.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxSelection1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxSelection1.FlatAppearance.BorderSize = 0;
            this.checkBoxSelection1.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.checkBoxSelection1.Image = global::LightBridge.Properties.Resources.Checkbox_OFF;
            this.checkBoxSelection1.Name = "checkBoxSelection1";
            this.checkBoxSelection1.Tag = 1;
            this.checkBoxSelection1.Click += new System.EventHandler(this.selectionCheckBox_Click);
            //
            // lblSequence1
            //
            this.lblSequence1.AutoSize = true;
            this.lblSequence1.Name = "lblSequence1";
            this.lblSequence1.Tag = 1;
            this.lblSequence1.Text = "0";
            this.lblSequence1.Visible = false;
            //
            // pictureBoxWave2
            //
            this.pictureBoxWave2.Name = "pictureBoxWave2";
            this.pictureBoxWave2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxWave2.Tag = 2;
            this.pictureBoxWave2.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxWave_Paint);
            //
            // colorSlider2
            //
            this.colorSlider2.Maximum = 100;
            this.colorSlider2.Minimum = 0;
            this.colorSlider2.Name = "colorSlider2";
            this.colorSlider2.Tag = 2;
            this.colorSlider2.Scroll += new System.Windows.Forms.ScrollEventHandler(this.colorSlider_Scroll);
            //
            // percentageUpDown2
            //
            this.percentageUpDown2.Maximum = 100;
            this.percentageUpDown2.Minimum = 0;
            this.percentageUpDown2.Name = "percentageUpDown2";
            this.percentageUpDown2.Tag = 2;
            this.percentageUpDown2.ValueChanged += new System.EventHandler(this.intensityUpdown_ValueChanged);
            //
            // checkBoxSelection2
            //
            this.checkBoxSelection2.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxSelection2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxSelection2.FlatAppearance.BorderSize = 0;
            this.checkBoxSelection2.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.checkBoxSelection2.Image = global::LightBridge.Properties.Resources.Checkbox_OFF;
            this.checkBoxSelection2.Name = "checkBoxSelection2";
            this.checkBoxSelection2.Tag = 2;
            this.checkBoxSelection2.Click += new System.EventHandler(this.selectionCheckBox_Click);
            //
            // lblSequence2
            //
            this.lblSequence2.AutoSize = true;
            this.lblSequence2.Name = "lblSequence2";
            this.lblSequence2.Tag = 2;
            this.lblSequence2.Text = "0";
            this.lblSequence2.Visible = false;
            //
            // pictureBoxWave3
            //
            this.pictureBoxWave3.Name = "pictureBoxWave3";
            this.pictureBoxWave3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxWave3.Tag = 3;
            this.pictureBoxWave3.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxWave_Paint);
            //
            // colorSlider3
            //
            this.colorSlider3.Maximum = 100;
            this.colorSlider3.Minimum = 0;
            this.colorSlider3.Name = "colorSlider3";
            this.colorSlider3.Tag = 3;
            this.colorSlider3.Scroll += new System.Windows.Forms.ScrollEventHandler(this.colorSlider_Scroll);
            //
            // percentageUpDown3
            //
            this.percentageUpDown3.Maximum = 100;
            this.percentageUpDown3.Minimum = 0;
            this.percentageUpDown3.Name = "percentageUpDown3";
            this.percentageUpDown3.Tag = 3;
            this.percentageUpDown3.ValueChanged += new System.EventHandler(this.intensityUpdown_ValueChanged);
            //
            // checkBoxSelection3
            //
            this.checkBoxSelection3.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxSelection3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxSelection3.FlatAppearance.BorderSize = 0;
            this.checkBoxSelection3.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.checkBoxSelection3.Image = global::LightBridge.Properties.Resources.Checkbox_OFF;
            this.checkBoxSelection3.Name = "checkBoxSelection3";
            this.checkBoxSelection3.Tag = 3;
            this.checkBoxSelection3.Click += new System.EventHandler(this.selectionCheckBox_Click);
            //
            // lblSequence3
            //
            this.lblSequence3.AutoSize = true;
            this.lblSequence3.Name = "lblSequence3";
            this.lblSequence3.Tag = 3;
            this.lblSequence3.Text = "0";
            this.lblSequence3.Visible = false;
            //
            // pictureBoxWave4
            //
            this.pictureBoxWave4.Name = "pictureBoxWave4";
            this.pictureBoxWave4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxWave4.Tag = 4;
            this.pictureBoxWave4.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxWave_Paint);
            //
            // colorSlider4
            //
            this.colorSlider4.Maximum = 100;
            this.colorSlider4.Minimum = 0;
            this.colorSlider4.Name = "colorSlider4";
            this.colorSlider4.Tag = 4;
            this.colorSlider4.Scroll += new System.Windows.Forms.ScrollEventHandler(this.colorSlider_Scroll);
            //
            // percentageUpDown4
            //
            this.percentageUpDown4.Maximum = 100;
            this.percentageUpDown4.Minimum = 0;
            this.percentageUpDown4.Name = "percentageUpDown4";
            this.percentageUpDown4.Tag = 4;
            this.percentageUpDown4.ValueChanged += new System.EventHandler(this.intensityUpdown_ValueChanged);
            //
            // checkBoxSelection4
            //
            this.checkBoxSelection4.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxSelection4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxSelection4.FlatAppearance.BorderSize = 0;
            this.checkBoxSelection4.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.checkBoxSelection4.Image = global::LightBridge.Properties.Resources.Checkbox_OFF;
            this.checkBoxSelection4.Name = "checkBoxSelection4";
            this.checkBoxSelection4.Tag = 4;
            this.checkBoxSelection4.Click += new System.EventHandler(this.selectionCheckBox_Click);
            //
            // lblSequence4
            //
            this.lblSequence4.AutoSize = true;
            this.lblSequence4.Name = "lblSequence4";
            this.lblSequence4.Tag = 4;
            this.lblSequence4.Text = "0";
            this.lblSequence4.Visible = false;
            //
            // pictureBoxWave5
            //
            this.pictureBoxWave5.Name = "pictureBoxWave5";
            this.pictureBoxWave5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxWave5.Tag = 5;
            this.pictureBoxWave5.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxWave_Paint);
            //
            // colorSlider5
            //
            this.colorSlider5.Maximum = 100;
            this.colorSlider5.Minimum = 0;
            this.colorSlider5.Name = "colorSlider5";
            this.colorSlider5.Tag = 5;
            this.colorSlider5.Scroll += new System.Windows.Forms.ScrollEventHandler(this.colorSlider_Scroll);
            //
            // percentageUpDown5
            //
            this.percentageUpDown5.Maximum = 100;
            this.percentageUpDown5.Minimum = 0;
            this.percentageUpDown5.Name = "percentageUpDown5";
            this.percentageUpDown5.Tag = 5;
            this.percentageUpDown5.ValueChanged += new System.EventHandler(this.intensityUpdown_ValueChanged);
            //
            // checkBoxSelection5
            //
            this.checkBoxSelection5.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxSelection5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxSelection5.FlatAppearance.BorderSize = 0;
            this.checkBoxSelection5.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.checkBoxSelection5.Image = global::LightBridge.Properties.Resources.Checkbox_OFF;
            this.checkBoxSelection5.Name = "checkBoxSelection5";
            this.checkBoxSelection5.Tag = 5;
            this.checkBoxSelection5.Click += new System.EventHandler(this.selectionCheckBox_Click);
            //
            // lblSequence5
            //
            this.lblSequence5.AutoSize = true;
            this.lblSequence5.Name = "lblSequence5";
            this.lblSequence5.Tag = 5;
            this.lblSequence5.Text = "0";
            this.lblSequence5.Visible = false;
            //
            // pictureBoxWave6
            //
            this.pictureBoxWave6.Name = "pictureBoxWave6";
            this.pictureBoxWave6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxWave6.Tag = 6;
            this.pictureBoxWave6.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxWave_Paint);
            //
            // colorSlider6
            //
            this.colorSlider6.Maximum = 100;
            this.colorSlider6.Minimum = 0;
            this.colorSlider6.Name = "colorSlider6";
            this.colorSlider6.Tag = 6;
            this.colorSlider6.Scroll += new System.Windows.Forms.ScrollEventHandler(this.colorSlider_Scroll);
            //
            // percentageUpDown6
            //
            this.percentageUpDown6.Maximum = 100;
            this.percentageUpDown6.Minimum = 0;
            this.percentageUpDown6.Name = "percentageUpDown6";
            this.percentageUpDown6.Tag = 6;
            this.percentageUpDown6.ValueChanged += new System.EventHandler(this.intensityUpdown_ValueChanged);
            //
            // checkBoxSelection6
            //
            this.checkBoxSelection6.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxSelection6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxSelection6.FlatAppearance.BorderSize = 0;
            this.checkBoxSelection6.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.checkBoxSelection6.Image = global::LightBridge.Properties.Resources.Checkbox_OFF;
            this.checkBoxSelection6.Name = "checkBoxSelection6";
            this.checkBoxSelection6.Tag = 6;
            this.checkBoxSelection6.Click += new System.EventHandler(this.selectionCheckBox_Click);
            //
            // lblSequence6
            //
            this.lblSequence6.AutoSize = true;
            this.lblSequence6.Name = "lblSequence6";
            this.lblSequence6.Tag = 6;
            this.lblSequence6.Text = "0";
            this.lblSequence6.Visible = false;
            //
            // pictureBoxWave7
            //
            this.pictureBoxWave7.Name = "pictureBoxWave7";
            this.pictureBoxWave7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxWave7.Tag = 7;
            this.pictureBoxWave7.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxWave_Paint);
            //
            // colorSlider7
            //
            this.colorSlider7.Maximum = 100;
            this.colorSlider7.Minimum = 0;
            this.colorSlider7.Name = "colorSlider7";
            this.colorSlider7.Tag = 7;
            this.colorSlider7.Scroll += new System.Windows.Forms.ScrollEventHandler(this.colorSlider_Scroll);
            //
            // percentageUpDown7
            //
            this.percentageUpDown7.Maximum = 100;
            this.percentageUpDown7.Minimum = 0;
            this.percentageUpDown7.Name = "percentageUpDown7";
            this.percentageUpDown7.Tag = 7;
            this.percentageUpDown7.ValueChanged += new System.EventHandler(this.intensityUpdown_ValueChanged);
            //
            // checkBoxSelection7
            //
            this.checkBoxSelection7.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxSelection7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkBoxSelection7.FlatAppearance.BorderSize = 0;
            this.checkBoxSelection7.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.checkBoxSelection7.Image = global::LightBridge.Properties.Resources.Checkbox_OFF;
            this.checkBoxSelection7.Name = "checkBoxSelection7";
            this.checkBoxSelection7.Tag = 7;
            this.checkBoxSelection7.Click += new System.EventHandler(this.selectionCheckBox_Click);
            //
            // lblSequence7
            //
            this.lblSequence7.AutoSize = true;
            this.lblSequence7.Name = "lblSequence7";
            this.lblSequence7.Tag = 7;
            this.lblSequence7.Text = "0";
            this.lblSequence7.Visible = false;
            //
            // lblPercent
            //
            this.lblPercent.AutoSize = true;
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Text = "%";
            //
            // btnOnOff
            //
            this.btnOnOff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOnOff.FlatAppearance.BorderSize = 0;
            this.btnOnOff.Name = "btnOnOff";
            this.btnOnOff.Click += new System.EventHandler(this.btnOnOff_Click);
            //
            // btnClear
            //
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.FlatAppearance.BorderSize = 0;
            this.btnClear.Name = "btnClear";
            this.btnClear.Visible = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            //
            // chkAnalogMode
            //
            this.chkAnalogMode.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAnalogMode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkAnalogMode.FlatAppearance.BorderSize = 0;
            this.chkAnalogMode.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.chkAnalogMode.Image = global::LightBridge.Properties.Resources.Checkbox_OFF;
            this.chkAnalogMode.Name = "chkAnalogMode";
            this.chkAnalogMode.Click += new System.EventHandler(this.chkAnalogMode_Click);
            //
            // lblAnalog
            //
            this.lblAnalog.AutoSize = true;
            this.lblAnalog.Name = "lblAnalog";
            this.lblAnalog.Text = "Analogue";
            this.lblAnalog.Click += new System.EventHandler(this.lblAnalog_Click);
            //
            // pnlDemo
            //
            this.pnlDemo.Controls.Add(this.lblInterval);
            this.pnlDemo.Controls.Add(this.udDemoInterval);
            this.pnlDemo.Controls.Add(this.rdDemoPulse);
            this.pnlDemo.Controls.Add(this.rdDemoRamp);
            this.pnlDemo.Name = "pnlDemo";
            this.pnlDemo.Visible = false;
            //
            // rdDemoPulse
            //
            this.rdDemoPulse.AutoSize = true;
            this.rdDemoPulse.Checked = true;
            this.rdDemoPulse.Name = "rdDemoPulse";
            this.rdDemoPulse.TabStop = true;
            this.rdDemoPulse.Text = "Pulse";
            this.rdDemoPulse.CheckedChanged += new System.EventHandler(this.rdDemoPulse_CheckedChanged);
            //
            // rdDemoRamp
            //
            this.rdDemoRamp.AutoSize = true;
            this.rdDemoRamp.Name = "rdDemoRamp";
            this.rdDemoRamp.Text = "Ramp";
            //
            // lblInterval
            //
            this.lblInterval.AutoSize = true;
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Text = "Interval (ms)";
            //
            // udDemoInterval
            //
            this.udDemoInterval.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.udDemoInterval.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.udDemoInterval.Minimum = new decimal(new int[] { 100, 0, 0, 0 });
            this.udDemoInterval.Name = "udDemoInterval";
            this.udDemoInterval.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            //
            // btnInfo
            //
            this.btnInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInfo.FlatAppearance.BorderSize = 0;
            this.btnInfo.Image = global::LightBridge.Properties.Resources.INFOBLUE32x32;
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(32, 32);
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            //
            // statusStrip
            //
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripStatusLabelLine, this.toolStripStatusLabelStatus});
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.SizingGrip = false;
            //
            // toolStripStatusLabelLine
            //
            this.toolStripStatusLabelLine.Name = "toolStripStatusLabelLine";
            this.toolStripStatusLabelLine.Text = "Offline";
            //
            // toolStripStatusLabelStatus
            //
            this.toolStripStatusLabelStatus.Name = "toolStripStatusLabelStatus";
            this.toolStripStatusLabelStatus.Spring = true;
            this.toolStripStatusLabelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // openFileDialog
            //
            this.openFileDialog.Filter = "Preset files (*.xml)|*.xml|All files (*.*)|*.*";
            this.openFileDialog.Title = "Load Preset";
            //
            // saveFileDialog
            //
            this.saveFileDialog.DefaultExt = "xml";
            this.saveFileDialog.Filter = "Preset files (*.xml)|*.xml|All files (*.*)|*.*";
            this.saveFileDialog.Title = "Save Preset";
            //
            // imageListStatus
            //
            this.imageListStatus.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListStatus.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListStatus.Images.Add("Offline", ((System.Drawing.Image)(resources.GetObject("StatusOffline"))));
            this.imageListStatus.Images.Add("Online", ((System.Drawing.Image)(resources.GetObject("StatusOnline"))));
            //
            // timerStatusRefresh
            //
            this.timerStatusRefresh.Tick += new System.EventHandler(this.timerStatusRefresh_Tick);
            //
            // timerDemo
            //
            this.timerDemo.Tick += new System.EventHandler(this.timerDemo_Tick);
            //
            // timerMonitoring
            //
            this.timerMonitoring.Interval = 1000;
            //
            // serialPort
            //
            this.serialPort.BaudRate = 115200;
            this.serialPort.ReadTimeout = 1000;
            this.serialPort.WriteTimeout = 1000;
            //
            // backgroundWorkerComPortCheck
            //
            this.backgroundWorkerComPortCheck.WorkerReportsProgress = true;
            this.backgroundWorkerComPortCheck.WorkerSupportsCancellation = true;
            this.backgroundWorkerComPortCheck.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerComPortCheck_DoWork);
            this.backgroundWorkerComPortCheck.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerComPortCheck_ProgressChanged);
            //
            // FormMain
            //
            this.ClientSize = new System.Drawing.Size(320, 274);
            this.Controls.Add(this.pnlBasic);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.pnlMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LightBridge";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.percentageUpDown0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentageUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentageUpDown2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentageUpDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentageUpDown4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentageUpDown5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentageUpDown6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.percentageUpDown7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udDemoInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTopIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWave0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWave1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWave2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWave3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWave4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWave5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWave6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWave7)).EndInit();
            this.pnlMenu.ResumeLayout(false);
            this.pnlMenu.PerformLayout();
            this.pnlBasic.ResumeLayout(false);
            this.pnlBasicControls.ResumeLayout(false);
            this.pnlBasicControls.PerformLayout();
            this.pnlDemo.ResumeLayout(false);
            this.pnlDemo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnlMenu;
        private System.Windows.Forms.PictureBox picTopIcon;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLoadMode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveMode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTools;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemConfigurator;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTopMost;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopyDiag;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUpgrateFirmware;
        private System.Windows.Forms.ToolStripMenuItem userManualToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonMode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemStandard;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSequence;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDemo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoomOut;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemZoomIn;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMinimize;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemClose;
        private System.Windows.Forms.Panel pnlBasic;
        private System.Windows.Forms.Panel pnlBasicControls;
        private System.Windows.Forms.PictureBox pictureBoxWave0;
        private LightBridge.ColorSlider colorSlider0;
        private LightBridge.PercentageUpDown percentageUpDown0;
        private System.Windows.Forms.CheckBox checkBoxSelection0;
        private System.Windows.Forms.Label lblSequence0;
        private System.Windows.Forms.PictureBox pictureBoxWave1;
        private LightBridge.ColorSlider colorSlider1;
        private LightBridge.PercentageUpDown percentageUpDown1;
        private System.Windows.Forms.CheckBox checkBoxSelection1;
        private System.Windows.Forms.Label lblSequence1;
        private System.Windows.Forms.PictureBox pictureBoxWave2;
        private LightBridge.ColorSlider colorSlider2;
        private LightBridge.PercentageUpDown percentageUpDown2;
        private System.Windows.Forms.CheckBox checkBoxSelection2;
        private System.Windows.Forms.Label lblSequence2;
        private System.Windows.Forms.PictureBox pictureBoxWave3;
        private LightBridge.ColorSlider colorSlider3;
        private LightBridge.PercentageUpDown percentageUpDown3;
        private System.Windows.Forms.CheckBox checkBoxSelection3;
        private System.Windows.Forms.Label lblSequence3;
        private System.Windows.Forms.PictureBox pictureBoxWave4;
        private LightBridge.ColorSlider colorSlider4;
        private LightBridge.PercentageUpDown percentageUpDown4;
        private System.Windows.Forms.CheckBox checkBoxSelection4;
        private System.Windows.Forms.Label lblSequence4;
        private System.Windows.Forms.PictureBox pictureBoxWave5;
        private LightBridge.ColorSlider colorSlider5;
        private LightBridge.PercentageUpDown percentageUpDown5;
        private System.Windows.Forms.CheckBox checkBoxSelection5;
        private System.Windows.Forms.Label lblSequence5;
        private System.Windows.Forms.PictureBox pictureBoxWave6;
        private LightBridge.ColorSlider colorSlider6;
        private LightBridge.PercentageUpDown percentageUpDown6;
        private System.Windows.Forms.CheckBox checkBoxSelection6;
        private System.Windows.Forms.Label lblSequence6;
        private System.Windows.Forms.PictureBox pictureBoxWave7;
        private LightBridge.ColorSlider colorSlider7;
        private LightBridge.PercentageUpDown percentageUpDown7;
        private System.Windows.Forms.CheckBox checkBoxSelection7;
        private System.Windows.Forms.Label lblSequence7;
        private System.Windows.Forms.Label lblPercent;
        private System.Windows.Forms.Button btnOnOff;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.CheckBox chkAnalogMode;
        private System.Windows.Forms.Label lblAnalog;
        private System.Windows.Forms.Panel pnlDemo;
        private System.Windows.Forms.RadioButton rdDemoPulse;
        private System.Windows.Forms.RadioButton rdDemoRamp;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.NumericUpDown udDemoInterval;
        private System.Windows.Forms.Button btnInfo;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelLine;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelStatus;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ImageList imageListStatus;
        private System.Windows.Forms.Timer timerStatusRefresh;
        private System.Windows.Forms.Timer timerDemo;
        private System.Windows.Forms.Timer timerMonitoring;
        private System.IO.Ports.SerialPort serialPort;
        private System.ComponentModel.BackgroundWorker backgroundWorkerComPortCheck;
    }
}
