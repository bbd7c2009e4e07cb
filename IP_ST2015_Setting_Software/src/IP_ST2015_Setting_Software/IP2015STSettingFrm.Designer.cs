namespace IP_ST2015_Setting_Software
{
    partial class IP2015STSettingFrm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public IP2015STSettingFrm()
        {
            InitializeComponent();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabControl tbctrlSettings;
        private System.Windows.Forms.TabPage tbpgGeneral;
        private System.Windows.Forms.DataGridView dgvStationTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrl8010EX;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrl8000DI;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrl8000MI;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrl8000EX;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrl8000AF;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrl8500MS;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrl8000AL;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrl8510MS;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrl8000CO;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrl8000RS;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrlIP2015ST;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrl8600MS;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrl8640DS;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrl8010RS;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrl8540DS;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrl8616MS;
        private IP_ST2015_Setting_Software.EquipmentNumberControl eNumCtrl8400RS;
        private System.Windows.Forms.TabPage tbpgIpStation;
        private System.Windows.Forms.GroupBox groupBox1;
        private IP_ST2015_Setting_Software.SIPStationControl sipStationCtrl;
        private System.Windows.Forms.TabControl tbctrlIpStation;
        private System.Windows.Forms.TabPage tbpgPagingCvstDst;
        private IP_ST2015_Setting_Software.SPagingCvstDestinationCtrl sPgCvstDsttCtrl;
        private System.Windows.Forms.TabPage tbpgPriority;
        private IP_ST2015_Setting_Software.SPriorityControl sPriorityCtrl;
        private System.Windows.Forms.TabPage tbpgContactOutput;
        private System.Windows.Forms.GroupBox groupBox2;
        private IP_ST2015_Setting_Software.SContactOutputControl sCttOutputCtrl2;
        private IP_ST2015_Setting_Software.SContactOutputControl sCttOutputCtrl1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TabPage tbpgContactInput;
        private System.Windows.Forms.GroupBox grpContactinput;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private IP_ST2015_Setting_Software.SContactInputControl sCttInputCtrl1;
        private IP_ST2015_Setting_Software.SContactInputControl sCttInputCtrl2;
        private System.Windows.Forms.TabPage tbpgSoundFileList;
        private System.Windows.Forms.GroupBox grpVolume;
        private System.Windows.Forms.TrackBar trkBarVolume;
        private System.Windows.Forms.NumericUpDown nmudVolume;
        private System.Windows.Forms.GroupBox grpPlaymode;
        private System.Windows.Forms.RadioButton rdoOnce;
        private System.Windows.Forms.RadioButton rdoLoop;
        private System.Windows.Forms.RadioButton rdoRandom;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnSoundDB;
        private System.Windows.Forms.DataGridView dgvPlayList;
        private System.Windows.Forms.DataGridViewCheckBoxColumn select;
        private System.Windows.Forms.DataGridViewDisableButtonColumn Play;
        private System.Windows.Forms.DataGridViewDisableButtonColumn Edit;
        private System.Windows.Forms.Button btnListdelete;
        private IP_ST2015_Setting_Software.PlayFileListCtrl playFileListCtrl;
        private System.Windows.Forms.TabPage tbpgSynchronization;
        private System.Windows.Forms.CheckBox chkPgCvstInfo;
        private System.Windows.Forms.CheckBox chkPlayInfo;
        private System.Windows.Forms.CheckBox chkContInput;
        private System.Windows.Forms.Button btnSynchrization;
        private System.Windows.Forms.DataGridView dgvSynchronization;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selSync;
        private System.Windows.Forms.CheckBox chkContOutput;
        private System.Windows.Forms.MenuStrip mnuSetting;
        private System.Windows.Forms.ToolStripMenuItem mnuitmFile;
        private System.Windows.Forms.ToolStripMenuItem mnuitmOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuitmSave;
        private System.Windows.Forms.ToolStripMenuItem mnuitmSaveas;
        private System.Windows.Forms.ToolStripMenuItem mnuitmExit;
        private System.Windows.Forms.ToolStripMenuItem mnuitmConfiguration;
        private System.Windows.Forms.ToolStripMenuItem tsmiUploadConfiguration;
        private System.Windows.Forms.ToolStripMenuItem tsmiDownloadConfiguration;
        private System.Windows.Forms.ToolStripMenuItem mnuitmSoundFile;
        private System.Windows.Forms.ToolStripMenuItem tsmiUploadSoundFiles;
        private System.Windows.Forms.ToolStripMenuItem tsmiDownloadSoundFiles;
        private System.Windows.Forms.DataGridViewDisableButtonColumn dataGridViewDisableButtonColumn1;
        private System.Windows.Forms.DataGridViewDisableButtonColumn dataGridViewDisableButtonColumn2;
        private System.Windows.Forms.BindingSource stationBindingSource;
        private System.Windows.Forms.ToolTip tltpVolume;
    }
}
