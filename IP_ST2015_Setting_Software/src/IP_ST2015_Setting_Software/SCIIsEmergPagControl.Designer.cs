namespace IP_ST2015_Setting_Software
{
    partial class SCIIsEmergPagControl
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
            this.rdoedge = new System.Windows.Forms.RadioButton();
            this.rdolevel = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();

            this.rdoedge.AutoSize = true;
            this.rdoedge.Location = new System.Drawing.Point(107, 3);
            this.rdoedge.Name = "rdoedge";
            this.rdoedge.Size = new System.Drawing.Size(47, 16);
            this.rdoedge.TabIndex = 1;
            this.rdoedge.TabStop = true;
            this.rdoedge.Text = "Edge";
            this.rdoedge.UseVisualStyleBackColor = true;

            this.rdolevel.AutoSize = true;
            this.rdolevel.Location = new System.Drawing.Point(3, 3);
            this.rdolevel.Name = "rdolevel";
            this.rdolevel.Size = new System.Drawing.Size(53, 16);
            this.rdolevel.TabIndex = 0;
            this.rdolevel.TabStop = true;
            this.rdolevel.Text = "Level";
            this.rdolevel.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rdoedge);
            this.Controls.Add(this.rdolevel);
            this.Name = "SCIIsEmergPagControl";
            this.Size = new System.Drawing.Size(169, 22);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton rdoedge;
        private System.Windows.Forms.RadioButton rdolevel;
    }
}
