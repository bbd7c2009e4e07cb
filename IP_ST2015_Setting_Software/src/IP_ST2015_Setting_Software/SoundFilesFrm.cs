/*
 * Lets the user edit the DataTable passed in and, on OK, hands it to the owner form. The
 * constructor accepts all pending changes, so afterwards RowState records only what this dialog
 * does. Load binds the table to the grid, showing only name, memo and sound_path. Add appends rows
 * with fresh pk values, Delete marks or removes rows, and OK commits pending grid edits before
 * calling UpdatePlayFilesToDB. Cancel closes through CancelButton without calling the owner.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace IP_ST2015_Setting_Software
{
    /// <summary>
    /// Dialog for the current station's sound files: add MP3 files, edit name and memo, delete.
    /// OK hands the table to the owner's UpdatePlayFilesToDB, which stores the rows by RowState
    /// and copies the added files into the station's play folder.
    /// </summary>
    public class SoundFilesFrm : Form
    {
        private System.ComponentModel.IContainer components;
        private DataGridView dgvSoundFiles;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnOK;
        private Button btnCancel;
        private OpenFileDialog ofdSoundFile;
        /// <summary>
        /// The caller's table itself, not a copy: grid edits, adds and deletes change it directly.
        /// </summary>
        private DataTable _dtPlayFiles = null;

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
            this.dgvSoundFiles = new System.Windows.Forms.DataGridView();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ofdSoundFile = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSoundFiles)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvSoundFiles
            // 
            this.dgvSoundFiles.AllowUserToAddRows = false;
            this.dgvSoundFiles.AllowUserToDeleteRows = false;
            this.dgvSoundFiles.AllowUserToResizeRows = false;
            this.dgvSoundFiles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSoundFiles.Location = new System.Drawing.Point(12, 12);
            this.dgvSoundFiles.Name = "dgvSoundFiles";
            this.dgvSoundFiles.RowHeadersVisible = false;
            this.dgvSoundFiles.RowTemplate.Height = 23;
            this.dgvSoundFiles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSoundFiles.Size = new System.Drawing.Size(670, 280);
            this.dgvSoundFiles.TabIndex = 0;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 298);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add...";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(93, 298);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(526, 298);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(607, 298);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ofdSoundFile
            // 
            this.ofdSoundFile.Filter = "MP3 files (*.mp3)|*.mp3";
            this.ofdSoundFile.Multiselect = true;
            this.ofdSoundFile.Title = "Add sound files";
            // 
            // SoundFilesFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(694, 333);
            this.Controls.Add(this.dgvSoundFiles);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SoundFilesFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sound files";
            this.Load += new System.EventHandler(this.SoundFilesFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSoundFiles)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// dt is the station's files as QueryIP2DB.GetPlayAllFilesList copies them: every row
        /// arrives marked Added. They are accepted here, so that only the user's own adds, edits
        /// and deletes reach UpdatePlayFilesToDB as changes.
        /// </summary>
        public SoundFilesFrm(DataTable dt)
        {
            InitializeComponent();
            try
            {
                _dtPlayFiles = dt;
                // Each row becomes Unchanged, so a later edit shows as Modified and a Delete marks
                // the row Deleted instead of removing it.
                _dtPlayFiles.AcceptChanges();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void SoundFilesFrm_Load(object sender, EventArgs e)
        {
            try
            {
                // The grid generates one column per table column; if the table lacks name, memo or
                // sound_path, the lookups below throw and the rest of the setup is skipped.
                dgvSoundFiles.DataSource = _dtPlayFiles;
                // Only the name, the memo and the source path are shown; the keys stay hidden.
                foreach (DataGridViewColumn col in dgvSoundFiles.Columns)
                {
                    col.Visible = col.Name == "name" || col.Name == "memo" || col.Name == "sound_path";
                }
                dgvSoundFiles.Columns["name"].HeaderText = "Name";
                dgvSoundFiles.Columns["memo"].HeaderText = "Memo";
                dgvSoundFiles.Columns["sound_path"].HeaderText = "File";
                dgvSoundFiles.Columns["name"].Width = 180;
                dgvSoundFiles.Columns["memo"].Width = 180;
                dgvSoundFiles.Columns["sound_path"].Width = 290;
                // The path comes only from the file chosen in Add, while name and memo stay
                // editable in the grid.
                dgvSoundFiles.Columns["sound_path"].ReadOnly = true;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Multiselect is on, so FileNames may hold several paths; Cancel adds nothing.
                if (ofdSoundFile.ShowDialog(this) == DialogResult.OK)
                {
                    AddSoundFiles(ofdSoundFile.FileNames);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// One new row per file. The pk continues after the highest pk in PlayFile and in this
        /// table, so the write-back can add the row to PlayFile as it is.
        /// </summary>
        private void AddSoundFiles(string[] fileNames)
        {
            try
            {
                // Starting at 0 makes the first pk 1 when both tables are empty. If PlayFile's
                // highest pk is 12 and this table's is 15, two new files get 16 and 17.
                int pk = 0;
                foreach (DataRow dr in dllIP2DB.ip2.DB.PlayFile.Select())
                {
                    pk = Math.Max(pk, Convert.ToInt32(dr["pk"]));
                }
                // Select() with no filter returns current rows only, so rows already marked
                // Deleted, whose current values cannot be read, are skipped.
                foreach (DataRow dr in _dtPlayFiles.Select())
                {
                    pk = Math.Max(pk, Convert.ToInt32(dr["pk"]));
                }
                foreach (string fileName in fileNames)
                {
                    DataRow newdr = _dtPlayFiles.NewRow();
                    newdr["pk"] = ++pk;
                    newdr["sta_id"] = QueryIP2DB.CurrStaID;
                    newdr["system_name"] = dllIP2DB.ip2.SystemName;
                    // The name defaults to the bare file name, e.g. C:\snd\bell.mp3 gives "bell",
                    // while sound_path keeps the full path.
                    newdr["name"] = Path.GetFileNameWithoutExtension(fileName);
                    newdr["memo"] = string.Empty;
                    newdr["sound_path"] = fileName;
                    // Rows.Add marks the row Added, which is how the owner tells new files apart.
                    _dtPlayFiles.Rows.Add(newdr);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Rows are collected first, since deleting changes the bound grid and its
                // SelectedRows while they would still be enumerated.
                System.Collections.Generic.List<DataRow> rows = new System.Collections.Generic.List<DataRow>();
                foreach (DataGridViewRow r in dgvSoundFiles.SelectedRows)
                {
                    // The grid is bound to a DataTable, so each bound item is a DataRowView
                    // wrapping its DataRow.
                    rows.Add(((DataRowView)r.DataBoundItem).Row);
                }
                // A stored file becomes Deleted and is removed from PlayFile on OK; a file added in
                // this dialog simply goes away.
                foreach (DataRow dr in rows)
                {
                    dr.Delete();
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // A name or memo still being typed is written into its row first.
                dgvSoundFiles.EndEdit();
                this.BindingContext[_dtPlayFiles].EndCurrentEdit();
                ((IP2015STSettingFrm)this.Owner).UpdatePlayFilesToDB(_dtPlayFiles);
                // Reached only when the owner's call returns without throwing; otherwise the
                // dialog stays open and the error is logged.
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
