namespace IP_ST2015_Setting_Software
{
    partial class PlayFileListCtrl
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.grpPlayList = new System.Windows.Forms.GroupBox();
            this.lstPlayFiles = new System.Windows.Forms.ListBox();
            this.lblListName = new System.Windows.Forms.Label();
            this.grpPlayList.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPlayList
            // 
            this.grpPlayList.Controls.Add(this.lstPlayFiles);
            this.grpPlayList.Controls.Add(this.lblListName);
            this.grpPlayList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpPlayList.Location = new System.Drawing.Point(0, 0);
            this.grpPlayList.Name = "grpPlayList";
            this.grpPlayList.Size = new System.Drawing.Size(205, 377);
            this.grpPlayList.TabIndex = 0;
            this.grpPlayList.TabStop = false;
            this.grpPlayList.Text = "Play list";
            // 
            // lstPlayFiles
            // 
            this.lstPlayFiles.FormattingEnabled = true;
            this.lstPlayFiles.ItemHeight = 12;
            this.lstPlayFiles.Location = new System.Drawing.Point(6, 42);
            this.lstPlayFiles.Name = "lstPlayFiles";
            this.lstPlayFiles.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstPlayFiles.Size = new System.Drawing.Size(193, 328);
            this.lstPlayFiles.TabIndex = 1;
            // 
            // lblListName
            // 
            this.lblListName.AutoEllipsis = true;
            this.lblListName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblListName.Location = new System.Drawing.Point(6, 17);
            this.lblListName.Name = "lblListName";
            this.lblListName.Size = new System.Drawing.Size(193, 20);
            this.lblListName.TabIndex = 0;
            this.lblListName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PlayFileListCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpPlayList);
            this.Name = "PlayFileListCtrl";
            this.Size = new System.Drawing.Size(205, 377);
            this.grpPlayList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpPlayList;
        private System.Windows.Forms.ListBox lstPlayFiles;
        private System.Windows.Forms.Label lblListName;
    }
}
