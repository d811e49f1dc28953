namespace birdcall
{
    partial class FormExport
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExport));
            this.groupBoxSelectSpecies = new System.Windows.Forms.GroupBox();
            this.listBoxSrc = new System.Windows.Forms.ListBox();
            this.tbFilterSrc = new System.Windows.Forms.TextBox();
            this.labSearch = new System.Windows.Forms.Label();
            this.rbSelectRange = new System.Windows.Forms.RadioButton();
            this.rbSelectAll = new System.Windows.Forms.RadioButton();
            this.butExport = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.groupBoxSelectSpecies.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSelectSpecies
            // 
            this.groupBoxSelectSpecies.Controls.Add(this.listBoxSrc);
            this.groupBoxSelectSpecies.Controls.Add(this.tbFilterSrc);
            this.groupBoxSelectSpecies.Controls.Add(this.labSearch);
            this.groupBoxSelectSpecies.Controls.Add(this.rbSelectRange);
            this.groupBoxSelectSpecies.Controls.Add(this.rbSelectAll);
            this.groupBoxSelectSpecies.Location = new System.Drawing.Point(12, 12);
            this.groupBoxSelectSpecies.Name = "groupBoxSelectSpecies";
            this.groupBoxSelectSpecies.Size = new System.Drawing.Size(518, 297);
            this.groupBoxSelectSpecies.TabIndex = 0;
            this.groupBoxSelectSpecies.TabStop = false;
            this.groupBoxSelectSpecies.Text = "Select Species to Export";
            // 
            // listBoxSrc
            // 
            this.listBoxSrc.Enabled = false;
            this.listBoxSrc.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxSrc.FormattingEnabled = true;
            this.listBoxSrc.HorizontalScrollbar = true;
            this.listBoxSrc.ItemHeight = 14;
            this.listBoxSrc.Location = new System.Drawing.Point(70, 118);
            this.listBoxSrc.Name = "listBoxSrc";
            this.listBoxSrc.Size = new System.Drawing.Size(382, 158);
            this.listBoxSrc.TabIndex = 6;
            this.listBoxSrc.SelectedIndexChanged += new System.EventHandler(this.listBoxSrc_SelectedIndexChanged);
            // 
            // tbFilterSrc
            // 
            this.tbFilterSrc.Enabled = false;
            this.tbFilterSrc.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFilterSrc.Location = new System.Drawing.Point(109, 92);
            this.tbFilterSrc.Name = "tbFilterSrc";
            this.tbFilterSrc.Size = new System.Drawing.Size(343, 20);
            this.tbFilterSrc.TabIndex = 5;
            this.tbFilterSrc.TextChanged += new System.EventHandler(this.tbFilterSrc_TextChanged);
            // 
            // labSearch
            // 
            this.labSearch.AutoSize = true;
            this.labSearch.Location = new System.Drawing.Point(67, 95);
            this.labSearch.Name = "labSearch";
            this.labSearch.Size = new System.Drawing.Size(32, 13);
            this.labSearch.TabIndex = 4;
            this.labSearch.Text = "Filter:";
            // 
            // rbSelectRange
            // 
            this.rbSelectRange.AutoSize = true;
            this.rbSelectRange.Location = new System.Drawing.Point(37, 63);
            this.rbSelectRange.Name = "rbSelectRange";
            this.rbSelectRange.Size = new System.Drawing.Size(98, 17);
            this.rbSelectRange.TabIndex = 3;
            this.rbSelectRange.Text = "Select a specie";
            this.rbSelectRange.UseVisualStyleBackColor = true;
            this.rbSelectRange.CheckedChanged += new System.EventHandler(this.rbSelectRange_CheckedChanged);
            // 
            // rbSelectAll
            // 
            this.rbSelectAll.AutoSize = true;
            this.rbSelectAll.Checked = true;
            this.rbSelectAll.Location = new System.Drawing.Point(37, 31);
            this.rbSelectAll.Name = "rbSelectAll";
            this.rbSelectAll.Size = new System.Drawing.Size(77, 17);
            this.rbSelectAll.TabIndex = 2;
            this.rbSelectAll.TabStop = true;
            this.rbSelectAll.Text = "All Species";
            this.rbSelectAll.UseVisualStyleBackColor = true;
            this.rbSelectAll.CheckedChanged += new System.EventHandler(this.rbSelectAll_CheckedChanged);
            // 
            // butExport
            // 
            this.butExport.Image = global::birdcall.Properties.Resources.document_save_5;
            this.butExport.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butExport.Location = new System.Drawing.Point(403, 324);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(127, 33);
            this.butExport.TabIndex = 4;
            this.butExport.Text = "Export";
            this.butExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butExport.UseVisualStyleBackColor = true;
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Image = global::birdcall.Properties.Resources.edit_delete_6;
            this.butCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butCancel.Location = new System.Drawing.Point(257, 324);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(127, 33);
            this.butCancel.TabIndex = 5;
            this.butCancel.Text = "Cancel";
            this.butCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // FormExport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(542, 369);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butExport);
            this.Controls.Add(this.groupBoxSelectSpecies);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormExport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export";
            this.Load += new System.EventHandler(this.FormExport_Load);
            this.groupBoxSelectSpecies.ResumeLayout(false);
            this.groupBoxSelectSpecies.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxSelectSpecies;
        private System.Windows.Forms.RadioButton rbSelectRange;
        private System.Windows.Forms.RadioButton rbSelectAll;
        private System.Windows.Forms.ListBox listBoxSrc;
        private System.Windows.Forms.TextBox tbFilterSrc;
        private System.Windows.Forms.Label labSearch;
        private System.Windows.Forms.Button butExport;
        private System.Windows.Forms.Button butCancel;
    }
}
