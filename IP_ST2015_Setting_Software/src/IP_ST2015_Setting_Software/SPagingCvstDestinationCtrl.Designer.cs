namespace IP_ST2015_Setting_Software
{
    partial class SPagingCvstDestinationCtrl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.grpPaging = new System.Windows.Forms.GroupBox();
            this.chkIP2 = new System.Windows.Forms.CheckBox();
            this.chkIP1 = new System.Windows.Forms.CheckBox();
            this.chkSpeaker = new System.Windows.Forms.CheckBox();
            this.grpConversation = new System.Windows.Forms.GroupBox();
            this.rdoIP2 = new System.Windows.Forms.RadioButton();
            this.rdoIP1 = new System.Windows.Forms.RadioButton();
            this.grpPaging.SuspendLayout();
            this.grpConversation.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPaging
            // 
            this.grpPaging.Controls.Add(this.chkIP2);
            this.grpPaging.Controls.Add(this.chkIP1);
            this.grpPaging.Controls.Add(this.chkSpeaker);
            this.grpPaging.Location = new System.Drawing.Point(3, 61);
            this.grpPaging.Name = "grpPaging";
            this.grpPaging.Size = new System.Drawing.Size(193, 94);
            this.grpPaging.TabIndex = 3;
            this.grpPaging.TabStop = false;
            this.grpPaging.Text = "Paging Destination";
            // 
            // chkIP2
            // 
            this.chkIP2.AutoSize = true;
            this.chkIP2.Location = new System.Drawing.Point(10, 65);
            this.chkIP2.Name = "chkIP2";
            this.chkIP2.Size = new System.Drawing.Size(84, 16);
            this.chkIP2.TabIndex = 2;
            this.chkIP2.Text = "IP-200TP 2";
            this.chkIP2.UseVisualStyleBackColor = true;
            // 
            // chkIP1
            // 
            this.chkIP1.AutoSize = true;
            this.chkIP1.Location = new System.Drawing.Point(10, 43);
            this.chkIP1.Name = "chkIP1";
            this.chkIP1.Size = new System.Drawing.Size(84, 16);
            this.chkIP1.TabIndex = 1;
            this.chkIP1.Text = "IP-200TP 1";
            this.chkIP1.UseVisualStyleBackColor = true;
            // 
            // chkSpeaker
            // 
            this.chkSpeaker.AutoSize = true;
            this.chkSpeaker.Location = new System.Drawing.Point(10, 21);
            this.chkSpeaker.Name = "chkSpeaker";
            this.chkSpeaker.Size = new System.Drawing.Size(66, 16);
            this.chkSpeaker.TabIndex = 0;
            this.chkSpeaker.Text = "Speaker";
            this.chkSpeaker.UseVisualStyleBackColor = true;
            // 
            // grpConversation
            // 
            this.grpConversation.Controls.Add(this.rdoIP2);
            this.grpConversation.Controls.Add(this.rdoIP1);
            this.grpConversation.Location = new System.Drawing.Point(3, 3);
            this.grpConversation.Name = "grpConversation";
            this.grpConversation.Size = new System.Drawing.Size(193, 52);
            this.grpConversation.TabIndex = 2;
            this.grpConversation.TabStop = false;
            this.grpConversation.Text = "Conversation Destination";
            // 
            // rdoIP2
            // 
            this.rdoIP2.AutoSize = true;
            this.rdoIP2.Location = new System.Drawing.Point(99, 21);
            this.rdoIP2.Name = "rdoIP2";
            this.rdoIP2.Size = new System.Drawing.Size(83, 16);
            this.rdoIP2.TabIndex = 1;
            this.rdoIP2.TabStop = true;
            this.rdoIP2.Text = "IP-200TP 2";
            this.rdoIP2.UseVisualStyleBackColor = true;
            // 
            // rdoIP1
            // 
            this.rdoIP1.AutoSize = true;
            this.rdoIP1.Location = new System.Drawing.Point(10, 21);
            this.rdoIP1.Name = "rdoIP1";
            this.rdoIP1.Size = new System.Drawing.Size(83, 16);
            this.rdoIP1.TabIndex = 0;
            this.rdoIP1.TabStop = true;
            this.rdoIP1.Text = "IP-200TP 1";
            this.rdoIP1.UseVisualStyleBackColor = true;
            // 
            // SPagingCvstDestinationCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpPaging);
            this.Controls.Add(this.grpConversation);
            this.Name = "SPagingCvstDestinationCtrl";
            this.Size = new System.Drawing.Size(196, 156);
            this.grpPaging.ResumeLayout(false);
            this.grpPaging.PerformLayout();
            this.grpConversation.ResumeLayout(false);
            this.grpConversation.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpPaging;
        private System.Windows.Forms.CheckBox chkIP2;
        private System.Windows.Forms.CheckBox chkIP1;
        private System.Windows.Forms.CheckBox chkSpeaker;
        private System.Windows.Forms.GroupBox grpConversation;
        private System.Windows.Forms.RadioButton rdoIP2;
        private System.Windows.Forms.RadioButton rdoIP1;
    }
}
