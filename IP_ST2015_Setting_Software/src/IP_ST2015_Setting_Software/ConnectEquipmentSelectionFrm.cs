/*
 * Shows a caller-supplied DataTable of equipment in a grid with a leading checkbox column, and
 * gives back the ex_id numbers of the ticked rows. The constructor only stores the table. The Load
 * handler binds it, sets up the columns, places a checkbox over the first column header and
 * records the row count. Clicking that header box ticks or clears every row. Single-row ticks
 * update a running count that keeps the header box in step. Edits to checkbox cells are committed
 * as soon as they change, so CellValueChanged fires on each click rather than when focus leaves
 * the cell.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IP2DB;

namespace IP_ST2015_Setting_Software
{
    /// <summary>
    /// Dialog for picking equipment; the ticked rows are read back through GetSelectedEquipmentNo.
    /// </summary>
    public class ConnectEquipmentSelectionFrm : System.Windows.Forms.Form
    {
        System.ComponentModel.IContainer components;
        System.Windows.Forms.DataGridView dgvEquipment;
        System.Windows.Forms.Button btnCancel;
        System.Windows.Forms.Button btnOK;
        System.Windows.Forms.DataGridViewCheckBoxColumn select;

        /// <summary>
        /// Must contain the columns ip_address, ex_id, ex_name, ex_type and id, because Load and
        /// GetSelectedEquipmentNo look them up by name; a missing one throws and is logged, leaving
        /// the setup unfinished.
        /// </summary>
        System.Data.DataTable _dtEquipment;

        /// <summary>
        /// Number of rows, recorded once on Load; users cannot add or delete rows, so it stays
        /// valid while the form is open.
        /// </summary>
        int TotalCheckBoxes;
        /// <summary>
        /// Running count of ticked rows, kept between 0 and TotalCheckBoxes so the header box can
        /// be checked exactly when every row is ticked.
        /// </summary>
        int TotalCheckedCheckBoxes;
        /// <summary>
        /// A plain CheckBox control placed inside the grid over the header of column 0, not a grid
        /// cell.
        /// </summary>
        System.Windows.Forms.CheckBox HeaderCheckBox;
        /// <summary>
        /// True only while HeaderCheckBoxClick writes every row, so CellValueChanged does not count
        /// those writes one by one.
        /// </summary>
        bool IsHeaderCheckBoxClicked;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds only the designed select column, so it sits at index 0 ahead of the columns
        /// generated later from the table; the handlers below rely on that index.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectEquipmentSelectionFrm));
            this.dgvEquipment = new System.Windows.Forms.DataGridView();
            this.select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();

            ((System.ComponentModel.ISupportInitialize)(this.dgvEquipment)).BeginInit();
            this.SuspendLayout();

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
            this.dgvEquipment.TabIndex = 0;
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
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(275, 231);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(194, 231);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ConnectEquipmentSelectionFrm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(362, 266);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dgvEquipment);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ConnectEquipmentSelectionFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ConnectEquipmentSelectionFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEquipment)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Constructor of Selecting the connecting equipment form.
        /// </summary>
        /// <param name="dt">Datatable that has a list of equipment that the user has registered.</param>
        public ConnectEquipmentSelectionFrm(System.Data.DataTable dt)
        {
            InitializeComponent();
            try
            {
                // Binding waits until Load, so column setup happens when the form first appears.
                _dtEquipment = dt;
            }
            catch (Exception e)
            {
                Program.logInfo.Error(e);
            }
        }
        /// <summary>
        /// Function to get selected equipment number.
        /// </summary>
        /// <returns >List which contains selected equipment number.</returns>
        public List<short> GetSelectedEquipmentNo()
        {
            try
            {
                List<Int16> _selectedEquipmentNo = new List<Int16>();

                foreach (System.Windows.Forms.DataGridViewRow r in this.dgvEquipment.Rows)
                {
                    // A row that was never ticked holds null, and Convert.ToBoolean(null) gives
                    // false, so such rows count as unselected.
                    if (System.Convert.ToBoolean(r.Cells["select"].Value) == true)
                    {
                        // An ex_id outside the Int16 range throws OverflowException, which lands
                        // in the catch below.
                        _selectedEquipmentNo.Add(System.Convert.ToInt16(r.Cells["ex_id"].Value));
                    }
                }
                return _selectedEquipmentNo;
            }
            catch (Exception e)
            {
                Program.logInfo.Error(e);
                // On any error the caller gets null instead of a partial list; with no ticked rows
                // it gets an empty list.
                return null;
            }
        }

        #region Event handling method

        /// <summary>
        /// Processing when OK button of this Form was pushed.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event.</param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Hide();
                // The OK button has no DialogResult set in the designer, so this assignment is
                // what marks the result as OK.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Processing when Cancel button of this Form was pushed.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event.</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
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
        /// Selecting the display when connecting equipment selection form has been loaded.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event.</param>
        private void ConnectEquipmentSelectionFrm_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Set up connecting equipment list control.
                this.dgvEquipment.DataSource = _dtEquipment;
                this.dgvEquipment.Columns["ip_address"].HeaderText = "IP Address";
                this.dgvEquipment.Columns["ex_id"].HeaderText = "No.";
                this.dgvEquipment.Columns["ex_name"].HeaderText = "Name";
                this.dgvEquipment.Columns["ex_type"].HeaderText = "Type";
                this.dgvEquipment.Columns["ip_address"].Width = 100;
                this.dgvEquipment.Columns["ex_id"].Width = 40;
                this.dgvEquipment.Columns["ex_name"].Width = 70;
                this.dgvEquipment.Columns["ex_type"].Width = 70;
                this.dgvEquipment.Columns["ip_address"].ReadOnly = true;
                this.dgvEquipment.Columns["ex_id"].ReadOnly = true;
                this.dgvEquipment.Columns["ex_name"].ReadOnly = true;
                this.dgvEquipment.Columns["ex_type"].ReadOnly = true;
                // The id column stays in the grid but is hidden from the user.
                this.dgvEquipment.Columns["id"].Visible = false;

                // Must run before the handlers are attached, because it creates the HeaderCheckBox
                // instance they attach to.
                this.AddHeaderCheckBox();
                HeaderCheckBox.KeyUp += new System.Windows.Forms.KeyEventHandler(HeaderCheckBox_KeyUp);
                HeaderCheckBox.MouseClick += new System.Windows.Forms.MouseEventHandler(HeaderCheckBox_MouseClick);

                // RowCount includes no placeholder new row because AllowUserToAddRows is false;
                // with five equipment rows this is 5.
                TotalCheckBoxes = dgvEquipment.RowCount;
                TotalCheckedCheckBoxes = 0;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
        #endregion

        #region Private method
        /// <summary>
        /// Add a checkbox to the DataGridView column header.
        /// </summary>
        private void AddHeaderCheckBox()
        {
            try
            {
                HeaderCheckBox = new System.Windows.Forms.CheckBox();
                HeaderCheckBox.Size = new System.Drawing.Size(15, 15);
                // Added to the grid's own Controls, so its Location is measured in grid
                // coordinates, matching GetCellDisplayRectangle.
                dgvEquipment.Controls.Add(HeaderCheckBox);
            }
            catch (Exception e)
            {
                Program.logInfo.Error(e);
            }
        }

        /// <summary>
        /// Moves the header check box to the centre of the header cell.
        /// </summary>
        /// <param name="ColumnIndex">Column index.</param>
        /// <param name="RowIndex">Row index.</param>
        private void ResetHeaderCheckBoxLocation(int ColumnIndex, int RowIndex)
        {
            try
            {
                // Get the position of the Header Cell from GetCellDisplayRectangle function
                System.Drawing.Rectangle HeaderCellLocation = this.dgvEquipment.GetCellDisplayRectangle(ColumnIndex, RowIndex, true);

                // Get the column header cell location
                System.Drawing.Point p;
                p = new System.Drawing.Point();
                // Centres the box in the cell. For a header cell at X 0 and 30 wide with the
                // 15-pixel box: 0 + (30 - 15) / 2 + 1 = 8.
                p.X = HeaderCellLocation.Location.X + (HeaderCellLocation.Width - HeaderCheckBox.Width) / 2 + 1;
                // For a 23-pixel-high header at Y 0: 0 + (23 - 15) / 2 + 1 = 5.
                p.Y = HeaderCellLocation.Location.Y + (HeaderCellLocation.Height - HeaderCheckBox.Height) / 2 + 1;

                HeaderCheckBox.Location = p;
            }
            catch (Exception e)
            {
                Program.logInfo.Error(e);
            }
        }

        /// <summary>
        /// HeaderCheckBox status when clicked.
        /// </summary>
        /// <param name="HCheckBox">HeaderCheckBox.</param>
        private void HeaderCheckBoxClick(CheckBox HCheckBox)
        {
            try
            {
                // Each value assignment below raises CellValueChanged; this flag makes that
                // handler skip its per-row counting.
                IsHeaderCheckBoxClicked = true;

                foreach (DataGridViewRow Row in dgvEquipment.Rows)
                    ((DataGridViewCheckBoxCell)Row.Cells["select"]).Value = HCheckBox.Checked;

                // Refreshes the cell currently being edited so it shows the new value rather than
                // its old edit state.
                dgvEquipment.RefreshEdit();

                // After a bulk write the count is all rows or none, so it is set directly instead
                // of being counted.
                TotalCheckedCheckBoxes = HCheckBox.Checked ? TotalCheckBoxes : 0;
                IsHeaderCheckBoxClicked = false;
            }
            catch (Exception e)
            {
                Program.logInfo.Error(e);
            }
        }

        /// <summary>
        /// RowCheckBox status when clicked
        /// </summary>
        /// <param name="RCheckBox">RowCheckBox.</param>
        private void RowCheckBoxClick(DataGridViewCheckBoxCell RCheckBox)
        {
            try
            {
                if (RCheckBox != null)
                {
                    // Modifying Total Checked CheckBoxes
                    if ((bool)RCheckBox.Value == true && TotalCheckedCheckBoxes < TotalCheckBoxes)
                        TotalCheckedCheckBoxes++;
                    else if (TotalCheckedCheckBoxes > 0)
                        TotalCheckedCheckBoxes--;

                    // Change state of the header CheckBox.
                    if (TotalCheckedCheckBoxes < TotalCheckBoxes)
                        HeaderCheckBox.Checked = false;
                    else if (TotalCheckedCheckBoxes == TotalCheckBoxes)
                        HeaderCheckBox.Checked = true;
                }
            }
            catch (Exception e)
            {
                Program.logInfo.Error(e);
            }
        }
        #endregion

        #region Event of HeaderCheckBox
        /// <summary>
        /// Processing when DataGridView's header check box change mouse button.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event.</param>
        private void HeaderCheckBox_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                // Mouse and Space key both go to the same method, which applies the box's current
                // Checked state to every row.
                HeaderCheckBoxClick((CheckBox)sender);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Processing when DataGridView's header check box change keyboard status.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event.</param>
        private void HeaderCheckBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Space)
                    this.HeaderCheckBoxClick((CheckBox)sender);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
        #endregion

        #region Event of dgvEquipment
        /// <summary>
        /// Processing when a cell of the DataGridView is painted.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event.</param>
        private void dgvEquipment_CellPainting(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // RowIndex -1 is the header row and column 0 is the select column; repositioning
                // on each header repaint keeps the box over that header when columns are resized
                // or scrolled.
                if (e.RowIndex == -1 && e.ColumnIndex == 0)
                    ResetHeaderCheckBoxLocation(e.ColumnIndex, e.RowIndex);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Processing when the value of a cell is changed.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event.</param>
        private void dgvEquipment_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                // Ignores header cells and every column except select.
                if (e.RowIndex < 0 || e.ColumnIndex != 0)
                    return;

                // During a header bulk update, HeaderCheckBoxClick sets the count itself.
                if (!IsHeaderCheckBoxClicked)
                    RowCheckBoxClick((DataGridViewCheckBoxCell)dgvEquipment[e.ColumnIndex, e.RowIndex]);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        ///　Processing when cell displaying is changed.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event.</param>
        private void dgvEquipment_CurrentCellDirtyStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Without this commit, a checkbox edit stays pending until the cell loses focus,
                // and CellValueChanged would not fire on the click itself.
                if (dgvEquipment.CurrentCell is DataGridViewCheckBoxCell)
                    dgvEquipment.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
        #endregion
    }
}
