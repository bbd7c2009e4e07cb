namespace IP_ST2015_Setting_Software
{
    partial class SCIPlayInternalSoundFileControl
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.rdoOneshot = new System.Windows.Forms.RadioButton();
            this.rdoActriviation = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboPagingtype = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboPagingNo = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkN8000 = new System.Windows.Forms.CheckBox();
            this.chkSpeaker = new System.Windows.Forms.CheckBox();
            this.rdoIP2 = new System.Windows.Forms.RadioButton();
            this.rdoIP1 = new System.Windows.Forms.RadioButton();
            this.chkIP200 = new System.Windows.Forms.CheckBox();
            this.cboRepeattimes = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rdoedge = new System.Windows.Forms.RadioButton();
            this.rdolevel = new System.Windows.Forms.RadioButton();
            this.chkSyncmode = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboPlaylist = new System.Windows.Forms.ComboBox();
            this.lblPlaylist = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdoRandom = new System.Windows.Forms.RadioButton();
            this.rdoOrder = new System.Windows.Forms.RadioButton();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // rdoOneshot
            // 
            this.rdoOneshot.AutoSize = true;
            this.rdoOneshot.Enabled = false;
            this.rdoOneshot.Location = new System.Drawing.Point(27, 40);
            this.rdoOneshot.Name = "rdoOneshot";
            this.rdoOneshot.Size = new System.Drawing.Size(101, 16);
            this.rdoOneshot.TabIndex = 15;
            this.rdoOneshot.TabStop = true;
            this.rdoOneshot.Text = "One-shot make";
            this.rdoOneshot.UseVisualStyleBackColor = true;
            this.rdoOneshot.Visible = false;
            // 
            // rdoActriviation
            // 
            this.rdoActriviation.AutoSize = true;
            this.rdoActriviation.Enabled = false;
            this.rdoActriviation.Location = new System.Drawing.Point(27, 20);
            this.rdoActriviation.Name = "rdoActriviation";
            this.rdoActriviation.Size = new System.Drawing.Size(167, 16);
            this.rdoActriviation.TabIndex = 14;
            this.rdoActriviation.TabStop = true;
            this.rdoActriviation.Text = "Make during actriviation";
            this.rdoActriviation.UseVisualStyleBackColor = true;
            this.rdoActriviation.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cboPagingtype);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.cboPagingNo);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.chkN8000);
            this.groupBox2.Controls.Add(this.chkSpeaker);
            this.groupBox2.Location = new System.Drawing.Point(3, 129);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(308, 97);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "MP3";
            // 
            // cboPagingtype
            // 
            this.cboPagingtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPagingtype.Enabled = false;
            this.cboPagingtype.FormattingEnabled = true;
            this.cboPagingtype.Items.AddRange(new object[] {
            "Zone paging",
            "Emergency paging"});
            this.cboPagingtype.Location = new System.Drawing.Point(163, 41);
            this.cboPagingtype.Name = "cboPagingtype";
            this.cboPagingtype.Size = new System.Drawing.Size(138, 20);
            this.cboPagingtype.TabIndex = 6;
            this.cboPagingtype.SelectedIndexChanged += new System.EventHandler(this.cboPagingtype_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(71, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "Paging type";
            // 
            // cboPagingNo
            // 
            this.cboPagingNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPagingNo.Enabled = false;
            this.cboPagingNo.FormattingEnabled = true;
            this.cboPagingNo.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.cboPagingNo.Location = new System.Drawing.Point(163, 67);
            this.cboPagingNo.Name = "cboPagingNo";
            this.cboPagingNo.Size = new System.Drawing.Size(138, 20);
            this.cboPagingNo.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(70, 71);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "Paging zone No.";
            // 
            // chkN8000
            // 
            this.chkN8000.AutoSize = true;
            this.chkN8000.Location = new System.Drawing.Point(9, 43);
            this.chkN8000.Name = "chkN8000";
            this.chkN8000.Size = new System.Drawing.Size(60, 16);
            this.chkN8000.TabIndex = 4;
            this.chkN8000.Text = "N-8000";
            this.chkN8000.UseVisualStyleBackColor = true;
            this.chkN8000.CheckedChanged += new System.EventHandler(this.chkN8000_CheckedChanged);
            // 
            // chkSpeaker
            // 
            this.chkSpeaker.AutoSize = true;
            this.chkSpeaker.Location = new System.Drawing.Point(9, 21);
            this.chkSpeaker.Name = "chkSpeaker";
            this.chkSpeaker.Size = new System.Drawing.Size(66, 16);
            this.chkSpeaker.TabIndex = 0;
            this.chkSpeaker.Text = "Speaker";
            this.chkSpeaker.UseVisualStyleBackColor = true;
            // 
            // rdoIP2
            // 
            this.rdoIP2.AutoSize = true;
            this.rdoIP2.Enabled = false;
            this.rdoIP2.Location = new System.Drawing.Point(282, 0);
            this.rdoIP2.Name = "rdoIP2";
            this.rdoIP2.Size = new System.Drawing.Size(29, 16);
            this.rdoIP2.TabIndex = 3;
            this.rdoIP2.TabStop = true;
            this.rdoIP2.Text = "2";
            this.rdoIP2.UseVisualStyleBackColor = true;
            this.rdoIP2.Visible = false;
            // 
            // rdoIP1
            // 
            this.rdoIP1.AutoSize = true;
            this.rdoIP1.Enabled = false;
            this.rdoIP1.Location = new System.Drawing.Point(282, 3);
            this.rdoIP1.Name = "rdoIP1";
            this.rdoIP1.Size = new System.Drawing.Size(29, 16);
            this.rdoIP1.TabIndex = 2;
            this.rdoIP1.TabStop = true;
            this.rdoIP1.Text = "1";
            this.rdoIP1.UseVisualStyleBackColor = true;
            this.rdoIP1.Visible = false;
            // 
            // chkIP200
            // 
            this.chkIP200.AutoSize = true;
            this.chkIP200.Enabled = false;
            this.chkIP200.Location = new System.Drawing.Point(242, 0);
            this.chkIP200.Name = "chkIP200";
            this.chkIP200.Size = new System.Drawing.Size(72, 16);
            this.chkIP200.TabIndex = 1;
            this.chkIP200.Text = "IP-200TP";
            this.chkIP200.UseVisualStyleBackColor = true;
            this.chkIP200.Visible = false;
            this.chkIP200.CheckedChanged += new System.EventHandler(this.chkIP200_CheckedChanged);
            // 
            // cboRepeattimes
            // 
            this.cboRepeattimes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRepeattimes.FormattingEnabled = true;
            this.cboRepeattimes.Items.AddRange(new object[] {
            "Repeat during activiation",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cboRepeattimes.Location = new System.Drawing.Point(72, 42);
            this.cboRepeattimes.Name = "cboRepeattimes";
            this.cboRepeattimes.Size = new System.Drawing.Size(229, 20);
            this.cboRepeattimes.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "Play mode";
            // 
            // rdoedge
            // 
            this.rdoedge.AutoSize = true;
            this.rdoedge.Location = new System.Drawing.Point(107, 3);
            this.rdoedge.Name = "rdoedge";
            this.rdoedge.Size = new System.Drawing.Size(47, 16);
            this.rdoedge.TabIndex = 9;
            this.rdoedge.TabStop = true;
            this.rdoedge.Text = "Edge";
            this.rdoedge.UseVisualStyleBackColor = true;
            // 
            // rdolevel
            // 
            this.rdolevel.AutoSize = true;
            this.rdolevel.Location = new System.Drawing.Point(3, 3);
            this.rdolevel.Name = "rdolevel";
            this.rdolevel.Size = new System.Drawing.Size(53, 16);
            this.rdolevel.TabIndex = 8;
            this.rdolevel.TabStop = true;
            this.rdolevel.Text = "Level";
            this.rdolevel.UseVisualStyleBackColor = true;
            // 
            // chkSyncmode
            // 
            this.chkSyncmode.AutoSize = true;
            this.chkSyncmode.Enabled = false;
            this.chkSyncmode.Location = new System.Drawing.Point(9, 0);
            this.chkSyncmode.Name = "chkSyncmode";
            this.chkSyncmode.Size = new System.Drawing.Size(126, 16);
            this.chkSyncmode.TabIndex = 16;
            this.chkSyncmode.Text = "Sync control mode";
            this.chkSyncmode.UseVisualStyleBackColor = true;
            this.chkSyncmode.Visible = false;
            this.chkSyncmode.CheckedChanged += new System.EventHandler(this.chkSyncmode_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkSyncmode);
            this.groupBox1.Controls.Add(this.rdoOneshot);
            this.groupBox1.Controls.Add(this.rdoActriviation);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(3, 170);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(308, 64);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Visible = false;
            // 
            // cboPlaylist
            // 
            this.cboPlaylist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPlaylist.FormattingEnabled = true;
            this.cboPlaylist.Location = new System.Drawing.Point(75, 103);
            this.cboPlaylist.Name = "cboPlaylist";
            this.cboPlaylist.Size = new System.Drawing.Size(229, 20);
            this.cboPlaylist.TabIndex = 19;
            this.cboPlaylist.SelectedIndexChanged += new System.EventHandler(this.cboPlaylist_SelectedIndexChanged);
            this.cboPlaylist.SelectionChangeCommitted += new System.EventHandler(this.cboPlaylist_SelectionChangeCommitted);
            // 
            // lblPlaylist
            // 
            this.lblPlaylist.AutoSize = true;
            this.lblPlaylist.Location = new System.Drawing.Point(11, 106);
            this.lblPlaylist.Name = "lblPlaylist";
            this.lblPlaylist.Size = new System.Drawing.Size(59, 12);
            this.lblPlaylist.TabIndex = 18;
            this.lblPlaylist.Text = "Play list";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdoRandom);
            this.groupBox3.Controls.Add(this.rdoOrder);
            this.groupBox3.Controls.Add(this.cboRepeattimes);
            this.groupBox3.Location = new System.Drawing.Point(3, 28);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(308, 69);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Play mode";
            // 
            // rdoRandom
            // 
            this.rdoRandom.AutoSize = true;
            this.rdoRandom.Location = new System.Drawing.Point(10, 20);
            this.rdoRandom.Name = "rdoRandom";
            this.rdoRandom.Size = new System.Drawing.Size(59, 16);
            this.rdoRandom.TabIndex = 13;
            this.rdoRandom.TabStop = true;
            this.rdoRandom.Text = "Random";
            this.rdoRandom.UseVisualStyleBackColor = true;
            this.rdoRandom.CheckedChanged += new System.EventHandler(this.rdoRandom_CheckedChanged);
            // 
            // rdoOrder
            // 
            this.rdoOrder.AutoSize = true;
            this.rdoOrder.Location = new System.Drawing.Point(10, 42);
            this.rdoOrder.Name = "rdoOrder";
            this.rdoOrder.Size = new System.Drawing.Size(53, 16);
            this.rdoOrder.TabIndex = 12;
            this.rdoOrder.TabStop = true;
            this.rdoOrder.Text = "Order";
            this.rdoOrder.UseVisualStyleBackColor = true;
            this.rdoOrder.CheckedChanged += new System.EventHandler(this.rdoOrder_CheckedChanged);
            // 
            // SCIPlayInternalSoundFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cboPlaylist);
            this.Controls.Add(this.lblPlaylist);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.rdoIP2);
            this.Controls.Add(this.rdoIP1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkIP200);
            this.Controls.Add(this.rdoedge);
            this.Controls.Add(this.rdolevel);
            this.Name = "SCIPlayInternalSoundFileControl";
            this.Size = new System.Drawing.Size(314, 242);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RadioButton rdoOneshot;
        private System.Windows.Forms.RadioButton rdoActriviation;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkN8000;
        private System.Windows.Forms.ComboBox cboPagingNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdoIP2;
        private System.Windows.Forms.RadioButton rdoIP1;
        private System.Windows.Forms.CheckBox chkIP200;
        private System.Windows.Forms.CheckBox chkSpeaker;
        private System.Windows.Forms.ComboBox cboRepeattimes;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdoedge;
        private System.Windows.Forms.RadioButton rdolevel;
        private System.Windows.Forms.CheckBox chkSyncmode;
        private System.Windows.Forms.ComboBox cboPagingtype;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cboPlaylist;
        private System.Windows.Forms.Label lblPlaylist;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rdoRandom;
        private System.Windows.Forms.RadioButton rdoOrder;
    }
}
