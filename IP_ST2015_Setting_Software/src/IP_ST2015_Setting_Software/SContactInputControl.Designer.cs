namespace IP_ST2015_Setting_Software
{
    partial class SContactInputControl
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cboContactInput = new System.Windows.Forms.ComboBox();
            this.grpContactInput = new System.Windows.Forms.GroupBox();
            this.sciIsEmergPagCtrl = new IP_ST2015_Setting_Software.SCIIsEmergPagControl();
            this.scCvstCtrl = new IP_ST2015_Setting_Software.SCIConversationControl();
            this.scIilCtrl = new IP_ST2015_Setting_Software.SCIInputInterlockControl();
            this.scPISFCtrl = new IP_ST2015_Setting_Software.SCIPlayInternalSoundFileControl();
            this.grpContactInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboContactInput
            // 
            this.cboContactInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboContactInput.FormattingEnabled = true;
            this.cboContactInput.Items.AddRange(new object[] {
            "",
            "Conversation",
            "Input interlock",
            "Emergency in priority",
            "Play internal sound file"});
            this.cboContactInput.Location = new System.Drawing.Point(49, 3);
            this.cboContactInput.Name = "cboContactInput";
            this.cboContactInput.Size = new System.Drawing.Size(236, 20);
            this.cboContactInput.TabIndex = 0;
            this.cboContactInput.SelectedIndexChanged += new System.EventHandler(this.cboContactInput_SelectedIndexChanged);
            // 
            // grpContactInput
            // 
            this.grpContactInput.Controls.Add(this.scPISFCtrl);
            this.grpContactInput.Controls.Add(this.sciIsEmergPagCtrl);
            this.grpContactInput.Controls.Add(this.scCvstCtrl);
            this.grpContactInput.Controls.Add(this.scIilCtrl);
            this.grpContactInput.Location = new System.Drawing.Point(3, 29);
            this.grpContactInput.Name = "grpContactInput";
            this.grpContactInput.Size = new System.Drawing.Size(345, 266);
            this.grpContactInput.TabIndex = 1;
            this.grpContactInput.TabStop = false;
            this.grpContactInput.Visible = false;
            // 
            // sciIsEmergPagCtrl
            // 
            this.sciIsEmergPagCtrl.Location = new System.Drawing.Point(15, 20);
            this.sciIsEmergPagCtrl.Name = "sciIsEmergPagCtrl";
            this.sciIsEmergPagCtrl.Size = new System.Drawing.Size(169, 22);
            this.sciIsEmergPagCtrl.TabIndex = 4;
            this.sciIsEmergPagCtrl.Leave += new System.EventHandler(this.sciIsEmergPagCtrl_Leave);
            // 
            // scCvstCtrl
            // 
            this.scCvstCtrl.Location = new System.Drawing.Point(12, 21);
            this.scCvstCtrl.Name = "scCvstCtrl";
            this.scCvstCtrl.Sel1IsIP1 = false;
            this.scCvstCtrl.Size = new System.Drawing.Size(204, 38);
            this.scCvstCtrl.TabIndex = 3;
            this.scCvstCtrl.Visible = false;
            this.scCvstCtrl.Leave += new System.EventHandler(this.scCvstCtrl_Leave);
            // 
            // scIilCtrl
            // 
            this.scIilCtrl.Location = new System.Drawing.Point(15, 20);
            this.scIilCtrl.Name = "scIilCtrl";
            this.scIilCtrl.Size = new System.Drawing.Size(287, 175);
            this.scIilCtrl.TabIndex = 2;
            this.scIilCtrl.Visible = false;
            this.scIilCtrl.Leave += new System.EventHandler(this.scIilCtrl_Leave);
            // 
            // scPISFCtrl
            // 
            this.scPISFCtrl.Location = new System.Drawing.Point(15, 20);
            this.scPISFCtrl.Name = "scPISFCtrl";
            this.scPISFCtrl.Size = new System.Drawing.Size(314, 240);
            this.scPISFCtrl.TabIndex = 0;
            this.scPISFCtrl.Visible = false;
            this.scPISFCtrl.Leave += new System.EventHandler(this.scPISFCtrl_Leave);
            // 
            // SContactInputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpContactInput);
            this.Controls.Add(this.cboContactInput);
            this.Name = "SContactInputControl";
            this.Size = new System.Drawing.Size(351, 298);
            this.grpContactInput.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cboContactInput;
        private System.Windows.Forms.GroupBox grpContactInput;
        private SCIPlayInternalSoundFileControl scPISFCtrl;
        private SCIInputInterlockControl scIilCtrl;
        private SCIConversationControl scCvstCtrl;
        private SCIIsEmergPagControl sciIsEmergPagCtrl;
    }
}
