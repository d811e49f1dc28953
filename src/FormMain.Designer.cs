namespace birdcall
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparatorTags = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.birdDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonPlay = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPause = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelPlayInfo = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripProgressBarAnalyse = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripButtonZoomOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonZoomIn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAutoScroll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonReload = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFFT = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButtonFftSample = new System.Windows.Forms.ToolStripDropDownButton();
            this.fFT1024ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fFT512ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonWorkStatus = new System.Windows.Forms.ToolStripDropDownButton();
            this.startWorkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lockWorkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.finishWorkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonNextRecord = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.monoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelCurrentMousePos = new System.Windows.Forms.ToolStripStatusLabel();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainerTopSpectrumView = new System.Windows.Forms.SplitContainer();
            this.flowLayoutPanelMisc = new System.Windows.Forms.FlowLayoutPanel();
            this.panelImageAdjustment = new System.Windows.Forms.Panel();
            this.groupBoxImageAdjustment = new System.Windows.Forms.GroupBox();
            this.labDownThd = new System.Windows.Forms.Label();
            this.butResetImageThd = new System.Windows.Forms.Button();
            this.labUpThd = new System.Windows.Forms.Label();
            this.trackBarUp = new System.Windows.Forms.TrackBar();
            this.trackBarDown = new System.Windows.Forms.TrackBar();
            this.chkBoxEnableImageAdj = new System.Windows.Forms.CheckBox();
            this.panelOperatorReviewer = new System.Windows.Forms.Panel();
            this.groupBoxOperatorReviewer = new System.Windows.Forms.GroupBox();
            this.butSaveNames = new System.Windows.Forms.Button();
            this.txtReviewer = new System.Windows.Forms.TextBox();
            this.labOperator = new System.Windows.Forms.Label();
            this.txtOperator = new System.Windows.Forms.TextBox();
            this.labReviewer = new System.Windows.Forms.Label();
            this.textBoxBirdTagStat = new System.Windows.Forms.TextBox();
            this.textBoxWaveFileInfo = new System.Windows.Forms.TextBox();
            this.tableLayoutPanelSpectrum = new System.Windows.Forms.TableLayoutPanel();
            this.freqScaleViewBar = new FrequencyScaleView.FreqScaleView();
            this.wPanelControlSpectrumView = new WPanel.WPanelControl();
            this.vsView = new VisualSpectrumView.VisualSpectrumView();
            this.fastNavBar = new FastNavView.FastNavView();
            this.panelStuff = new System.Windows.Forms.Panel();
            this.timerUpdate = new System.Windows.Forms.Timer(this.components);
            this.timerPlayCmd = new System.Windows.Forms.Timer(this.components);
            this.menuStripMain.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerTopSpectrumView)).BeginInit();
            this.splitContainerTopSpectrumView.Panel1.SuspendLayout();
            this.splitContainerTopSpectrumView.Panel2.SuspendLayout();
            this.splitContainerTopSpectrumView.SuspendLayout();
            this.flowLayoutPanelMisc.SuspendLayout();
            this.panelImageAdjustment.SuspendLayout();
            this.groupBoxImageAdjustment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarDown)).BeginInit();
            this.panelOperatorReviewer.SuspendLayout();
            this.groupBoxOperatorReviewer.SuspendLayout();
            this.tableLayoutPanelSpectrum.SuspendLayout();
            this.wPanelControlSpectrumView.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStripMain
            // 
            // Hidden: while the window is the active MDI child its items are merged into the
            // main window's menu (File and Tools matched by text, Help appended).
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(993, 24);
            this.menuStripMain.TabIndex = 2;
            this.menuStripMain.Visible = false;
            this.menuStripMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStripMain_ItemClicked);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparatorTags,
            this.saveToolStripMenuItem,
            this.loadToolStripMenuItem});
            this.fileToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // toolStripSeparatorTags
            // 
            this.toolStripSeparatorTags.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripSeparatorTags.MergeIndex = 4;
            this.toolStripSeparatorTags.Name = "toolStripSeparatorTags";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.saveToolStripMenuItem.MergeIndex = 5;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "Save tags";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.loadToolStripMenuItem.MergeIndex = 6;
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Text = "Reload tags";
            this.loadToolStripMenuItem.Click += new System.EventHandler(this.loadToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.birdDatabaseToolStripMenuItem});
            this.toolsToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // birdDatabaseToolStripMenuItem
            // 
            this.birdDatabaseToolStripMenuItem.Name = "birdDatabaseToolStripMenuItem";
            this.birdDatabaseToolStripMenuItem.Text = "Bird Database";
            this.birdDatabaseToolStripMenuItem.Click += new System.EventHandler(this.birdDatabaseToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripMain
            // 
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonPlay,
            this.toolStripButtonPause,
            this.toolStripButtonStop,
            this.toolStripLabelPlayInfo,
            this.toolStripSeparator2,
            this.toolStripProgressBarAnalyse,
            this.toolStripButtonZoomOut,
            this.toolStripButtonZoomIn,
            this.toolStripSeparator4,
            this.toolStripButtonAutoScroll,
            this.toolStripSeparator5,
            this.toolStripButtonReload,
            this.toolStripButtonSave,
            this.toolStripButtonFFT,
            this.toolStripSeparator1,
            this.toolStripDropDownButtonFftSample,
            this.toolStripDropDownButtonWorkStatus,
            this.toolStripButtonNextRecord,
            this.toolStripDropDownButton1});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(993, 38);
            this.toolStripMain.TabIndex = 1;
            this.toolStripMain.Text = "Toolbar";
            // 
            // toolStripButtonPlay
            // 
            this.toolStripButtonPlay.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPlay.Image")));
            this.toolStripButtonPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPlay.Name = "toolStripButtonPlay";
            this.toolStripButtonPlay.Size = new System.Drawing.Size(33, 35);
            this.toolStripButtonPlay.Text = "Play";
            this.toolStripButtonPlay.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonPlay.Click += new System.EventHandler(this.toolStripButtonPlay_Click);
            // 
            // toolStripButtonPause
            // 
            this.toolStripButtonPause.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonPause.Image")));
            this.toolStripButtonPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonPause.Name = "toolStripButtonPause";
            this.toolStripButtonPause.Size = new System.Drawing.Size(42, 35);
            this.toolStripButtonPause.Text = "Pause";
            this.toolStripButtonPause.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonPause.Click += new System.EventHandler(this.toolStripButtonPause_Click);
            // 
            // toolStripButtonStop
            // 
            this.toolStripButtonStop.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonStop.Image")));
            this.toolStripButtonStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonStop.Name = "toolStripButtonStop";
            this.toolStripButtonStop.Size = new System.Drawing.Size(35, 35);
            this.toolStripButtonStop.Text = "Stop";
            this.toolStripButtonStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonStop.Click += new System.EventHandler(this.toolStripButtonStop_Click);
            // 
            // toolStripLabelPlayInfo
            // 
            this.toolStripLabelPlayInfo.AutoSize = false;
            this.toolStripLabelPlayInfo.Name = "toolStripLabelPlayInfo";
            this.toolStripLabelPlayInfo.Size = new System.Drawing.Size(60, 22);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            // 
            // toolStripProgressBarAnalyse
            // 
            this.toolStripProgressBarAnalyse.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripProgressBarAnalyse.AutoSize = false;
            this.toolStripProgressBarAnalyse.Margin = new System.Windows.Forms.Padding(1, 2, 5, 1);
            this.toolStripProgressBarAnalyse.Name = "toolStripProgressBarAnalyse";
            this.toolStripProgressBarAnalyse.Size = new System.Drawing.Size(100, 18);
            // 
            // toolStripButtonZoomOut
            // 
            this.toolStripButtonZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonZoomOut.Image")));
            this.toolStripButtonZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomOut.Name = "toolStripButtonZoomOut";
            this.toolStripButtonZoomOut.Size = new System.Drawing.Size(66, 35);
            this.toolStripButtonZoomOut.Text = "Zoom Out";
            this.toolStripButtonZoomOut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonZoomOut.Click += new System.EventHandler(this.toolStripButtonZoomOut_Click);
            // 
            // toolStripButtonZoomIn
            // 
            this.toolStripButtonZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonZoomIn.Image")));
            this.toolStripButtonZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonZoomIn.Name = "toolStripButtonZoomIn";
            this.toolStripButtonZoomIn.Size = new System.Drawing.Size(56, 35);
            this.toolStripButtonZoomIn.Text = "Zoom In";
            this.toolStripButtonZoomIn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonZoomIn.Click += new System.EventHandler(this.toolStripButtonZoomIn_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 38);
            // 
            // toolStripButtonAutoScroll
            // 
            this.toolStripButtonAutoScroll.ForeColor = System.Drawing.SystemColors.ControlText;
            this.toolStripButtonAutoScroll.Image = global::birdcall.Properties.Resources.world;
            this.toolStripButtonAutoScroll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAutoScroll.Name = "toolStripButtonAutoScroll";
            this.toolStripButtonAutoScroll.Size = new System.Drawing.Size(66, 35);
            this.toolStripButtonAutoScroll.Text = "AutoScroll";
            this.toolStripButtonAutoScroll.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonAutoScroll.Click += new System.EventHandler(this.toolStripButtonAutoScroll_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 38);
            // 
            // toolStripButtonReload
            // 
            this.toolStripButtonReload.Enabled = false;
            this.toolStripButtonReload.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonReload.Image")));
            this.toolStripButtonReload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonReload.Name = "toolStripButtonReload";
            this.toolStripButtonReload.Size = new System.Drawing.Size(72, 35);
            this.toolStripButtonReload.Text = "ReloadTags";
            this.toolStripButtonReload.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonReload.Click += new System.EventHandler(this.toolStripButtonReload_Click);
            // 
            // toolStripButtonSave
            // 
            this.toolStripButtonSave.Enabled = false;
            this.toolStripButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonSave.Image")));
            this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSave.Name = "toolStripButtonSave";
            this.toolStripButtonSave.Size = new System.Drawing.Size(60, 35);
            this.toolStripButtonSave.Text = "SaveTags";
            this.toolStripButtonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
            // 
            // toolStripButtonFFT
            // 
            this.toolStripButtonFFT.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButtonFFT.Enabled = false;
            this.toolStripButtonFFT.Image = global::birdcall.Properties.Resources.office_chart_line_stacked;
            this.toolStripButtonFFT.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFFT.Name = "toolStripButtonFFT";
            this.toolStripButtonFFT.Size = new System.Drawing.Size(30, 35);
            this.toolStripButtonFFT.Text = "FFT";
            this.toolStripButtonFFT.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonFFT.ToolTipText = "Start FFT";
            this.toolStripButtonFFT.Visible = false;
            this.toolStripButtonFFT.Click += new System.EventHandler(this.toolStripButtonFFT_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            // 
            // toolStripDropDownButtonFftSample
            // 
            this.toolStripDropDownButtonFftSample.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripDropDownButtonFftSample.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fFT1024ToolStripMenuItem,
            this.fFT512ToolStripMenuItem});
            this.toolStripDropDownButtonFftSample.Image = global::birdcall.Properties.Resources.office_chart_line_stacked;
            this.toolStripDropDownButtonFftSample.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonFftSample.Name = "toolStripDropDownButtonFftSample";
            this.toolStripDropDownButtonFftSample.Size = new System.Drawing.Size(44, 35);
            this.toolStripDropDownButtonFftSample.Text = "1024";
            this.toolStripDropDownButtonFftSample.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripDropDownButtonFftSample.ToolTipText = "Select FFT windows size";
            // 
            // fFT1024ToolStripMenuItem
            // 
            this.fFT1024ToolStripMenuItem.Name = "fFT1024ToolStripMenuItem";
            this.fFT1024ToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.fFT1024ToolStripMenuItem.Text = "FFT Window 1024";
            this.fFT1024ToolStripMenuItem.Click += new System.EventHandler(this.fFT1024ToolStripMenuItem_Click);
            // 
            // fFT512ToolStripMenuItem
            // 
            this.fFT512ToolStripMenuItem.Name = "fFT512ToolStripMenuItem";
            this.fFT512ToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
            this.fFT512ToolStripMenuItem.Text = "FFT Window 512";
            this.fFT512ToolStripMenuItem.Click += new System.EventHandler(this.fFT512ToolStripMenuItem_Click);
            // 
            // toolStripDropDownButtonWorkStatus
            // 
            this.toolStripDropDownButtonWorkStatus.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startWorkToolStripMenuItem,
            this.lockWorkToolStripMenuItem,
            this.finishWorkToolStripMenuItem});
            this.toolStripDropDownButtonWorkStatus.Image = global::birdcall.Properties.Resources.map;
            this.toolStripDropDownButtonWorkStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonWorkStatus.Name = "toolStripDropDownButtonWorkStatus";
            this.toolStripDropDownButtonWorkStatus.Size = new System.Drawing.Size(83, 35);
            this.toolStripDropDownButtonWorkStatus.Text = "Work Status";
            this.toolStripDropDownButtonWorkStatus.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripDropDownButtonWorkStatus.Click += new System.EventHandler(this.toolStripDropDownButtonWorkStatus_Click);
            // 
            // startWorkToolStripMenuItem
            // 
            this.startWorkToolStripMenuItem.Name = "startWorkToolStripMenuItem";
            this.startWorkToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.startWorkToolStripMenuItem.Text = "Start Work";
            this.startWorkToolStripMenuItem.Click += new System.EventHandler(this.startWorkToolStripMenuItem_Click);
            // 
            // lockWorkToolStripMenuItem
            // 
            this.lockWorkToolStripMenuItem.Name = "lockWorkToolStripMenuItem";
            this.lockWorkToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.lockWorkToolStripMenuItem.Text = "Lock Work";
            this.lockWorkToolStripMenuItem.Click += new System.EventHandler(this.lockWorkToolStripMenuItem_Click);
            // 
            // finishWorkToolStripMenuItem
            // 
            this.finishWorkToolStripMenuItem.Name = "finishWorkToolStripMenuItem";
            this.finishWorkToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.finishWorkToolStripMenuItem.Text = "Finish Work";
            this.finishWorkToolStripMenuItem.Click += new System.EventHandler(this.finishWorkToolStripMenuItem_Click);
            // 
            // toolStripButtonNextRecord
            // 
            this.toolStripButtonNextRecord.Image = global::birdcall.Properties.Resources.arrow_right_2;
            this.toolStripButtonNextRecord.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNextRecord.Name = "toolStripButtonNextRecord";
            this.toolStripButtonNextRecord.Size = new System.Drawing.Size(75, 35);
            this.toolStripButtonNextRecord.Text = "Next Record";
            this.toolStripButtonNextRecord.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonNextRecord.Click += new System.EventHandler(this.toolStripButtonNextRecord_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.monoToolStripMenuItem,
            this.colorToolStripMenuItem});
            this.toolStripDropDownButton1.Image = global::birdcall.Properties.Resources.format_fill_color;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(94, 35);
            this.toolStripDropDownButton1.Text = "Color Scheme";
            this.toolStripDropDownButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // monoToolStripMenuItem
            // 
            this.monoToolStripMenuItem.Checked = true;
            this.monoToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.monoToolStripMenuItem.Name = "monoToolStripMenuItem";
            this.monoToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.monoToolStripMenuItem.Text = "Mono";
            this.monoToolStripMenuItem.Click += new System.EventHandler(this.monoToolStripMenuItem_Click);
            // 
            // colorToolStripMenuItem
            // 
            this.colorToolStripMenuItem.Name = "colorToolStripMenuItem";
            this.colorToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
            this.colorToolStripMenuItem.Text = "Color";
            this.colorToolStripMenuItem.Click += new System.EventHandler(this.colorToolStripMenuItem_Click);
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelCurrentMousePos});
            this.statusStripMain.Location = new System.Drawing.Point(0, 593);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(993, 22);
            this.statusStripMain.TabIndex = 2;
            this.statusStripMain.Text = "statusStrip1";
            // 
            // toolStripStatusLabelCurrentMousePos
            // 
            this.toolStripStatusLabelCurrentMousePos.Name = "toolStripStatusLabelCurrentMousePos";
            this.toolStripStatusLabelCurrentMousePos.Size = new System.Drawing.Size(0, 17);
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.AutoSize = true;
            this.tableLayoutPanelMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.Controls.Add(this.splitContainerTopSpectrumView, 0, 2);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 38);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 3;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(993, 555);
            this.tableLayoutPanelMain.TabIndex = 3;
            // 
            // splitContainerTopSpectrumView
            // 
            this.splitContainerTopSpectrumView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainerTopSpectrumView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTopSpectrumView.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerTopSpectrumView.Location = new System.Drawing.Point(3, 3);
            this.splitContainerTopSpectrumView.Name = "splitContainerTopSpectrumView";
            // 
            // splitContainerTopSpectrumView.Panel1
            // 
            this.splitContainerTopSpectrumView.Panel1.Controls.Add(this.flowLayoutPanelMisc);
            // 
            // splitContainerTopSpectrumView.Panel2
            // 
            this.splitContainerTopSpectrumView.Panel2.Controls.Add(this.tableLayoutPanelSpectrum);
            this.splitContainerTopSpectrumView.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.splitContainerTopSpectrumView.Size = new System.Drawing.Size(987, 549);
            this.splitContainerTopSpectrumView.SplitterDistance = 194;
            this.splitContainerTopSpectrumView.TabIndex = 1;
            // 
            // flowLayoutPanelMisc
            // 
            this.flowLayoutPanelMisc.AutoSize = true;
            this.flowLayoutPanelMisc.Controls.Add(this.panelImageAdjustment);
            this.flowLayoutPanelMisc.Controls.Add(this.panelOperatorReviewer);
            this.flowLayoutPanelMisc.Controls.Add(this.textBoxBirdTagStat);
            this.flowLayoutPanelMisc.Controls.Add(this.textBoxWaveFileInfo);
            this.flowLayoutPanelMisc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanelMisc.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanelMisc.Name = "flowLayoutPanelMisc";
            this.flowLayoutPanelMisc.Size = new System.Drawing.Size(192, 547);
            this.flowLayoutPanelMisc.TabIndex = 0;
            // 
            // panelImageAdjustment
            // 
            this.panelImageAdjustment.Controls.Add(this.groupBoxImageAdjustment);
            this.panelImageAdjustment.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelImageAdjustment.Location = new System.Drawing.Point(3, 3);
            this.panelImageAdjustment.Name = "panelImageAdjustment";
            this.panelImageAdjustment.Padding = new System.Windows.Forms.Padding(0, 0, 5, 3);
            this.panelImageAdjustment.Size = new System.Drawing.Size(192, 184);
            this.panelImageAdjustment.TabIndex = 6;
            // 
            // groupBoxImageAdjustment
            // 
            this.groupBoxImageAdjustment.Controls.Add(this.labDownThd);
            this.groupBoxImageAdjustment.Controls.Add(this.butResetImageThd);
            this.groupBoxImageAdjustment.Controls.Add(this.labUpThd);
            this.groupBoxImageAdjustment.Controls.Add(this.trackBarUp);
            this.groupBoxImageAdjustment.Controls.Add(this.trackBarDown);
            this.groupBoxImageAdjustment.Controls.Add(this.chkBoxEnableImageAdj);
            this.groupBoxImageAdjustment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxImageAdjustment.Location = new System.Drawing.Point(0, 0);
            this.groupBoxImageAdjustment.Name = "groupBoxImageAdjustment";
            this.groupBoxImageAdjustment.Size = new System.Drawing.Size(187, 181);
            this.groupBoxImageAdjustment.TabIndex = 0;
            this.groupBoxImageAdjustment.TabStop = false;
            this.groupBoxImageAdjustment.Text = "  Spectrum Image  ";
            // 
            // labDownThd
            // 
            this.labDownThd.AutoSize = true;
            this.labDownThd.Enabled = false;
            this.labDownThd.Location = new System.Drawing.Point(14, 94);
            this.labDownThd.Name = "labDownThd";
            this.labDownThd.Size = new System.Drawing.Size(36, 13);
            this.labDownThd.TabIndex = 2;
            this.labDownThd.Tag = "Lower: ";
            this.labDownThd.Text = "Lower";
            // 
            // butResetImageThd
            // 
            this.butResetImageThd.Location = new System.Drawing.Point(17, 141);
            this.butResetImageThd.Name = "butResetImageThd";
            this.butResetImageThd.Size = new System.Drawing.Size(70, 28);
            this.butResetImageThd.TabIndex = 5;
            this.butResetImageThd.Text = "Reset";
            this.butResetImageThd.UseVisualStyleBackColor = true;
            this.butResetImageThd.Click += new System.EventHandler(this.butResetImageThd_Click);
            // 
            // labUpThd
            // 
            this.labUpThd.AutoSize = true;
            this.labUpThd.Enabled = false;
            this.labUpThd.Location = new System.Drawing.Point(14, 44);
            this.labUpThd.Name = "labUpThd";
            this.labUpThd.Size = new System.Drawing.Size(36, 13);
            this.labUpThd.TabIndex = 4;
            this.labUpThd.Tag = "Upper: ";
            this.labUpThd.Text = "Upper";
            // 
            // trackBarUp
            // 
            this.trackBarUp.Enabled = false;
            this.trackBarUp.LargeChange = 10;
            this.trackBarUp.Location = new System.Drawing.Point(6, 62);
            this.trackBarUp.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarUp.Maximum = 255;
            this.trackBarUp.Name = "trackBarUp";
            this.trackBarUp.Size = new System.Drawing.Size(173, 45);
            this.trackBarUp.TabIndex = 3;
            this.trackBarUp.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarUp.Value = 5;
            this.trackBarUp.ValueChanged += new System.EventHandler(this.trackBarUp_ValueChanged);
            // 
            // trackBarDown
            // 
            this.trackBarDown.Enabled = false;
            this.trackBarDown.LargeChange = 10;
            this.trackBarDown.Location = new System.Drawing.Point(6, 107);
            this.trackBarDown.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarDown.Maximum = 255;
            this.trackBarDown.Name = "trackBarDown";
            this.trackBarDown.Size = new System.Drawing.Size(173, 45);
            this.trackBarDown.TabIndex = 1;
            this.trackBarDown.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarDown.Value = 5;
            this.trackBarDown.ValueChanged += new System.EventHandler(this.trackBarDown_ValueChanged);
            // 
            // chkBoxEnableImageAdj
            // 
            this.chkBoxEnableImageAdj.AutoSize = true;
            this.chkBoxEnableImageAdj.Location = new System.Drawing.Point(17, 24);
            this.chkBoxEnableImageAdj.Name = "chkBoxEnableImageAdj";
            this.chkBoxEnableImageAdj.Size = new System.Drawing.Size(133, 17);
            this.chkBoxEnableImageAdj.TabIndex = 0;
            this.chkBoxEnableImageAdj.Text = "Enable Manual Control";
            this.chkBoxEnableImageAdj.UseVisualStyleBackColor = true;
            this.chkBoxEnableImageAdj.CheckedChanged += new System.EventHandler(this.chkBoxEnableImageAdj_CheckedChanged);
            // 
            // panelOperatorReviewer
            // 
            this.panelOperatorReviewer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelOperatorReviewer.Controls.Add(this.groupBoxOperatorReviewer);
            this.panelOperatorReviewer.Location = new System.Drawing.Point(3, 193);
            this.panelOperatorReviewer.Name = "panelOperatorReviewer";
            this.panelOperatorReviewer.Padding = new System.Windows.Forms.Padding(0, 0, 5, 3);
            this.panelOperatorReviewer.Size = new System.Drawing.Size(192, 120);
            this.panelOperatorReviewer.TabIndex = 5;
            // 
            // groupBoxOperatorReviewer
            // 
            this.groupBoxOperatorReviewer.Controls.Add(this.butSaveNames);
            this.groupBoxOperatorReviewer.Controls.Add(this.txtReviewer);
            this.groupBoxOperatorReviewer.Controls.Add(this.labOperator);
            this.groupBoxOperatorReviewer.Controls.Add(this.txtOperator);
            this.groupBoxOperatorReviewer.Controls.Add(this.labReviewer);
            this.groupBoxOperatorReviewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOperatorReviewer.Location = new System.Drawing.Point(0, 0);
            this.groupBoxOperatorReviewer.Name = "groupBoxOperatorReviewer";
            this.groupBoxOperatorReviewer.Size = new System.Drawing.Size(187, 117);
            this.groupBoxOperatorReviewer.TabIndex = 6;
            this.groupBoxOperatorReviewer.TabStop = false;
            // 
            // butSaveNames
            // 
            this.butSaveNames.Location = new System.Drawing.Point(16, 81);
            this.butSaveNames.Name = "butSaveNames";
            this.butSaveNames.Size = new System.Drawing.Size(71, 28);
            this.butSaveNames.TabIndex = 4;
            this.butSaveNames.Text = "Save";
            this.butSaveNames.UseVisualStyleBackColor = true;
            this.butSaveNames.Click += new System.EventHandler(this.butSaveNames_Click);
            // 
            // txtReviewer
            // 
            this.txtReviewer.Location = new System.Drawing.Point(74, 55);
            this.txtReviewer.Name = "txtReviewer";
            this.txtReviewer.Size = new System.Drawing.Size(106, 20);
            this.txtReviewer.TabIndex = 3;
            this.txtReviewer.TextChanged += new System.EventHandler(this.txtReviewer_TextChanged);
            // 
            // labOperator
            // 
            this.labOperator.AutoSize = true;
            this.labOperator.Location = new System.Drawing.Point(13, 21);
            this.labOperator.Name = "labOperator";
            this.labOperator.Size = new System.Drawing.Size(51, 13);
            this.labOperator.TabIndex = 0;
            this.labOperator.Text = "Operator:";
            // 
            // txtOperator
            // 
            this.txtOperator.Location = new System.Drawing.Point(74, 21);
            this.txtOperator.Name = "txtOperator";
            this.txtOperator.Size = new System.Drawing.Size(106, 20);
            this.txtOperator.TabIndex = 2;
            this.txtOperator.TextChanged += new System.EventHandler(this.txtOperator_TextChanged);
            // 
            // labReviewer
            // 
            this.labReviewer.AutoSize = true;
            this.labReviewer.Location = new System.Drawing.Point(13, 55);
            this.labReviewer.Name = "labReviewer";
            this.labReviewer.Size = new System.Drawing.Size(55, 13);
            this.labReviewer.TabIndex = 1;
            this.labReviewer.Text = "Reviewer:";
            // 
            // textBoxBirdTagStat
            // 
            this.textBoxBirdTagStat.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxBirdTagStat.Location = new System.Drawing.Point(3, 319);
            this.textBoxBirdTagStat.Multiline = true;
            this.textBoxBirdTagStat.Name = "textBoxBirdTagStat";
            this.textBoxBirdTagStat.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxBirdTagStat.Size = new System.Drawing.Size(193, 88);
            this.textBoxBirdTagStat.TabIndex = 0;
            // 
            // textBoxWaveFileInfo
            // 
            this.textBoxWaveFileInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBoxWaveFileInfo.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxWaveFileInfo.Location = new System.Drawing.Point(3, 413);
            this.textBoxWaveFileInfo.Multiline = true;
            this.textBoxWaveFileInfo.Name = "textBoxWaveFileInfo";
            this.textBoxWaveFileInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxWaveFileInfo.Size = new System.Drawing.Size(193, 131);
            this.textBoxWaveFileInfo.TabIndex = 4;
            this.textBoxWaveFileInfo.TabStop = false;
            // 
            // tableLayoutPanelSpectrum
            // 
            this.tableLayoutPanelSpectrum.AutoSize = true;
            this.tableLayoutPanelSpectrum.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanelSpectrum.ColumnCount = 2;
            this.tableLayoutPanelSpectrum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelSpectrum.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelSpectrum.Controls.Add(this.freqScaleViewBar, 0, 1);
            this.tableLayoutPanelSpectrum.Controls.Add(this.wPanelControlSpectrumView, 1, 1);
            this.tableLayoutPanelSpectrum.Controls.Add(this.fastNavBar, 1, 0);
            this.tableLayoutPanelSpectrum.Controls.Add(this.panelStuff, 0, 0);
            this.tableLayoutPanelSpectrum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSpectrum.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelSpectrum.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelSpectrum.Name = "tableLayoutPanelSpectrum";
            this.tableLayoutPanelSpectrum.RowCount = 2;
            this.tableLayoutPanelSpectrum.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanelSpectrum.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSpectrum.Size = new System.Drawing.Size(787, 545);
            this.tableLayoutPanelSpectrum.TabIndex = 1;
            // 
            // freqScaleViewBar
            // 
            this.freqScaleViewBar.AutoSize = true;
            this.freqScaleViewBar.BackColor = System.Drawing.Color.Moccasin;
            this.freqScaleViewBar.BottomMargin = 40;
            this.freqScaleViewBar.CurrentBin = 0;
            this.freqScaleViewBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.freqScaleViewBar.ForeColor = System.Drawing.Color.DarkGreen;
            this.freqScaleViewBar.HzPerBin = 0D;
            this.freqScaleViewBar.Location = new System.Drawing.Point(0, 40);
            this.freqScaleViewBar.Margin = new System.Windows.Forms.Padding(0);
            this.freqScaleViewBar.Name = "freqScaleViewBar";
            this.freqScaleViewBar.ScaleHeight = 512;
            this.freqScaleViewBar.Size = new System.Drawing.Size(20, 505);
            this.freqScaleViewBar.TabIndex = 2;
            this.freqScaleViewBar.TopMargin = 20;
            this.freqScaleViewBar.TotalBins = 1;
            // 
            // wPanelControlSpectrumView
            // 
            this.wPanelControlSpectrumView.AutoScroll = true;
            this.wPanelControlSpectrumView.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.wPanelControlSpectrumView.Controls.Add(this.vsView);
            this.wPanelControlSpectrumView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wPanelControlSpectrumView.Location = new System.Drawing.Point(20, 40);
            this.wPanelControlSpectrumView.Margin = new System.Windows.Forms.Padding(0);
            this.wPanelControlSpectrumView.Name = "wPanelControlSpectrumView";
            this.wPanelControlSpectrumView.Size = new System.Drawing.Size(767, 505);
            this.wPanelControlSpectrumView.TabIndex = 0;
            // 
            // vsView
            // 
            this.vsView.AutoScroll = true;
            this.vsView.AutoSize = true;
            this.vsView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vsView.FFTColor = VisualSpectrumView.FFTColorScheme.Mono;
            this.vsView.Location = new System.Drawing.Point(0, 0);
            this.vsView.Margin = new System.Windows.Forms.Padding(0);
            this.vsView.Name = "vsView";
            this.vsView.PixelsPerChunk = 1;
            this.vsView.PosMarkSecond = 0D;
            this.vsView.Size = new System.Drawing.Size(404, 305);
            this.vsView.Species = null;
            this.vsView.StartChunkId = 0;
            this.vsView.TabIndex = 0;
            this.vsView.TagLocked = false;
            this.vsView.WaveFile = null;
            this.vsView.WaveLibMode = false;
            // 
            // fastNavBar
            // 
            this.fastNavBar.AutoSize = true;
            this.fastNavBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.fastNavBar.BackColor = System.Drawing.Color.LightSteelBlue;
            this.fastNavBar.CurrentChunk = 0;
            this.fastNavBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fastNavBar.ForeColor = System.Drawing.SystemColors.Control;
            this.fastNavBar.Location = new System.Drawing.Point(20, 0);
            this.fastNavBar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.fastNavBar.Name = "fastNavBar";
            this.fastNavBar.Size = new System.Drawing.Size(767, 39);
            this.fastNavBar.TabIndex = 3;
            this.fastNavBar.TabStop = false;
            // 
            // panelStuff
            // 
            this.panelStuff.BackColor = System.Drawing.Color.Moccasin;
            this.panelStuff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelStuff.Location = new System.Drawing.Point(0, 0);
            this.panelStuff.Margin = new System.Windows.Forms.Padding(0);
            this.panelStuff.Name = "panelStuff";
            this.panelStuff.Size = new System.Drawing.Size(20, 40);
            this.panelStuff.TabIndex = 4;
            // 
            // timerUpdate
            // 
            this.timerUpdate.Tick += new System.EventHandler(this.timerUpdate_Tick);
            // 
            // timerPlayCmd
            // 
            this.timerPlayCmd.Interval = 300;
            this.timerPlayCmd.Tick += new System.EventHandler(this.timerPlayCmd_Tick);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(993, 615);
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.menuStripMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "FormMain";
            this.Text = "Spectrum";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.splitContainerTopSpectrumView.Panel1.ResumeLayout(false);
            this.splitContainerTopSpectrumView.Panel1.PerformLayout();
            this.splitContainerTopSpectrumView.Panel2.ResumeLayout(false);
            this.splitContainerTopSpectrumView.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerTopSpectrumView)).EndInit();
            this.splitContainerTopSpectrumView.ResumeLayout(false);
            this.flowLayoutPanelMisc.ResumeLayout(false);
            this.flowLayoutPanelMisc.PerformLayout();
            this.panelImageAdjustment.ResumeLayout(false);
            this.groupBoxImageAdjustment.ResumeLayout(false);
            this.groupBoxImageAdjustment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarDown)).EndInit();
            this.panelOperatorReviewer.ResumeLayout(false);
            this.groupBoxOperatorReviewer.ResumeLayout(false);
            this.groupBoxOperatorReviewer.PerformLayout();
            this.tableLayoutPanelSpectrum.ResumeLayout(false);
            this.tableLayoutPanelSpectrum.PerformLayout();
            this.wPanelControlSpectrumView.ResumeLayout(false);
            this.wPanelControlSpectrumView.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparatorTags;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem birdDatabaseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripButton toolStripButtonSave;
        private System.Windows.Forms.ToolStripButton toolStripButtonPlay;
        private System.Windows.Forms.ToolStripButton toolStripButtonPause;
        private System.Windows.Forms.ToolStripButton toolStripButtonStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBarAnalyse;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.ToolStripLabel toolStripLabelPlayInfo;
        private System.Windows.Forms.Timer timerUpdate;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelCurrentMousePos;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomOut;
        private System.Windows.Forms.ToolStripButton toolStripButtonZoomIn;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButtonAutoScroll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButtonReload;
        private System.Windows.Forms.Timer timerPlayCmd;
        private System.Windows.Forms.ToolStripButton toolStripButtonFFT;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonFftSample;
        private System.Windows.Forms.ToolStripMenuItem fFT1024ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fFT512ToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonWorkStatus;
        private System.Windows.Forms.ToolStripMenuItem startWorkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem finishWorkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lockWorkToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonNextRecord;
        private WPanel.WPanelControl wPanelControlSpectrumView;
        private VisualSpectrumView.VisualSpectrumView vsView;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem monoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem colorToolStripMenuItem;
        private System.Windows.Forms.TextBox textBoxWaveFileInfo;
        private System.Windows.Forms.Panel panelOperatorReviewer;
        private System.Windows.Forms.TextBox textBoxBirdTagStat;
        private System.Windows.Forms.Button butSaveNames;
        private System.Windows.Forms.TextBox txtReviewer;
        private System.Windows.Forms.TextBox txtOperator;
        private System.Windows.Forms.Label labReviewer;
        private System.Windows.Forms.Label labOperator;
        private System.Windows.Forms.SplitContainer splitContainerTopSpectrumView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSpectrum;
        private FrequencyScaleView.FreqScaleView freqScaleViewBar;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelMisc;
        private System.Windows.Forms.GroupBox groupBoxImageAdjustment;
        private System.Windows.Forms.CheckBox chkBoxEnableImageAdj;
        private System.Windows.Forms.TrackBar trackBarDown;
        private System.Windows.Forms.Label labDownThd;
        private System.Windows.Forms.Label labUpThd;
        private System.Windows.Forms.TrackBar trackBarUp;
        private System.Windows.Forms.Button butResetImageThd;
        private FastNavView.FastNavView fastNavBar;
        private System.Windows.Forms.Panel panelStuff;
        private System.Windows.Forms.GroupBox groupBoxOperatorReviewer;
        private System.Windows.Forms.Panel panelImageAdjustment;
    }
}
