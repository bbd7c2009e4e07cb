using System;
using System.Data;
using System.Windows.Forms;

namespace IP_ST2015_Setting_Software
{
    /// <summary>
    /// Dialog for the files of one play list, in play order (left), beside the station's files
    /// (right). OK hands the list's files, in the order shown, to the owner's
    /// UpdatePlayFileRelationToDB.
    /// </summary>
    public class PlayListEditFrm : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblListName;
        private DataGridView dgvListFiles;
        private DataGridView dgvAllFiles;
        private Button btnAdd;
        private Button btnRemove;
        private Button btnUp;
        private Button btnDown;
        private Button btnOK;
        private Button btnCancel;
        private string _listPk;
        /// <summary>
        /// The list's files. Its rows are only appended, removed and swapped in value, so the
        /// row order is the order the grid shows and the play order that OK stores.
        /// </summary>
        private DataTable _dtListFiles = null;
        private DataTable _dtAllFiles = null;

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
            this.lblListName = new System.Windows.Forms.Label();
            this.dgvListFiles = new System.Windows.Forms.DataGridView();
            this.dgvAllFiles = new System.Windows.Forms.DataGridView();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvListFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllFiles)).BeginInit();
            this.SuspendLayout();
            // 
            // lblListName
            // 
            this.lblListName.AutoEllipsis = true;
            this.lblListName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblListName.Location = new System.Drawing.Point(12, 12);
            this.lblListName.Name = "lblListName";
            this.lblListName.Size = new System.Drawing.Size(280, 20);
            this.lblListName.TabIndex = 0;
            this.lblListName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvListFiles
            // 
            this.dgvListFiles.AllowUserToAddRows = false;
            this.dgvListFiles.AllowUserToDeleteRows = false;
            this.dgvListFiles.AllowUserToResizeRows = false;
            this.dgvListFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvListFiles.Location = new System.Drawing.Point(12, 38);
            this.dgvListFiles.MultiSelect = false;
            this.dgvListFiles.Name = "dgvListFiles";
            this.dgvListFiles.ReadOnly = true;
            this.dgvListFiles.RowHeadersVisible = false;
            this.dgvListFiles.RowTemplate.Height = 23;
            this.dgvListFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvListFiles.Size = new System.Drawing.Size(280, 250);
            this.dgvListFiles.TabIndex = 1;
            // 
            // dgvAllFiles
            // 
            this.dgvAllFiles.AllowUserToAddRows = false;
            this.dgvAllFiles.AllowUserToDeleteRows = false;
            this.dgvAllFiles.AllowUserToResizeRows = false;
            this.dgvAllFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvAllFiles.Location = new System.Drawing.Point(402, 38);
            this.dgvAllFiles.Name = "dgvAllFiles";
            this.dgvAllFiles.ReadOnly = true;
            this.dgvAllFiles.RowHeadersVisible = false;
            this.dgvAllFiles.RowTemplate.Height = 23;
            this.dgvAllFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAllFiles.Size = new System.Drawing.Size(280, 250);
            this.dgvAllFiles.TabIndex = 6;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(305, 60);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(84, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "<< Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(305, 89);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(84, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove >>";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(305, 150);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(84, 23);
            this.btnUp.TabIndex = 4;
            this.btnUp.Text = "Up";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(305, 179);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(84, 23);
            this.btnDown.TabIndex = 5;
            this.btnDown.Text = "Down";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(526, 294);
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
            this.btnCancel.Location = new System.Drawing.Point(607, 294);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // PlayListEditFrm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(694, 329);
            this.Controls.Add(this.lblListName);
            this.Controls.Add(this.dgvListFiles);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.dgvAllFiles);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PlayListEditFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Edit play list";
            this.Load += new System.EventHandler(this.PlayListEditFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvListFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAllFiles)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        public PlayListEditFrm(string listPk, string listName)
        {
            InitializeComponent();
            try
            {
                _listPk = listPk;
                lblListName.Text = listName;
                _dtListFiles = QueryIP2DB.GetPlayFilesListByPK(listPk, QueryIP2DB.CurrStaID.ToString());
                _dtAllFiles = QueryIP2DB.GetPlayAllFilesList(null);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void PlayListEditFrm_Load(object sender, EventArgs e)
        {
            try
            {
                dgvListFiles.DataSource = _dtListFiles;
                dgvAllFiles.DataSource = _dtAllFiles;
                foreach (DataGridViewColumn col in dgvListFiles.Columns)
                {
                    col.Visible = col.Name == "name";
                }
                foreach (DataGridViewColumn col in dgvAllFiles.Columns)
                {
                    col.Visible = col.Name == "name" || col.Name == "memo";
                }
                // These lookups need the queries to return "name" and "memo" columns.
                dgvListFiles.Columns["name"].HeaderText = "Play order";
                dgvListFiles.Columns["name"].Width = 260;
                dgvAllFiles.Columns["name"].HeaderText = "Sound file";
                dgvAllFiles.Columns["memo"].HeaderText = "Memo";
                dgvAllFiles.Columns["name"].Width = 130;
                dgvAllFiles.Columns["memo"].Width = 130;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Appends the chosen station files, top to bottom, to the end of the list. A file may
        /// stand in the list more than once.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow r in dgvAllFiles.Rows)
                {
                    if (r.Selected)
                    {
                        // Rows.Add takes the values by column position, so this table's columns
                        // must line up with the station table's.
                        _dtListFiles.Rows.Add(((DataRowView)r.DataBoundItem).Row.ItemArray);
                    }
                }
                // Selects the last appended row, or the old last row when nothing was chosen.
                SelectListRow(_dtListFiles.Rows.Count - 1);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                int index = dgvListFiles.CurrentRow.Index;
                _dtListFiles.Rows.RemoveAt(index);
                // After removing the last row the new last row is selected. With 3 rows, removing
                // index 2 selects index 1. Emptying the list gives -1.
                SelectListRow(Math.Min(index, _dtListFiles.Rows.Count - 1));
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            try
            {
                int index = dgvListFiles.CurrentRow.Index;
                // The first row cannot move up. The matching guard in btnDown_Click keeps the last
                // row in place.
                if (index > 0)
                {
                    SwapListRows(index, index - 1);
                    SelectListRow(index - 1);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            try
            {
                int index = dgvListFiles.CurrentRow.Index;
                if (index < _dtListFiles.Rows.Count - 1)
                {
                    SwapListRows(index, index + 1);
                    SelectListRow(index + 1);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// DataTable has no row move, so rows trade values instead. The rows keep their positions
        /// and the row order stays the play order. Swapping rows 1 and 2 of A,B,C gives A,C,B.
        /// </summary>
        private void SwapListRows(int a, int b)
        {
            object[] values = _dtListFiles.Rows[a].ItemArray;
            _dtListFiles.Rows[a].ItemArray = _dtListFiles.Rows[b].ItemArray;
            _dtListFiles.Rows[b].ItemArray = values;
        }

        /// <summary>
        /// An index of -1 comes from an empty list and selects nothing.
        /// </summary>
        private void SelectListRow(int index)
        {
            if (index >= 0)
            {
                // CurrentCell must be a visible cell, and the load step leaves "name" as the only
                // visible column of this grid.
                dgvListFiles.CurrentCell = dgvListFiles.Rows[index].Cells["name"];
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                ((IP2015STSettingFrm)this.Owner).UpdatePlayFileRelationToDB(_dtListFiles, _listPk);
                // This is reached only when the update returned without throwing. Otherwise the
                // error is logged and the dialog stays open.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
    }
}
