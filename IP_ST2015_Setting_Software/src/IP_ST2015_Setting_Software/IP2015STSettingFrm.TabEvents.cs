/*
 * Copies what the user edits on the settings form's tabs into the in-memory DataTables reached
 * through dllIP2DB.ip2 (Station, PlayFile, PlayFileRelation, PlayFileList). Station and list rows
 * are found with filters built from SystemName and CurrStationID, and
 * sipStationCtrl_SIPStationChanged sets CurrStationID whenever another device is chosen, so every
 * later write goes to that station. The play-list grid is bound in UpdatePlayList to a filtered
 * DataView of PlayFileList. A header check box, two counters and IsHeaderCheckBoxPlayListClicked
 * track which lists are ticked, and the delete button follows that count, while CellEnter and
 * RowLeave add and remove blank lists. Added or modified play files are copied into each station's
 * play folder on a separate thread. Most handlers catch every exception and only log it through
 * Program.logInfo, so a failure part-way leaves the earlier changes in place.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using IP_ST2015_Setting_Software.Properties;

namespace IP_ST2015_Setting_Software
{
    public partial class IP2015STSettingFrm : Form
    {
        #region Private Member Method

        /// <summary>
        /// Change IP-ST status
        /// </summary>
        /// <param name="rowindex"></param>
        private void UpdateIP2015STStatusToDB(int rowindex)
        {
            // Reads the grid row's external id from column 0 and its status from column 7, maps
            // the id to an equipment row, and writes the status into this system's Station row
            // with the same id; when either lookup finds nothing, no table changes.
            try
            {
                // rowindex must be a valid grid row; an index out of range throws and is only
                // logged by the catch below.
                DataGridViewRow row = this.dgvStationTable.Rows[rowindex];
                string ext_id = Convert.ToString(row.Cells[0].Value);
                // Convert.ToBoolean of a null cell value gives false, so a checkbox that was never
                // set is stored as false.
                bool status = Convert.ToBoolean(row.Cells[7].Value);
                DataRow dr = QueryIP2DB.GetEquipmentByExID(ext_id);
                if (dr != null)
                {
                    // This is a DataTable expression: SystemName is quoted as a string literal,
                    // and the equipment id is compared as a number, e.g. "system_name = 'A' and id
                    // = 12".
                    string filter = "system_name = '" + this.SystemName + "' and id = " + dr["id"];
                    DataRow[] drArray = dllIP2DB.ip2.DB.Station.Select(filter);
                    // Only the first matching Station row is written.
                    if (drArray.Count() > 0)
                    {
                        DataRow drStation = drArray.ElementAt(0);
                        // BeginEdit and EndEdit commit the new value in one step; a row that was
                        // Unchanged becomes Modified, so it shows up in a later GetChanges.
                        drStation.BeginEdit();
                        drStation["is_IP2015ST"] = status;
                        drStation.EndEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Update IP2015ST play file
        /// </summary> 
        public void UpdatePlayFilesToDB(DataTable dtFiles)
        {
            // Applies only the pending changes in dtFiles to the shared PlayFile table, matching
            // rows by their original "pk", and then copies the sound files of the added and
            // modified rows in the background.
            try
            {
                // GetChanges returns null when dtFiles has no added, modified or deleted rows, and
                // the method then ends here with nothing to copy.
                DataTable dtChanges = dtFiles.GetChanges();
                if (dtChanges == null)
                {
                    return;
                }
                // Clone copies the schema without rows, so dt collects only the rows whose files
                // still have to be copied.
                DataTable dt = dtChanges.Clone();
                foreach (DataRow dr in dtChanges.Rows)
                {
                    bool dirty = false;
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        // A deleted row has no Current version, so its key can only be read from
                        // the Original version.
                        string pk = dr["pk", DataRowVersion.Original].ToString();
                        // Rows.Find needs PlayFile to have a primary key. If no row has this pk,
                        // Find returns null and Delete throws. The catch then ends the loop, and
                        // later changes are not applied.
                        dllIP2DB.ip2.DB.PlayFile.Rows.Find(pk).Delete();
                    }
                    else if (dr.RowState == DataRowState.Modified)
                    {
                        dirty = true;
                        // The Original pk is used so the stored row is still found even when the
                        // key cell itself was edited.
                        string pk = dr["pk", DataRowVersion.Original].ToString();
                        DataRow update_dr = dllIP2DB.ip2.DB.PlayFile.Rows.Find(pk);
                        update_dr.BeginEdit();
                        // Only name and memo are copied back; other columns edited in a modified
                        // row are not written here.
                        update_dr["name"] = dr["name", DataRowVersion.Current];
                        update_dr["memo"] = dr["memo", DataRowVersion.Current];
                        update_dr.EndEdit();
                    }
                    else if (dr.RowState == DataRowState.Added)
                    {
                        dirty = true;
                        // The new row is built from the same values by position, so PlayFile's
                        // columns must be in the same order as dtFiles'.
                        dllIP2DB.ip2.DB.PlayFile.Rows.Add(dr.ItemArray);
                    }

                    // Deleted rows leave dirty false, so their files are not copied.
                    if (dirty)
                    {
                        dt.NewRow();
                        dt.Rows.Add(dr.ItemArray);
                    }
                }

                //による作業会ファイルを現行設定のフォルダーに複写
                if (dt.Rows.Count > 0)
                {
                    // The copy runs on its own thread, so the form does not wait for file I/O, and
                    // this method returns before copying ends. The thread is a foreground thread
                    // (IsBackground is left false), so the process does not exit until it
                    // finishes. Its errors are only logged.
                    Thread t1 = new Thread(CopySoundFilesToDirThread);
                    // The table of rows to copy is handed over as the thread's object argument,
                    // which CopySoundFilesToDirThread casts back to DataTable.
                    t1.Start(dt);
                }
                
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
        /// <summary>
        /// 会話ファイルを設定名の下に複写
        /// </summary>
        /// <param name="obj"></param>
        private void CopySoundFilesToDirThread(object obj)
        {
            // Copies each row's file from sound_path into the play folder returned for that row's
            // sta_id, keeping the file name and overwriting any file of the same name already
            // there.
            try
            {
                foreach (DataRow row in ((DataTable)obj).Rows)
                {
                    string sourceFile = row["sound_path"].ToString();                         //転送元ファイルパス
                    string fileName = Path.GetFileName(sourceFile);                           //転送ファイルネーミング
                    // The unboxing cast needs sta_id to be held as a short; any other boxed type
                    // throws InvalidCastException, and the catch stops the remaining copies.
                    string soundPath = dllIP2DB.ip2.GetSystemPlayPath(((short)row["sta_id"]));//会話ファイル保存パス                   
                    // Example: sound_path "C:\in\a.mp3" and play folder "D:\play" give
                    // "D:\play\a.mp3".
                    string destiFilePath = soundPath + "\\" + fileName;                       //転送先ファィルパス
                    // The folder is created first because File.Copy fails when the target
                    // directory does not exist.
                    if (!Directory.Exists(soundPath))
                    {
                        Directory.CreateDirectory(soundPath);
                    }
                    // The true argument overwrites an existing file. Any failing copy ends the
                    // whole loop through the catch, so later rows are not copied.
                    File.Copy(sourceFile, destiFilePath, true);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
       
        /// <summary>
        /// 作業会リストの中フェルイルのリレーションをUpdateして。
        /// </summary>
        /// <param name="dtFiles"></param>
        /// <param name="listpk"></param>
        public void UpdatePlayFileRelationToDB(DataTable dtFiles,string listpk)
        {
            // Replaces the file links of list listpk for the current station instead of merging
            // them. Every relation row with this system, station and list is removed, and then one
            // row per file in dtFiles is added in table order.
            try
            {
                // listpk goes into the filter unquoted, so it must be the text of a number; "3"
                // gives "... and list_pk = 3".
                string filter = "system_name = '" + this.SystemName + "' and sta_id = " + this.CurrStationID + " and list_pk = " + listpk;
                DataRow[] drArray = dllIP2DB.ip2.DB.PlayFileRelation.Select(filter);
                // drArray is a separate array returned by Select, so removing rows from the table
                // while looping over it does not disturb the loop.
                foreach (DataRow drDel in drArray)
                {//削除
                    // Rows.Remove detaches the row at once instead of marking it Deleted, so these
                    // removals do not appear as deleted rows in a later GetChanges.
                    dllIP2DB.ip2.DB.PlayFileRelation.Rows.Remove(drDel);
                }

                //当日のファイルをDATABASEに追加
                int order = 1;
                // sort_order starts at 1 and follows the row order of dtFiles, so three files get
                // 1, 2 and 3.
                foreach (DataRow dr in dtFiles.Rows)
                {
                    DataRow newdr = dllIP2DB.ip2.DB.PlayFileRelation.NewRow();

                    // Station and system are taken from each file row, not from CurrStationID. The
                    // new links match the filter above only when the files belong to the current
                    // station.
                    newdr["sta_id"] = dr["sta_id"];
                    newdr["system_name"] = dr["system_name"];
                    newdr["list_pk"] = listpk;
                    newdr["file_pk"] = dr["pk"];
                    newdr["sort_order"] = order++;
                    dllIP2DB.ip2.DB.PlayFileRelation.Rows.Add(newdr);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// ページング／ 会話に設定を反映
        /// </summary>
        public void UpdatePagingCvstDestinationInfoToDB()
        {
            ///GROUPテーブルのページング／ 会話は局を見出する
            string filter = "system_name = '" + this.SystemName + "' and id =" + this.CurrStationID;
            // Has no try/catch, so exceptions from Select or the control reach the caller. The
            // station row is handed to sPgCvstDsttCtrl.GetPagingConversationInfo between BeginEdit
            // and EndEdit, so any values it sets on the row become current together.
            DataRow[] drArray = dllIP2DB.ip2.DB.Station.Select(filter);
            if (drArray.Count() > 0)
            {
                DataRow stn = drArray.ElementAt(0);
                stn.BeginEdit();
                sPgCvstDsttCtrl.GetPagingConversationInfo(stn);
                stn.EndEdit();
            }
        }
        /// <summary>
        /// update music volumn info and play mode
        /// </summary>
        public void UpdatePlayInfoToDB()
        {
            //GROUPテーブルのページング／ 会話は局を見出する
            string filter = "system_name = '" + this.SystemName + "' and id =" + this.CurrStationID;
            // Writes the volume and the chosen play mode into the current station row: Loop gives
            // Order with 255 plays, Random gives Random with 255, and Once gives Order with 1.
            // UpdatePlayList reads the same encoding back.
            DataRow[] drArray = dllIP2DB.ip2.DB.Station.Select(filter);
            if (drArray.Count() > 0)
            {
                DataRow stn = drArray.ElementAt(0);
                stn.BeginEdit();
                // The NumericUpDown's decimal Value is stored as an int.
                stn["mp3_volume"] = Convert.ToInt32(this.nmudVolume.Value);
                // If no radio button is checked, mode and play count keep their old values and
                // only the volume changes.
                if (this.rdoLoop.Checked)
                {
                    stn["mp3_playmode"] = mp3_playmode.Order;
                    stn["mp3_playtimes"] = 255;
                }
                else if (this.rdoRandom.Checked)
                {
                    stn["mp3_playmode"] = mp3_playmode.Random;
                    stn["mp3_playtimes"] = 255;
                }
                else if (this.rdoOnce.Checked)
                {
                    stn["mp3_playmode"] = mp3_playmode.Order;
                    stn["mp3_playtimes"] = 1;
                }
                stn.EndEdit();
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// IP-ST状態リストの中スイッチが人力したの後、すばやくその状態をDataViewに反応する
        /// </summary>
        private void dgvStationTable_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A checkbox click only marks the cell dirty. Committing at once raises
            // CellValueChanged right away instead of when focus leaves the cell, so the new status
            // reaches the Station table immediately.
            try
            {
                if (this.dgvStationTable.IsCurrentCellDirty)
                {
                    this.dgvStationTable.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
        /// <summary>
        /// IP-ST状態の中スイッチの状態が変わると、DATABASEに変更を反映
        /// </summary>
        private void dgvStationTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and are ignored. The view update runs only
            // after the table has been written.
            try
            {
                // Column 7 is the status checkbox that UpdateIP2015STStatusToDB reads.
                if (e.RowIndex >= 0 && e.ColumnIndex == 7)
                {
                    // update database
                    this.UpdateIP2015STStatusToDB(e.RowIndex);
                    //the radio-view changed
                    this.UpdateIP2015STStatus();
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// IPStationControlコントロールの機器選択項目が変わるときに、画面の表示が変わる
        /// </summary>
        private void sipStationCtrl_SIPStationChanged(object sender, EventArgs e)
        {
            // The device number picked in sipStationCtrl is turned into a station id and stored
            // both in QueryIP2DB.CurrStaID and in CurrStationID. Every filter in this file that
            // uses CurrStationID follows this choice, and UpdateIPStationInfo then refreshes the
            // screen.
            try
            {
                // update IP Station information when changed StationID.
                int exID = this.sipStationCtrl.GetIPStationNo();
                QueryIP2DB.CurrStaID = this.CurrStationID = QueryIP2DB.GetStationIDByExID(exID);
                this.UpdateIPStationInfo();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
        #region Priority

        /// <summary>
        /// 優先度コントロールの設定に変わるか
        /// </summary>
        private void sPriorityCtrl_Leave(object sender, EventArgs e)
        {
            // The priority is saved on Leave, when focus leaves the control, not on each change
            // inside it.
            try
            {
                this.UpdatePriorityInfoToDB();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
        #endregion

        #region Emergency

        /// <summary>
        /// 緊急呼出コントロース１の状態が変わると、DATABASEに変更を反映
        /// </summary>
        private void sContactoutputCtrl1_SContactOutputChanged(object sender, EventArgs e)
        {
            // Every contact handler below calls UpdateContactInfoToDB with two arguments: the
            // contact number (1 or 2) and the item that changed. The handlers differ only in these
            // two values.
            try
            {
                this.UpdateContactInfoToDB(1, IP2015_ChangeItems.contactoutput);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// 緊急呼出コントロース2の状態が変わると、DATABASEに変更を反映
        /// </summary>
        private void sContactoutputCtrl2_SContactOutputChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateContactInfoToDB(2, IP2015_ChangeItems.contactoutput);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
        #endregion

        #region Contact Input
        /// <summary>
        /// 接点入力のビューが表示される場合、プレイリストを更新
        /// </summary>
        private void grpContactinput_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged fires on both show and hide. The play list is refreshed only when the
            // group is shown, so lists edited on the sound file tab appear there. There is no
            // try/catch here.
            if (grpContactinput.Visible)
            {
                this.UpdateContactInputPlayList();
            }
        }
        /// <summary>
        /// 接点入力1の状態が変わると、DATABASEに変更を反映
        /// </summary>
        private void sCttInputCtrl1_SCInCoversationChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateContactInfoToDB(1, IP2015_ChangeItems.cincoversation);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// 接点入力2の状態が変わると、DATABASEに変更を反映
        /// </summary>
        private void sCttInputCtrl2_SCInCoversationChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateContactInfoToDB(2, IP2015_ChangeItems.cincoversation);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// 連動再生の接点入力1の状態が変わると、DATABASEに変更を反映
        /// </summary>
        private void sCttInputCtrl1_SCInInterlockChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateContactInfoToDB(1, IP2015_ChangeItems.cininterlock);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// 連動再生の接点入力2の状態が変わると、DATABASEに変更を反映
        /// </summary>
        private void sCttInputCtrl2_SCInInterlockChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateContactInfoToDB(2, IP2015_ChangeItems.cininterlock);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// プレイファイルリスト再生の接点入力1の状態状態が変わると、DATABASEに変更を反映
        /// </summary>
        private void sCttInputCtrl1_SCInPlaySoundFileChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateContactInfoToDB(1, IP2015_ChangeItems.cinplaysoundfile);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// プレイファイルリスト再生の接点入力2の状態状態が変わると、DATABASEに変更を反映
        /// </summary>
        private void sCttInputCtrl2_SCInPlaySoundFileChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateContactInfoToDB(2, IP2015_ChangeItems.cinplaysoundfile);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// 緊急呼出の接点入力1の状態状態が変わると、DATABASEに変更を反映
        /// </summary>
        private void sCttInputCtrl1_SCInIsEmergPagChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateContactInfoToDB(1, IP2015_ChangeItems.cisemerypag);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// 緊急呼出の接点入力2の状態状態が変わると、DATABASEに変更を反映
        /// </summary>
        private void sCttInputCtrl2_SCInIsEmergPagChanged(object sender, EventArgs e)
        {
            try
            {
                this.UpdateContactInfoToDB(2, IP2015_ChangeItems.cisemerypag);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
        #endregion

        #region SoundFile

        /// <summary>
        /// Function to check weather error exists in any cell or not
        /// </summary>
        private bool IsShowCellErrorsInPlayList()
        {
            // Returns true when any cell of any row has non-empty ErrorText, which
            // dgvPlayList_RowValidating sets. It returns false when the scan itself throws.
            bool HasErrors = false;
            try
            {
                foreach (DataGridViewRow row in dgvPlayList.Rows)
                {
                    for (int i = 0; i < row.Cells.Count; i++)
                    {
                        if (row.Cells[i].ErrorText != "")
                        {
                            HasErrors = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
            return HasErrors;
        }


        /// <summary>
        /// UPDATE sound file list information from database
        /// セッティングを確認テーブルの読み取ります。
        /// </summary>
        private void UpdatePlayList()
        {
            // Binds the play-list grid to this system's and station's lists, hooks up the header
            // checkbox, resets the tick counters, loads the station's volume and play mode, and
            // limits the grid to MaxPlayListRows.
            try
            {
                //フィールド制限
                DataView dv = new DataView(dllIP2DB.ip2.DB.PlayFileList);
                // SystemName is compared as a quoted string and the station id as a number.
                dv.RowFilter = "system_name = '" + SystemName + "' and sta_id = " + this.CurrStationID;

                //PBが生成し、毎回フクシンの時の学習方法
                // A list added in the grid's new row (CellEnter) takes this station and system, so
                // it stays in the view.
                dllIP2DB.ip2.DB.PlayFileList.Columns["sta_id"].DefaultValue = (short)this.CurrStationID;
                // A list added through the table gets these defaults, so it matches the RowFilter
                // above and stays in the view.
                dllIP2DB.ip2.DB.PlayFileList.Columns["system_name"].DefaultValue = SystemName;
                this.dgvPlayList.DataSource = dv;

                this.AddHeaderCheckBox();
                // check all of the row which has a CheckBox
                this.HeaderCheckBoxPlayList.KeyUp += new KeyEventHandler(HeaderCheckBox_KeyUp);
                this.HeaderCheckBoxPlayList.MouseClick += new MouseEventHandler(HeaderCheckBox_MouseClick);
                // RowCount includes the new-row placeholder while adding is allowed.
                // RowCheckBoxClick compares the ticked count with this total to set the header
                // box, and the ticked count starts again at 0 for the new binding.
                this.TotalCheckBoxesPlayList = this.dgvPlayList.RowCount;
                this.TotalCheckedCheckBoxesPlayList = 0;

                // 音楽ボリューム'と'動作'の値のデータを局からもらう
                DataRow stn = null;
                // This is the same station row that UpdatePlayInfoToDB writes.
                DataRow[] drArray = dllIP2DB.ip2.DB.Station.Select("system_name = '" + this.SystemName + "' and id = " + this.CurrStationID);
                if (drArray.Count() > 0)
                {
                    stn = drArray.ElementAt(0);
                    this.nmudVolume.Value = Convert.ToInt32(stn["mp3_volume"]);
                    // The int casts need both columns to hold boxed ints. Random is tested first,
                    // so a random station shows as Random whatever its play count. Order with 255
                    // shows Loop; Order with 1, or any other count, shows Once.
                    if (((int)stn["mp3_playmode"]) == (int)mp3_playmode.Random)
                    {
                        this.rdoRandom.Checked = true;
                    }
                    else if (((int)stn["mp3_playtimes"]) == 255)
                    {
                        this.rdoLoop.Checked = true;
                    }
                    else
                    {
                        this.rdoOnce.Checked = true;
                    }
                }
                // When the row count reaches MaxPlayListRows, the placeholder line is removed and
                // no more lists can be typed in.
                if (dgvPlayList.Rows.Count >= MaxPlayListRows)
                {
                    dgvPlayList.AllowUserToAddRows = false;
                }
                else
                {
                    dgvPlayList.AllowUserToAddRows = true;
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
        /// <summary>
        /// The grid makes its columns anew each time it binds, so they are set up here. Mono's grid
        /// also binds again when it is first shown.
        /// </summary>
        private void dgvPlayList_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                // The "select", "Play" and "Edit" columns must exist by these names. A missing
                // name returns null, and the NullReferenceException is only logged, which skips
                // the rest of the setup.
                this.dgvPlayList.Columns["pk"].Visible = false;
                this.dgvPlayList.Columns["sta_id"].Visible = false;
                this.dgvPlayList.Columns["system_name"].Visible = false;
                this.dgvPlayList.Columns["no"].Visible = false;
                this.dgvPlayList.Columns["name"].HeaderText = "List name";
                this.dgvPlayList.Columns["memo"].HeaderText = "Memo";
                // Shown before the hidden key columns: Mono's grid counts hidden columns when it
                // scrolls to a cell and would scroll the buttons out of sight.
                this.dgvPlayList.Columns["name"].DisplayIndex = 3;
                this.dgvPlayList.Columns["memo"].DisplayIndex = 4;
                this.dgvPlayList.Columns["name"].Width = 270;
                this.dgvPlayList.Columns["memo"].Width = 250;
                ((DataGridViewTextBoxColumn)dgvPlayList.Columns["name"]).MaxInputLength = 20;
                ((DataGridViewTextBoxColumn)dgvPlayList.Columns["memo"]).MaxInputLength = 30;
                // The three fixed-width columns cannot be resized, which keeps the header checkbox
                // centred over column 0.
                this.dgvPlayList.Columns["select"].Resizable = DataGridViewTriState.False;
                this.dgvPlayList.Columns["Play"].Resizable = DataGridViewTriState.False;
                this.dgvPlayList.Columns["Edit"].Resizable = DataGridViewTriState.False;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// 'チェックボックスが列の'
        /// </summary>
        private void AddHeaderCheckBox()
        {
            // The checkbox is created only once per form. As a child control of the grid, its
            // Location is in grid coordinates, which ResetHeaderCheckBoxLocation relies on.
            try
            {
                // Check If Control is already added in DataGridView
                if (this.HeaderCheckBoxPlayList == null)
                {
                    this.HeaderCheckBoxPlayList = new CheckBox();
                    // This 15×15 size is what the centring in ResetHeaderCheckBoxLocation
                    // subtracts.
                    this.HeaderCheckBoxPlayList.Size = new Size(15, 15);
                    //  Add the CheckBox into the DataGridView
                    this.dgvPlayList.Controls.Add(this.HeaderCheckBoxPlayList);
                }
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
                // RowIndex -1 gives the column header cell, and the true argument clips the
                // rectangle to its visible part.
                Rectangle oRectangle = this.dgvPlayList.GetCellDisplayRectangle(ColumnIndex, RowIndex, true);
                Point oPoint = new Point();
                // The box is centred with a 1-pixel shift. For a header cell at X 0 and width 41,
                // (41-15)/2+1 = 14. For a height of 23, Y gets (23-15)/2+1 = 5.
                oPoint.X = oRectangle.Location.X + (oRectangle.Width - this.HeaderCheckBoxPlayList.Width) / 2 + 1;
                oPoint.Y = oRectangle.Location.Y + (oRectangle.Height - this.HeaderCheckBoxPlayList.Height) / 2 + 1;
                this.HeaderCheckBoxPlayList.Location = oPoint;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }


        /// <summary>
        /// Ticks or unticks every row to match the header box. The flag stops
        /// dgvPlayList_CellValueChanged from counting each row again, and the count is then set in
        /// one step.
        /// </summary>
        private void HeaderCheckBoxClick(CheckBox HCheckBox)
        {
            try
            {
                IsHeaderCheckBoxPlayListClicked = true;
                foreach (DataGridViewRow Row in this.dgvPlayList.Rows)
                    ((DataGridViewCheckBoxCell)Row.Cells["select"]).Value = HCheckBox.Checked;

                // RefreshEdit pushes the new value into a checkbox cell that is being edited, so
                // it does not keep showing the old tick.
                this.dgvPlayList.RefreshEdit();
                // Example: with 5 rows, ticking the header sets the count to 5; unticking sets it
                // to 0.
                TotalCheckedCheckBoxesPlayList = HCheckBox.Checked ? TotalCheckBoxesPlayList : 0;
                IsHeaderCheckBoxPlayListClicked = false;
                UpdateDelButtonStatus();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }

        }

        /// <summary>
        /// Keeps the ticked count in step with one row's tick and sets the header box only when
        /// every row is ticked. Example with 3 rows: the count goes 2 to 3 and the header is
        /// ticked; unticking one makes it 2 and the header is cleared.
        /// </summary>
        private void RowCheckBoxClick(DataGridViewCheckBoxCell RCheckBox)
        {
            try
            {
                // A cell whose Value is still null has never been ticked and is not counted.
                if (RCheckBox != null && RCheckBox.Value != null)
                {
                    // A ticked row raises the count only while it is below the total. Any other
                    // case lowers it while it is above 0, so the count stays between 0 and the
                    // total.
                    if ((Boolean)RCheckBox.Value == true && TotalCheckedCheckBoxesPlayList < TotalCheckBoxesPlayList)
                        TotalCheckedCheckBoxesPlayList++;
                    else if (TotalCheckedCheckBoxesPlayList > 0)
                        TotalCheckedCheckBoxesPlayList--;

                    //Change state of the header CheckBox.
                    if (TotalCheckedCheckBoxesPlayList < TotalCheckBoxesPlayList)
                        HeaderCheckBoxPlayList.Checked = false;
                    else if (TotalCheckedCheckBoxesPlayList == TotalCheckBoxesPlayList)
                        HeaderCheckBoxPlayList.Checked = true;
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Both a mouse click and the Space key go through HeaderCheckBoxClick, which reads the
        /// box's Checked state.
        /// </summary>
        private void HeaderCheckBox_MouseClick(object sender, MouseEventArgs e)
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

        private void HeaderCheckBox_KeyUp(object sender, KeyEventArgs e)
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

        private void dgvPlayList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // The header cell of column 0 is repainted on scrolling and resizing, so the
                // checkbox is moved there on each paint to follow it.
                if (e.RowIndex == -1 && e.ColumnIndex == 0)
                    ResetHeaderCheckBoxLocation(e.ColumnIndex, e.RowIndex);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void dgvPlayList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header cells report RowIndex -1 and are skipped.
                if (e.RowIndex < 0)
                {
                    return;
                }
                // Column 0 is the "select" checkbox. Its change is counted only when it comes from
                // a single row, not from HeaderCheckBoxClick, which sets the count itself.
                if (e.ColumnIndex == 0 && IsHeaderCheckBoxPlayListClicked == false)
                    RowCheckBoxClick((DataGridViewCheckBoxCell)dgvPlayList[e.ColumnIndex, e.RowIndex]);
                UpdateDelButtonStatus();

                // The count can change after any value change, so the row limit is checked again
                // here.
                if (dgvPlayList.Rows.Count >= MaxPlayListRows)
                {
                    dgvPlayList.AllowUserToAddRows = false;
                }
                else
                {
                    dgvPlayList.AllowUserToAddRows = true;
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// 「削除」ボタン表示を制御し
        /// </summary>
        private void UpdateDelButtonStatus()
        {
            try
            {
                // Delete is enabled exactly while at least one list is ticked.
                if (TotalCheckedCheckBoxesPlayList > 0)
                {
                    this.btnListdelete.Enabled = true;
                }
                else
                {
                    this.btnListdelete.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        ///  'チェックボックスが列で、交流変化事件が起動する'
        /// </summary> 
        private void dgvPlayList_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Only checkbox cells are committed at once, so a tick raises CellValueChanged
                // immediately while text cells stay in edit mode until the user leaves them.
                if (dgvPlayList.CurrentCell is DataGridViewCheckBoxCell)
                    dgvPlayList.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
        /// <summary>
        /// 入力チェック
        /// </summary>
        private void tbpgSoundFileList_Enter(object sender, EventArgs e)
        {
            try
            {
                // Validation is attached here, not at design time, so rows are checked only after
                // the sound file tab has been entered.
                dgvPlayList.RowValidating += new DataGridViewCellCancelEventHandler(dgvPlayList_RowValidating);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// 「細目番号」最大値の取得
        /// </summary>
        private int GetMaxPlayListNo()
        {
            // Returns the highest "no" among this station id's lists, or 0 when there are none or
            // the query throws. The filter has no system_name, so lists of other systems with the
            // same station id count too.
            int maxNo = 0;
            try
            {
                string filter = "sta_id = " + this.CurrStationID;
                // Sorting "no DESC" puts the largest number first. With numbers 1, 2 and 5 the
                // result is 5, and the next list gets 6.
                DataRow[] drs = dllIP2DB.ip2.DB.PlayFileList.Select(filter, "no DESC");
                if (drs.Count() > 0)
                {
                    DataRow row = drs.ElementAt(0);
                    maxNo = Convert.ToInt32(row["no"]);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
            return maxNo;
        }

        /// <summary>
        /// そのページファイルを　作る時　右風紀　と　備考列の上に　IME状態を　切り替えます。
        /// </summary>
        private void dgvPlayList_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Convert.ToString turns both null and DBNull into an empty string, so the check
                // below covers both.
                string pk = Convert.ToString(dgvPlayList.Rows[e.RowIndex].Cells["pk"].Value);
                string name = Convert.ToString(dgvPlayList.Rows[e.RowIndex].Cells["name"].Value);
                string memo = Convert.ToString(dgvPlayList.Rows[e.RowIndex].Cells["memo"].Value);
                // A row with neither name nor memo, such as a list just added, hides the file
                // panel. Any other row shows the files of its pk.
                if (string.IsNullOrEmpty(name) && string.IsNullOrEmpty(memo))
                {
                    playFileListCtrl.Visible = false;
                }
                else
                {
                    this.UpdatePlayListCtrl(pk);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
        /// <summary>
        /// Entering the grid's new row adds the list here, in that row's place, with the next
        /// number. Mono's grid would add the data view's new row itself, but it cancels that row
        /// as it swaps it in and then adds a second, so one click left two blank lists. The new
        /// row stays hidden until a value is in (CellValueChanged shows it again).
        /// </summary>
        private void dgvPlayList_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The DataSource check skips the time before UpdatePlayList has bound the grid.
                if (dgvPlayList.Rows[e.RowIndex].IsNewRow && dgvPlayList.DataSource != null)
                {
                    DataRow list = dllIP2DB.ip2.DB.PlayFileList.NewRow();
                    // The new list gets the next number, e.g. 5 after lists 1 to 4. Its station
                    // and system come from the column defaults set in UpdatePlayList.
                    list["no"] = GetMaxPlayListNo() + 1;
                    dllIP2DB.ip2.DB.PlayFileList.Rows.Add(list);
                    // Setting the current cell again keeps focus where the user clicked, which is
                    // now the added list's row, and turning off adding hides the placeholder line.
                    dgvPlayList.CurrentCell = dgvPlayList[e.ColumnIndex, e.RowIndex];
                    dgvPlayList.AllowUserToAddRows = false;
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// A list added by entering the new row (CellEnter) and left without a name goes again,
        /// as the grid's own new row would; it goes once the grid has moved on.
        /// </summary>
        private void dgvPlayList_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Rows not bound to a DataRowView, such as the placeholder, give null and are left
                // alone.
                DataRowView list = dgvPlayList.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (list != null && list["name"] == DBNull.Value)
                {
                    DataRow row = list.Row;
                    // The delete runs after RowLeave returns, so the grid is not changing rows
                    // while it is still leaving this one. The row's state and name are checked
                    // again because they may change before the delegate runs.
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        if (row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted && row["name"] == DBNull.Value)
                        {
                            row.Delete();
                            // Deleting the blank list brings the placeholder line back.
                            dgvPlayList.AllowUserToAddRows = true;
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// 新規作って作業会ファイルリストの番号を追加
        /// </summary>
        private void dgvPlayList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            string no = string.Empty;
            try
            {
                // A null "no" value makes ToString throw. The empty catch leaves no as an empty
                // string, so the next block gives the row a number.
                no = dgvPlayList.Rows[e.RowIndex].Cells["no"].Value.ToString();
            }
            catch { }

            try
            {
                // A row without a number gets max + 1, e.g. "4" when the largest is 3.
                if (string.IsNullOrEmpty(no))
                {
                    no = (GetMaxPlayListNo() + 1).ToString();
                    dgvPlayList.Rows[e.RowIndex].Cells["no"].Value = no;
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void dgvPlayList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Mono's grid never raises CurrentCellDirtyStateChanged: a tick ends its edit here,
                // so the delete button follows it at once (and it is not counted again later).
                if (this.dgvPlayList.CurrentCell is DataGridViewCheckBoxCell)
                    this.dgvPlayList.EndEdit();
                // Nothing happens while any cell shows an error, for header or row-header clicks,
                // or on the placeholder row.
                if (this.IsShowCellErrorsInPlayList()
                    || e.ColumnIndex < 0
                    || e.RowIndex < 0
                    || this.dgvPlayList.Rows[e.RowIndex].IsNewRow)
                {
                    return;
                }

                DataTable dtFiles = null;
                // pk and name are read from the current row; the column name decides the action.
                string pk = this.dgvPlayList.CurrentRow.Cells["pk"].Value.ToString();
                string name = this.dgvPlayList.CurrentRow.Cells["name"].Value.ToString();
                string columnName = this.dgvPlayList.Columns[e.ColumnIndex].Name;
                switch (columnName)
                {
                    case "Play":
                        List<PlaySoundInfo> pathList = new List<PlaySoundInfo>();
                        // Play loads the files linked to list pk for the current station; a null
                        // result plays nothing.
                        dtFiles = QueryIP2DB.GetPlayFilesListByPK(pk, this.CurrStationID.ToString());
                        if (dtFiles == null)
                            break;
                        foreach (DataRow dr in dtFiles.Select())
                        {
                            string sound_path = dr["sound_path"].ToString();//会話ファイル保存パス    
                            string fileName = dr["name"].ToString();//会話のファイル名
                            // If the stored path no longer exists, the copy that
                            // CopySoundFilesToDirThread put in the station's play folder is used,
                            // under the same file name.
                            if (!File.Exists(sound_path))
                            {
                                string soundFileName = Path.GetFileName(sound_path);
                                sound_path = dllIP2DB.ip2.GetSystemPlayPath(((short)dr["sta_id"])) + "\\" + soundFileName;
                            }
                            pathList.Add(new PlaySoundInfo(fileName, sound_path));
                        }
                        // An empty list does not open the player.
                        if (pathList.Count > 0)
                        {
                            this.PlayMusic(pathList);
                        }
                        break;
                    case "Edit":
                        // The Edit button is clicked first. The edit dialog is modal and disposed
                        // after it closes, and then the file panel is refreshed for the same list.
                        this.btnEdit.PerformClick();
                        PlayListEditFrm dlgs = new PlayListEditFrm(pk, name);
                        dlgs.Owner = this;
                        dlgs.ShowDialog();
                        dlgs.Dispose();
                        this.UpdatePlayListCtrl(pk);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// チェックしたリスト削除
        /// </summary>
        private void btnListdelete_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult answer = MessageBox.Show(Settings.Default.Msg1, Settings.Default.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Choosing No leaves every list in place.
                if (answer == DialogResult.No)
                {
                    return;
                }
                bool isDel = false;
                // No current cell while the lists go: Mono's grid would move it from a deleted last
                // list into the new row, which adds a list.
                dgvPlayList.CurrentCell = null;
                // The loop runs from the last row down, so deleting a row does not shift the
                // indices of rows not yet visited. For rows 0 to 3 with 1 and 3 ticked, 3 is
                // deleted first and then 1.
                for (int i = dgvPlayList.Rows.Count - 1; i >= 0; i--)
                {
                    DataGridViewRow oRow = dgvPlayList.Rows[i];
                    if (Convert.ToBoolean(oRow.Cells["select"].Value) && !dgvPlayList.Rows[i].IsNewRow)
                    {
                        // The list's row itself is deleted (its file links go with it); Mono's grid
                        // would only drop the grid row.
                        ((DataRowView)oRow.DataBoundItem).Delete();
                        isDel = true;
                    }
                }
                if (isDel)
                {
                    // An empty pk clears the file panel, because the list it showed may be gone.
                    // The row limit is then checked again, since deleting may free room.
                    this.UpdatePlayListCtrl("");
                    if (dgvPlayList.Rows.Count >= MaxPlayListRows)
                    {
                        dgvPlayList.AllowUserToAddRows = false;
                    }
                    else
                    {
                        dgvPlayList.AllowUserToAddRows = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// 「SoundFileDB」のボタンに包新技は効きます
        /// </summary>
        private void btnSoundDB_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the sound file dialog modally with the full file table and, after it
                // closes, clears the file panel so it does not show stale files.
                DataTable dtPlayFile = QueryIP2DB.GetPlayAllFilesList(null);
                SoundFilesFrm dlgs = new SoundFilesFrm(dtPlayFile);
                dlgs.Owner = this;
                dlgs.ShowDialog();
                dlgs.Dispose();
                UpdatePlayListCtrl("");
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// 画面にリストの局番号を補います。
        /// </summary>
        private void dgvPlayList_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            try
            {
                DataGridViewRow row = dgvPlayList.Rows[e.RowIndex];
                // A row whose station is still empty gets the current station and system when a
                // typed value is parsed, so it matches the view's RowFilter.
                if (row.Cells["sta_id"].Value == null || string.IsNullOrEmpty(row.Cells["sta_id"].Value.ToString()))
                {
                    row.Cells["sta_id"].Value = this.CurrStationID.ToString();
                    row.Cells["system_name"].Value = this.SystemName;
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
        /// <summary>
        /// Play sound file
        /// </summary>
        /// <param name="pathList">the files which want to play</param>
        public bool PlayMusic(List<PlaySoundInfo> pathList)
        {
            try
            {
                // One player window is created lazily and reused for every later call; Show is
                // called each time before the file list is handed to it.
                if (this._playDlg == null)
                {
                    this._playDlg = new MediaPlayFrm();
                }
                this._playDlg.Show();
                this._playDlg.PlayMusic(pathList);
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
            return false;
        }


        /// <summary>
        /// 検査とチップ
        /// </summary>
        private void dgvPlayList_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                //新規入力業の場合検査しない。
                if (dgvPlayList.AllowUserToAddRows && dgvPlayList.Rows.Count - 1 == e.RowIndex)
                {
                    return;
                }

                string errorInfo = string.Empty;
                for (int i = 0; i < dgvPlayList.ColumnCount; i++)
                {
                    string headerName = dgvPlayList.Columns[i].Name;
                    // Only the "name" column is checked, and a null value is skipped. DBNull and
                    // "" both give an empty string, which sets Msg7 as the error.
                    if (headerName == "name" && dgvPlayList.Rows[e.RowIndex].Cells[i].Value != null)
                    {
                        if (string.IsNullOrEmpty(dgvPlayList.Rows[e.RowIndex].Cells[i].Value.ToString()))
                        {
                            errorInfo = Settings.Default.Msg7;
                            dgvPlayList.Rows[e.RowIndex].Cells[i].ErrorText = errorInfo;
                        }
                        else
                        {
                            // A non-empty name clears the error, so IsShowCellErrorsInPlayList no
                            // longer blocks the Play and Edit buttons.
                            dgvPlayList.Rows[e.RowIndex].Cells[i].ErrorText = string.Empty;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(errorInfo))
                {
                    // Cancelling keeps focus on the row until a name is entered.
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
        /// <summary>
        /// 会話ファイルリストを削除したの後時には、音楽の詳しいデータへ増し、VOLUMEとプレイモードをData Table'を加える
        /// </summary>
        private void tbpgSoundFileList_Leave(object sender, EventArgs e)
        {
            try
            {
                // Leaving the tab saves the volume and play mode into the station row.
                this.UpdatePlayInfoToDB();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void dgvPlayList_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                // Each added row gets its button state set at once, so the placeholder's buttons
                // never appear enabled.
                this.UpdatePlayListButtonStatus();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// プレフアイルの「再現」と「変数」ボタンの状態を制御します。
        /// </summary>
        private void UpdatePlayListButtonStatus()
        {
            try
            {
                foreach (DataGridViewRow row in dgvPlayList.Rows)
                {
                    DataGridViewDisableButtonCell dgvDisBtnCellPlay =
                        (DataGridViewDisableButtonCell)row.Cells["Play"];
                    DataGridViewDisableButtonCell dgvDisBtnCellEdit =
                        (DataGridViewDisableButtonCell)row.Cells["Edit"];
                    // Play and Edit are disabled only on the placeholder row, which has no list to
                    // play or edit; every other row has both enabled.
                    if (row.IsNewRow)
                    {
                        dgvDisBtnCellPlay.Enabled = false;
                        dgvDisBtnCellEdit.Enabled = false;
                    }
                    else
                    {
                        dgvDisBtnCellPlay.Enabled = true;
                        dgvDisBtnCellEdit.Enabled = true;
                    }
                }
                // セルバックのスタイルをリフレッシュする                    
                dgvPlayList.Invalidate();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }


        private void trkBarVolume_Scroll(object sender, EventArgs e)
        {
            // The two handlers keep the track bar and the number box in step. Scroll is raised
            // only by user moves, not when Value is set, so they do not call each other back and
            // forth.
            this.nmudVolume.Value = this.trkBarVolume.Value;
            this.tltpVolume.SetToolTip(this.trkBarVolume, this.trkBarVolume.Value.ToString());
        }

        private void nmudVolume_ValueChanged(object sender, EventArgs e)
        {
            // There is no try/catch here. A number outside the track bar's range makes the Value
            // setter throw.
            this.trkBarVolume.Value = Convert.ToInt32(this.nmudVolume.Value);
            this.tltpVolume.SetToolTip(this.trkBarVolume, this.nmudVolume.Value.ToString());
        }
        #endregion
        #endregion
    }
}
