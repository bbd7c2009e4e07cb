namespace IP_ST2015_Setting_Software
{
    partial class SCIConversationControl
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
            this.label1 = new System.Windows.Forms.Label();
            this.cboStaNo = new System.Windows.Forms.ComboBox();
            this.rdoIP1 = new System.Windows.Forms.RadioButton();
            this.rdoIP2 = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();

            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Station No.:";

            this.cboStaNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStaNo.FormattingEnabled = true;
            this.cboStaNo.Location = new System.Drawing.Point(80, 0);
            this.cboStaNo.Name = "cboStaNo";
            this.cboStaNo.Size = new System.Drawing.Size(121, 20);
            this.cboStaNo.TabIndex = 1;

            this.rdoIP1.AutoSize = true;
            this.rdoIP1.Location = new System.Drawing.Point(3, 22);
            this.rdoIP1.Name = "rdoIP1";
            this.rdoIP1.Size = new System.Drawing.Size(83, 16);
            this.rdoIP1.TabIndex = 2;
            this.rdoIP1.TabStop = true;
            this.rdoIP1.Text = "IP-200TP 1";
            this.rdoIP1.UseVisualStyleBackColor = true;

            this.rdoIP2.AutoSize = true;
            this.rdoIP2.Location = new System.Drawing.Point(104, 22);
            this.rdoIP2.Name = "rdoIP2";
            this.rdoIP2.Size = new System.Drawing.Size(83, 16);
            this.rdoIP2.TabIndex = 3;
            this.rdoIP2.TabStop = true;
            this.rdoIP2.Text = "IP-200TP 2";
            this.rdoIP2.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rdoIP2);
            this.Controls.Add(this.rdoIP1);
            this.Controls.Add(this.cboStaNo);
            this.Controls.Add(this.label1);
            this.Name = "SCIConversationControl";
            this.Size = new System.Drawing.Size(204, 38);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboStaNo;
        private System.Windows.Forms.RadioButton rdoIP1;
        private System.Windows.Forms.RadioButton rdoIP2;
    }
}
