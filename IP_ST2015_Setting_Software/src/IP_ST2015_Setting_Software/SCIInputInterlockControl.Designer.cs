namespace IP_ST2015_Setting_Software
{
    partial class SCIInputInterlockControl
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
            this.cboMIcno = new System.Windows.Forms.ComboBox();
            this.cboMIeno = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.rdoMIDI = new System.Windows.Forms.RadioButton();
            this.cboDScno = new System.Windows.Forms.ComboBox();
            this.cboDSno = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rdoDSIP = new System.Windows.Forms.RadioButton();
            this.rdoedge = new System.Windows.Forms.RadioButton();
            this.rdolevel = new System.Windows.Forms.RadioButton();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();

            this.cboMIcno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMIcno.FormattingEnabled = true;
            this.cboMIcno.Location = new System.Drawing.Point(195, 114);
            this.cboMIcno.Name = "cboMIcno";
            this.cboMIcno.Size = new System.Drawing.Size(74, 20);
            this.cboMIcno.TabIndex = 9;

            this.cboMIeno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMIeno.FormattingEnabled = true;
            this.cboMIeno.Location = new System.Drawing.Point(195, 88);
            this.cboMIeno.Name = "cboMIeno";
            this.cboMIeno.Size = new System.Drawing.Size(74, 20);
            this.cboMIeno.TabIndex = 8;
            this.cboMIeno.SelectedIndexChanged += new System.EventHandler(this.cboMIeno_SelectedIndexChanged);

            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(118, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "Contact No.:";

            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(106, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "Equipment No.:";

            this.rdoMIDI.AutoSize = true;
            this.rdoMIDI.Location = new System.Drawing.Point(12, 89);
            this.rdoMIDI.Name = "rdoMIDI";
            this.rdoMIDI.Size = new System.Drawing.Size(53, 16);
            this.rdoMIDI.TabIndex = 5;
            this.rdoMIDI.TabStop = true;
            this.rdoMIDI.Text = "MI/DI";
            this.rdoMIDI.UseVisualStyleBackColor = true;
            this.rdoMIDI.CheckedChanged += new System.EventHandler(this.rdoMIDI_CheckedChanged);

            this.cboDScno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDScno.FormattingEnabled = true;
            this.cboDScno.Location = new System.Drawing.Point(195, 52);
            this.cboDScno.Name = "cboDScno";
            this.cboDScno.Size = new System.Drawing.Size(74, 20);
            this.cboDScno.TabIndex = 4;

            this.cboDSno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDSno.FormattingEnabled = true;
            this.cboDSno.Location = new System.Drawing.Point(195, 26);
            this.cboDSno.Name = "cboDSno";
            this.cboDSno.Size = new System.Drawing.Size(74, 20);
            this.cboDSno.TabIndex = 3;
            this.cboDSno.SelectedIndexChanged += new System.EventHandler(this.cboDSno_SelectedIndexChanged);

            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(118, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "Contact No.:";

            this.groupBox2.Controls.Add(this.cboMIcno);
            this.groupBox2.Controls.Add(this.cboMIeno);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.rdoMIDI);
            this.groupBox2.Controls.Add(this.cboDScno);
            this.groupBox2.Controls.Add(this.cboDSno);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.rdoDSIP);
            this.groupBox2.Location = new System.Drawing.Point(3, 25);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(284, 149);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Interlock contact";

            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(166, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "No.:";

            this.rdoDSIP.AutoSize = true;
            this.rdoDSIP.Location = new System.Drawing.Point(12, 27);
            this.rdoDSIP.Name = "rdoDSIP";
            this.rdoDSIP.Size = new System.Drawing.Size(95, 16);
            this.rdoDSIP.TabIndex = 0;
            this.rdoDSIP.TabStop = true;
            this.rdoDSIP.Text = "DS/IP-2015ST";
            this.rdoDSIP.UseVisualStyleBackColor = true;
            this.rdoDSIP.CheckedChanged += new System.EventHandler(this.rdoDSIP_CheckedChanged);

            this.rdoedge.AutoSize = true;
            this.rdoedge.Location = new System.Drawing.Point(107, 3);
            this.rdoedge.Name = "rdoedge";
            this.rdoedge.Size = new System.Drawing.Size(47, 16);
            this.rdoedge.TabIndex = 17;
            this.rdoedge.TabStop = true;
            this.rdoedge.Text = "Edge";
            this.rdoedge.UseVisualStyleBackColor = true;

            this.rdolevel.AutoSize = true;
            this.rdolevel.Location = new System.Drawing.Point(3, 3);
            this.rdolevel.Name = "rdolevel";
            this.rdolevel.Size = new System.Drawing.Size(53, 16);
            this.rdolevel.TabIndex = 16;
            this.rdolevel.TabStop = true;
            this.rdolevel.Text = "Level";
            this.rdolevel.UseVisualStyleBackColor = true;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.rdoedge);
            this.Controls.Add(this.rdolevel);
            this.Name = "SCIInputInterlockControl";
            this.Size = new System.Drawing.Size(289, 175);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cboMIcno;
        private System.Windows.Forms.ComboBox cboMIeno;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rdoMIDI;
        private System.Windows.Forms.ComboBox cboDScno;
        private System.Windows.Forms.ComboBox cboDSno;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdoDSIP;
        private System.Windows.Forms.RadioButton rdoedge;
        private System.Windows.Forms.RadioButton rdolevel;
    }
}
