using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO.Ports;
using System.Windows.Forms;
using IP2DB;
using System.IO;
using System.Configuration;
using log4net;
using WMPLib;
using IP_ST2015_Setting_Software;
using System.Drawing;

namespace IP_ST2015_Setting_Software
{
    public partial class IP2015STSettingFrm : Form
    {
        /// <summary>
        /// Designer layout: volume trackbar and spinner share range -127 to 0, default -5; the
        /// tab control tbctrlSettings starts disabled until enabled elsewhere.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IP2015STSettingFrm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbctrlSettings = new System.Windows.Forms.TabControl();
            this.tbpgGeneral = new System.Windows.Forms.TabPage();
            this.dgvStationTable = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.eNumCtrl8010EX = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.eNumCtrl8000DI = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.eNumCtrl8000MI = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.eNumCtrl8000EX = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.eNumCtrl8000AF = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.eNumCtrl8500MS = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.eNumCtrl8000AL = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.eNumCtrl8510MS = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.eNumCtrl8000CO = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.eNumCtrl8000RS = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.eNumCtrlIP2015ST = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.eNumCtrl8600MS = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.eNumCtrl8640DS = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.eNumCtrl8010RS = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.eNumCtrl8540DS = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.eNumCtrl8616MS = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.eNumCtrl8400RS = new IP_ST2015_Setting_Software.EquipmentNumberControl();
            this.tbpgIpStation = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.sipStationCtrl = new IP_ST2015_Setting_Software.SIPStationControl();
            this.tbctrlIpStation = new System.Windows.Forms.TabControl();
            this.tbpgPagingCvstDst = new System.Windows.Forms.TabPage();
            this.sPgCvstDsttCtrl = new IP_ST2015_Setting_Software.SPagingCvstDestinationCtrl();
            this.tbpgPriority = new System.Windows.Forms.TabPage();
            this.sPriorityCtrl = new IP_ST2015_Setting_Software.SPriorityControl();
            this.tbpgContactOutput = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.sCttOutputCtrl2 = new IP_ST2015_Setting_Software.SContactOutputControl();
            this.sCttOutputCtrl1 = new IP_ST2015_Setting_Software.SContactOutputControl();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.tbpgContactInput = new System.Windows.Forms.TabPage();
            this.grpContactinput = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.sCttInputCtrl1 = new IP_ST2015_Setting_Software.SContactInputControl();
            this.sCttInputCtrl2 = new IP_ST2015_Setting_Software.SContactInputControl();
            this.tbpgSoundFileList = new System.Windows.Forms.TabPage();
            this.grpVolume = new System.Windows.Forms.GroupBox();
            this.trkBarVolume = new System.Windows.Forms.TrackBar();
            this.nmudVolume = new System.Windows.Forms.NumericUpDown();
            this.grpPlaymode = new System.Windows.Forms.GroupBox();
            this.rdoOnce = new System.Windows.Forms.RadioButton();
            this.rdoLoop = new System.Windows.Forms.RadioButton();
            this.rdoRandom = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnSoundDB = new System.Windows.Forms.Button();
            this.dgvPlayList = new System.Windows.Forms.DataGridView();
            this.select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Play = new System.Windows.Forms.DataGridViewDisableButtonColumn();
            this.Edit = new System.Windows.Forms.DataGridViewDisableButtonColumn();
            this.btnListdelete = new System.Windows.Forms.Button();
            this.playFileListCtrl = new IP_ST2015_Setting_Software.PlayFileListCtrl();
            this.tbpgSynchronization = new System.Windows.Forms.TabPage();
            this.chkPgCvstInfo = new System.Windows.Forms.CheckBox();
            this.chkPlayInfo = new System.Windows.Forms.CheckBox();
            this.chkContInput = new System.Windows.Forms.CheckBox();
            this.btnSynchrization = new System.Windows.Forms.Button();
            this.dgvSynchronization = new System.Windows.Forms.DataGridView();
            this.selSync = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.chkContOutput = new System.Windows.Forms.CheckBox();
            this.mnuSetting = new System.Windows.Forms.MenuStrip();
            this.mnuitmFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuitmOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuitmSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuitmSaveas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuitmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuitmConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUploadConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDownloadConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuitmSoundFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUploadSoundFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDownloadSoundFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewDisableButtonColumn1 = new System.Windows.Forms.DataGridViewDisableButtonColumn();
            this.dataGridViewDisableButtonColumn2 = new System.Windows.Forms.DataGridViewDisableButtonColumn();
            this.stationBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tltpVolume = new System.Windows.Forms.ToolTip(this.components);
            this.tbctrlSettings.SuspendLayout();
            this.tbpgGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStationTable)).BeginInit();
            this.tbpgIpStation.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tbctrlIpStation.SuspendLayout();
            this.tbpgPagingCvstDst.SuspendLayout();
            this.tbpgPriority.SuspendLayout();
            this.tbpgContactOutput.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tbpgContactInput.SuspendLayout();
            this.grpContactinput.SuspendLayout();
            this.tbpgSoundFileList.SuspendLayout();
            this.grpVolume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkBarVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmudVolume)).BeginInit();
            this.grpPlaymode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlayList)).BeginInit();
            this.tbpgSynchronization.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSynchronization)).BeginInit();
            this.mnuSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stationBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Exchange:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "IP Station:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "Interface:";
            // 
            // tbctrlSettings
            // 
            this.tbctrlSettings.Controls.Add(this.tbpgGeneral);
            this.tbctrlSettings.Controls.Add(this.tbpgIpStation);
            this.tbctrlSettings.Enabled = false;
            this.tbctrlSettings.Location = new System.Drawing.Point(12, 35);
            this.tbctrlSettings.Name = "tbctrlSettings";
            this.tbctrlSettings.SelectedIndex = 0;
            this.tbctrlSettings.Size = new System.Drawing.Size(1068, 519);
            this.tbctrlSettings.TabIndex = 18;
            // 
            // tbpgGeneral
            // 
            this.tbpgGeneral.Controls.Add(this.dgvStationTable);
            this.tbpgGeneral.Controls.Add(this.label1);
            this.tbpgGeneral.Controls.Add(this.eNumCtrl8010EX);
            this.tbpgGeneral.Controls.Add(this.label2);
            this.tbpgGeneral.Controls.Add(this.eNumCtrl8000DI);
            this.tbpgGeneral.Controls.Add(this.label3);
            this.tbpgGeneral.Controls.Add(this.eNumCtrl8000MI);
            this.tbpgGeneral.Controls.Add(this.eNumCtrl8000EX);
            this.tbpgGeneral.Controls.Add(this.eNumCtrl8000AF);
            this.tbpgGeneral.Controls.Add(this.eNumCtrl8500MS);
            this.tbpgGeneral.Controls.Add(this.eNumCtrl8000AL);
            this.tbpgGeneral.Controls.Add(this.eNumCtrl8510MS);
            this.tbpgGeneral.Controls.Add(this.eNumCtrl8000CO);
            this.tbpgGeneral.Controls.Add(this.eNumCtrl8000RS);
            this.tbpgGeneral.Controls.Add(this.eNumCtrlIP2015ST);
            this.tbpgGeneral.Controls.Add(this.eNumCtrl8600MS);
            this.tbpgGeneral.Controls.Add(this.eNumCtrl8640DS);
            this.tbpgGeneral.Controls.Add(this.eNumCtrl8010RS);
            this.tbpgGeneral.Controls.Add(this.eNumCtrl8540DS);
            this.tbpgGeneral.Controls.Add(this.eNumCtrl8616MS);
            this.tbpgGeneral.Controls.Add(this.eNumCtrl8400RS);
            this.tbpgGeneral.Location = new System.Drawing.Point(4, 22);
            this.tbpgGeneral.Name = "tbpgGeneral";
            this.tbpgGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tbpgGeneral.Size = new System.Drawing.Size(1060, 493);
            this.tbpgGeneral.TabIndex = 0;
            this.tbpgGeneral.Text = "General";
            this.tbpgGeneral.UseVisualStyleBackColor = true;
            // 
            // dgvStationTable
            // 
            this.dgvStationTable.AllowUserToAddRows = false;
            this.dgvStationTable.AllowUserToDeleteRows = false;
            this.dgvStationTable.AllowUserToResizeRows = false;
            this.dgvStationTable.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dgvStationTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvStationTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewTextBoxColumn15,
            this.dataGridViewTextBoxColumn16,
            this.dataGridViewTextBoxColumn17,
            this.dataGridViewCheckBoxColumn2});
            this.dgvStationTable.Location = new System.Drawing.Point(9, 145);
            this.dgvStationTable.MultiSelect = false;
            this.dgvStationTable.Name = "dgvStationTable";
            this.dgvStationTable.RowHeadersVisible = false;
            this.dgvStationTable.RowTemplate.Height = 21;
            this.dgvStationTable.Size = new System.Drawing.Size(1045, 326);
            this.dgvStationTable.TabIndex = 18;
            this.dgvStationTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvStationTable_CellValueChanged);
            this.dgvStationTable.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvStationTable_CurrentCellDirtyStateChanged);
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Equipment No.";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 120;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "Type";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn9.Width = 120;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.HeaderText = "IP address";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Width = 120;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.HeaderText = "Equipment name";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Width = 120;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.HeaderText = "Line No.";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.Width = 120;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.HeaderText = "Station No.";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            this.dataGridViewTextBoxColumn16.Width = 120;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.HeaderText = "Station name";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            this.dataGridViewTextBoxColumn17.Width = 120;
            // 
            // dataGridViewCheckBoxColumn2
            // 
            this.dataGridViewCheckBoxColumn2.HeaderText = "IP-2015ST";
            this.dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
            // 
            // eNumCtrl8010EX
            // 
            this.eNumCtrl8010EX.EquipmentlblBackColor = System.Drawing.Color.DarkGray;
            this.eNumCtrl8010EX.EquipmentNumber = 0;
            this.eNumCtrl8010EX.EquipmentType = "N-8010EX";
            this.eNumCtrl8010EX.Location = new System.Drawing.Point(139, 33);
            this.eNumCtrl8010EX.Name = "eNumCtrl8010EX";
            this.eNumCtrl8010EX.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrl8010EX.TabIndex = 1;
            // 
            // eNumCtrl8000DI
            // 
            this.eNumCtrl8000DI.EquipmentlblBackColor = System.Drawing.Color.DarkGray;
            this.eNumCtrl8000DI.EquipmentNumber = 0;
            this.eNumCtrl8000DI.EquipmentType = "N-8000DI";
            this.eNumCtrl8000DI.Location = new System.Drawing.Point(925, 111);
            this.eNumCtrl8000DI.Name = "eNumCtrl8000DI";
            this.eNumCtrl8000DI.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrl8000DI.TabIndex = 16;
            // 
            // eNumCtrl8000MI
            // 
            this.eNumCtrl8000MI.EquipmentlblBackColor = System.Drawing.Color.DarkGray;
            this.eNumCtrl8000MI.EquipmentNumber = 0;
            this.eNumCtrl8000MI.EquipmentType = "N-8000MI";
            this.eNumCtrl8000MI.Location = new System.Drawing.Point(794, 111);
            this.eNumCtrl8000MI.Name = "eNumCtrl8000MI";
            this.eNumCtrl8000MI.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrl8000MI.TabIndex = 15;
            // 
            // eNumCtrl8000EX
            // 
            this.eNumCtrl8000EX.EquipmentlblBackColor = System.Drawing.Color.DarkGray;
            this.eNumCtrl8000EX.EquipmentNumber = 0;
            this.eNumCtrl8000EX.EquipmentType = "N-8000EX";
            this.eNumCtrl8000EX.Location = new System.Drawing.Point(8, 33);
            this.eNumCtrl8000EX.Name = "eNumCtrl8000EX";
            this.eNumCtrl8000EX.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrl8000EX.TabIndex = 0;
            // 
            // eNumCtrl8000AF
            // 
            this.eNumCtrl8000AF.EquipmentlblBackColor = System.Drawing.Color.DarkGray;
            this.eNumCtrl8000AF.EquipmentNumber = 0;
            this.eNumCtrl8000AF.EquipmentType = "N-8000AF";
            this.eNumCtrl8000AF.Location = new System.Drawing.Point(663, 111);
            this.eNumCtrl8000AF.Name = "eNumCtrl8000AF";
            this.eNumCtrl8000AF.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrl8000AF.TabIndex = 14;
            // 
            // eNumCtrl8500MS
            // 
            this.eNumCtrl8500MS.EquipmentlblBackColor = System.Drawing.Color.DarkGray;
            this.eNumCtrl8500MS.EquipmentNumber = 0;
            this.eNumCtrl8500MS.EquipmentType = "N-8500MS";
            this.eNumCtrl8500MS.Location = new System.Drawing.Point(9, 72);
            this.eNumCtrl8500MS.Name = "eNumCtrl8500MS";
            this.eNumCtrl8500MS.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrl8500MS.TabIndex = 2;
            // 
            // eNumCtrl8000AL
            // 
            this.eNumCtrl8000AL.EquipmentlblBackColor = System.Drawing.Color.DarkGray;
            this.eNumCtrl8000AL.EquipmentNumber = 0;
            this.eNumCtrl8000AL.EquipmentType = "N-8000AL";
            this.eNumCtrl8000AL.Location = new System.Drawing.Point(532, 111);
            this.eNumCtrl8000AL.Name = "eNumCtrl8000AL";
            this.eNumCtrl8000AL.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrl8000AL.TabIndex = 13;
            // 
            // eNumCtrl8510MS
            // 
            this.eNumCtrl8510MS.EquipmentlblBackColor = System.Drawing.Color.DarkGray;
            this.eNumCtrl8510MS.EquipmentNumber = 0;
            this.eNumCtrl8510MS.EquipmentType = "N-8510/5MS";
            this.eNumCtrl8510MS.Location = new System.Drawing.Point(139, 72);
            this.eNumCtrl8510MS.Name = "eNumCtrl8510MS";
            this.eNumCtrl8510MS.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrl8510MS.TabIndex = 3;
            // 
            // eNumCtrl8000CO
            // 
            this.eNumCtrl8000CO.EquipmentlblBackColor = System.Drawing.Color.DarkGray;
            this.eNumCtrl8000CO.EquipmentNumber = 0;
            this.eNumCtrl8000CO.EquipmentType = "N-8000CO";
            this.eNumCtrl8000CO.Location = new System.Drawing.Point(401, 111);
            this.eNumCtrl8000CO.Name = "eNumCtrl8000CO";
            this.eNumCtrl8000CO.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrl8000CO.TabIndex = 12;
            // 
            // eNumCtrl8000RS
            // 
            this.eNumCtrl8000RS.EquipmentlblBackColor = System.Drawing.Color.DarkGray;
            this.eNumCtrl8000RS.EquipmentNumber = 0;
            this.eNumCtrl8000RS.EquipmentType = "N-8000RS";
            this.eNumCtrl8000RS.Location = new System.Drawing.Point(8, 111);
            this.eNumCtrl8000RS.Name = "eNumCtrl8000RS";
            this.eNumCtrl8000RS.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrl8000RS.TabIndex = 9;
            // 
            // eNumCtrlIP2015ST
            // 
            this.eNumCtrlIP2015ST.EquipmentlblBackColor = System.Drawing.Color.Gold;
            this.eNumCtrlIP2015ST.EquipmentNumber = 0;
            this.eNumCtrlIP2015ST.EquipmentType = "IP-2015ST";
            this.eNumCtrlIP2015ST.Location = new System.Drawing.Point(794, 72);
            this.eNumCtrlIP2015ST.Name = "eNumCtrlIP2015ST";
            this.eNumCtrlIP2015ST.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrlIP2015ST.TabIndex = 8;
            // 
            // eNumCtrl8600MS
            // 
            this.eNumCtrl8600MS.EquipmentlblBackColor = System.Drawing.Color.DarkGray;
            this.eNumCtrl8600MS.EquipmentNumber = 0;
            this.eNumCtrl8600MS.EquipmentType = "N-8600MS";
            this.eNumCtrl8600MS.Location = new System.Drawing.Point(270, 72);
            this.eNumCtrl8600MS.Name = "eNumCtrl8600MS";
            this.eNumCtrl8600MS.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrl8600MS.TabIndex = 4;
            // 
            // eNumCtrl8640DS
            // 
            this.eNumCtrl8640DS.EquipmentlblBackColor = System.Drawing.Color.DarkGray;
            this.eNumCtrl8640DS.EquipmentNumber = 0;
            this.eNumCtrl8640DS.EquipmentType = "N-8640/50DS";
            this.eNumCtrl8640DS.Location = new System.Drawing.Point(663, 72);
            this.eNumCtrl8640DS.Name = "eNumCtrl8640DS";
            this.eNumCtrl8640DS.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrl8640DS.TabIndex = 7;
            // 
            // eNumCtrl8010RS
            // 
            this.eNumCtrl8010RS.EquipmentlblBackColor = System.Drawing.Color.DarkGray;
            this.eNumCtrl8010RS.EquipmentNumber = 0;
            this.eNumCtrl8010RS.EquipmentType = "N-8010RS";
            this.eNumCtrl8010RS.Location = new System.Drawing.Point(139, 111);
            this.eNumCtrl8010RS.Name = "eNumCtrl8010RS";
            this.eNumCtrl8010RS.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrl8010RS.TabIndex = 10;
            // 
            // eNumCtrl8540DS
            // 
            this.eNumCtrl8540DS.EquipmentlblBackColor = System.Drawing.Color.DarkGray;
            this.eNumCtrl8540DS.EquipmentNumber = 0;
            this.eNumCtrl8540DS.EquipmentType = "N-8540DS";
            this.eNumCtrl8540DS.Location = new System.Drawing.Point(532, 72);
            this.eNumCtrl8540DS.Name = "eNumCtrl8540DS";
            this.eNumCtrl8540DS.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrl8540DS.TabIndex = 6;
            // 
            // eNumCtrl8616MS
            // 
            this.eNumCtrl8616MS.EquipmentlblBackColor = System.Drawing.Color.DarkGray;
            this.eNumCtrl8616MS.EquipmentNumber = 0;
            this.eNumCtrl8616MS.EquipmentType = "N-8616MS";
            this.eNumCtrl8616MS.Location = new System.Drawing.Point(401, 72);
            this.eNumCtrl8616MS.Name = "eNumCtrl8616MS";
            this.eNumCtrl8616MS.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrl8616MS.TabIndex = 5;
            // 
            // eNumCtrl8400RS
            // 
            this.eNumCtrl8400RS.EquipmentlblBackColor = System.Drawing.Color.DarkGray;
            this.eNumCtrl8400RS.EquipmentNumber = 0;
            this.eNumCtrl8400RS.EquipmentType = "N-8400RS";
            this.eNumCtrl8400RS.Location = new System.Drawing.Point(270, 111);
            this.eNumCtrl8400RS.Name = "eNumCtrl8400RS";
            this.eNumCtrl8400RS.Size = new System.Drawing.Size(125, 21);
            this.eNumCtrl8400RS.TabIndex = 11;
            // 
            // tbpgIpStation
            // 
            this.tbpgIpStation.Controls.Add(this.groupBox1);
            this.tbpgIpStation.Controls.Add(this.tbctrlIpStation);
            this.tbpgIpStation.Location = new System.Drawing.Point(4, 22);
            this.tbpgIpStation.Name = "tbpgIpStation";
            this.tbpgIpStation.Padding = new System.Windows.Forms.Padding(3);
            this.tbpgIpStation.Size = new System.Drawing.Size(1060, 493);
            this.tbpgIpStation.TabIndex = 1;
            this.tbpgIpStation.Text = "IP-2015ST";
            this.tbpgIpStation.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.sipStationCtrl);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(550, 56);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IP-2015ST";
            // 
            // sipStationCtrl
            // 
            this.sipStationCtrl.Location = new System.Drawing.Point(7, 18);
            this.sipStationCtrl.Name = "sipStationCtrl";
            this.sipStationCtrl.Size = new System.Drawing.Size(535, 28);
            this.sipStationCtrl.TabIndex = 0;
            this.sipStationCtrl.SIPStationChanged += new IP_ST2015_Setting_Software.SIPStationControl.sIPStationChangedHandle(this.sipStationCtrl_SIPStationChanged);
            // 
            // tbctrlIpStation
            // 
            this.tbctrlIpStation.Alignment = System.Windows.Forms.TabAlignment.Left;
            this.tbctrlIpStation.Controls.Add(this.tbpgPagingCvstDst);
            this.tbctrlIpStation.Controls.Add(this.tbpgPriority);
            this.tbctrlIpStation.Controls.Add(this.tbpgContactOutput);
            this.tbctrlIpStation.Controls.Add(this.tbpgContactInput);
            this.tbctrlIpStation.Controls.Add(this.tbpgSoundFileList);
            this.tbctrlIpStation.Controls.Add(this.tbpgSynchronization);
            this.tbctrlIpStation.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tbctrlIpStation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbctrlIpStation.ItemSize = new System.Drawing.Size(20, 115);
            this.tbctrlIpStation.Location = new System.Drawing.Point(8, 68);
            this.tbctrlIpStation.Multiline = true;
            this.tbctrlIpStation.Name = "tbctrlIpStation";
            this.tbctrlIpStation.SelectedIndex = 0;
            this.tbctrlIpStation.Size = new System.Drawing.Size(1068, 430);
            this.tbctrlIpStation.TabIndex = 0;
            this.tbctrlIpStation.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tbCtrlIpStation_DrawItem);
            // 
            // tbpgPagingCvstDst
            // 
            this.tbpgPagingCvstDst.Controls.Add(this.sPgCvstDsttCtrl);
            this.tbpgPagingCvstDst.Location = new System.Drawing.Point(119, 4);
            this.tbpgPagingCvstDst.Name = "tbpgPagingCvstDst";
            this.tbpgPagingCvstDst.Padding = new System.Windows.Forms.Padding(3);
            this.tbpgPagingCvstDst.Size = new System.Drawing.Size(945, 422);
            this.tbpgPagingCvstDst.TabIndex = 6;
            this.tbpgPagingCvstDst.UseVisualStyleBackColor = true;
            // 
            // sPgCvstDsttCtrl
            // 
            this.sPgCvstDsttCtrl.Location = new System.Drawing.Point(12, 13);
            this.sPgCvstDsttCtrl.Name = "sPgCvstDsttCtrl";
            this.sPgCvstDsttCtrl.Size = new System.Drawing.Size(196, 156);
            this.sPgCvstDsttCtrl.TabIndex = 2;
            this.sPgCvstDsttCtrl.Leave += new System.EventHandler(this.sPgCvstDsttCtrl_Leave);
            // 
            // tbpgPriority
            // 
            this.tbpgPriority.Controls.Add(this.sPriorityCtrl);
            this.tbpgPriority.Location = new System.Drawing.Point(119, 4);
            this.tbpgPriority.Name = "tbpgPriority";
            this.tbpgPriority.Padding = new System.Windows.Forms.Padding(3);
            this.tbpgPriority.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tbpgPriority.Size = new System.Drawing.Size(945, 422);
            this.tbpgPriority.TabIndex = 0;
            this.tbpgPriority.Tag = "";
            this.tbpgPriority.UseVisualStyleBackColor = true;
            // 
            // sPriorityCtrl
            // 
            this.sPriorityCtrl.Location = new System.Drawing.Point(12, 13);
            this.sPriorityCtrl.Name = "sPriorityCtrl";
            this.sPriorityCtrl.Size = new System.Drawing.Size(394, 146);
            this.sPriorityCtrl.TabIndex = 1;
            this.sPriorityCtrl.Leave += new System.EventHandler(this.sPriorityCtrl_Leave);
            // 
            // tbpgContactOutput
            // 
            this.tbpgContactOutput.Controls.Add(this.groupBox2);
            this.tbpgContactOutput.Location = new System.Drawing.Point(119, 4);
            this.tbpgContactOutput.Name = "tbpgContactOutput";
            this.tbpgContactOutput.Padding = new System.Windows.Forms.Padding(3);
            this.tbpgContactOutput.Size = new System.Drawing.Size(945, 422);
            this.tbpgContactOutput.TabIndex = 1;
            this.tbpgContactOutput.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.sCttOutputCtrl2);
            this.groupBox2.Controls.Add(this.sCttOutputCtrl1);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Location = new System.Drawing.Point(15, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(414, 290);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Contact output";
            // 
            // sCttOutputCtrl2
            // 
            this.sCttOutputCtrl2.Location = new System.Drawing.Point(51, 163);
            this.sCttOutputCtrl2.Name = "sCttOutputCtrl2";
            this.sCttOutputCtrl2.OutputMode = 0;
            this.sCttOutputCtrl2.OutputSel = -1;
            this.sCttOutputCtrl2.Size = new System.Drawing.Size(341, 110);
            this.sCttOutputCtrl2.TabIndex = 10;
            this.sCttOutputCtrl2.SContactOutputChanged += new IP_ST2015_Setting_Software.SContactOutputControl.scOutputChangedHandle(this.sContactoutputCtrl2_SContactOutputChanged);
            // 
            // sCttOutputCtrl1
            // 
            this.sCttOutputCtrl1.Location = new System.Drawing.Point(51, 41);
            this.sCttOutputCtrl1.Name = "sCttOutputCtrl1";
            this.sCttOutputCtrl1.OutputMode = 0;
            this.sCttOutputCtrl1.OutputSel = -1;
            this.sCttOutputCtrl1.Size = new System.Drawing.Size(341, 110);
            this.sCttOutputCtrl1.TabIndex = 9;
            this.sCttOutputCtrl1.SContactOutputChanged += new IP_ST2015_Setting_Software.SContactOutputControl.scOutputChangedHandle(this.sContactoutputCtrl1_SContactOutputChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(18, 167);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(29, 12);
            this.label18.TabIndex = 5;
            this.label18.Text = "Ch2:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(228, 22);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(113, 12);
            this.label17.TabIndex = 2;
            this.label17.Text = "Sync control mode:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(18, 48);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(29, 12);
            this.label16.TabIndex = 0;
            this.label16.Text = "Ch1:";
            // 
            // tbpgContactInput
            // 
            this.tbpgContactInput.Controls.Add(this.grpContactinput);
            this.tbpgContactInput.Location = new System.Drawing.Point(119, 4);
            this.tbpgContactInput.Name = "tbpgContactInput";
            this.tbpgContactInput.Padding = new System.Windows.Forms.Padding(3);
            this.tbpgContactInput.Size = new System.Drawing.Size(945, 422);
            this.tbpgContactInput.TabIndex = 2;
            this.tbpgContactInput.UseVisualStyleBackColor = true;
            // 
            // grpContactinput
            // 
            this.grpContactinput.Controls.Add(this.label19);
            this.grpContactinput.Controls.Add(this.label20);
            this.grpContactinput.Controls.Add(this.sCttInputCtrl1);
            this.grpContactinput.Controls.Add(this.sCttInputCtrl2);
            this.grpContactinput.Location = new System.Drawing.Point(15, 16);
            this.grpContactinput.Name = "grpContactinput";
            this.grpContactinput.Size = new System.Drawing.Size(749, 351);
            this.grpContactinput.TabIndex = 4;
            this.grpContactinput.TabStop = false;
            this.grpContactinput.Text = "Contact input";
            this.grpContactinput.VisibleChanged += new System.EventHandler(this.grpContactinput_VisibleChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(28, 33);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(29, 12);
            this.label19.TabIndex = 1;
            this.label19.Text = "Ch1:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(392, 33);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(29, 12);
            this.label20.TabIndex = 3;
            this.label20.Text = "Ch2:";
            // 
            // sCttInputCtrl1
            // 
            this.sCttInputCtrl1.Location = new System.Drawing.Point(16, 26);
            this.sCttInputCtrl1.Name = "sCttInputCtrl1";
            this.sCttInputCtrl1.Sel1IsIP1 = false;
            this.sCttInputCtrl1.Size = new System.Drawing.Size(351, 308);
            this.sCttInputCtrl1.TabIndex = 4;
            this.sCttInputCtrl1.SCInCoversationChanged += new IP_ST2015_Setting_Software.SContactInputControl.scInCoversationChangedHandle(this.sCttInputCtrl1_SCInCoversationChanged);
            this.sCttInputCtrl1.SCInPlaySoundFileChanged += new IP_ST2015_Setting_Software.SContactInputControl.scInPlaySoundFileChangedHandle(this.sCttInputCtrl1_SCInPlaySoundFileChanged);
            this.sCttInputCtrl1.SCInInterlockChanged += new IP_ST2015_Setting_Software.SContactInputControl.scInInterlockChangedHandle(this.sCttInputCtrl1_SCInInterlockChanged);
            this.sCttInputCtrl1.SCInIsEmergPagChanged += new IP_ST2015_Setting_Software.SContactInputControl.scInIsEmergPagChangedHandle(this.sCttInputCtrl1_SCInIsEmergPagChanged);
            // 
            // sCttInputCtrl2
            // 
            this.sCttInputCtrl2.Location = new System.Drawing.Point(380, 26);
            this.sCttInputCtrl2.Name = "sCttInputCtrl2";
            this.sCttInputCtrl2.Sel1IsIP1 = false;
            this.sCttInputCtrl2.Size = new System.Drawing.Size(351, 308);
            this.sCttInputCtrl2.TabIndex = 5;
            this.sCttInputCtrl2.SCInCoversationChanged += new IP_ST2015_Setting_Software.SContactInputControl.scInCoversationChangedHandle(this.sCttInputCtrl2_SCInCoversationChanged);
            this.sCttInputCtrl2.SCInPlaySoundFileChanged += new IP_ST2015_Setting_Software.SContactInputControl.scInPlaySoundFileChangedHandle(this.sCttInputCtrl2_SCInPlaySoundFileChanged);
            this.sCttInputCtrl2.SCInInterlockChanged += new IP_ST2015_Setting_Software.SContactInputControl.scInInterlockChangedHandle(this.sCttInputCtrl2_SCInInterlockChanged);
            this.sCttInputCtrl2.SCInIsEmergPagChanged += new IP_ST2015_Setting_Software.SContactInputControl.scInIsEmergPagChangedHandle(this.sCttInputCtrl2_SCInIsEmergPagChanged);
            // 
            // tbpgSoundFileList
            // 
            this.tbpgSoundFileList.Controls.Add(this.grpVolume);
            this.tbpgSoundFileList.Controls.Add(this.grpPlaymode);
            this.tbpgSoundFileList.Controls.Add(this.pictureBox1);
            this.tbpgSoundFileList.Controls.Add(this.btnEdit);
            this.tbpgSoundFileList.Controls.Add(this.btnSoundDB);
            this.tbpgSoundFileList.Controls.Add(this.dgvPlayList);
            this.tbpgSoundFileList.Controls.Add(this.btnListdelete);
            this.tbpgSoundFileList.Controls.Add(this.playFileListCtrl);
            this.tbpgSoundFileList.Location = new System.Drawing.Point(119, 4);
            this.tbpgSoundFileList.Name = "tbpgSoundFileList";
            this.tbpgSoundFileList.Padding = new System.Windows.Forms.Padding(3);
            this.tbpgSoundFileList.Size = new System.Drawing.Size(945, 422);
            this.tbpgSoundFileList.TabIndex = 3;
            this.tbpgSoundFileList.UseVisualStyleBackColor = true;
            this.tbpgSoundFileList.Enter += new System.EventHandler(this.tbpgSoundFileList_Enter);
            this.tbpgSoundFileList.Leave += new System.EventHandler(this.tbpgSoundFileList_Leave);
            // 
            // grpVolume
            // 
            this.grpVolume.Controls.Add(this.trkBarVolume);
            this.grpVolume.Controls.Add(this.nmudVolume);
            this.grpVolume.Location = new System.Drawing.Point(263, 377);
            this.grpVolume.Name = "grpVolume";
            this.grpVolume.Size = new System.Drawing.Size(324, 43);
            this.grpVolume.TabIndex = 43;
            this.grpVolume.TabStop = false;
            this.grpVolume.Text = "Volume";
            // 
            // trkBarVolume
            // 
            this.trkBarVolume.AutoSize = false;
            this.trkBarVolume.Location = new System.Drawing.Point(6, 15);
            this.trkBarVolume.Maximum = 0;
            this.trkBarVolume.Minimum = -127;
            this.trkBarVolume.Name = "trkBarVolume";
            this.trkBarVolume.Size = new System.Drawing.Size(259, 21);
            this.trkBarVolume.TabIndex = 39;
            this.trkBarVolume.Value = -5;
            this.trkBarVolume.Scroll += new System.EventHandler(this.trkBarVolume_Scroll);
            // 
            // nmudVolume
            // 
            this.nmudVolume.Location = new System.Drawing.Point(271, 16);
            this.nmudVolume.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nmudVolume.Minimum = new decimal(new int[] {
            127,
            0,
            0,
            -2147483648});
            this.nmudVolume.Name = "nmudVolume";
            this.nmudVolume.Size = new System.Drawing.Size(47, 21);
            this.nmudVolume.TabIndex = 41;
            this.nmudVolume.Value = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.nmudVolume.ValueChanged += new System.EventHandler(this.nmudVolume_ValueChanged);
            // 
            // grpPlaymode
            // 
            this.grpPlaymode.Controls.Add(this.rdoOnce);
            this.grpPlaymode.Controls.Add(this.rdoLoop);
            this.grpPlaymode.Controls.Add(this.rdoRandom);
            this.grpPlaymode.Location = new System.Drawing.Point(79, 377);
            this.grpPlaymode.Name = "grpPlaymode";
            this.grpPlaymode.Size = new System.Drawing.Size(178, 43);
            this.grpPlaymode.TabIndex = 42;
            this.grpPlaymode.TabStop = false;
            this.grpPlaymode.Text = "Play mode";
            // 
            // rdoOnce
            // 
            this.rdoOnce.AutoSize = true;
            this.rdoOnce.Location = new System.Drawing.Point(124, 18);
            this.rdoOnce.Name = "rdoOnce";
            this.rdoOnce.Size = new System.Drawing.Size(47, 16);
            this.rdoOnce.TabIndex = 38;
            this.rdoOnce.Text = "Once";
            this.rdoOnce.UseVisualStyleBackColor = true;
            // 
            // rdoLoop
            // 
            this.rdoLoop.AutoSize = true;
            this.rdoLoop.Checked = true;
            this.rdoLoop.Location = new System.Drawing.Point(6, 18);
            this.rdoLoop.Name = "rdoLoop";
            this.rdoLoop.Size = new System.Drawing.Size(47, 16);
            this.rdoLoop.TabIndex = 35;
            this.rdoLoop.TabStop = true;
            this.rdoLoop.Text = "Loop";
            this.rdoLoop.UseVisualStyleBackColor = true;
            // 
            // rdoRandom
            // 
            this.rdoRandom.AutoSize = true;
            this.rdoRandom.Location = new System.Drawing.Point(59, 18);
            this.rdoRandom.Name = "rdoRandom";
            this.rdoRandom.Size = new System.Drawing.Size(59, 16);
            this.rdoRandom.TabIndex = 37;
            this.rdoRandom.Text = "Random";
            this.rdoRandom.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::IP_ST2015_Setting_Software.Properties.Resources.ip_s;
            this.pictureBox1.Location = new System.Drawing.Point(17, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(70, 36);
            this.pictureBox1.TabIndex = 34;
            this.pictureBox1.TabStop = false;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(663, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(0, 23);
            this.btnEdit.TabIndex = 33;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            // 
            // btnSoundDB
            // 
            this.btnSoundDB.BackgroundImage = global::IP_ST2015_Setting_Software.Properties.Resources.adddb2_s;
            this.btnSoundDB.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSoundDB.Location = new System.Drawing.Point(17, 378);
            this.btnSoundDB.Name = "btnSoundDB";
            this.btnSoundDB.Size = new System.Drawing.Size(42, 38);
            this.btnSoundDB.TabIndex = 31;
            this.btnSoundDB.UseVisualStyleBackColor = true;
            this.btnSoundDB.Click += new System.EventHandler(this.btnSoundDB_Click);
            // 
            // dgvPlayList
            // 
            this.dgvPlayList.AllowUserToResizeRows = false;
            this.dgvPlayList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPlayList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.select,
            this.Play,
            this.Edit});
            this.dgvPlayList.Location = new System.Drawing.Point(17, 49);
            this.dgvPlayList.Name = "dgvPlayList";
            this.dgvPlayList.RowHeadersVisible = false;
            this.dgvPlayList.RowTemplate.Height = 23;
            this.dgvPlayList.Size = new System.Drawing.Size(702, 323);
            this.dgvPlayList.TabIndex = 29;
            this.dgvPlayList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPlayList_CellContentClick);
            this.dgvPlayList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPlayList_CellEndEdit);
            this.dgvPlayList.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPlayList_CellEnter);
            this.dgvPlayList.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgvPlayList_DataBindingComplete);
            this.dgvPlayList.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvPlayList_CellPainting);
            this.dgvPlayList.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.dgvPlayList_CellParsing);
            this.dgvPlayList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPlayList_CellValueChanged);
            this.dgvPlayList.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvPlayList_CurrentCellDirtyStateChanged);
            this.dgvPlayList.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPlayList_RowEnter);
            this.dgvPlayList.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPlayList_RowLeave);
            this.dgvPlayList.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvPlayList_RowsAdded);
            // 
            // select
            // 
            this.select.HeaderText = "";
            this.select.Name = "select";
            this.select.Width = 30;
            // 
            // Play
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = "Play";
            this.Play.DefaultCellStyle = dataGridViewCellStyle1;
            this.Play.HeaderText = "Play";
            this.Play.Name = "Play";
            this.Play.Width = 60;
            // 
            // Edit
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = "Edit";
            this.Edit.DefaultCellStyle = dataGridViewCellStyle3;
            this.Edit.HeaderText = "Edit";
            this.Edit.Name = "Edit";
            this.Edit.Width = 60;
            // 
            // btnListdelete
            // 
            this.btnListdelete.BackgroundImage = global::IP_ST2015_Setting_Software.Properties.Resources.delete2_s;
            this.btnListdelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnListdelete.Enabled = false;
            this.btnListdelete.Location = new System.Drawing.Point(644, 20);
            this.btnListdelete.Name = "btnListdelete";
            this.btnListdelete.Size = new System.Drawing.Size(75, 23);
            this.btnListdelete.TabIndex = 27;
            this.btnListdelete.UseVisualStyleBackColor = true;
            this.btnListdelete.Click += new System.EventHandler(this.btnListdelete_Click);
            // 
            // playFileListCtrl
            // 
            this.playFileListCtrl.Location = new System.Drawing.Point(725, -5);
            this.playFileListCtrl.Name = "playFileListCtrl";
            this.playFileListCtrl.PlayListName = null;
            this.playFileListCtrl.PlayListPK = null;
            this.playFileListCtrl.Size = new System.Drawing.Size(205, 377);
            this.playFileListCtrl.TabIndex = 30;
            this.playFileListCtrl.Visible = false;
            // 
            // tbpgSynchronization
            // 
            this.tbpgSynchronization.Controls.Add(this.chkPgCvstInfo);
            this.tbpgSynchronization.Controls.Add(this.chkPlayInfo);
            this.tbpgSynchronization.Controls.Add(this.chkContInput);
            this.tbpgSynchronization.Controls.Add(this.btnSynchrization);
            this.tbpgSynchronization.Controls.Add(this.dgvSynchronization);
            this.tbpgSynchronization.Controls.Add(this.chkContOutput);
            this.tbpgSynchronization.Location = new System.Drawing.Point(119, 4);
            this.tbpgSynchronization.Name = "tbpgSynchronization";
            this.tbpgSynchronization.Padding = new System.Windows.Forms.Padding(3);
            this.tbpgSynchronization.Size = new System.Drawing.Size(945, 422);
            this.tbpgSynchronization.TabIndex = 5;
            this.tbpgSynchronization.UseVisualStyleBackColor = true;
            // 
            // chkPgCvstInfo
            // 
            this.chkPgCvstInfo.AutoSize = true;
            this.chkPgCvstInfo.Location = new System.Drawing.Point(762, 16);
            this.chkPgCvstInfo.Name = "chkPgCvstInfo";
            this.chkPgCvstInfo.Size = new System.Drawing.Size(150, 16);
            this.chkPgCvstInfo.TabIndex = 33;
            this.chkPgCvstInfo.Text = "Paging && Conversation";
            this.chkPgCvstInfo.UseVisualStyleBackColor = true;
            this.chkPgCvstInfo.CheckedChanged += new System.EventHandler(this.chkPgCvstInfo_CheckedChanged);
            // 
            // chkPlayInfo
            // 
            this.chkPlayInfo.AutoSize = true;
            this.chkPlayInfo.Location = new System.Drawing.Point(762, 82);
            this.chkPlayInfo.Name = "chkPlayInfo";
            this.chkPlayInfo.Size = new System.Drawing.Size(168, 16);
            this.chkPlayInfo.TabIndex = 32;
            this.chkPlayInfo.Text = "Play list && Sound files ";
            this.chkPlayInfo.UseVisualStyleBackColor = true;
            this.chkPlayInfo.CheckedChanged += new System.EventHandler(this.chkPlayInfo_CheckedChanged);
            // 
            // chkContInput
            // 
            this.chkContInput.AutoSize = true;
            this.chkContInput.Location = new System.Drawing.Point(762, 60);
            this.chkContInput.Name = "chkContInput";
            this.chkContInput.Size = new System.Drawing.Size(102, 16);
            this.chkContInput.TabIndex = 31;
            this.chkContInput.Text = "Contact input";
            this.chkContInput.UseVisualStyleBackColor = true;
            this.chkContInput.CheckedChanged += new System.EventHandler(this.chkContInput_CheckedChanged);
            // 
            // btnSynchrization
            // 
            this.btnSynchrization.Enabled = false;
            this.btnSynchrization.Location = new System.Drawing.Point(762, 390);
            this.btnSynchrization.Name = "btnSynchrization";
            this.btnSynchrization.Size = new System.Drawing.Size(160, 26);
            this.btnSynchrization.TabIndex = 28;
            this.btnSynchrization.Text = "Synchronization";
            this.btnSynchrization.UseVisualStyleBackColor = true;
            this.btnSynchrization.Click += new System.EventHandler(this.btnSynchrization_Click);
            // 
            // dgvSynchronization
            // 
            this.dgvSynchronization.AllowUserToAddRows = false;
            this.dgvSynchronization.AllowUserToDeleteRows = false;
            this.dgvSynchronization.AllowUserToResizeRows = false;
            this.dgvSynchronization.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSynchronization.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selSync});
            this.dgvSynchronization.Location = new System.Drawing.Point(15, 16);
            this.dgvSynchronization.Name = "dgvSynchronization";
            this.dgvSynchronization.RowHeadersVisible = false;
            this.dgvSynchronization.RowTemplate.Height = 21;
            this.dgvSynchronization.Size = new System.Drawing.Size(741, 400);
            this.dgvSynchronization.TabIndex = 18;
            this.dgvSynchronization.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvSynchronization_CellPainting);
            this.dgvSynchronization.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSynchronization_CellValueChanged);
            this.dgvSynchronization.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvSynchronization_CurrentCellDirtyStateChanged);
            // 
            // selSync
            // 
            this.selSync.HeaderText = "";
            this.selSync.Name = "selSync";
            this.selSync.Width = 30;
            // 
            // chkContOutput
            // 
            this.chkContOutput.AutoSize = true;
            this.chkContOutput.Location = new System.Drawing.Point(762, 38);
            this.chkContOutput.Name = "chkContOutput";
            this.chkContOutput.Size = new System.Drawing.Size(108, 16);
            this.chkContOutput.TabIndex = 30;
            this.chkContOutput.Text = "Contact output";
            this.chkContOutput.UseVisualStyleBackColor = true;
            this.chkContOutput.CheckedChanged += new System.EventHandler(this.chkContOutput_CheckedChanged);
            // 
            // mnuSetting
            // 
            this.mnuSetting.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuitmFile,
            this.mnuitmConfiguration,
            this.mnuitmSoundFile});
            this.mnuSetting.Location = new System.Drawing.Point(0, 0);
            this.mnuSetting.Name = "mnuSetting";
            this.mnuSetting.Size = new System.Drawing.Size(1092, 25);
            this.mnuSetting.TabIndex = 19;
            this.mnuSetting.Text = "menuStrip1";
            // 
            // mnuitmFile
            // 
            this.mnuitmFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuitmOpen,
            this.mnuitmSave,
            this.mnuitmSaveas,
            this.mnuitmExit});
            this.mnuitmFile.Name = "mnuitmFile";
            this.mnuitmFile.Size = new System.Drawing.Size(39, 21);
            this.mnuitmFile.Text = "&File";
            // 
            // mnuitmOpen
            // 
            this.mnuitmOpen.Name = "mnuitmOpen";
            this.mnuitmOpen.Size = new System.Drawing.Size(121, 22);
            this.mnuitmOpen.Text = "&Open";
            this.mnuitmOpen.Click += new System.EventHandler(this.mnuitmOpen_Click);
            // 
            // mnuitmSave
            // 
            this.mnuitmSave.Name = "mnuitmSave";
            this.mnuitmSave.Size = new System.Drawing.Size(121, 22);
            this.mnuitmSave.Text = "&Save";
            this.mnuitmSave.Click += new System.EventHandler(this.mnuitmSave_Click);
            // 
            // mnuitmSaveas
            // 
            this.mnuitmSaveas.Name = "mnuitmSaveas";
            this.mnuitmSaveas.Size = new System.Drawing.Size(121, 22);
            this.mnuitmSaveas.Text = "Save &As";
            this.mnuitmSaveas.Click += new System.EventHandler(this.mnuitmSaveas_Click);
            // 
            // mnuitmExit
            // 
            this.mnuitmExit.Name = "mnuitmExit";
            this.mnuitmExit.Size = new System.Drawing.Size(121, 22);
            this.mnuitmExit.Text = "&Exit";
            this.mnuitmExit.Click += new System.EventHandler(this.mnuitmExit_Click);
            // 
            // mnuitmConfiguration
            // 
            this.mnuitmConfiguration.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiUploadConfiguration,
            this.tsmiDownloadConfiguration});
            this.mnuitmConfiguration.Name = "mnuitmConfiguration";
            this.mnuitmConfiguration.Size = new System.Drawing.Size(99, 21);
            this.mnuitmConfiguration.Text = "&Configuration";
            // 
            // tsmiUploadConfiguration
            // 
            this.tsmiUploadConfiguration.Name = "tsmiUploadConfiguration";
            this.tsmiUploadConfiguration.Size = new System.Drawing.Size(135, 22);
            this.tsmiUploadConfiguration.Text = "&Upload";
            this.tsmiUploadConfiguration.Click += new System.EventHandler(this.tsmiUploadConfiguration_Click);
            // 
            // tsmiDownloadConfiguration
            // 
            this.tsmiDownloadConfiguration.Name = "tsmiDownloadConfiguration";
            this.tsmiDownloadConfiguration.Size = new System.Drawing.Size(135, 22);
            this.tsmiDownloadConfiguration.Text = "&Download";
            this.tsmiDownloadConfiguration.Click += new System.EventHandler(this.tsmiDownloadConfiguration_Click);
            // 
            // mnuitmSoundFile
            // 
            this.mnuitmSoundFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiUploadSoundFiles,
            this.tsmiDownloadSoundFiles});
            this.mnuitmSoundFile.Name = "mnuitmSoundFile";
            this.mnuitmSoundFile.Size = new System.Drawing.Size(76, 21);
            this.mnuitmSoundFile.Text = "&SoundFile";
            // 
            // tsmiUploadSoundFiles
            // 
            this.tsmiUploadSoundFiles.Name = "tsmiUploadSoundFiles";
            this.tsmiUploadSoundFiles.Size = new System.Drawing.Size(135, 22);
            this.tsmiUploadSoundFiles.Text = "&Upload";
            this.tsmiUploadSoundFiles.Click += new System.EventHandler(this.tsmiUploadSoundFiles_Click);
            // 
            // tsmiDownloadSoundFiles
            // 
            this.tsmiDownloadSoundFiles.Name = "tsmiDownloadSoundFiles";
            this.tsmiDownloadSoundFiles.Size = new System.Drawing.Size(135, 22);
            this.tsmiDownloadSoundFiles.Text = "&Download";
            this.tsmiDownloadSoundFiles.Click += new System.EventHandler(this.tsmiDownloadSoundFiles_Click);
            // 
            // dataGridViewDisableButtonColumn1
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = "Play";
            this.dataGridViewDisableButtonColumn1.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewDisableButtonColumn1.HeaderText = "Play";
            this.dataGridViewDisableButtonColumn1.Name = "dataGridViewDisableButtonColumn1";
            // 
            // dataGridViewDisableButtonColumn2
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.NullValue = "Edit";
            this.dataGridViewDisableButtonColumn2.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewDisableButtonColumn2.HeaderText = "Edit";
            this.dataGridViewDisableButtonColumn2.Name = "dataGridViewDisableButtonColumn2";
            // 
            // IP2015STSettingFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1092, 566);
            this.Controls.Add(this.tbctrlSettings);
            this.Controls.Add(this.mnuSetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuSetting;
            this.MaximizeBox = false;
            this.Name = "IP2015STSettingFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IP-2000 Series Setting V1.2.0";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IP2015STSettingFrm_FormClosing);
            this.Load += new System.EventHandler(this.IP2015STSettingFrm_Load);
            this.tbctrlSettings.ResumeLayout(false);
            this.tbpgGeneral.ResumeLayout(false);
            this.tbpgGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStationTable)).EndInit();
            this.tbpgIpStation.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tbctrlIpStation.ResumeLayout(false);
            this.tbpgPagingCvstDst.ResumeLayout(false);
            this.tbpgPriority.ResumeLayout(false);
            this.tbpgContactOutput.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tbpgContactInput.ResumeLayout(false);
            this.grpContactinput.ResumeLayout(false);
            this.grpContactinput.PerformLayout();
            this.tbpgSoundFileList.ResumeLayout(false);
            this.grpVolume.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trkBarVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmudVolume)).EndInit();
            this.grpPlaymode.ResumeLayout(false);
            this.grpPlaymode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlayList)).EndInit();
            this.tbpgSynchronization.ResumeLayout(false);
            this.tbpgSynchronization.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSynchronization)).EndInit();
            this.mnuSetting.ResumeLayout(false);
            this.mnuSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.stationBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
