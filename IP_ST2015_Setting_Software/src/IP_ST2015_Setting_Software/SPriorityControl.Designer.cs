namespace IP_ST2015_Setting_Software
{
    partial class SPriorityControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.grpPriority = new System.Windows.Forms.GroupBox();
            this.rdoLow = new System.Windows.Forms.RadioButton();
            this.rdoHigh = new System.Windows.Forms.RadioButton();
            this.grpPriority.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpPriority
            // 
            this.grpPriority.Controls.Add(this.rdoLow);
            this.grpPriority.Controls.Add(this.rdoHigh);
            this.grpPriority.Location = new System.Drawing.Point(3, 3);
            this.grpPriority.Name = "grpPriority";
            this.grpPriority.Size = new System.Drawing.Size(193, 52);
            this.grpPriority.TabIndex = 0;
            this.grpPriority.TabStop = false;
            this.grpPriority.Text = "Play Sound File Priority";
            // 
            // rdoLow
            // 
            this.rdoLow.AutoSize = true;
            this.rdoLow.Location = new System.Drawing.Point(99, 21);
            this.rdoLow.Name = "rdoLow";
            this.rdoLow.Size = new System.Drawing.Size(41, 16);
            this.rdoLow.TabIndex = 1;
            this.rdoLow.TabStop = true;
            this.rdoLow.Text = "LOW";
            this.rdoLow.UseVisualStyleBackColor = true;
            // 
            // rdoHigh
            // 
            this.rdoHigh.AutoSize = true;
            this.rdoHigh.Location = new System.Drawing.Point(10, 21);
            this.rdoHigh.Name = "rdoHigh";
            this.rdoHigh.Size = new System.Drawing.Size(47, 16);
            this.rdoHigh.TabIndex = 0;
            this.rdoHigh.TabStop = true;
            this.rdoHigh.Text = "HIGH";
            this.rdoHigh.UseVisualStyleBackColor = true;
            // 
            // SPriorityControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpPriority);
            this.Name = "SPriorityControl";
            this.Size = new System.Drawing.Size(394, 146);
            this.grpPriority.ResumeLayout(false);
            this.grpPriority.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpPriority;
        private System.Windows.Forms.RadioButton rdoLow;
        private System.Windows.Forms.RadioButton rdoHigh;
    }
}
