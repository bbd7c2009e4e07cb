namespace IP_ST2015_Setting_Software
{
    partial class EquipmentNumberControl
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
            this.components = new System.ComponentModel.Container();
            this.lblType = new System.Windows.Forms.Label();
            this.txtNumber = new System.Windows.Forms.TextBox();
            this.paramEquipmentBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.paramEquipmentBindingSource)).BeginInit();
            this.SuspendLayout();

            this.lblType.BackColor = System.Drawing.Color.DarkGray;
            this.lblType.Location = new System.Drawing.Point(0, 0);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(80, 21);
            this.lblType.TabIndex = 0;
            this.lblType.Text = "N-8640/50DS";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.txtNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.txtNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNumber.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.paramEquipmentBindingSource, "N8000EX_Size", true));
            this.txtNumber.Location = new System.Drawing.Point(85, 0);
            this.txtNumber.MaxLength = 10;
            this.txtNumber.Name = "txtNumber";
            this.txtNumber.ReadOnly = true;
            this.txtNumber.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtNumber.Size = new System.Drawing.Size(40, 21);
            this.txtNumber.TabIndex = 1;
            this.txtNumber.Text = "10000";

            this.paramEquipmentBindingSource.DataSource = typeof(N8000.Param_Equipment);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtNumber);
            this.Controls.Add(this.lblType);
            this.Name = "EquipmentNumberControl";
            this.Size = new System.Drawing.Size(125, 21);
            ((System.ComponentModel.ISupportInitialize)(this.paramEquipmentBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.TextBox txtNumber;
        private System.Windows.Forms.BindingSource paramEquipmentBindingSource;
    }
}
