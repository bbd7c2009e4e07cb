/*
 * Drives the station synchronization tab: a grid lists the stations other than the current one,
 * each row with a checkbox, plus a header checkbox that checks or clears every row. Two counters,
 * TotalCheckBoxesSync and TotalCheckedCheckBoxesSync, are kept in step by the header and row
 * handlers. Together with four item checkboxes they decide whether the sync button is enabled. On
 * click, each selected item group is copied from the current station's rows in the in-memory
 * tables under dllIP2DB.ip2.DB into the rows of each checked station, and a progress form advances
 * one step per copy. Each method catches and logs its own exceptions, so a failure ends only the
 * rest of that method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Linq;

namespace IP_ST2015_Setting_Software
{
    public partial class IP2015STSettingFrm : Form
    {
        #region Extensor

        /// <summary> 
        /// Update the Synchronization ToStation DataSource
        /// </summary>
        private void UpdateSynchronization()
        {
            try
            {
                // 1. Get Station Table and Remove Current Station
                DataTable dt = QueryIP2DB.GetStationTable();
                // A DataView hides the current station without changing the station table. Its
                // filter compares the id column with the current station's equipment id, so for
                // equipment id 3 the filter is "id <> 3".
                DataView dv = new DataView(dt);
                int currEquipmentID = QueryIP2DB.GetEquipmentIDByStaID(this.CurrStationID);
                dv.RowFilter = "id <> " + currEquipmentID.ToString();

                // Rename the Header of DataGridView
                this.dgvSynchronization.DataSource = dv;
                // The columns id, sta_name and ip_address must exist in the bound table. A missing
                // one throws, and the catch then skips all later setup, including the header
                // checkbox and the counters.
                this.dgvSynchronization.Columns["id"].HeaderText = "IP Station No.";
                this.dgvSynchronization.Columns["sta_name"].HeaderText = "Station name";
                this.dgvSynchronization.Columns["ip_address"].HeaderText = "IP address";

                // Set ReadOnly Attribute
                this.dgvSynchronization.Columns["id"].ReadOnly = true;
                this.dgvSynchronization.Columns["sta_name"].ReadOnly = true;
                this.dgvSynchronization.Columns["ip_address"].ReadOnly = true;
                // Set Column Width
                this.dgvSynchronization.Columns["id"].Width = 150;
                this.dgvSynchronization.Columns["sta_name"].Width = 300;
                this.dgvSynchronization.Columns["ip_address"].Width = 200;

                this.dgvSynchronization.Columns["selSync"].Resizable = DataGridViewTriState.False;

                // Add Header checkbox on DataGridView
                this.AddHeaderCheckBoxSync();

                // AddHeaderCheckBoxSync has just made sure the checkbox exists. The mouse path and
                // the Space key path both lead to HeaderCheckBoxSyncClick.
                this.HeaderCheckBoxSync.KeyUp += new KeyEventHandler(HeaderCheckBoxSync_KeyUp);
                this.HeaderCheckBoxSync.MouseClick += new MouseEventHandler(HeaderCheckBoxSync_MouseClick);

                // Initialize Grid Header CheckBox Status
                this.TotalCheckBoxesSync = this.dgvSynchronization.RowCount;
                this.TotalCheckedCheckBoxesSync = 0;
            }
            catch (Exception e) { Program.logInfo.Error(e); }
        }

        #region Check All and Cancel All on dgvSynchronization
        /// <summary>
        /// Add a checkbox on header of DataGridView
        /// </summary> 
        private void AddHeaderCheckBoxSync()
        {
            try
            {
                // Only one header checkbox is ever created; later calls reuse the existing one.
                // Its 15 by 15 size is what ResetHeaderCheckBoxLocationSync uses to centre it.
                if (this.HeaderCheckBoxSync == null)
                {
                    this.HeaderCheckBoxSync = new CheckBox();
                    this.HeaderCheckBoxSync.Size = new System.Drawing.Size(15, 15);
                    // As a child of the grid, the checkbox is placed in grid coordinates. The cell
                    // rectangle from GetCellDisplayRectangle can therefore be used directly as its
                    // location.
                    this.dgvSynchronization.Controls.Add(this.HeaderCheckBoxSync);
                }
            }
            catch (Exception e) { Program.logInfo.Error(e); }
        }

        /// <summary>
        /// Relocate the header CheckBox when the grid is scrolled. 
        /// Otherwise, the header CheckBox is always in the same location.
        /// </summary> 
        private void ResetHeaderCheckBoxLocationSync(int ColumnIndex, int RowIndex)
        {
            try
            {
                //Get the column header cell bounds

                System.Drawing.Rectangle oRectangle = this.dgvSynchronization.GetCellDisplayRectangle(ColumnIndex, RowIndex, true);

                System.Drawing.Point oPoint = new System.Drawing.Point();

                // Centres the box in the header cell using integer division. For a cell at X 0
                // with width 150, X = 0 + (150 - 15) / 2 + 1 = 68. For a cell height of 23, Y =
                // (23 - 15) / 2 + 1 = 5.
                oPoint.X = oRectangle.Location.X + (oRectangle.Width - this.HeaderCheckBoxSync.Width) / 2 + 1;
                oPoint.Y = oRectangle.Location.Y + (oRectangle.Height - this.HeaderCheckBoxSync.Height) / 2 + 1;

                //Change the location of the CheckBox to make it stay on the header

                this.HeaderCheckBoxSync.Location = oPoint;
            }
            catch (Exception e) { Program.logInfo.Error(e); }
        }

        /// <summary>
        /// After clicking header CheckBox, change the cheched status of all cell in dataGird
        /// </summary>
        /// <param name="HCheckBox"></param>
        private void HeaderCheckBoxSyncClick(CheckBox HCheckBox)
        {
            try
            {
                // Each value set in the loop raises CellValueChanged. While this flag is true,
                // that handler skips RowCheckBoxSyncClick, so the counters are not moved one row
                // at a time; they are set in bulk below instead.
                this.IsHeaderCheckBoxSyncClicked = true;

                // Every grid row's selSync cell receives the header's Checked value, whatever its
                // state was before.
                foreach (DataGridViewRow Row in this.dgvSynchronization.Rows)
                {
                    ((DataGridViewCheckBoxCell)Row.Cells["selSync"]).Value = HCheckBox.Checked;
                }

                // RefreshEdit reloads the current cell from its value, so a checkbox cell that is
                // in edit mode shows the new state.
                this.dgvSynchronization.RefreshEdit();

                // Reset the TotalCheckedCheckBoxesSync
                if (HCheckBox.Checked) this.TotalCheckedCheckBoxesSync = this.TotalCheckBoxesSync;
                else this.TotalCheckedCheckBoxesSync = 0;

                this.IsHeaderCheckBoxSyncClicked = false;

                // The counter has just changed, so the sync button is checked again against the
                // item checkboxes.
                this.UpdateSyncButtonStatus();
            }
            catch (Exception e) { Program.logInfo.Error(e); }
        }

        /// <summary>
        /// Update the TotalCheckedCheckBoxesSync when a row is clicked
        /// </summary>
        /// <param name="RCheckBox"></param> 
        private void RowCheckBoxSyncClick(DataGridViewCheckBoxCell RCheckBox)
        {
            try
            {
                // A null cell, or a cell with a null value, leaves both the counters and the
                // header untouched.
                if (RCheckBox != null)
                {
                    if (RCheckBox.Value != null)
                    {
                        // A true value counts up while the count is below the total; otherwise the
                        // count goes down while it is above zero. Example with 3 rows and 2
                        // checked: checking the third row gives 3, and unchecking one then gives
                        // 2.
                        if ((bool)RCheckBox.Value && this.TotalCheckedCheckBoxesSync < this.TotalCheckBoxesSync)
                            this.TotalCheckedCheckBoxesSync++;
                        else if (this.TotalCheckedCheckBoxesSync > 0)
                            this.TotalCheckedCheckBoxesSync--;
                        // The header follows the counter: it is cleared below the total and set
                        // when the count equals it. Setting Checked in code raises neither
                        // MouseClick nor KeyUp, so it does not start the bulk update of all rows.
                        if (this.TotalCheckedCheckBoxesSync < this.TotalCheckBoxesSync)
                            this.HeaderCheckBoxSync.Checked = false;
                        else if (this.TotalCheckedCheckBoxesSync == this.TotalCheckBoxesSync)
                            this.HeaderCheckBoxSync.Checked = true;
                    }
                }
            }
            catch (Exception e) { Program.logInfo.Error(e); }
        }
        #endregion

        #region Extensor Method

        #region Events about DataGridView
        // Check the mouse click event
        private void HeaderCheckBoxSync_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // HeaderCheckBoxSyncClick reads the header checkbox's Checked state as the value
                // to apply to every row.
                this.HeaderCheckBoxSyncClick((CheckBox)sender);
            }
            catch (Exception ee) { Program.logInfo.Error(ee); }
        }

        private void HeaderCheckBoxSync_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // Space is the keyboard toggle for a focused checkbox, so it takes the same path
                // as a mouse click; all other keys are ignored.
                if (e.KeyCode == Keys.Space)
                {
                    this.HeaderCheckBoxSyncClick((CheckBox)sender);
                }
            }
            catch (Exception ee) { Program.logInfo.Error(ee); }
        }

        /// <summary> dgvSynchronization on Grid cell painting
        private void dgvSynchronization_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Row index -1 is the header row. Each time column 0's header cell is painted, for
                // example after a scroll or a resize, the checkbox is moved back over that cell.
                if (e.RowIndex == -1 && e.ColumnIndex == 0)
                {
                    this.ResetHeaderCheckBoxLocationSync(e.ColumnIndex, e.RowIndex);
                }
            }
            catch (Exception ee) { Program.logInfo.Error(ee); }
        }

        /// <summary> Updates the grid header CheckBox 
        /// on every Grid CheckBox CellValue change 
        private void dgvSynchronization_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Changes to header cells, where RowIndex is negative, are ignored entirely.
                if (e.RowIndex < 0)
                {
                    return;
                }

                // Check to see if it is a row checkbox changed by the user
                if (e.ColumnIndex == 0 && !this.IsHeaderCheckBoxSyncClicked)
                {
                    this.RowCheckBoxSyncClick((DataGridViewCheckBoxCell)this.dgvSynchronization[e.ColumnIndex, e.RowIndex]);
                }

                // The button state is refreshed for every data-row change, including each change
                // made during a bulk update.
                UpdateSyncButtonStatus();
            }
            catch (Exception ee) { Program.logInfo.Error(ee); }
        }

        /// <summary> End the Edit of Grid Cell when the Checkbox Cell is clicked
        /// so as to get into the CellValueChanged event above  
        private void dgvSynchronization_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                // A clicked checkbox cell stays dirty until it loses focus, so CellValueChanged
                // would arrive late. Committing at once lets the counter and button update on the
                // click itself. Only checkbox cells are committed this way.
                if (this.dgvSynchronization.CurrentCell is DataGridViewCheckBoxCell)
                {
                    this.dgvSynchronization.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception ee) { Program.logInfo.Error(ee); }
        }
        #endregion

        /// <summary>
        /// Enable the synchronization button only when a station and an item to sync are checked
        /// </summary> 
        private void UpdateSyncButtonStatus()
        {
            try
            {
                // Both conditions are needed: at least one station counted and at least one of the
                // four item checkboxes set. For example, two stations checked with all four item
                // boxes clear leaves the button disabled.
                if (this.TotalCheckedCheckBoxesSync > 0 &&
                    (this.chkContInput.Checked || this.chkContOutput.Checked || this.chkPlayInfo.Checked|| this.chkPgCvstInfo.Checked))
                {
                    this.btnSynchrization.Enabled = true;
                }
                else
                {
                    this.btnSynchrization.Enabled = false;
                }
            }
            catch (Exception ee) { Program.logInfo.Error(ee); }
        }

        /// <summary>
        /// Each item checkbox re-evaluates the button whenever it changes, since the button depends
        /// on them as well as on the station count.
        /// </summary>
        private void chkContOutput_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateSyncButtonStatus();
            }
            catch (Exception ee) { Program.logInfo.Error(ee); }
        }

        /// <summary>
        /// Same re-evaluation for the contact input checkbox.
        /// </summary>
        private void chkContInput_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateSyncButtonStatus();
            }
            catch (Exception ee) { Program.logInfo.Error(ee); }
        }

        /// <summary>
        /// Same re-evaluation for the play info checkbox.
        /// </summary>
        private void chkPlayInfo_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateSyncButtonStatus();
            }
            catch (Exception ee) { Program.logInfo.Error(ee); }
        }

        /// <summary>
        /// Same re-evaluation for the paging destination checkbox.
        /// </summary>
        private void chkPgCvstInfo_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateSyncButtonStatus();
            }
            catch (Exception ee) { Program.logInfo.Error(ee); }
        }
        #endregion
        #region DataGridView

        private void btnSynchrization_Click(object sender, EventArgs e)
        {
            try
            {
                // The progress maximum is the number of checked rows times the number of checked
                // items. For example, 3 stations with 2 items gives 6, which matches the
                // PerformStep calls in the loop below.
                int MaxForPg = 0;
                foreach (DataGridViewRow row in this.dgvSynchronization.Rows)
                {
                    // Convert.ToBoolean turns a null cell value into false, so a row whose
                    // checkbox was never touched counts as unchecked.
                    if (Convert.ToBoolean(row.Cells[0].Value))
                    {
                        if (this.chkContInput.Checked) MaxForPg++;
                        if (this.chkContOutput.Checked) MaxForPg++;
                        if (this.chkPlayInfo.Checked) MaxForPg++;
                        if (this.chkPgCvstInfo.Checked) MaxForPg++;
                    }
                }
                int syncStaID;
                ProgressbarFrm pform = new ProgressbarFrm();
                pform.SetMaximum(MaxForPg);
                // The progress form is shown modeless with this form as owner. The copies below
                // run on the same UI thread.
                pform.Show(this);
                foreach (DataGridViewRow row in this.dgvSynchronization.Rows)
                {
                    if (Convert.ToBoolean(row.Cells[0].Value))
                    {
                        // The grid's id column holds the ex_id; it is converted to the target's
                        // station id used in every copy below.
                        syncStaID = QueryIP2DB.GetStationIDByExID(Convert.ToInt32(row.Cells["id"].Value));
                        // Items are copied per station in a fixed order: contact output, play
                        // info, contact input, then paging destination. UpdateContactOutput,
                        // UpdateContactInput and UpdatePagingCvstDestination run before their
                        // matching copy for every target station; play info has no such call.
                        if (this.chkContOutput.Checked)
                        {
                            this.UpdateContactOutput();
                            this.SynchrizationContactOutput(syncStaID);
                            pform.PerformStep();
                        }
                        if (this.chkPlayInfo.Checked)
                        {
                            this.SynchrizationPlayInfo(syncStaID);
                            pform.PerformStep();
                        }
                        if (this.chkContInput.Checked)
                        {
                            this.UpdateContactInput();
                            this.SynchrizationContactInput(syncStaID);
                            pform.PerformStep();
                        }
                        if (this.chkPgCvstInfo.Checked)
                        {
                            this.UpdatePagingCvstDestination();
                            this.SynchrizationPagingCvstDestination(syncStaID);
                            pform.PerformStep();
                        }
                    }
                }
                pform.Close();
            }
            catch (Exception ee) { Program.logInfo.Error(ee); }
        }
        public void SynchrizationContactInput(int sta_id)
        {
            try
            {
                // Channels 1 and 2 are handled separately. A channel with no row for the current
                // station is skipped, and only the first matching row is used.
                for (int ch_no = 1; ch_no <= 2; ch_no++)
                {
                    // The filter is built by concatenation. With CurrStationID 5 and ch_no 2 it
                    // reads "system_name = '<SystemName>' and id = 5 and ch_no = 2". Here the id
                    // column holds a station id.
                    string searchStr = "system_name = '" + SystemName + "' and id = " + CurrStationID.ToString() + " and ch_no = " + ch_no;
                    DataRow[] liCurrChFindRow = dllIP2DB.ip2.DB.StationIP2015ST.Select(searchStr);
                    if (liCurrChFindRow.Count() > 0)
                    {
                        DataRow currCHRow = liCurrChFindRow.ElementAt(0);
                        searchStr = "system_name = '" + SystemName + "' and id = " + sta_id.ToString() + " and ch_no = " + ch_no;
                        DataRow[] liSyncChFindRow = dllIP2DB.ip2.DB.StationIP2015ST.Select(searchStr);
                        DataRow syncChRow = null;
                        if (liSyncChFindRow.Count() > 0)
                        {
                            syncChRow = liSyncChFindRow.ElementAt(0);
                        }
                        else
                        {
                            // When the target has no row for this channel, a new row is built with
                            // SetNewStationIP2015Defaults and added. The contact fields below then
                            // overwrite it, so the copy still completes.
                            syncChRow = dllIP2DB.ip2.DB.StationIP2015ST.NewRow();
                            SetNewStationIP2015Defaults(syncChRow, sta_id, ch_no);
                            dllIP2DB.ip2.DB.StationIP2015ST.Rows.Add(syncChRow);
                        }
                        if (syncChRow != null)
                        {
                            // BeginEdit suspends the row's events and validation until EndEdit, so
                            // the field copies below are applied as one edit.
                            syncChRow.BeginEdit();

                            // Only the contact input selection fields and the insel1 to insel4
                            // fields are copied. Every other column keeps the target's value, or
                            // the defaults for a newly created row.
                            syncChRow["ch_in_sel"] = currCHRow["ch_in_sel"];
                            syncChRow["ch_insel1_stano"] = currCHRow["ch_insel1_stano"];
                            syncChRow["ch_insel1_isIP1"] = currCHRow["ch_insel1_isIP1"];
                            syncChRow["ch_insel2_islevel"] = currCHRow["ch_insel2_islevel"];
                            syncChRow["ch_insel2_repeattimes"] = currCHRow["ch_insel2_repeattimes"];
                            syncChRow["ch_insel2_isplayrandom"] = currCHRow["ch_insel2_isplayrandom"];
                            syncChRow["ch_insel2_selplaylist"] = currCHRow["ch_insel2_selplaylist"];
                            syncChRow["ch_insel2_isspeaker"] = currCHRow["ch_insel2_isspeaker"];
                            syncChRow["ch_insel2_isN8000"] = currCHRow["ch_insel2_isN8000"];
                            syncChRow["ch_insel2_pagingno"] = currCHRow["ch_insel2_pagingno"];
                            syncChRow["ch_insel2_pagingtype"] = currCHRow["ch_insel2_pagingtype"];
                            syncChRow["ch_insel2_issyncmode"] = currCHRow["ch_insel2_issyncmode"];
                            syncChRow["ch_insel2_isactiviation"] = currCHRow["ch_insel2_isactiviation"];
                            syncChRow["ch_insel3_islevel"] = currCHRow["ch_insel3_islevel"];
                            syncChRow["ch_insel3_isDS"] = currCHRow["ch_insel3_isDS"];
                            syncChRow["ch_insel3_DSno"] = currCHRow["ch_insel3_DSno"];
                            syncChRow["ch_insel3_DScno"] = currCHRow["ch_insel3_DScno"];
                            syncChRow["ch_insel3_MIno"] = currCHRow["ch_insel3_MIno"];
                            syncChRow["ch_insel3_MIcno"] = currCHRow["ch_insel3_MIcno"];
                            syncChRow["ch_insel4_islevel"] = currCHRow["ch_insel4_islevel"];

                            syncChRow.EndEdit();
                        }
                    }
                }
            }
            catch (Exception e) { Program.logInfo.Error(e); }
        }
        /// <summary>
        /// Follows the same lookup, row-creation and edit steps as SynchrizationContactInput, but
        /// copies only the contact output fields.
        /// </summary>
        public void SynchrizationContactOutput(int sta_id)
        {
            try
            {
                // Channels 1 and 2; a channel with no source row for the current station is
                // skipped.
                for (int ch_no = 1; ch_no <= 2; ch_no++)
                {
                    string searchStr = "system_name = '" + SystemName + "' and id = " + CurrStationID.ToString() + " and ch_no = " + ch_no;
                    DataRow[] liCurrChFindRow = dllIP2DB.ip2.DB.StationIP2015ST.Select(searchStr);
                    if (liCurrChFindRow.Count() > 0)
                    {
                        DataRow currCHRow = liCurrChFindRow.ElementAt(0);
                        searchStr = "system_name = '" + SystemName + "' and id = " + sta_id.ToString() + " and ch_no = " + ch_no;
                        DataRow[] liSyncChFindRow = dllIP2DB.ip2.DB.StationIP2015ST.Select(searchStr);
                        DataRow syncChRow = null;
                        if (liSyncChFindRow.Count() > 0)
                        {
                            syncChRow = liSyncChFindRow.ElementAt(0);
                        }
                        else
                        {
                            syncChRow = dllIP2DB.ip2.DB.StationIP2015ST.NewRow();
                            SetNewStationIP2015Defaults(syncChRow, sta_id, ch_no);
                            dllIP2DB.ip2.DB.StationIP2015ST.Rows.Add(syncChRow);
                        }
                        if (syncChRow != null)
                        {
                            syncChRow.BeginEdit();

                            // Only the ch_out selection, module and device fields are copied; the
                            // target row's other columns are left as they are.
                            syncChRow["ch_out_sel"] = currCHRow["ch_out_sel"];
                            syncChRow["ch_out_mod_door"] = currCHRow["ch_out_mod_door"];
                            syncChRow["ch_out_mod_call"] = currCHRow["ch_out_mod_call"];
                            syncChRow["ch_out_mod_talk"] = currCHRow["ch_out_mod_talk"];
                            syncChRow["ch_out_mod_calltalk"] = currCHRow["ch_out_mod_calltalk"];
                            syncChRow["ch_out_mod_play"] = currCHRow["ch_out_mod_play"];
                            syncChRow["ch_out_mod_paging"] = currCHRow["ch_out_mod_paging"];
                            syncChRow["ch_out_mod_amp"] = currCHRow["ch_out_mod_amp"];
                            syncChRow["ch_out_mod_error"] = currCHRow["ch_out_mod_error"];
                            syncChRow["ch_out_isAMP"] = currCHRow["ch_out_isAMP"];
                            syncChRow["ch_out_isspeaker"] = currCHRow["ch_out_isspeaker"];
                            syncChRow["ch_out_issdcard"] = currCHRow["ch_out_issdcard"];

                            syncChRow.EndEdit();
                        }
                    }
                }
            }
            catch (Exception e) { Program.logInfo.Error(e); }
        }
        /// <summary>
        /// Works on the Station table, which has one row per station and no channels. If the target
        /// station has no row, the method returns without creating one, unlike the channel copies.
        /// </summary>
        public void SynchrizationPagingCvstDestination(int sta_id)
        {
            try
            {
                string searchStr = "system_name = '" + SystemName + "' and id = " + CurrStationID.ToString();
                DataRow[] liCurrChFindRow = dllIP2DB.ip2.DB.Station.Select(searchStr);
                if (liCurrChFindRow.Count() > 0)
                {
                    DataRow currRow = liCurrChFindRow.ElementAt(0);
                    searchStr = "system_name = '" + SystemName + "' and id = " + sta_id.ToString();
                    DataRow[] liSyncChFindRow = dllIP2DB.ip2.DB.Station.Select(searchStr);
                    DataRow syncChRow = null;
                    if (liSyncChFindRow.Count() > 0)
                    {
                        syncChRow = liSyncChFindRow.ElementAt(0);
                    }
                    else
                    {
                        return;
                    }
                    if (syncChRow != null)
                    {
                        syncChRow.BeginEdit();

                        // Only the IP200 number and the three paging destination flags are copied
                        // to the target's Station row.
                        syncChRow["ip200_no"] = currRow["ip200_no"];
                        syncChRow["paging_isspeaker"] = currRow["paging_isspeaker"];
                        syncChRow["paging_isip200_1"] = currRow["paging_isip200_1"];
                        syncChRow["paging_isip200_2"] = currRow["paging_isip200_2"];

                        syncChRow.EndEdit();
                    }
                }
            }
            catch (Exception e) { Program.logInfo.Error(e); }
        }
        /// <summary>
        /// The play lists and play files must be copied before the relations, because the relation
        /// copy needs the key maps those two calls return. The station-level mp3 settings are
        /// copied last.
        /// </summary>
        public void SynchrizationPlayInfo(int sta_id)
        {
            try
            {
                // ------------------------------ Sync Play Info ------------------------------
                List<PlayPkRelation> playListPkRlt = this.SynchrizationPlayList(sta_id);
                List<PlayPkRelation> playFilePkRlt = this.SynchrizationPlayFile(sta_id);
                this.SynchrizationPlayRelation(sta_id, playFilePkRlt, playListPkRlt);

                // ---------------------------- Sync Station Info -----------------------------
                string searchStr = "system_name = '" + SystemName + "' and id = " + CurrStationID.ToString();
                DataRow[] liCurrChFindRow = dllIP2DB.ip2.DB.Station.Select(searchStr);
                if (liCurrChFindRow.Count() > 0)
                {
                    DataRow currRow = liCurrChFindRow.ElementAt(0);
                    searchStr = "system_name = '" + SystemName + "' and id = " + sta_id.ToString();
                    DataRow[] liSyncChFindRow = dllIP2DB.ip2.DB.Station.Select(searchStr);
                    DataRow syncChRow = null;
                    if (liSyncChFindRow.Count() > 0)
                    {
                        syncChRow = liSyncChFindRow.ElementAt(0);
                    }
                    else
                    {
                        return;
                    }
                    if (syncChRow != null)
                    {
                        syncChRow.BeginEdit();

                        syncChRow["mp3_volume"] = currRow["mp3_volume"];
                        syncChRow["mp3_playmode"] = currRow["mp3_playmode"];
                        syncChRow["mp3_playtimes"] = currRow["mp3_playtimes"];

                        syncChRow.EndEdit();
                    }
                }
            }
            catch (Exception e) { Program.logInfo.Error(e); }
        }
        /// <summary>
        /// Replaces every play list of the target station with a copy of each of the current
        /// station's lists. It returns a map from each source pk to the pk of its new copy.
        /// </summary>
        public List<PlayPkRelation> SynchrizationPlayList(int sta_id)
        {
            List<PlayPkRelation> playListPkRlt = new List<PlayPkRelation>();
            try
            {
                // ------------------------------ Delete Old Rows ------------------------------ 
                string searchStr = "system_name = '" + SystemName + "' and sta_id = " + sta_id;
                DataRow[] findRows = dllIP2DB.ip2.DB.PlayFileList.Select(searchStr);
                // Rows.Remove takes the row out of the table outright, rather than marking it
                // Deleted as DataRow.Delete would.
                foreach (DataRow row in findRows) { dllIP2DB.ip2.DB.PlayFileList.Rows.Remove(row); }

                // ------------------------- Copy Current Station -------------------------
                searchStr = "system_name = '" + SystemName + "' and sta_id = " + CurrStationID;
                findRows = dllIP2DB.ip2.DB.PlayFileList.Select(searchStr);
                foreach (DataRow findRow in findRows)
                {
                    DataRow row = dllIP2DB.ip2.DB.PlayFileList.NewRow();
                    // Set Primary Key
                    row["sta_id"] = sta_id;
                    row["system_name"] = SystemName;
                    // Set Values
                    row["no"] = findRow["no"];
                    row["name"] = findRow["name"];
                    row["memo"] = findRow["memo"];
                    dllIP2DB.ip2.DB.PlayFileList.Rows.Add(row);

                    // Save PK Relation
                    string currPK = findRow["pk"].ToString();
                    string syncPK = row["pk"].ToString();
                    // Example: a source list with pk 12 copied into a new row with pk 40 adds the
                    // pair (12, 40). SynchrizationPlayRelation later uses this pair to remap
                    // list_pk 12 to 40.
                    playListPkRlt.Add(
                        new PlayPkRelation(currPK, syncPK)
                        );
                }
            }
            catch (Exception e) { Program.logInfo.Error(e); }
            return playListPkRlt;
        }
        /// <summary>
        /// Like SynchrizationPlayList, but for the PlayFile table. It copies name, memo and
        /// sound_path, and returns a map from each source file pk to its new copy's pk.
        /// </summary>
        public List<PlayPkRelation> SynchrizationPlayFile(int sta_id)
        {
            List<PlayPkRelation> playFilePkRlt = new List<PlayPkRelation>();
            try
            {
                // ------------------------------ Delete Old Rows ------------------------------ 
                string searchStr = "system_name = '" + SystemName + "' and sta_id = " + sta_id;
                DataRow[] findRows = dllIP2DB.ip2.DB.PlayFile.Select(searchStr);
                // All of the target station's existing play files are removed before the current
                // station's files are copied in.
                foreach (DataRow row in findRows) { dllIP2DB.ip2.DB.PlayFile.Rows.Remove(row); }

                // ------------------------- Copy Current Station -------------------------
                searchStr = "system_name = '" + SystemName + "' and sta_id = " + CurrStationID;

                findRows = dllIP2DB.ip2.DB.PlayFile.Select(searchStr);
                foreach (DataRow findRow in findRows)
                {
                    DataRow row = dllIP2DB.ip2.DB.PlayFile.NewRow();
                    // Set Primary Key
                    row["sta_id"] = sta_id;
                    row["system_name"] = SystemName;
                    // Set Values
                    row["name"] = findRow["name"];
                    row["memo"] = findRow["memo"];
                    row["sound_path"] = findRow["sound_path"];
                    dllIP2DB.ip2.DB.PlayFile.Rows.Add(row);

                    // Save PK Relation
                    string currPK = findRow["pk"].ToString();
                    string syncPK = row["pk"].ToString();
                    playFilePkRlt.Add(
                        new PlayPkRelation(currPK, syncPK)
                        );
                }
            }
            catch (Exception e) { Program.logInfo.Error(e); }
            return playFilePkRlt;
        }
        /// <summary>
        /// Removes every relation of the target station, then copies each relation of the current
        /// station with both keys translated through the maps from the list and file copies.
        /// </summary>
        public void SynchrizationPlayRelation(int sta_id, List<PlayPkRelation> fileRlt, List<PlayPkRelation> listRlt)
        {
            try
            {
                // ------------------------------ Delete Old Rows ------------------------------ 
                string searchStr = "system_name = '" + SystemName + "' and sta_id = " + sta_id;
                DataRow[] findRows = dllIP2DB.ip2.DB.PlayFileRelation.Select(searchStr);
                foreach (DataRow row in findRows) { dllIP2DB.ip2.DB.PlayFileRelation.Rows.Remove(row); }

                // ------------------------- Copy Current Station -------------------------
                searchStr = "system_name = '" + SystemName + "' and sta_id = " + CurrStationID;
                findRows = dllIP2DB.ip2.DB.PlayFileRelation.Select(searchStr);
                foreach (DataRow findRow in findRows)
                {
                    // A relation's list_pk is looked up in the playlist key map and its file_pk in
                    // the file key map.
                    string syncListPK = FindSyncPK(listRlt, findRow["list_pk"].ToString());
                    string syncFilePK = FindSyncPK(fileRlt, findRow["file_pk"].ToString());

                    // A relation is copied only when both keys are found. Example: source list_pk
                    // 12 and file_pk 7, with maps 12→40 and 7→55, gives a new row with list_pk 40,
                    // file_pk 55 and the same sort_order. If file 7 has no entry, that relation is
                    // dropped.
                    if (!string.IsNullOrEmpty(syncListPK) && !string.IsNullOrEmpty(syncFilePK))
                    {
                        DataRow row = dllIP2DB.ip2.DB.PlayFileRelation.NewRow();
                        // Set Primary Key
                        row["sta_id"] = sta_id;
                        row["system_name"] = SystemName;
                        // Set Value
                        row["list_pk"] = syncListPK;
                        row["file_pk"] = syncFilePK;
                        row["sort_order"] = findRow["sort_order"];
                        dllIP2DB.ip2.DB.PlayFileRelation.Rows.Add(row);
                    }
                }
            }
            catch (Exception e) { Program.logInfo.Error(e); }
        }
        /// <summary>
        /// Scans the list and returns the syncPK of the first pair whose currPK equals the given
        /// key by string comparison. It returns an empty string when no pair matches, and
        /// SynchrizationPlayRelation treats that as a miss.
        /// </summary>
        public string FindSyncPK(List<PlayPkRelation> rltList, string currPK)
        {
            string syncPK = string.Empty;
            try
            {
                foreach (PlayPkRelation rlt in rltList)
                {
                    if (rlt.currPK == currPK)
                    {
                        syncPK = rlt.syncPK;
                        break;
                    }
                }
            }
            catch (Exception e) { Program.logInfo.Error(e); }
            return syncPK;
        }
        #endregion

        /// <summary>
        /// When the paging destination control loses focus, UpdatePagingCvstDestinationInfoToDB is
        /// called to write its values.
        /// </summary>
        private void sPgCvstDsttCtrl_Leave(object sender, EventArgs e)
        {
            try
            {
                this.UpdatePagingCvstDestinationInfoToDB();
            }
            catch (Exception ee) { Program.logInfo.Error(ee); }
        }
        #endregion

        /// <summary>
        /// When called with disposing true, the form's components container is disposed before the
        /// base Form is disposed. When called from a finalizer, only the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
