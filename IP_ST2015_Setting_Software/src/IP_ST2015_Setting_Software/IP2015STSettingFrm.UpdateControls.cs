/*
 * Fills the form's controls from the in-memory IP2 tables, writes control values back, and fetches
 * each device's SD-card sound file list over HTTP. Reads are keyed by SystemName and, for
 * per-station data, by CurrStationID. UpdateGeneralInfo counts equipment by type and rebuilds the
 * station grid, whose flag column drives UpdateIP2015STStatus, which enables the station tab and
 * then calls UpdateStation to make sure two channel rows per station exist in StationIP2015ST.
 * UpdateIPStationInfo loads those rows, among others, into the priority, contact and destination
 * controls, and UpdateAllToDB copies the controls back into the same rows. Every method except
 * UpdateContactInputPlayList logs errors rather than rethrowing; that one's exceptions reach
 * UpdateContactInput's handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using ConfigurationSoft;
using static IP_ST2015_Setting_Software.dllIP2DB;
using MySocket;

namespace IP_ST2015_Setting_Software
{
    public partial class IP2015STSettingFrm : Form
    {
        #region 更新SD卡音源中的檔案

        /// <summary>
        /// Download sound file lists from the devices and store them in DB
        /// </summary>
        private void DownloadSoundFiles()
        {
            // The method shows dialogs and calls CloseProcessForm, so a call from a worker thread
            // is re-run on the UI thread with Invoke, which blocks the caller until it finishes.
            if (this.InvokeRequired)
            {
                Invoke(new DownloadSoundFilesEventHandler(DownloadSoundFiles));
            }
            else
            {

                try
                {
                    // Each SystemInfo row for this system supplies dr["passwd"], which is decoded
                    // with PasswordDecorder when AuthSystemPassword is null; with no row the
                    // progress form is closed and nothing is downloaded.
                    DataRow[] drs = ip2.DB.SystemInfo.Select("system_name = '" + SystemName + "'");
                    if (drs.Count() == 0)
                    {
                        CloseProcessForm();
                        return;  //no equipment
                    }

                    foreach (DataRow dr in drs)
                    {
                        //Socket to connect device to get audio file from SD Card
                        List<string> lstAuthName = new List<string>();
                        // Credentials the user enters and the device accepts are kept for the rest
                        // of this SystemInfo row, so later devices try them before the user is
                        // prompted again; they are not kept across rows or calls.
                        List<string> lstAuthPassword = new List<string>();
                        CommonFunctions cf = new CommonFunctions();
                        // _lstEquipmentNo holds ex_id values; each is matched to this system's
                        // Equipment rows, and the row's internal id is the key SetMP3Data stores
                        // the list under.
                        foreach (short exID in _lstEquipmentNo)
                        {
                            short eqid = 0;
                            DataRow[] drsEquipment = ip2.DB.Equipment.Select("system_name = '" + SystemName + "' and ex_id = " + exID);
                            foreach (DataRow drEquipment in drsEquipment)
                            {
                                eqid = (short)drEquipment["id"];
                                string ip;
                                int webs_port;
                                // A network_id other than 1 sends the request to the WAN address
                                // and port; network_id 1 uses the local ip_address and webs_port.
                                if ((short)drEquipment["network_id"] != 1)
                                {
                                    ip = drEquipment["wan_ip_addr"].ToString();
                                    webs_port = (int)drEquipment["wan_webs_port"];
                                }
                                else
                                {
                                    ip = drEquipment["ip_address"].ToString();
                                    webs_port = (int)drEquipment["webs_port"];
                                }

                                //Socket to connect device web port
                                HTTPSocket httpSocket = new HTTPSocket(ip, webs_port, "file_download.cgi");
                                // AuthSystemPassword, when set, takes precedence over the stored
                                // password; the user name is SystemName on this first attempt.
                                if (AuthSystemPassword == null)
                                {
                                    httpSocket.SetAuthentication(true, SystemName, cf.PasswordDecorder(dr["passwd"].ToString(), SystemName));
                                }
                                else
                                {
                                    httpSocket.SetAuthentication(true, SystemName, AuthSystemPassword);
                                }
                                // Get runs on its own thread, but Join blocks straight away, so
                                // each request is sequential and bounded by the timeout set here.
                                httpSocket.SetTimeoutTime(5000);
                                Thread t1 = new Thread(httpSocket.Get);
                                t1.Start();
                                t1.Join();

                                //Change system name & system password
                                string strData = httpSocket.GetReceiveData();
                                // An empty body together with an "Unauthorized" status string
                                // means the credentials were refused. An empty body with any other
                                // status is treated as no answer, and the device's ex_id goes to
                                // _lstTimeoutEquipmentNo.
                                if (strData == String.Empty && httpSocket.GetStatusCode() == System.Net.HttpStatusCode.Unauthorized.ToString())
                                {
                                    // Remembered credentials are tried in order. index ends equal
                                    // to the list count only when every entry was refused or the
                                    // list is empty, and that is the condition for prompting the
                                    // user.
                                    int index = 0;
                                    foreach (string item in lstAuthName)
                                    {
                                        httpSocket.SetAuthentication(true, item, lstAuthPassword.ElementAt(index));
                                        t1 = new Thread(httpSocket.Get);
                                        t1.Start();
                                        t1.Join();
                                        strData = httpSocket.GetReceiveData();
                                        // A non-empty body or any status other than Unauthorized
                                        // counts as accepted and ends the search.
                                        if (strData != String.Empty || httpSocket.GetStatusCode() != System.Net.HttpStatusCode.Unauthorized.ToString())
                                        {
                                            break;
                                        }
                                        ++index;
                                    }

                                    if (index == lstAuthPassword.Count)
                                    {
                                        // The user gets at most three prompts, and cancelling a
                                        // dialog stops prompting. An accepted name and password
                                        // are appended to both lists at matching positions, so
                                        // ElementAt(index) pairs them on later devices.
                                        for (index = 0; index < 3; ++index)
                                        {
                                            string sName = "";
                                            string sPassword = "";
                                            ConnectionUnauthorizedFrm unauthorizedFrm = new ConnectionUnauthorizedFrm();
                                            // The dialog shows the local ip_address column even
                                            // when the request used the WAN address.
                                            unauthorizedFrm.IPAddress = drEquipment["ip_address"].ToString();
                                            if (unauthorizedFrm.ShowDialog() != DialogResult.OK)
                                            {
                                                break;
                                            }

                                            sName = unauthorizedFrm.SystemName;
                                            sPassword = unauthorizedFrm.Password;

                                            httpSocket.SetAuthentication(true, sName, sPassword);
                                            t1 = new Thread(httpSocket.Get);
                                            t1.Start();
                                            t1.Join();

                                            strData = httpSocket.GetReceiveData();
                                            if (strData != String.Empty || httpSocket.GetStatusCode() != System.Net.HttpStatusCode.Unauthorized.ToString())
                                            {
                                                lstAuthName.Add(sName);
                                                lstAuthPassword.Add(sPassword);
                                                break;
                                            }
                                        }
                                    }
                                }
                                else if (strData == string.Empty)
                                {
                                    // continue skips parsing, so nothing is stored for this device
                                    // in this call.
                                    _lstTimeoutEquipmentNo.Add(exID);
                                    continue;
                                }

                                // After the authentication handling, whatever body is in strData
                                // is split on CRLF. Example: "a.mp3\r\nb.mp3\r\n" gives "a.mp3"
                                // and "b.mp3" with no empty trailing entry, while "a\r\n\r\nb"
                                // gives "a", "" and "b".
                                ObservableCollection<string> MP3_Data = new ObservableCollection<string>();
                                int index1 = 0;
                                while ((index1 = strData.IndexOf("\r\n")) != -1)
                                {
                                    MP3_Data.Add(strData.Substring(0, index1));
                                    strData = strData.Substring(index1 + 2);
                                }
                                // A last line without a trailing CRLF is still added.
                                if (strData.Length > 0)
                                {
                                    MP3_Data.Add(strData);
                                }

                                //Convert data to mp3 fileName and store in DB
                                ip2.dataConverter.SetMP3Data(MP3_Data, true, eqid);
                            }
                        }

                        // The progress form is closed once per SystemInfo row, after every listed
                        // device has been tried.
                        CloseProcessForm();

                    }
                }
                catch (Exception exp)
                {
                    // On any exception the remaining devices are skipped, but the progress form is
                    // still closed.
                    CloseProcessForm();
                    Program.logInfo.Error(exp);
                }
            }
        }
        #endregion


        #region update Controls

        /// <summary>
        /// Shows the files of one play list; with no key given, the pk of the first grid row is
        /// used.
        /// </summary>
        private void UpdatePlayListCtrl(string list_pk = "")
        {
            try
            {
                if (string.IsNullOrEmpty(list_pk))
                {
                    // At least two grid rows are required before row 0 is taken. With one row or
                    // none, the file list control is hidden and nothing is queried.
                    if (dgvPlayList.Rows.Count > 1)
                    {
                        list_pk = dgvPlayList.Rows[0].Cells["pk"].Value.ToString();
                    }
                    else
                    {
                        playFileListCtrl.Visible = false;
                        return;
                    }
                }

                DataTable dtPlayFiles = QueryIP2DB.GetPlayFilesListByPK(list_pk, CurrStationID.ToString());
                // A null table hides the control; an empty table still shows it, with no files.
                if (dtPlayFiles == null)
                {
                    playFileListCtrl.Visible = false;
                    return;
                }
                playFileListCtrl.Visible = true;
                DataRow[] drPlayFiles = dtPlayFiles.Select();
                List<string> listFile = new List<string>();
                foreach (DataRow dr in drPlayFiles)
                {
                    listFile.Add(dr["name"].ToString());
                }

                // Name, key and file names are all taken from the same list_pk, so the control
                // describes one list.
                playFileListCtrl.PlayListName = QueryIP2DB.GetPlayListNameByPK(list_pk);
                playFileListCtrl.PlayListPK = list_pk;
                playFileListCtrl.SetPlayFiles(listFile);

            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }
        }

        /// <summary>
        /// Equipment counts are refreshed before the station grid; the grid rebuild in turn
        /// refreshes station status and channel rows.
        /// </summary>
        private void UpdateGeneralInfo()
        {
            try
            {
                UpdateEquipmentList();
                UpdateStationSettingTable();
            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }
        }

        /// <summary>
        /// Each update reads rows for CurrStationID, so it reflects whichever station is current.
        /// The shown updates each catch their own errors, so one failing does not stop the rest.
        /// </summary>
        private void UpdateIPStationInfo()
        {
            try
            {
                UpdatePriority();
                UpdateContactOutput();
                UpdateContactInput();
                UpdatePlayList();
                UpdateSynchronization();
                UpdatePagingCvstDestination();
            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }
        }

        private void UpdateEquipmentList()
        {
            try
            {
                // The type counters are only incremented below, so they are cleared first;
                // otherwise each refresh would add to the previous totals.
                ParamEquipment.ClearSize();

                DataRow[] drsEquipment = ip2.DB.Equipment.Select("system_name = '" + SystemName + "'", "ex_id");
                foreach (DataRow dr in drsEquipment)
                {
                    // An ex_type that matches no case is not counted, and matching is exact and
                    // case-sensitive. A DBNull ex_type makes the cast throw, which ends counting
                    // before any display control is set.
                    string exType = (string)dr["ex_type"];
                    switch (exType)
                    {
                        case "N-8000EX":
                            ParamEquipment.N8000EX_Size += 1;
                            break;

                        case "N-8010EX":
                            ParamEquipment.N8010EX_Size += 1;
                            break;

                        case "N-8500MS":
                            ParamEquipment.N8500MS_Size += 1;
                            break;

                        case "N-8510/5MS":
                            ParamEquipment.N8510MS_Size += 1;
                            break;

                        case "N-8540DS":
                            ParamEquipment.N8540DS_Size += 1;
                            break;

                        case "N-8600MS":
                            ParamEquipment.N8600MS_Size += 1;
                            break;

                        case "N-8616MS":
                            ParamEquipment.N8616MS_Size += 1;
                            break;

                        case "N-8640DS":
                            ParamEquipment.N8640DS_Size += 1;
                            break;

                        case "N-8000RS":
                            ParamEquipment.N8000RS_Size += 1;
                            break;

                        case "N-8010RS":
                            ParamEquipment.N8010RS_Size += 1;
                            break;

                        case "N-8400RS":
                            ParamEquipment.N8400RS_Size += 1;
                            break;

                        case "N-8000CO":
                            ParamEquipment.N8000CO_Size += 1;
                            break;

                        case "N-8000AL":
                            ParamEquipment.N8000AL_Size += 1;
                            break;

                        case "N-8000AF":
                            ParamEquipment.N8000AF_Size += 1;
                            break;

                        case "N-8000MI":
                            ParamEquipment.N8000MI_Size += 1;
                            break;

                        case "N-8000DI":
                            ParamEquipment.N8000DI_Size += 1;
                            break;
                    }
                }
                // The display controls are set only after every row is counted, so a failure
                // mid-loop leaves them showing their previous values.
                eNumCtrl8000AF.EquipmentNumber = ParamEquipment.N8000AF_Size;
                eNumCtrl8000AL.EquipmentNumber = ParamEquipment.N8000AL_Size;
                eNumCtrl8000CO.EquipmentNumber = ParamEquipment.N8000CO_Size;
                eNumCtrl8000DI.EquipmentNumber = ParamEquipment.N8000DI_Size;
                eNumCtrl8000EX.EquipmentNumber = ParamEquipment.N8000EX_Size;
                eNumCtrl8000MI.EquipmentNumber = ParamEquipment.N8000MI_Size;
                eNumCtrl8000RS.EquipmentNumber = ParamEquipment.N8000RS_Size;
                eNumCtrl8010EX.EquipmentNumber = ParamEquipment.N8010EX_Size;
                eNumCtrl8010RS.EquipmentNumber = ParamEquipment.N8010RS_Size;
                eNumCtrl8400RS.EquipmentNumber = ParamEquipment.N8400RS_Size;
                eNumCtrl8500MS.EquipmentNumber = ParamEquipment.N8500MS_Size;
                eNumCtrl8510MS.EquipmentNumber = ParamEquipment.N8510MS_Size;
                eNumCtrl8540DS.EquipmentNumber = ParamEquipment.N8540DS_Size;
                eNumCtrl8600MS.EquipmentNumber = ParamEquipment.N8600MS_Size;
                eNumCtrl8616MS.EquipmentNumber = ParamEquipment.N8616MS_Size;
                eNumCtrl8640DS.EquipmentNumber = ParamEquipment.N8640DS_Size;
            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }
        }

        private void UpdateStationSettingTable()
        {
            try
            {
                // The grid is rebuilt from scratch each time, so grid edits not yet copied to the
                // tables are discarded.
                dgvStationTable.Rows.Clear();

                // A digit count of 0 falls back to two digits.
                int staDigitNum = ip2.GetStaNoDigits();

                if (staDigitNum == 0)
                {
                    staDigitNum = 2;
                }

                DataRow[] drsEquipment = ip2.DB.Equipment.Select("system_name = '" + SystemName + "'", "ex_id");
                foreach (DataRow drEquipment in drsEquipment)
                {
                    // Stations are linked to equipment by the internal id column and listed in
                    // line_no order, while equipment is in ex_id order.
                    DataRow[] drsStation = ip2.DB.Station.Select("system_name = '" + SystemName + "' and id = " + drEquipment["id"].ToString(), "line_no");
                    foreach (DataRow drStation in drsStation)
                    {

                        int no = (int)drStation["sta_no"];
                        string no_str = string.Empty;
                        // A station number of zero or less shows as blank. Padding example: sta_no
                        // 7 with 3 digits gives "007"; with 2 digits, 123 stays "123" because the
                        // format only pads. A digit count outside 2 to 6 leaves every number
                        // blank.
                        if (no <= 0)
                        {
                            no_str = string.Empty;
                        }
                        else
                        {
                            switch (staDigitNum)
                            {
                                case 2:
                                    no_str = no.ToString("00");
                                    break;
                                case 3:
                                    no_str = no.ToString("000");
                                    break;
                                case 4:
                                    no_str = no.ToString("0000");
                                    break;
                                case 5:
                                    no_str = no.ToString("00000");
                                    break;
                                case 6:
                                    no_str = no.ToString("000000");
                                    break;
                                default:
                                    break;
                            }
                        }

                        // The casts assume an Int16 ex_id, a byte line_no and, above, an Int32
                        // sta_no. Any other column type throws, and the catch leaves the grid
                        // partly filled and skips the status update.
                        AddStationTableRow((short)drEquipment["ex_id"], drEquipment["ex_type"].ToString(), (byte)drStation["line_no"], drEquipment["ex_name"].ToString(), no_str, drStation["sta_name"].ToString()
                            , drEquipment["ip_address"].ToString(), Convert.ToBoolean(drStation["is_IP2015ST"]));
                    }


                }
                // Only N-8640DS rows stay editable; column 1 holds ex_type, following the Rows.Add
                // order in AddStationTableRow.
                foreach (DataGridViewRow row in dgvStationTable.Rows)
                {
                    if (Convert.ToString(row.Cells[1].Value) != "N-8640DS")
                    {
                        row.ReadOnly = true;
                    }
                }
                // Called only after the grid is complete, because it reads column 7 of every row.
                UpdateIP2015STStatus();
            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }
        }

        /// <summary>
        /// The parameter order differs from the column order. Values go in as ex_id, type, IP,
        /// name, line, station number, station name and flag, so column 7 holds the flag that
        /// UpdateIP2015STStatus reads.
        /// </summary>
        private void AddStationTableRow(int exID, string exType, int line, string exName, string staNo, string staName, string exIP, bool isIP2015ST)
        {
            try
            {
                dgvStationTable.Rows.Add(exID, exType, exIP, exName, line, staNo, staName, isIP2015ST);
            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }
        }

        private void UpdateIP2015STStatus()
        {
            try
            {
                // Recounted from zero on each call, so the value matches the current grid.
                ParamEquipment.IP2015ST_Size = 0;

                for (int i = 0; i < dgvStationTable.Rows.Count; i++)
                {
                    bool is2015 = Convert.ToBoolean(dgvStationTable.Rows[i].Cells[7].Value);
                    if (is2015)
                    {
                        // Flagged rows are gold whether selected or not; other rows use the
                        // default back colour, and white when selected.
                        dgvStationTable.Rows[i].DefaultCellStyle.BackColor = Color.Gold;
                        dgvStationTable.Rows[i].DefaultCellStyle.SelectionBackColor = Color.Gold;
                        dgvStationTable.Rows[i].DefaultCellStyle.SelectionForeColor = Color.Black;
                        ParamEquipment.IP2015ST_Size += 1;
                    }
                    else
                    {
                        dgvStationTable.Rows[i].DefaultCellStyle.BackColor = Color.Empty;
                        dgvStationTable.Rows[i].DefaultCellStyle.SelectionBackColor = Color.White;
                        dgvStationTable.Rows[i].DefaultCellStyle.SelectionForeColor = Color.Black;
                    }
                }

                eNumCtrlIP2015ST.EquipmentNumber = ParamEquipment.IP2015ST_Size;

                // The station tab is usable only when at least one row is flagged. The count
                // starts at 0 and only grows, so the two branches cover every case.
                if (ParamEquipment.IP2015ST_Size == 0)
                {
                    tbctrlIpStation.Enabled = false;
                }
                else if (ParamEquipment.IP2015ST_Size > 0)
                {
                    tbctrlIpStation.Enabled = true;
                }

                // Runs even when no row is flagged, so channel rows are still ensured for every
                // station that GetStationTable returns.
                UpdateStation();

            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }
        }

        /// <summary>
        /// Builds the id, name and IP list for sipStationCtrl and, for each station, makes sure its
        /// two channel rows exist before any contact control reads them.
        /// </summary>
        private void UpdateStation()
        {
            try
            {
                List<IP2015Info> ip2015Infos = new List<IP2015Info>();

                DataTable dtStation = QueryIP2DB.GetStationTable();
                DataRow[] sta_rows = dtStation.Select();

                foreach (DataRow sta_row in sta_rows)
                {
                    // The id column must be Int16 for this cast. GetStationIDByExID then maps it
                    // to the id used as the StationIP2015ST key.
                    int sta_ex_id = (short)sta_row["id"];
                    string sta_name = sta_row["sta_name"].ToString();
                    string sta_ip = sta_row["ip_address"].ToString();
                    ip2015Infos.Add(new IP2015Info(sta_ex_id, sta_name, sta_ip));

                    int sta_id = QueryIP2DB.GetStationIDByExID(sta_ex_id);
                    AddInfoToIP2015Table(sta_id);
                }

                // The control gets the full list once, after the loop, so an exception on any row
                // leaves it without new data.
                sipStationCtrl.InitIpStationInfo(ip2015Infos);
            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }
        }

        /// <summary>
        /// Returns true when at least one channel row was created, and false when both rows already
        /// existed or the first lookup failed. Example: a station with only a channel 1 row gets a
        /// channel 2 row, and the result is true.
        /// </summary>
        private bool AddInfoToIP2015Table(int id)
        {
            bool result = false;

            try
            {
                for (int channel = 1; channel <= 2; channel++)
                {
                    DataRow[] drsStationIP2015ST = null;
                    string strFilter = "system_name = '" + SystemName
                                            + "' and id =" + id
                                            + " and ch_no =" + channel;

                    drsStationIP2015ST = ip2.DB.StationIP2015ST.Select(strFilter);

                    // Existing rows are never changed, so stored settings survive repeated
                    // refreshes.
                    if (drsStationIP2015ST.Count() < 1)
                    {
                        // NewRow gives a detached row, and defaults are filled in before Rows.Add,
                        // so the row joins the table complete.
                        DataRow drToAdd = ip2.DB.StationIP2015ST.NewRow();
                        SetNewStationIP2015Defaults(drToAdd, id, channel);
                        ip2.DB.StationIP2015ST.Rows.Add(drToAdd);
                        result = true;
                    }
                }
            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }

            return result;
        }

        /// <summary>
        /// A null row is ignored. Every new channel starts with the same values; only system_name,
        /// id and ch_no differ between the rows created for a station.
        /// </summary>
        private void SetNewStationIP2015Defaults(DataRow dr, int sta_id, int ch_no)
        {
            if (dr == null)
            {
                return;
            }
            try
            {
                dr["system_name"] = SystemName;
                dr["id"] = sta_id;
                dr["ch_no"] = ch_no;

                dr["ch_out_sel"] = 0;
                dr["ch_out_mod_door"] = 2;
                dr["ch_out_mod_call"] = 1;
                dr["ch_out_mod_talk"] = 1;
                dr["ch_out_mod_calltalk"] = 1;
                dr["ch_out_mod_play"] = 1;
                dr["ch_out_mod_paging"] = 1;
                dr["ch_out_mod_amp"] = 1;
                dr["ch_out_mod_error"] = 1;
                dr["ch_out_isAMP"] = 0;
                dr["ch_out_isspeaker"] = 0;
                dr["ch_out_issdcard"] = 0;

                dr["ch_in_sel"] = 0;
                dr["ch_insel1_stano"] = -1;
                dr["ch_insel1_isIP1"] = 1;
                dr["ch_insel2_islevel"] = 1;
                dr["ch_insel2_repeattimes"] = 0;
                dr["ch_insel2_isplayrandom"] = 0;
                dr["ch_insel2_selplaylist"] = 0;
                dr["ch_insel2_isspeaker"] = 0;
                dr["ch_insel2_isN8000"] = 0;
                dr["ch_insel2_pagingno"] = 0;
                dr["ch_insel2_pagingtype"] = 0;
                dr["ch_insel2_issyncmode"] = 0;
                dr["ch_insel2_isactiviation"] = 1;
                dr["ch_insel3_islevel"] = 1;
                dr["ch_insel3_isDS"] = 1;
                dr["ch_insel3_DSno"] = -1;
                dr["ch_insel3_DScno"] = -1;
                dr["ch_insel3_MIno"] = -1;
                dr["ch_insel3_MIcno"] = -1;
                dr["ch_insel4_islevel"] = 1;

            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }
        }

        /// <summary>
        /// Picks one of four priority levels from the pag_priority_mode of the station's Func row
        /// and the station's own priority column.
        /// </summary>
        private void UpdatePriority()
        {
            try
            {
                // Func.id holds the internal equipment id, the same id the station row has.
                DataRow drFunc = null;
                DataRow[] drsFunc = ip2.DB.Func.Select("system_name = '" + SystemName + "' and id = " + CurrStationID.ToString());
                if (drsFunc.Count() > 0)
                {
                    drFunc = drsFunc.ElementAt(0);
                }

                DataRow drStation = null;
                DataRow[] drsStation = ip2.DB.Station.Select("system_name = '" + SystemName + "' and id = " + CurrStationID.ToString());
                if (drsStation.Count() > 0)
                {
                    drStation = drsStation.ElementAt(0);
                }

                // With neither row found, the control keeps whatever it showed before.
                if (drFunc == null && drStation == null)
                {
                    return;
                }

                // Mode "PAGING" with station priority 1 gives 3, and any other station priority
                // gives 4; any other mode gives 1 or 2 by the same rule. Example: mode "PAGING"
                // and priority 2 give 4. With no Func row or no station row, the value stays 1.
                byte priority = 1;
                if (drFunc != null)
                {
                    if (drFunc["pag_priority_mode"].ToString() == "PAGING")
                    {
                        #region LOCKOUT_FUN
                        if (drStation != null)
                        {
                            if (Convert.ToByte(drStation["priority"]) == 1)
                            {
                                priority = 3;
                            }
                            else
                            {
                                priority = 4;
                            }
                        }

                        #endregion
                    }
                    else
                    {
                        #region NON_LOCKOUT_FUN
                        if (drStation != null)
                        {
                            if (Convert.ToByte(drStation["priority"]) == 1)
                            {
                                priority = 1;
                            }
                            else
                            {
                                priority = 2;
                            }
                        }

                        #endregion
                    }

                }

                sPriorityCtrl.SetPriorityInfo(priority);
            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }
        }

        /// <summary>
        /// Each StationIP2015ST row for the station goes to the output control of its channel.
        /// ch_no values other than 1 and 2 are ignored, and with no rows both controls keep their
        /// earlier content.
        /// </summary>
        private void UpdateContactOutput()
        {
            try
            {
                int id = CurrStationID;

                DataRow[] drsCttOutput = ip2.DB.StationIP2015ST.Select("system_name = '" + SystemName + "' and id = " + id.ToString());
                if (drsCttOutput.Count() <= 0)
                {
                    return;
                }
                else
                {
                    foreach (DataRow drCttOutput in drsCttOutput)
                    {
                        byte channel = Convert.ToByte(drCttOutput["ch_no"]);
                        if (channel == 1)
                        {
                            sCttOutputCtrl1.SetContactOutputInfo(drCttOutput);
                        }
                        else if (channel == 2)
                        {
                            sCttOutputCtrl2.SetContactOutputInfo(drCttOutput);
                        }
                    }
                }


            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }
        }

        private void UpdateContactInput()
        {
            try
            {
                // Play lists are loaded before the early return, so they refresh even for a
                // station without channel rows.
                UpdateContactInputPlayList();

                int id = CurrStationID;

                DataRow[] drsCttInput = ip2.DB.StationIP2015ST.Select("system_name = '" + SystemName + "' and id = " + id.ToString());
                if (drsCttInput.Count() <= 0)
                {
                    return;
                }

                // Station numbers come from every other piece of equipment, from stations whose
                // sta_type ends in MS or RM, in ex_id and then line_no order. A sta_no of -1 is
                // left out.
                List<string> lstStaNo = new List<string>();
                DataRow[] drsEquipment = ip2.DB.Equipment.Select("system_name = '" + SystemName + "'", "ex_id");
                foreach (DataRow drEquipment in drsEquipment)
                {
                    if (id.ToString() != drEquipment["id"].ToString())
                    {
                        DataRow[] drsStation = ip2.DB.Station.Select("system_name = '" + SystemName + "' and id = " + drEquipment["id"].ToString() + " and (sta_type like '%MS' or sta_type like '%RM')", "line_no");
                        foreach (DataRow sta in drsStation)
                        {
                            int staNo = (int)sta["sta_no"];
                            if (staNo != -1)
                            {
                                lstStaNo.Add(staNo.ToString());
                            }
                        }
                    }
                }
                sCttInputCtrl1.InitConversationStaNoList(lstStaNo);
                sCttInputCtrl2.InitConversationStaNoList(lstStaNo);

                List<string> lstPagingNo = new List<string>();
                DataRow[] drsSystemInfo = ip2.DB.SystemInfo.Select("system_name = '" + SystemName + "'");
                if (drsSystemInfo.Count() > 0)
                {
                    // The highest paging number is 10 to the power of pag_no_digits, minus one,
                    // capped at 192. Example: 2 digits give 99, so the list is "All" then 1 to 99;
                    // 3 digits give 999, which is capped to 192. With 0 digits only "All" remains,
                    // and with no SystemInfo row the list is empty.
                    int maxPagingNo = 1;
                    for (byte c = 0; c < (byte)drsSystemInfo.ElementAt(0)["pag_no_digits"]; c++)
                    {
                        maxPagingNo *= 10;
                    }
                    maxPagingNo--;

                    if (maxPagingNo > 192)
                    {
                        maxPagingNo = 192;
                    }
                    lstPagingNo.Add("All");
                    for (int i = 0; i < maxPagingNo; i++)
                    {
                        lstPagingNo.Add((i + 1).ToString());
                    }
                }
                sCttInputCtrl1.InitPagingNoList(lstPagingNo);
                sCttInputCtrl2.InitPagingNoList(lstPagingNo);

                List<MiDiEqConNo> lstMiDiEqConNo = new List<MiDiEqConNo>();
                DataRow[] drsEquipment2 = ip2.DB.Equipment.Select("system_name = '" + SystemName + "'", "ex_id");

                if (drsEquipment2.Count() > 0)
                {
                    foreach (DataRow dr in drsEquipment2)
                    {
                        string exId = "";
                        // Only two equipment types get connection numbers here, one with 16 and
                        // the other with 32, numbered from 1 and keyed by ex_id.
                        int maxCon = 0;
                        switch (dr["ex_type"].ToString())
                        {
                            case "N-8000MI":
                                maxCon = 16;
                                exId = dr["ex_id"].ToString();
                                break;
                            case "N-8000DI":
                                maxCon = 32;
                                exId = dr["ex_id"].ToString();
                                break;
                        }
                        if (!string.IsNullOrEmpty(exId))
                        {
                            List<string> lstNo = new List<string>();
                            for (int i = 0; i < maxCon; i++)
                            {
                                lstNo.Add((i + 1).ToString());
                            }
                            lstMiDiEqConNo.Add(new MiDiEqConNo(exId, lstNo));
                        }
                    }
                }
                sCttInputCtrl1.InitMiEqNoList(lstMiDiEqConNo);
                sCttInputCtrl2.InitMiEqNoList(lstMiDiEqConNo);

                List<DsIpEqConNo> lstDsIpEqConNo = new List<DsIpEqConNo>();
                DataRow[] drsEquipment3 = ip2.DB.Equipment.Select("system_name = '" + SystemName + "'", "ex_id");

                if (drsEquipment3.Count() > 0)
                {
                    foreach (DataRow dr in drsEquipment3)
                    {
                        string staId = "";
                        string exId = "";
                        int maxCon2 = 5;
                        string dr_exType = dr["ex_type"].ToString();
                        // An ex_type ending in "ds", in any letter case, counts as a DS device. An
                        // ex_type shorter than two characters makes Substring throw, which ends
                        // the method before the channel rows are loaded.
                        if (string.Compare("ds", dr_exType.Substring(dr_exType.Length - 2, 2), true) == 0)
                        {
                            staId = dr["id"].ToString();
                            exId = dr["ex_id"].ToString();
                        }
                        if (!string.IsNullOrEmpty(exId) && !string.IsNullOrEmpty(staId))
                        {
                            // A DS device whose station id passes IsIP2015ByStaID gets 2
                            // connection numbers; other DS devices get 5.
                            if (QueryIP2DB.IsIP2015ByStaID(staId))
                            {
                                maxCon2 = 2;
                            }
                            else
                            {
                                maxCon2 = 5;
                            }
                            List<string> lstNo = new List<string>();
                            for (int i = 0; i < maxCon2; i++)
                            {
                                lstNo.Add((i + 1).ToString());
                            }
                            lstDsIpEqConNo.Add(new DsIpEqConNo(exId, lstNo));
                        }
                    }
                }
                sCttInputCtrl1.InitDsIpNoList(lstDsIpEqConNo);
                sCttInputCtrl2.InitDsIpNoList(lstDsIpEqConNo);

                // Channel rows are passed in only after all four lists have been set on both
                // controls.
                foreach (DataRow drCttInput in drsCttInput)
                {
                    byte channel = Convert.ToByte(drCttInput["ch_no"]);
                    if (channel == 1)
                    {
                        sCttInputCtrl1.SetCttInputInfo(drCttInput);
                    }
                    else if (channel == 2)
                    {
                        sCttInputCtrl2.SetCttInputInfo(drCttInput);
                    }
                }

            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }
        }

        /// <summary>
        /// Has no handler of its own, so an exception here reaches UpdateContactInput's catch and
        /// skips the rest of that method. Play lists are filtered on sta_id rather than id and
        /// sorted by no, and both channel controls receive the same array.
        /// </summary>
        private void UpdateContactInputPlayList()
        {
            int id = CurrStationID;

            string strFilter = "system_name = '" + SystemName
                                + "' and sta_id = " + id;
            DataRow[] drsPlayFileList = ip2.DB.PlayFileList.Select(strFilter, "no");

            sCttInputCtrl1.SetPlaylistInfo(drsPlayFileList);
            sCttInputCtrl2.SetPlaylistInfo(drsPlayFileList);
        }

        private void UpdatePagingCvstDestination()
        {
            try
            {
                int id = CurrStationID;

                DataRow drStation = null;
                // Only the first station row with this id is used; with none, the control is left
                // as it was.
                DataRow[] drsStation = ip2.DB.Station.Select("system_name = '" + SystemName + "' and id = " + id.ToString());
                if (drsStation.Count() > 0)
                {
                    drStation = drsStation.ElementAt(0);
                    sPgCvstDsttCtrl.SetPagingConversationInfo(drStation);
                }
                else
                {
                    return;
                }

            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }
        }
        #endregion

        #region update controls infomation to DB

        /// <summary>
        /// Writes the station priority first, then the five contact sections for channel 1 and then
        /// for channel 2, then destinations and play info. Each UpdateContactInfoToDB call catches
        /// its own errors, so one failing section does not stop the rest.
        /// </summary>
        private void UpdateAllToDB()
        {
            try
            {
                UpdatePriorityInfoToDB();

                for (int channel = 1; channel <= 2; channel++)
                {
                    UpdateContactInfoToDB(channel, IP2015_ChangeItems.contactoutput); // ContactOutput
                    UpdateContactInfoToDB(channel, IP2015_ChangeItems.cincoversation); // ConvST
                    UpdateContactInfoToDB(channel, IP2015_ChangeItems.cinplaysoundfile); // Play_Sound_File
                    UpdateContactInfoToDB(channel, IP2015_ChangeItems.cininterlock); // ConvST & Interlock
                    UpdateContactInfoToDB(channel, IP2015_ChangeItems.cisemerypag); // IsEmeryPaging
                }
                UpdatePagingCvstDestinationInfoToDB();
                UpdatePlayInfoToDB();
            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }
        }

        /// <summary>
        /// The priority control writes straight into the first matching Station row; BeginEdit and
        /// EndEdit group its column changes into one edit.
        /// </summary>
        private void UpdatePriorityInfoToDB()
        {
            try
            {
                string strFilter = "system_name = '" + SystemName
                                    + "' and id =" + CurrStationID;
                DataRow[] drsStation = ip2.DB.Station.Select(strFilter);
                if (drsStation.Count() > 0)
                {
                    DataRow drStation = drsStation.ElementAt(0);
                    drStation.BeginEdit();
                    sPriorityCtrl.GetPriorityInfo(drStation);
                    drStation.EndEdit();
                }
            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }
        }

        /// <summary>
        /// Copies one section of one channel's controls into that channel's StationIP2015ST row;
        /// with no such row, nothing is written.
        /// </summary>
        private void UpdateContactInfoToDB(int chno, IP2015_ChangeItems changeItem)
        {
            try
            {
                string strFilter = "system_name = '" + SystemName
                                    + "' and id =" + CurrStationID + " and ch_no = " + chno;

                DataRow[] drsContactInfo = ip2.DB.StationIP2015ST.Select(strFilter);

                if (drsContactInfo.Count() > 0)
                {
                    DataRow drCttInfo = drsContactInfo.ElementAt(0);
                    drCttInfo.BeginEdit();
                    SContactInputControl sCttInputCtrl = null;
                    SContactOutputControl sCttOutputCtrl = null;
                    // Any chno other than 1 uses the channel 2 controls.
                    if (chno == 1)
                    {
                        sCttInputCtrl = sCttInputCtrl1;
                        sCttOutputCtrl = sCttOutputCtrl1;
                    }
                    else
                    {
                        sCttInputCtrl = sCttInputCtrl2;
                        sCttOutputCtrl = sCttOutputCtrl2;
                    }
                    switch (changeItem)
                    {
                        case IP2015_ChangeItems.contactoutput:
                            sCttOutputCtrl.GetContactOutputInfo(drCttInfo);
                            break;
                        case IP2015_ChangeItems.cincoversation:
                            sCttInputCtrl.GetConverstaionInfo(drCttInfo);
                            break;
                        case IP2015_ChangeItems.cinplaysoundfile:
                            sCttInputCtrl.GetPlaySoundFileInfo(drCttInfo);
                            break;
                        case IP2015_ChangeItems.cininterlock:

                            sCttInputCtrl.GetInterlockInfo(drCttInfo);

                            break;
                        case IP2015_ChangeItems.cisemerypag:
                            sCttInputCtrl.GetIsEmeryPagInfo(drCttInfo);
                            break;
                    }

                    // All four input sections also store the contact input combo's index in
                    // ch_in_sel, while the output section leaves ch_in_sel alone. Each call reads
                    // the index from the same control, so the repeated calls in UpdateAllToDB
                    // write the same value.
                    switch (changeItem)
                    {
                        case IP2015_ChangeItems.cincoversation:
                        case IP2015_ChangeItems.cininterlock:
                            drCttInfo["ch_in_sel"] = sCttInputCtrl.GetContactInputComboIndex();
                            break;
                        case IP2015_ChangeItems.cisemerypag:
                        case IP2015_ChangeItems.cinplaysoundfile:
                            drCttInfo["ch_in_sel"] = sCttInputCtrl.GetContactInputComboIndex();
                            break;
                    }

                    drCttInfo.EndEdit();
                }

            }
            catch (Exception exp)
            {
                Program.logInfo.Error(exp);
            }
        }

        #endregion
    }
}
