/*
 * Shows equipment rows from a caller-supplied table in one grid and, for the row clicked, that
 * station's play files in a second grid, each row with a tick box. Equipment rows are chosen one
 * by one or through a check box laid over the header of the tick column. TotalCheckBoxes and
 * TotalCheckedCheckBoxes keep that header box in step with the rows. File choices are stored as
 * "station:file" keys of unticked files in _arrUnCheckedFile, so the choices survive moving
 * between stations. After the dialog closes, GetSelectedEquipmentNo and _arrUnCheckedFile expose
 * the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace IP_ST2015_Setting_Software
{
    public class ConnectMP3SelectionFrm : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private DataGridView dgvPlayfiles;
        private DataGridViewCheckBoxColumn selFiles;
        private DataGridView dgvEquipment;
        private CheckBox chkSelectAll;
        private DataGridViewCheckBoxColumn select;
        /// <summary>
        /// Bound in Load; it must have ip_address, ex_id, ex_name, ex_type and id columns, or Load
        /// stops at the first missing one and logs the exception.
        /// </summary>
        private DataTable _dtEquipment = null;
        /// <summary>
        /// Holds "staid:fileid" keys of files the user unticked, so station 3, file 17 is stored as
        /// "3:17"; any file without a key counts as ticked.
        /// </summary>
        public System.Collections.ArrayList _arrUnCheckedFile;
        /// <summary>
        /// Set once in Load from the row count; adding and deleting rows is disabled, so it stays
        /// valid.
        /// </summary>
        int TotalCheckBoxes;
        int TotalCheckedCheckBoxes;
        System.Windows.Forms.CheckBox HeaderCheckBox;
        /// <summary>
        /// Raised while HeaderCheckBoxClick writes every row, so the CellValueChanged events this
        /// causes don't reach RowCheckBoxClick and miscount.
        /// </summary>
        bool IsHeaderCheckBoxClicked = false;

        #region Designer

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectMP3SelectionFrm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dgvPlayfiles = new System.Windows.Forms.DataGridView();
            this.selFiles = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvEquipment = new System.Windows.Forms.DataGridView();
            this.select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlayfiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEquipment)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(526, 231);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(607, 231);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dgvPlayfiles
            // 
            this.dgvPlayfiles.AllowUserToAddRows = false;
            this.dgvPlayfiles.AllowUserToDeleteRows = false;
            this.dgvPlayfiles.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPlayfiles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvPlayfiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPlayfiles.ColumnHeadersVisible = false;
            this.dgvPlayfiles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selFiles});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvPlayfiles.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvPlayfiles.Location = new System.Drawing.Point(356, 12);
            this.dgvPlayfiles.Name = "dgvPlayfiles";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPlayfiles.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvPlayfiles.RowHeadersVisible = false;
            this.dgvPlayfiles.RowTemplate.Height = 21;
            this.dgvPlayfiles.Size = new System.Drawing.Size(326, 213);
            this.dgvPlayfiles.TabIndex = 21;
            this.dgvPlayfiles.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvPlayfiles_CurrentCellDirtyStateChanged);
            // 
            // selFiles
            // 
            this.selFiles.HeaderText = "";
            this.selFiles.Name = "selFiles";
            this.selFiles.Width = 30;
            // 
            // dgvEquipment
            // 
            this.dgvEquipment.AllowUserToAddRows = false;
            this.dgvEquipment.AllowUserToDeleteRows = false;
            this.dgvEquipment.AllowUserToResizeRows = false;
            this.dgvEquipment.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvEquipment.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.select});
            this.dgvEquipment.Location = new System.Drawing.Point(12, 12);
            this.dgvEquipment.Name = "dgvEquipment";
            this.dgvEquipment.RowHeadersVisible = false;
            this.dgvEquipment.RowTemplate.Height = 23;
            this.dgvEquipment.Size = new System.Drawing.Size(338, 213);
            this.dgvEquipment.TabIndex = 22;
            this.dgvEquipment.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEquipment_CellClick);
            this.dgvEquipment.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvEquipment_CellPainting);
            this.dgvEquipment.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEquipment_CellValueChanged);
            this.dgvEquipment.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvEquipment_CurrentCellDirtyStateChanged);
            // 
            // select
            // 
            this.select.HeaderText = "";
            this.select.Name = "select";
            this.select.Width = 30;
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Location = new System.Drawing.Point(356, 231);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(84, 16);
            this.chkSelectAll.TabIndex = 23;
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            // 
            // ConnectMP3SelectionFrm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(694, 266);
            this.Controls.Add(this.chkSelectAll);
            this.Controls.Add(this.dgvEquipment);
            this.Controls.Add(this.dgvPlayfiles);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConnectMP3SelectionFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Upload MP3";
            this.Load += new System.EventHandler(this.ConnectMP3SelectionFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlayfiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEquipment)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region SelectAll

        /// <summary>
        /// The box is made a child of dgvEquipment so it floats over the header of the tick column;
        /// ResetHeaderCheckBoxLocation places it on each header paint.
        /// </summary>
        private void AddHeaderCheckBox()
        {
            try
            {
                HeaderCheckBox = new System.Windows.Forms.CheckBox();
                HeaderCheckBox.Size = new System.Drawing.Size(15, 15);
                this.dgvEquipment.Controls.Add(HeaderCheckBox);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void ResetHeaderCheckBoxLocation(int ColumnIndex, int RowIndex)
        {
            try
            {
                System.Drawing.Rectangle oRectangle = dgvEquipment.GetCellDisplayRectangle(ColumnIndex, RowIndex, true);
                System.Drawing.Point oPoint = new System.Drawing.Point();
                // Centres the 15-pixel box in the header cell: a cell at X 0 with width 30 gives 0
                // + (30 - 15) / 2 + 1 = 8, with integer division.
                oPoint.X = oRectangle.Location.X + (oRectangle.Width - HeaderCheckBox.Width) / 2 + 1;
                oPoint.Y = oRectangle.Location.Y + (oRectangle.Height - HeaderCheckBox.Height) / 2 + 1;
                HeaderCheckBox.Location = oPoint;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Copies the header state into every row's tick cell, so afterwards the count is either
        /// all rows or none.
        /// </summary>
        private void HeaderCheckBoxClick(CheckBox HCheckBox)
        {
            try
            {
                IsHeaderCheckBoxClicked = true;
                foreach (DataGridViewRow Row in dgvEquipment.Rows)
                    ((DataGridViewCheckBoxCell)Row.Cells["select"]).Value = HCheckBox.Checked;

                // Lets a cell that is being edited show the value just written instead of its old
                // edit value.
                dgvEquipment.RefreshEdit();
                TotalCheckedCheckBoxes = HCheckBox.Checked ? TotalCheckBoxes : 0;
                IsHeaderCheckBoxClicked = false;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void RowCheckBoxClick(DataGridViewCheckBoxCell RCheckBox)
        {
            try
            {
                if (RCheckBox != null)
                {
                    // A ticked cell raises the count and an unticked one lowers it; both branches
                    // are guarded so the count stays between 0 and TotalCheckBoxes.
                    if ((bool)RCheckBox.Value == true && TotalCheckedCheckBoxes < TotalCheckBoxes)
                        TotalCheckedCheckBoxes++;
                    else if (TotalCheckedCheckBoxes > 0)
                        TotalCheckedCheckBoxes--;

                    // The header is ticked only when the count reaches the total: with 3 rows,
                    // ticking the third gives 3 and ticks it, and unticking one gives 2 and clears
                    // it.
                    if (TotalCheckedCheckBoxes < TotalCheckBoxes)
                        HeaderCheckBox.Checked = false;
                    else if (TotalCheckedCheckBoxes == TotalCheckBoxes)
                        HeaderCheckBox.Checked = true;
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Mouse clicks and the Space key both go through HeaderCheckBoxClick, which reads the box
        /// state after the toggle.
        /// </summary>
        void HeaderCheckBox_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                HeaderCheckBoxClick((CheckBox)sender);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        void HeaderCheckBox_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Space)
                    HeaderCheckBoxClick((CheckBox)sender);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void dgvEquipment_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Row -1, column 0 is the header cell of the tick column; the box is moved on each
                // repaint so it follows that cell.
                if (e.RowIndex == -1 && e.ColumnIndex == 0)
                    ResetHeaderCheckBoxLocation(e.ColumnIndex, e.RowIndex);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void dgvEquipment_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Only data rows of column 0, where the tick column sits, affect the count.
                if (e.RowIndex < 0 || e.ColumnIndex != 0) return;
                if (!IsHeaderCheckBoxClicked)
                    RowCheckBoxClick((DataGridViewCheckBoxCell)dgvEquipment[e.ColumnIndex, e.RowIndex]);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void dgvEquipment_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Committing at once makes CellValueChanged fire on the click itself instead of
                // when the cell loses focus, so the count and header update straight away.
                if (dgvEquipment.CurrentCell is DataGridViewCheckBoxCell)
                {
                    dgvEquipment.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
        #endregion
        /// <summary>
        /// Only stores the table; the grid is bound in Load, once its columns can be configured.
        /// </summary>
        public ConnectMP3SelectionFrm(DataTable dt)
        {
            InitializeComponent();
            try
            {
                _dtEquipment = dt;
                _arrUnCheckedFile = new System.Collections.ArrayList();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void ConnectMP3SelectionFrm_Load(object sender, EventArgs e)
        {
            try
            {
                // Binding generates a column for each table column after the designer's tick
                // column, which keeps index 0.
                dgvEquipment.DataSource = _dtEquipment;
                dgvEquipment.Columns["ip_address"].HeaderText = "IP Address";
                dgvEquipment.Columns["ex_id"].HeaderText = "No.";
                dgvEquipment.Columns["ex_name"].HeaderText = "Name";
                dgvEquipment.Columns["ex_type"].HeaderText = "Type";

                dgvEquipment.Columns["ip_address"].Width = 100;
                dgvEquipment.Columns["ex_id"].Width = 40;
                dgvEquipment.Columns["ex_name"].Width = 70;
                dgvEquipment.Columns["ex_type"].Width = 70;

                dgvEquipment.Columns["ip_address"].ReadOnly = true;
                dgvEquipment.Columns["ex_id"].ReadOnly = true;
                dgvEquipment.Columns["ex_name"].ReadOnly = true;
                dgvEquipment.Columns["ex_type"].ReadOnly = true;

                // station id
                dgvEquipment.Columns["id"].Visible = false;

                AddHeaderCheckBox();
                HeaderCheckBox.KeyUp += new KeyEventHandler(HeaderCheckBox_KeyUp);
                HeaderCheckBox.MouseClick += new MouseEventHandler(HeaderCheckBox_MouseClick);


                TotalCheckBoxes = dgvEquipment.RowCount;
                TotalCheckedCheckBoxes = 0;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Returns the ex_id of every row whose tick cell holds true; a never-touched cell is null
        /// and converts to false. On any exception, such as an ex_id above 32767, it returns null.
        /// </summary>
        public List<short> GetSelectedEquipmentNo()
        {
            try
            {
                List<short> lst = new List<short>();
                foreach (DataGridViewRow r in dgvEquipment.Rows)
                {
                    if (Convert.ToBoolean(r.Cells["select"].Value))
                    {
                        lst.Add(Convert.ToInt16(r.Cells["ex_id"].Value));
                    }
                }
                return lst;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// A click on the header row gives row index -1; the exception that follows is caught and
        /// logged, and the file grid stays as it was.
        /// </summary>
        private void dgvEquipment_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string staid = dgvEquipment.Rows[e.RowIndex].Cells["id"].Value.ToString();
                UpdatePlayfiles(staid);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Filters the shared PlayFile table to this system and station through a DataView; staid
        /// goes into the filter unquoted, so it must be numeric.
        /// </summary>
        private void UpdatePlayfiles(string staid)
        {
            try
            {
                System.Data.DataView dv = new System.Data.DataView(dllIP2DB.ip2.DB.PlayFile);
                dv.RowFilter = "system_name = '" + dllIP2DB.ip2.SystemName + "' and sta_id = " + staid;
                dgvPlayfiles.DataSource = dv;
                dgvPlayfiles.Columns["pk"].Visible = false;
                dgvPlayfiles.Columns["sta_id"].Visible = false;
                dgvPlayfiles.Columns["system_name"].Visible = false;
                dgvPlayfiles.Columns["memo"].Visible = false;
                dgvPlayfiles.Columns["sound_path"].Visible = false;
                dgvPlayfiles.Columns["short_name"].Visible = false;
                dgvPlayfiles.Columns["name"].ReadOnly = true;

                dgvPlayfiles.Columns["name"].HeaderText = "File Name";
                dgvPlayfiles.Columns["name"].Width = 270;
                string fileid;
                string eq_playid;
                foreach (DataGridViewRow r in dgvPlayfiles.Rows)
                {
                    fileid = r.Cells["pk"].Value.ToString();
                    eq_playid = staid + ":" + fileid;

                    // A file with a stored key shows unticked, and any other shows ticked, so a
                    // station not yet visited has all its files ticked.
                    if (_arrUnCheckedFile.IndexOf(eq_playid) >= 0)
                    {
                        dgvPlayfiles.Rows[r.Index].Cells[0].Value = false;
                    }
                    else
                    {
                        dgvPlayfiles.Rows[r.Index].Cells[0].Value = true;
                    }
                }

                // Brings Select All in line with the rebuilt rows.
                UpdateChkSelectAllStatus();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Commits first so the cell value read below is the one just clicked; the key is then
        /// removed on tick and added on untick.
        /// </summary>
        private void dgvPlayfiles_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgvPlayfiles.IsCurrentCellDirty)
                {
                    dgvPlayfiles.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    int rowIndex = dgvPlayfiles.CurrentCell.RowIndex;
                    int columnIndex = dgvPlayfiles.CurrentCell.ColumnIndex;
                    if (rowIndex >= 0 && columnIndex == 0)
                    {
                        string fileid = dgvPlayfiles.Rows[rowIndex].Cells["pk"].Value.ToString();
                        string staid = dgvPlayfiles.Rows[rowIndex].Cells["sta_id"].Value.ToString();
                        string eq_playid = staid + ":" + fileid;

                        // ArrayList.Remove does nothing when the key is absent.
                        if (Convert.ToBoolean(dgvPlayfiles.Rows[rowIndex].Cells[0].Value))
                        {
                            _arrUnCheckedFile.Remove(eq_playid);
                        }
                        else
                        {
                            _arrUnCheckedFile.Add(eq_playid);
                        }

                        UpdateChkSelectAllStatus();

                    }
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Sets DialogResult to OK before Close so the caller of ShowDialog receives OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.Hide();
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// When Click fires, Checked already holds the new state, so it tells whether to tick or
        /// untick every file of the shown station.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            if (chkSelectAll.Checked)
            {
                foreach (DataGridViewRow r in dgvPlayfiles.Rows)
                {
                    int i = r.Index;
                    string fileid = dgvPlayfiles.Rows[i].Cells["pk"].Value.ToString();
                    string staid = dgvPlayfiles.Rows[i].Cells["sta_id"].Value.ToString();
                    string eq_playid = staid + ":" + fileid;
                    _arrUnCheckedFile.Remove(eq_playid);
                    dgvPlayfiles.Rows[r.Index].Cells[0].Value = true;
                }
            }
            else
            {
                foreach (DataGridViewRow r in dgvPlayfiles.Rows)
                {
                    int i = r.Index;
                    string fileid = dgvPlayfiles.Rows[i].Cells["pk"].Value.ToString();
                    string staid = dgvPlayfiles.Rows[i].Cells["sta_id"].Value.ToString();
                    string eq_playid = staid + ":" + fileid;

                    // The key is added only if absent, so repeated "clear all" clicks don't store
                    // duplicates.
                    if (_arrUnCheckedFile.IndexOf(eq_playid) < 0)
                    {
                        _arrUnCheckedFile.Add(eq_playid);
                    }
                    dgvPlayfiles.Rows[r.Index].Cells[0].Value = false;
                }
            }
        }

        /// <summary>
        /// Ticks Select All only when every file row is ticked; an empty grid gives 0 == 0 and
        /// ticks it. Setting Checked here does not raise Click, so this cannot loop back into
        /// chkSelectAll_Click.
        /// </summary>
        private void UpdateChkSelectAllStatus()
        {
            int checkedCount = 0;
            foreach (DataGridViewRow r in dgvPlayfiles.Rows)
            {
                int i = r.Index;
                if (Convert.ToBoolean(dgvPlayfiles.Rows[i].Cells[0].Value))
                {
                    checkedCount++;
                }
            }
            if (checkedCount == dgvPlayfiles.Rows.Count)
            {
                chkSelectAll.Checked = true;
            }
            else
            {
                chkSelectAll.Checked = false;
            }
        }
    }
}
