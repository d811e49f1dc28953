namespace birdcall
{
    partial class FormSaveReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbSelectPath = new System.Windows.Forms.GroupBox();
            this.labDefaultFileName = new System.Windows.Forms.Label();
            this.tbUserInput = new System.Windows.Forms.TextBox();
            this.butBrowse = new System.Windows.Forms.Button();
            this.rbUserInputPath = new System.Windows.Forms.RadioButton();
            this.rbDefaultSavePath = new System.Windows.Forms.RadioButton();
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            this.gbSelectPath.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSelectPath
            // 
            this.gbSelectPath.Controls.Add(this.labDefaultFileName);
            this.gbSelectPath.Controls.Add(this.tbUserInput);
            this.gbSelectPath.Controls.Add(this.butBrowse);
            this.gbSelectPath.Controls.Add(this.rbUserInputPath);
            this.gbSelectPath.Controls.Add(this.rbDefaultSavePath);
            this.gbSelectPath.Location = new System.Drawing.Point(12, 12);
            this.gbSelectPath.Name = "gbSelectPath";
            this.gbSelectPath.Size = new System.Drawing.Size(597, 115);
            this.gbSelectPath.TabIndex = 1;
            this.gbSelectPath.TabStop = false;
            this.gbSelectPath.Text = "  Save File To ";
            // 
            // labDefaultFileName
            // 
            this.labDefaultFileName.AutoSize = true;
            this.labDefaultFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labDefaultFileName.ForeColor = System.Drawing.Color.DarkGreen;
            this.labDefaultFileName.Location = new System.Drawing.Point(95, 31);
            this.labDefaultFileName.Name = "labDefaultFileName";
            this.labDefaultFileName.Size = new System.Drawing.Size(84, 13);
            this.labDefaultFileName.TabIndex = 4;
            this.labDefaultFileName.Text = "default file name";
            // 
            // tbUserInput
            // 
            this.tbUserInput.Enabled = false;
            this.tbUserInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbUserInput.Location = new System.Drawing.Point(98, 69);
            this.tbUserInput.Name = "tbUserInput";
            this.tbUserInput.Size = new System.Drawing.Size(407, 20);
            this.tbUserInput.TabIndex = 3;
            this.tbUserInput.TextChanged += new System.EventHandler(this.tbUserInput_TextChanged);
            // 
            // butBrowse
            // 
            this.butBrowse.Enabled = false;
            this.butBrowse.Location = new System.Drawing.Point(511, 65);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new System.Drawing.Size(80, 27);
            this.butBrowse.TabIndex = 2;
            this.butBrowse.Text = "Browse";
            this.butBrowse.UseVisualStyleBackColor = true;
            this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
            // 
            // rbUserInputPath
            // 
            this.rbUserInputPath.AutoSize = true;
            this.rbUserInputPath.Location = new System.Drawing.Point(16, 69);
            this.rbUserInputPath.Name = "rbUserInputPath";
            this.rbUserInputPath.Size = new System.Drawing.Size(76, 17);
            this.rbUserInputPath.TabIndex = 1;
            this.rbUserInputPath.Text = "Customize:";
            this.rbUserInputPath.UseVisualStyleBackColor = true;
            this.rbUserInputPath.CheckedChanged += new System.EventHandler(this.rbUserInputPath_CheckedChanged);
            // 
            // rbDefaultSavePath
            // 
            this.rbDefaultSavePath.AutoSize = true;
            this.rbDefaultSavePath.Checked = true;
            this.rbDefaultSavePath.Location = new System.Drawing.Point(16, 29);
            this.rbDefaultSavePath.Name = "rbDefaultSavePath";
            this.rbDefaultSavePath.Size = new System.Drawing.Size(62, 17);
            this.rbDefaultSavePath.TabIndex = 0;
            this.rbDefaultSavePath.TabStop = true;
            this.rbDefaultSavePath.Tag = "Default:";
            this.rbDefaultSavePath.Text = "Default:";
            this.rbDefaultSavePath.UseVisualStyleBackColor = true;
            this.rbDefaultSavePath.CheckedChanged += new System.EventHandler(this.rbDefaultSavePath_CheckedChanged);
            // 
            // butOk
            // 
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(523, 133);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(86, 32);
            this.butOk.TabIndex = 1;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(420, 133);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(86, 32);
            this.butCancel.TabIndex = 2;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // FormSaveReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(621, 174);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOk);
            this.Controls.Add(this.gbSelectPath);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormSaveReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save File";
            this.Load += new System.EventHandler(this.FormSaveReport_Load);
            this.gbSelectPath.ResumeLayout(false);
            this.gbSelectPath.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbSelectPath;
        private System.Windows.Forms.RadioButton rbUserInputPath;
        private System.Windows.Forms.RadioButton rbDefaultSavePath;
        private System.Windows.Forms.Label labDefaultFileName;
        private System.Windows.Forms.TextBox tbUserInput;
        private System.Windows.Forms.Button butBrowse;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.SaveFileDialog saveFileDlg;
    }
}
