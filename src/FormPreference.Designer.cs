namespace birdcall
{
    partial class FormPreference
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabPageCache = new System.Windows.Forms.TabPage();
            this.gbCacheSize = new System.Windows.Forms.GroupBox();
            this.labCacheMax = new System.Windows.Forms.Label();
            this.labCacheMin = new System.Windows.Forms.Label();
            this.labCacheSize = new System.Windows.Forms.Label();
            this.tbCacheSize = new System.Windows.Forms.TrackBar();
            this.gbCachePath = new System.Windows.Forms.GroupBox();
            this.butBrowseCachePath = new System.Windows.Forms.Button();
            this.txtCustomizeCachePath = new System.Windows.Forms.TextBox();
            this.rbCustomizeCachePath = new System.Windows.Forms.RadioButton();
            this.labDefaultCachePath = new System.Windows.Forms.Label();
            this.rbDefaultCachePath = new System.Windows.Forms.RadioButton();
            this.tabPageUser = new System.Windows.Forms.TabPage();
            this.gbReviewer = new System.Windows.Forms.GroupBox();
            this.rbReviewerOverwrite = new System.Windows.Forms.RadioButton();
            this.rbReviewerDefault = new System.Windows.Forms.RadioButton();
            this.rbReviewerNone = new System.Windows.Forms.RadioButton();
            this.gbOperator = new System.Windows.Forms.GroupBox();
            this.rbOperatorOverwrite = new System.Windows.Forms.RadioButton();
            this.rbOperatorDefault = new System.Windows.Forms.RadioButton();
            this.rbOperatorNone = new System.Windows.Forms.RadioButton();
            this.txtCurrentUser = new System.Windows.Forms.TextBox();
            this.labCurrentUser = new System.Windows.Forms.Label();
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.toolTipCacheSize = new System.Windows.Forms.ToolTip(this.components);
            this.folderBrowserCachePath = new System.Windows.Forms.FolderBrowserDialog();
            this.tabPageLogs = new System.Windows.Forms.TabPage();
            this.labLogFiles = new System.Windows.Forms.Label();
            this.listBoxLogFiles = new System.Windows.Forms.ListBox();
            this.butOpenLogFileFolder = new System.Windows.Forms.Button();
            this.butClearLogFiles = new System.Windows.Forms.Button();
            this.tabMain.SuspendLayout();
            this.tabPageCache.SuspendLayout();
            this.gbCacheSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCacheSize)).BeginInit();
            this.gbCachePath.SuspendLayout();
            this.tabPageUser.SuspendLayout();
            this.gbReviewer.SuspendLayout();
            this.gbOperator.SuspendLayout();
            this.tabPageLogs.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabPageCache);
            this.tabMain.Controls.Add(this.tabPageUser);
            this.tabMain.Controls.Add(this.tabPageLogs);
            this.tabMain.Location = new System.Drawing.Point(12, 12);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(632, 430);
            this.tabMain.TabIndex = 1;
            // 
            // tabPageCache
            // 
            this.tabPageCache.BackColor = System.Drawing.Color.Transparent;
            this.tabPageCache.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPageCache.Controls.Add(this.gbCacheSize);
            this.tabPageCache.Controls.Add(this.gbCachePath);
            this.tabPageCache.Location = new System.Drawing.Point(4, 22);
            this.tabPageCache.Name = "tabPageCache";
            this.tabPageCache.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCache.Size = new System.Drawing.Size(624, 404);
            this.tabPageCache.TabIndex = 0;
            this.tabPageCache.Text = "Cache";
            // 
            // gbCacheSize
            // 
            this.gbCacheSize.Controls.Add(this.labCacheMax);
            this.gbCacheSize.Controls.Add(this.labCacheMin);
            this.gbCacheSize.Controls.Add(this.labCacheSize);
            this.gbCacheSize.Controls.Add(this.tbCacheSize);
            this.gbCacheSize.Location = new System.Drawing.Point(6, 130);
            this.gbCacheSize.Name = "gbCacheSize";
            this.gbCacheSize.Size = new System.Drawing.Size(611, 124);
            this.gbCacheSize.TabIndex = 2;
            this.gbCacheSize.TabStop = false;
            this.gbCacheSize.Text = "Storage space used by cache (MB)";
            // 
            // labCacheMax
            // 
            this.labCacheMax.AutoSize = true;
            this.labCacheMax.Location = new System.Drawing.Point(565, 20);
            this.labCacheMax.Name = "labCacheMax";
            this.labCacheMax.Size = new System.Drawing.Size(31, 13);
            this.labCacheMax.TabIndex = 3;
            this.labCacheMax.Text = "8000";
            // 
            // labCacheMin
            // 
            this.labCacheMin.AutoSize = true;
            this.labCacheMin.Location = new System.Drawing.Point(23, 20);
            this.labCacheMin.Name = "labCacheMin";
            this.labCacheMin.Size = new System.Drawing.Size(13, 13);
            this.labCacheMin.TabIndex = 2;
            this.labCacheMin.Text = "0";
            // 
            // labCacheSize
            // 
            this.labCacheSize.AutoSize = true;
            this.labCacheSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labCacheSize.ForeColor = System.Drawing.Color.DarkGreen;
            this.labCacheSize.Location = new System.Drawing.Point(220, 84);
            this.labCacheSize.Name = "labCacheSize";
            this.labCacheSize.Size = new System.Drawing.Size(118, 18);
            this.labCacheSize.TabIndex = 1;
            this.labCacheSize.Text = "Cache: 1024 MB";
            this.labCacheSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbCacheSize
            // 
            this.tbCacheSize.Location = new System.Drawing.Point(16, 36);
            this.tbCacheSize.Maximum = 100;
            this.tbCacheSize.Name = "tbCacheSize";
            this.tbCacheSize.Size = new System.Drawing.Size(571, 45);
            this.tbCacheSize.TabIndex = 0;
            this.tbCacheSize.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.tbCacheSize.Value = 99;
            this.tbCacheSize.Scroll += new System.EventHandler(this.tbCacheSize_Scroll);
            // 
            // gbCachePath
            // 
            this.gbCachePath.Controls.Add(this.butBrowseCachePath);
            this.gbCachePath.Controls.Add(this.txtCustomizeCachePath);
            this.gbCachePath.Controls.Add(this.rbCustomizeCachePath);
            this.gbCachePath.Controls.Add(this.labDefaultCachePath);
            this.gbCachePath.Controls.Add(this.rbDefaultCachePath);
            this.gbCachePath.Location = new System.Drawing.Point(6, 19);
            this.gbCachePath.Name = "gbCachePath";
            this.gbCachePath.Size = new System.Drawing.Size(612, 98);
            this.gbCachePath.TabIndex = 1;
            this.gbCachePath.TabStop = false;
            this.gbCachePath.Text = "Cache storage path";
            // 
            // butBrowseCachePath
            // 
            this.butBrowseCachePath.Location = new System.Drawing.Point(538, 50);
            this.butBrowseCachePath.Name = "butBrowseCachePath";
            this.butBrowseCachePath.Size = new System.Drawing.Size(68, 30);
            this.butBrowseCachePath.TabIndex = 4;
            this.butBrowseCachePath.Text = "Browse";
            this.butBrowseCachePath.UseVisualStyleBackColor = true;
            this.butBrowseCachePath.Click += new System.EventHandler(this.butBrowseCachePath_Click);
            // 
            // txtCustomizeCachePath
            // 
            this.txtCustomizeCachePath.Location = new System.Drawing.Point(97, 56);
            this.txtCustomizeCachePath.Name = "txtCustomizeCachePath";
            this.txtCustomizeCachePath.Size = new System.Drawing.Size(427, 20);
            this.txtCustomizeCachePath.TabIndex = 3;
            // 
            // rbCustomizeCachePath
            // 
            this.rbCustomizeCachePath.AutoSize = true;
            this.rbCustomizeCachePath.Location = new System.Drawing.Point(16, 56);
            this.rbCustomizeCachePath.Name = "rbCustomizeCachePath";
            this.rbCustomizeCachePath.Size = new System.Drawing.Size(76, 17);
            this.rbCustomizeCachePath.TabIndex = 2;
            this.rbCustomizeCachePath.TabStop = true;
            this.rbCustomizeCachePath.Text = "Customize:";
            this.rbCustomizeCachePath.UseVisualStyleBackColor = true;
            this.rbCustomizeCachePath.CheckedChanged += new System.EventHandler(this.rbCustomizeCachePath_CheckedChanged);
            // 
            // labDefaultCachePath
            // 
            this.labDefaultCachePath.AutoSize = true;
            this.labDefaultCachePath.ForeColor = System.Drawing.Color.DarkGreen;
            this.labDefaultCachePath.Location = new System.Drawing.Point(84, 30);
            this.labDefaultCachePath.Name = "labDefaultCachePath";
            this.labDefaultCachePath.Size = new System.Drawing.Size(58, 13);
            this.labDefaultCachePath.TabIndex = 1;
            this.labDefaultCachePath.Text = "C:\\User\\...";
            // 
            // rbDefaultCachePath
            // 
            this.rbDefaultCachePath.AutoSize = true;
            this.rbDefaultCachePath.Location = new System.Drawing.Point(16, 28);
            this.rbDefaultCachePath.Name = "rbDefaultCachePath";
            this.rbDefaultCachePath.Size = new System.Drawing.Size(62, 17);
            this.rbDefaultCachePath.TabIndex = 0;
            this.rbDefaultCachePath.TabStop = true;
            this.rbDefaultCachePath.Text = "Default:";
            this.rbDefaultCachePath.UseVisualStyleBackColor = true;
            this.rbDefaultCachePath.CheckedChanged += new System.EventHandler(this.rbDefaultCachePath_CheckedChanged);
            // 
            // tabPageUser
            // 
            this.tabPageUser.BackColor = System.Drawing.Color.Transparent;
            this.tabPageUser.Controls.Add(this.gbReviewer);
            this.tabPageUser.Controls.Add(this.gbOperator);
            this.tabPageUser.Controls.Add(this.txtCurrentUser);
            this.tabPageUser.Controls.Add(this.labCurrentUser);
            this.tabPageUser.Location = new System.Drawing.Point(4, 22);
            this.tabPageUser.Name = "tabPageUser";
            this.tabPageUser.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUser.Size = new System.Drawing.Size(624, 404);
            this.tabPageUser.TabIndex = 1;
            this.tabPageUser.Text = "User";
            // 
            // gbReviewer
            // 
            this.gbReviewer.Controls.Add(this.rbReviewerOverwrite);
            this.gbReviewer.Controls.Add(this.rbReviewerDefault);
            this.gbReviewer.Controls.Add(this.rbReviewerNone);
            this.gbReviewer.Location = new System.Drawing.Point(290, 94);
            this.gbReviewer.Name = "gbReviewer";
            this.gbReviewer.Size = new System.Drawing.Size(209, 130);
            this.gbReviewer.TabIndex = 5;
            this.gbReviewer.TabStop = false;
            this.gbReviewer.Text = "Set Reviewer";
            // 
            // rbReviewerOverwrite
            // 
            this.rbReviewerOverwrite.AutoSize = true;
            this.rbReviewerOverwrite.Location = new System.Drawing.Point(19, 79);
            this.rbReviewerOverwrite.Name = "rbReviewerOverwrite";
            this.rbReviewerOverwrite.Size = new System.Drawing.Size(70, 17);
            this.rbReviewerOverwrite.TabIndex = 2;
            this.rbReviewerOverwrite.TabStop = true;
            this.rbReviewerOverwrite.Tag = "2";
            this.rbReviewerOverwrite.Text = "Overwrite";
            this.rbReviewerOverwrite.UseVisualStyleBackColor = true;
            // 
            // rbReviewerDefault
            // 
            this.rbReviewerDefault.AutoSize = true;
            this.rbReviewerDefault.Location = new System.Drawing.Point(19, 56);
            this.rbReviewerDefault.Name = "rbReviewerDefault";
            this.rbReviewerDefault.Size = new System.Drawing.Size(59, 17);
            this.rbReviewerDefault.TabIndex = 1;
            this.rbReviewerDefault.TabStop = true;
            this.rbReviewerDefault.Tag = "1";
            this.rbReviewerDefault.Text = "Default";
            this.rbReviewerDefault.UseVisualStyleBackColor = true;
            // 
            // rbReviewerNone
            // 
            this.rbReviewerNone.AutoSize = true;
            this.rbReviewerNone.Location = new System.Drawing.Point(19, 33);
            this.rbReviewerNone.Name = "rbReviewerNone";
            this.rbReviewerNone.Size = new System.Drawing.Size(51, 17);
            this.rbReviewerNone.TabIndex = 0;
            this.rbReviewerNone.TabStop = true;
            this.rbReviewerNone.Tag = "0";
            this.rbReviewerNone.Text = "None";
            this.rbReviewerNone.UseVisualStyleBackColor = true;
            // 
            // gbOperator
            // 
            this.gbOperator.Controls.Add(this.rbOperatorOverwrite);
            this.gbOperator.Controls.Add(this.rbOperatorDefault);
            this.gbOperator.Controls.Add(this.rbOperatorNone);
            this.gbOperator.Location = new System.Drawing.Point(52, 94);
            this.gbOperator.Name = "gbOperator";
            this.gbOperator.Size = new System.Drawing.Size(209, 130);
            this.gbOperator.TabIndex = 4;
            this.gbOperator.TabStop = false;
            this.gbOperator.Text = "Set Operator";
            // 
            // rbOperatorOverwrite
            // 
            this.rbOperatorOverwrite.AutoSize = true;
            this.rbOperatorOverwrite.Location = new System.Drawing.Point(19, 79);
            this.rbOperatorOverwrite.Name = "rbOperatorOverwrite";
            this.rbOperatorOverwrite.Size = new System.Drawing.Size(70, 17);
            this.rbOperatorOverwrite.TabIndex = 2;
            this.rbOperatorOverwrite.TabStop = true;
            this.rbOperatorOverwrite.Tag = "2";
            this.rbOperatorOverwrite.Text = "Overwrite";
            this.rbOperatorOverwrite.UseVisualStyleBackColor = true;
            // 
            // rbOperatorDefault
            // 
            this.rbOperatorDefault.AutoSize = true;
            this.rbOperatorDefault.Location = new System.Drawing.Point(19, 56);
            this.rbOperatorDefault.Name = "rbOperatorDefault";
            this.rbOperatorDefault.Size = new System.Drawing.Size(59, 17);
            this.rbOperatorDefault.TabIndex = 1;
            this.rbOperatorDefault.TabStop = true;
            this.rbOperatorDefault.Tag = "1";
            this.rbOperatorDefault.Text = "Default";
            this.rbOperatorDefault.UseVisualStyleBackColor = true;
            // 
            // rbOperatorNone
            // 
            this.rbOperatorNone.AutoSize = true;
            this.rbOperatorNone.Location = new System.Drawing.Point(19, 33);
            this.rbOperatorNone.Name = "rbOperatorNone";
            this.rbOperatorNone.Size = new System.Drawing.Size(51, 17);
            this.rbOperatorNone.TabIndex = 0;
            this.rbOperatorNone.TabStop = true;
            this.rbOperatorNone.Tag = "0";
            this.rbOperatorNone.Text = "None";
            this.rbOperatorNone.UseVisualStyleBackColor = true;
            // 
            // txtCurrentUser
            // 
            this.txtCurrentUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCurrentUser.Location = new System.Drawing.Point(150, 39);
            this.txtCurrentUser.Name = "txtCurrentUser";
            this.txtCurrentUser.Size = new System.Drawing.Size(226, 22);
            this.txtCurrentUser.TabIndex = 1;
            // 
            // labCurrentUser
            // 
            this.labCurrentUser.AutoSize = true;
            this.labCurrentUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labCurrentUser.Location = new System.Drawing.Point(49, 43);
            this.labCurrentUser.Name = "labCurrentUser";
            this.labCurrentUser.Size = new System.Drawing.Size(80, 16);
            this.labCurrentUser.TabIndex = 0;
            this.labCurrentUser.Text = "User Name:";
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(416, 449);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(99, 31);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Location = new System.Drawing.Point(543, 449);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(99, 31);
            this.butOk.TabIndex = 3;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // tabPageLogs
            // 
            this.tabPageLogs.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageLogs.Controls.Add(this.butClearLogFiles);
            this.tabPageLogs.Controls.Add(this.butOpenLogFileFolder);
            this.tabPageLogs.Controls.Add(this.listBoxLogFiles);
            this.tabPageLogs.Controls.Add(this.labLogFiles);
            this.tabPageLogs.Location = new System.Drawing.Point(4, 22);
            this.tabPageLogs.Name = "tabPageLogs";
            this.tabPageLogs.Size = new System.Drawing.Size(624, 404);
            this.tabPageLogs.TabIndex = 2;
            this.tabPageLogs.Text = "Logs";
            // 
            // labLogFiles
            // 
            this.labLogFiles.AutoSize = true;
            this.labLogFiles.Location = new System.Drawing.Point(32, 24);
            this.labLogFiles.Name = "labLogFiles";
            this.labLogFiles.Size = new System.Drawing.Size(52, 13);
            this.labLogFiles.TabIndex = 0;
            this.labLogFiles.Text = "Log Files:";
            // 
            // listBoxLogFiles
            // 
            this.listBoxLogFiles.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxLogFiles.FormattingEnabled = true;
            this.listBoxLogFiles.ItemHeight = 16;
            this.listBoxLogFiles.Location = new System.Drawing.Point(35, 40);
            this.listBoxLogFiles.Name = "listBoxLogFiles";
            this.listBoxLogFiles.Size = new System.Drawing.Size(249, 324);
            this.listBoxLogFiles.TabIndex = 1;
            // 
            // butOpenLogFileFolder
            // 
            this.butOpenLogFileFolder.Location = new System.Drawing.Point(316, 40);
            this.butOpenLogFileFolder.Name = "butOpenLogFileFolder";
            this.butOpenLogFileFolder.Size = new System.Drawing.Size(149, 32);
            this.butOpenLogFileFolder.TabIndex = 2;
            this.butOpenLogFileFolder.Text = "Go to log file folder";
            this.butOpenLogFileFolder.UseVisualStyleBackColor = true;
            this.butOpenLogFileFolder.Click += new System.EventHandler(this.butOpenLogFileFolder_Click);
            // 
            // butClearLogFiles
            // 
            this.butClearLogFiles.Location = new System.Drawing.Point(316, 89);
            this.butClearLogFiles.Name = "butClearLogFiles";
            this.butClearLogFiles.Size = new System.Drawing.Size(149, 32);
            this.butClearLogFiles.TabIndex = 3;
            this.butClearLogFiles.Text = "Clear All Log Files";
            this.butClearLogFiles.UseVisualStyleBackColor = true;
            this.butClearLogFiles.Click += new System.EventHandler(this.butClearLogFiles_Click);
            // 
            // FormPreference
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(654, 491);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.tabMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormPreference";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preference";
            this.tabMain.ResumeLayout(false);
            this.tabPageCache.ResumeLayout(false);
            this.gbCacheSize.ResumeLayout(false);
            this.gbCacheSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCacheSize)).EndInit();
            this.gbCachePath.ResumeLayout(false);
            this.gbCachePath.PerformLayout();
            this.tabPageUser.ResumeLayout(false);
            this.tabPageUser.PerformLayout();
            this.gbReviewer.ResumeLayout(false);
            this.gbReviewer.PerformLayout();
            this.gbOperator.ResumeLayout(false);
            this.gbOperator.PerformLayout();
            this.tabPageLogs.ResumeLayout(false);
            this.tabPageLogs.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabPageCache;
        private System.Windows.Forms.TabPage tabPageUser;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.GroupBox gbCachePath;
        private System.Windows.Forms.RadioButton rbDefaultCachePath;
        private System.Windows.Forms.RadioButton rbCustomizeCachePath;
        private System.Windows.Forms.Label labDefaultCachePath;
        private System.Windows.Forms.Button butBrowseCachePath;
        private System.Windows.Forms.TextBox txtCustomizeCachePath;
        private System.Windows.Forms.GroupBox gbCacheSize;
        private System.Windows.Forms.TrackBar tbCacheSize;
        private System.Windows.Forms.ToolTip toolTipCacheSize;
        private System.Windows.Forms.Label labCacheSize;
        private System.Windows.Forms.Label labCacheMax;
        private System.Windows.Forms.Label labCacheMin;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserCachePath;
        private System.Windows.Forms.TextBox txtCurrentUser;
        private System.Windows.Forms.Label labCurrentUser;
        private System.Windows.Forms.GroupBox gbReviewer;
        private System.Windows.Forms.RadioButton rbReviewerOverwrite;
        private System.Windows.Forms.RadioButton rbReviewerDefault;
        private System.Windows.Forms.RadioButton rbReviewerNone;
        private System.Windows.Forms.GroupBox gbOperator;
        private System.Windows.Forms.RadioButton rbOperatorOverwrite;
        private System.Windows.Forms.RadioButton rbOperatorDefault;
        private System.Windows.Forms.RadioButton rbOperatorNone;
        private System.Windows.Forms.TabPage tabPageLogs;
        private System.Windows.Forms.Button butClearLogFiles;
        private System.Windows.Forms.Button butOpenLogFileFolder;
        private System.Windows.Forms.ListBox listBoxLogFiles;
        private System.Windows.Forms.Label labLogFiles;
    }
}
