/*
 * Builds a full set of default configuration rows for one unit, from its model name, id and unit
 * number, so a newly read unit starts with preset settings. AddData first maps legacy model names
 * onto current ones and rejects any model outside its accepted list. Only when both id and eqNo
 * are nonzero does it add an Equipment row, whose pk (SystemName plus a three-digit id) becomes
 * the prefix of every other key it builds. It then adds paging, sampling and function rows for
 * every accepted model. Station, scan-group and transfer rows follow, their count set by whether
 * the model is a 16-line, single-station or stationless unit, and the MI, CO, AF and DI models get
 * extra rows of their own. All rows go into the DB tables and take SystemName from the partial
 * class, and the method returns true only after every row has been added.
 */
using System;
using System.Data;

namespace ConfigurationSoft {
    public partial class DBDataConverter {
        #region 局IPアドレスデータの取り込み
        /// <summary>
        /// 受け取った局IPアドレスデータからDBに格納するデータを作り出す
        /// </summary>
        /// <returns>true:読込成功 false:読込失敗</returns>
        private bool AddData(string equipmentName, short id, short eqNo) {
            #region 初期化
            // 旧機種名から、新機種名に書き換える。
            if (equipmentName == "N-8510MS" || equipmentName == "N-8515MS") {
                // 親局:N-8510MS、 子局:N-8515MS -> N-8510/5MS
                equipmentName = "N-8510/5MS";
            } else if (equipmentName == "N-8650DS" || equipmentName == "N-8640/50DS") {
                // N-8650DS、 N-8640/50DS -> N-8640DS
                equipmentName = "N-8640DS";
            }

            // Accepts only the listed model names. This check runs after the renaming above, so
            // legacy names are tested in their new form. Any other name, such as "N-9999", returns
            // false before any table is touched. A null equipmentName matches no case label, falls
            // to default and also returns false, because the == comparisons above do not throw on
            // null. The same name list reappears in the MI, CO and AF switches further down, so a
            // model added here should be added there too.
            switch (equipmentName) {
                case "N-8000EX":
                case "N-8010EX":
                case "N-8500MS":
                case "N-8510/5MS":
                case "N-8510MS":
                case "N-8515MS":
                case "N-8540DS":
                case "N-8600MS":
                case "N-8616MS":
                case "N-8640DS":
                case "N-8650DS":
                case "N-8640/50DS":
                case "N-8000RS":
                case "N-8010RS":
                case "N-8400RS":
                case "N-8000CO":
                case "N-8000AL":
                case "N-8000AF":
                case "N-8000MI":
                case "N-8000DI":
                    // OK
                    break;
                default:
                    // NG
                    return false;
            }

            // Builds a comma-joined list of every unit number from 1 up to MaxEquipmentSize, with
            // no trailing comma. If MaxEquipmentSize were 3, the loop gives "1", then "1,", "1,2",
            // "1,2," and finally "1,2,3". If MaxEquipmentSize is zero or less, the loop never runs
            // and the list stays empty. The string is built even when the id check below fails and
            // no row uses it.
            string allEquipmentNos = "";
            for (int i = 1; i <= MaxEquipmentSize; i++) {
                allEquipmentNos += i.ToString();
                if (i < MaxEquipmentSize) {
                    allEquipmentNos += ",";
                }
            }
            #endregion

            #region Equipment
            // Both id and eqNo must be nonzero before anything is written. If either is zero, the
            // whole block is skipped and the method falls through to return false, so a zero value
            // adds no rows to any table. Negative values are not rejected here.
            if (id != 0 && eqNo != 0) {
                #region Equipment
                // Each row below is created with NewRow, filled column by column, and appended
                // only at Rows.Add, so a half-filled row never reaches its table. There is no
                // transaction across tables, though. If a column name is missing from a table, the
                // DataRow indexer throws and the exception leaves AddData, while rows already
                // added to earlier tables stay in place.
                DataTable tableEq = DB.Equipment;
                DataRow newEq = tableEq.NewRow();
                newEq["system_name"] = SystemName;
                newEq["id"] = id;
                newEq["ex_id"] = eqNo;
                // Builds the key that every other row for this unit reuses as its prefix. With
                // SystemName "SYS" and id 5 it is "SYS_005". The "000" format pads to three digits
                // only, so id 1234 gives "SYS_1234", and a negative id keeps its minus sign, as in
                // "SYS_-005".
                newEq["pk"] = SystemName + '_' + id.ToString("000");
                // The merged N-8510/5MS model is stored under the display name N-8500MS, while
                // ex_type below keeps the merged name. Code that tells models apart should read
                // ex_type rather than ex_name.
                if (equipmentName == "N-8510/5MS") {
                    newEq["ex_name"] = "N-8500MS";
                } else {
                    newEq["ex_name"] = equipmentName;
                }
                newEq["ex_type"] = equipmentName;
                newEq["ip_address"] = "192.168.1.1";
                newEq["subnet"] = "255.255.255.0";
                newEq["gateway"] = "0.0.0.0";
                newEq["webs_port"] = 80;
                newEq["tcp_port"] = 5000;
                newEq["udp_port"] = 5006;
                // Gives each unit its own block of four multicast ports, counted from 6000 by unit
                // number. eqNo 1 gives 6000, eqNo 2 gives 6004, and eqNo 3 gives 6000 + 4 * 2 =
                // 6008. The short eqNo is widened to int, so the sum cannot overflow a short, but
                // a negative eqNo gives a port below 6000.
                newEq["multicast_port"] = 6000 + 4 * (eqNo - 1);
                newEq["wan_ip_addr"] = "192.168.1.1";
                newEq["wan_webs_port"] = 80;
                newEq["wan_tcp_port"] = 5000;
                newEq["wan_udp_port"] = 5006;
                newEq["network_id"] = 1;
                newEq["fs"] = 16;
                newEq["len"] = 64;
                newEq["range"] = "2990";
                newEq["bgm_input_no1"] = "";
                newEq["bgm_input_no2"] = "";
                newEq["bgm_input_no3"] = "";
                newEq["bgm_input_no4"] = "";
                newEq["bgm_input_no5"] = "";
                newEq["bgm_input_no6"] = "";
                newEq["bgm_input_no7"] = "";
                newEq["bgm_input_no8"] = "";
                // Both columns get the same list built above, so a new unit is set to receive
                // multicast from, and connect to, every unit number from 1 to MaxEquipmentSize,
                // its own number included.
                newEq["is_receive_multicast"] = allEquipmentNos;
                newEq["is_connectable"] = allEquipmentNos;
                // If the Equipment table defines pk as a unique or primary key, adding a second
                // unit with the same SystemName and id makes Rows.Add throw a ConstraintException.
                // Nothing here checks for an existing row first.
                tableEq.Rows.Add(newEq);
                #endregion

                #region EquipmentPagSetting
                DataTable tablePagSetting = DB.EquipmentPagSetting;
                // Adds one paging-setting row for each pag_no from 1 to MaxPagingSize, with
                // every line, PA and contact flag off. With id 5 the keys run "SYS_005_001",
                // "SYS_005_002", and so on.
                for (short pagIndex = 0; pagIndex < DBDataConverter.MaxPagingSize; pagIndex++) {
                    DataRow nps = tablePagSetting.NewRow();
                    nps["system_name"] = SystemName;
                    nps["id"] = id;
                    nps["pk"] = newEq["pk"].ToString() + '_' + (pagIndex + 1).ToString("000");
                    // pagIndex + 1 is computed as an int in C#, so it is cast back to short for
                    // pag_no. The key above uses the same 1-based number.
                    nps["pag_no"] = (short)(pagIndex + 1);
                    nps["line1"] = false;
                    nps["line2"] = false;
                    nps["line3"] = false;
                    nps["line4"] = false;
                    nps["line5"] = false;
                    nps["line6"] = false;
                    nps["line7"] = false;
                    nps["line8"] = false;
                    nps["line9"] = false;
                    nps["line10"] = false;
                    nps["line11"] = false;
                    nps["line12"] = false;
                    nps["line13"] = false;
                    nps["line14"] = false;
                    nps["line15"] = false;
                    nps["line16"] = false;
                    nps["pa1"] = false;
                    nps["pa2"] = false;
                    nps["contact1"] = false;
                    nps["contact2"] = false;
                    nps["contact3"] = false;
                    nps["contact4"] = false;
                    nps["contact5"] = false;
                    nps["contact6"] = false;
                    nps["contact7"] = false;
                    nps["contact8"] = false;
                    nps["contact9"] = false;
                    nps["contact10"] = false;
                    nps["contact11"] = false;
                    nps["contact12"] = false;
                    nps["contact13"] = false;
                    nps["contact14"] = false;
                    nps["contact15"] = false;
                    nps["contact16"] = false;
                    tablePagSetting.Rows.Add(nps);
                }
                #endregion

                #region SamplingAdjust (サンプリング調整)
                // SamplingAdjust gets exactly one row per unit, with the Equipment pk reused
                // unchanged, so a lookup by the Equipment pk finds the matching row.
                DataTable tableSampling = DB.SamplingAdjust;
                DataRow newSP = tableSampling.NewRow();
                newSP["system_name"] = SystemName;
                newSP["id"] = id;
                newSP["pk"] = newEq["pk"].ToString();
                // syn_mode starts as "AUTO", and all sixteen syn destination ports start at the
                // same value, 5007.
                newSP["syn_mode"] = "AUTO";
                newSP["syn1_dest_port"] = 5007;
                newSP["syn2_dest_port"] = 5007;
                newSP["syn3_dest_port"] = 5007;
                newSP["syn4_dest_port"] = 5007;
                newSP["syn5_dest_port"] = 5007;
                newSP["syn6_dest_port"] = 5007;
                newSP["syn7_dest_port"] = 5007;
                newSP["syn8_dest_port"] = 5007;
                newSP["syn9_dest_port"] = 5007;
                newSP["syn10_dest_port"] = 5007;
                newSP["syn11_dest_port"] = 5007;
                newSP["syn12_dest_port"] = 5007;
                newSP["syn13_dest_port"] = 5007;
                newSP["syn14_dest_port"] = 5007;
                newSP["syn15_dest_port"] = 5007;
                newSP["syn16_dest_port"] = 5007;
                tableSampling.Rows.Add(newSP);
                #endregion

                #region Func (パフォーマンスの制御)
                // Func, like SamplingAdjust, gets one row per unit keyed by the Equipment pk
                // itself.
                DataTable tableFunc = DB.Func;
                DataRow newFunc = tableFunc.NewRow();
                newFunc["system_name"] = SystemName;
                newFunc["id"] = id;
                newFunc["pk"] = newEq["pk"].ToString();
                newFunc["is_abs_xfer"] = false;
                newFunc["is_time_xfer"] = false;
                // Time-of-day values in this table are "HH:mm" strings, and every start and end
                // time begins at "00:00". The AF table below stores its clock-adjust times with
                // seconds instead.
                newFunc["abs_xfer_start_time"] = "00:00";
                newFunc["abs_xfer_end_time"] = "00:00";
                newFunc["is_busy_xfer"] = false;
                newFunc["is_no_ans_xfer"] = false;
                newFunc["no_ans_time"] = 10;
                newFunc["alert_time"] = 0;
                newFunc["cnv_time"] = 0;
                newFunc["pag_answer_mode"] = "MANUAL";
                newFunc["pag_priority_mode"] = "PAGING";
                newFunc["is_pag_signal"] = true;
                newFunc["pag_time"] = 0;
                newFunc["oneshot_time"] = 1;
                newFunc["calling_party_indication_mode"] = "CALL_ACTIVATED";
                newFunc["ds_out_mode"] = "DS_REMOTE";
                newFunc["is_enable_time_trigger"] = false;
                newFunc["trigger_start_time"] = "00:00";
                newFunc["trigger_end_time"] = "00:00";
                newFunc["trigger_mon_time"] = 10;
                newFunc["pag_delay"] = 0;
                newFunc["is_enable_input_pag_priority"] = false;
                newFunc["ds_ext_out_mode2"] = "DS_REMOTE";
                newFunc["ds_ext_out_mode3"] = "DS_REMOTE";
                newFunc["ds_ext_out_mode4"] = "DS_REMOTE";
                newFunc["ds_ext_out_mode5"] = "DS_REMOTE";
                tableFunc.Rows.Add(newFunc);
                #endregion

                #region Station, ScanMonitorGroup, Transfer, AudioTrigger
                // Stationは、回線分のデータを作る。
                DataTable tableStation = DB.Station;

                // ScanMonitorGroupテーブルを作る。
                DataTable tableScanMonitorGroup = DB.ScanMonitorGroup;

                // Transfer(代理応答先)テーブルを作る。
                DataTable tableTransfer = DB.Transfer;

                // AudioTriggerテーブルを作る。
                DataTable tableAudioTrigger = DB.AudioTrigger;

                // defaultEnablePag becomes the default is_enable_pag of every line in the 16-line
                // branch. The RS models start with paging off; every other model starts with it on.
                bool defaultEnablePag = true;
                switch (equipmentName) {
                    case "N-8000RS":
                    case "N-8010RS":
                    case "N-8400RS":
                        // PBお知らせON
                        defaultEnablePag = false;
                        break;
                    default:
                        // PBお知らせOFF
                        defaultEnablePag = true;
                        break;
                }

                switch (equipmentName) {
                    case "N-8000EX":
                    case "N-8010EX":
                    case "N-8000RS":
                    case "N-8010RS":
                    case "N-8400RS":
                        // 16回線あるので、16回線分データを作る。
                        for (byte i = 0; i < MaxLineSize; i++) {
                            #region Station

                            #region Stationテーブルの同一キー毎に、1つ分のデータを作る。
                            // One Station row is built per line, and every line gets the same
                            // defaults except line_no and pk.
                            DataRow newSTA = tableStation.NewRow();
                            newSTA["system_name"] = SystemName;
                            newSTA["id"] = id;
                            newSTA["line_no"] = (byte)(i + 1);
                            newSTA["pk"] = newEq["pk"].ToString() + '_' + (i + 1).ToString("000");
                            newSTA["sta_no"] = (short)-1;
                            newSTA["sta_name"] = "";
                            newSTA["block_gr_no"] = (short)0;
                            // This is the only Station column in this branch that depends on the
                            // model. The RS models start with false here; every other model in
                            // this branch starts with true, as set by the switch above.
                            newSTA["is_enable_pag"] = defaultEnablePag;
                            newSTA["is_enable_emerg_pag"] = false;
                            newSTA["is_enable_ctrl"] = false;
                            newSTA["is_enable_monitor"] = false;
                            newSTA["door_sta_timer"] = false;
                            newSTA["is_enable_emerg_call"] = false;
                            newSTA["is_trigger_setting"] = false;
                            newSTA["receipt_mode"] = false;
                            newSTA["auto_callsig"] = true;
                            newSTA["manual_callsig"] = true;
                            newSTA["priority_call_level"] = 1;
                            newSTA["rec_id"] = "";
                            newSTA["door_remote"] = "";
                            newSTA["calling_no"] = "";
                            newSTA["called_no1"] = "";
                            newSTA["called_no2"] = "";
                            newSTA["called_no3"] = "";
                            newSTA["called_no4"] = "";
                            newSTA["called_no5"] = "";
                            newSTA["called_no6"] = "";
                            newSTA["called_no7"] = "";
                            newSTA["called_no8"] = "";
                            newSTA["gr_member1"] = "";
                            newSTA["gr_member2"] = "";
                            newSTA["gr_member3"] = "";
                            newSTA["gr_member4"] = "";
                            newSTA["gr_member5"] = "";
                            newSTA["gr_member6"] = "";
                            newSTA["gr_member7"] = "";
                            newSTA["gr_member8"] = "";
                            newSTA["gr_member9"] = "";
                            newSTA["gr_member10"] = "";
                            newSTA["gr_member11"] = "";
                            newSTA["gr_member12"] = "";
                            newSTA["gr_member13"] = "";
                            newSTA["gr_member14"] = "";
                            newSTA["gr_member15"] = "";
                            newSTA["mic_level"] = 2;
                            newSTA["sp_level"] = 3;
                            newSTA["sig_level"] = 3;
                            newSTA["priority_sta"] = false;
                            newSTA["priority_lim"] = false;
                            newSTA["mon_time"] = 3;
                            newSTA["mon_alert"] = "NONE";
                            newSTA["onetouch7"] = "";
                            newSTA["onetouch8"] = "";
                            newSTA["onetouch9"] = "";
                            newSTA["onetouch0"] = "";
                            newSTA["onetouch_oh"] = "";
                            newSTA["bgm_mode"] = 0;
                            newSTA["remote"] = 0;
                            newSTA["is_enable_msg_pag"] = false;
                            newSTA["start_mode"] = "DIAL_OPERATION";
                            newSTA["repeat_param"] = 0;
                            newSTA["msg_pag_id"] = 0;
                            newSTA["interlock_mode"] = "BUSY";
                            newSTA["interlock_contact"] = "";
                            newSTA["rec_mode"] = 0;
                            newSTA["mpag_priority_order"] = "FIRST_ORDER";
                            newSTA["is_enable_internal_eout"] = false;
                            newSTA["mpag_direction"] = "SEND";
                            newSTA["internal_eout_mode"] = "BUSY";
                            newSTA["is_enable_invalid_mpag"] = false;
                            newSTA["invalid_mpag_start_time"] = "00:00";
                            newSTA["invalid_mpag_stop_time"] = "00:00";
                            newSTA["sp_talking"] = true;
                            newSTA["sp_paging"] = true;
                            newSTA["ein_dial"] = "";
                            #endregion

                            #region 放送IDによってStationテーブルのを作る。
                            // second_call_level is filled last, just before Rows.Add, so the row
                            // is complete when it joins the table.
                            newSTA["second_call_level"] = 1;
                            tableStation.Rows.Add(newSTA);


                            // 同一キー間で、Scan Monitor Groupを作る。
                            for (byte j = 0; j < MaxScanMonitorGroupSize; j++) {

                                DataRow scanRow = tableScanMonitorGroup.NewRow();
                                scanRow["system_name"] = SystemName;
                                scanRow["id"] = id;
                                scanRow["line_no"] = (byte)(i + 1);
                                scanRow["pk"] = newSTA["pk"].ToString() + '_' + (j + 1).ToString("000");
                                scanRow["group_no"] = (byte)(j + 1);
                                scanRow["mon_grp_sta1"] = "";
                                scanRow["mon_grp_sta2"] = "";
                                scanRow["mon_grp_sta3"] = "";
                                scanRow["mon_grp_sta4"] = "";
                                scanRow["mon_grp_sta5"] = "";
                                scanRow["mon_grp_sta6"] = "";
                                scanRow["mon_grp_sta7"] = "";
                                scanRow["mon_grp_sta8"] = "";
                                scanRow["mon_grp_sta9"] = "";
                                scanRow["mon_grp_sta10"] = "";
                                scanRow["mon_grp_sta11"] = "";
                                scanRow["mon_grp_sta12"] = "";
                                scanRow["mon_grp_sta13"] = "";
                                scanRow["mon_grp_sta14"] = "";
                                scanRow["mon_grp_sta15"] = "";
                                scanRow["mon_grp_sta16"] = "";
                                tableScanMonitorGroup.Rows.Add(scanRow);
                            }

                            // Each line gets exactly one Transfer row, keyed by the Station pk, so
                            // Station and Transfer rows pair one-to-one with empty transfer
                            // targets.
                            DataRow newTRA = tableTransfer.NewRow();
                            newTRA["system_name"] = SystemName;
                            newTRA["id"] = id;
                            newTRA["line_no"] = (byte)(i + 1);
                            newTRA["pk"] = newSTA["pk"].ToString();
                            newTRA["xfer_abs"] = "";
                            newTRA["xfer_busy"] = "";
                            newTRA["xfer_noans"] = "";
                            newTRA["xfer_time"] = "";
                            tableTransfer.Rows.Add(newTRA);

                            // Only N-8000EX gets AudioTrigger rows, one per line under the Station
                            // pk. N-8010EX and the RS models pass through this branch without
                            // adding any.
                            if (equipmentName == "N-8000EX") {
                                DataRow newAudioTrigger = tableAudioTrigger.NewRow();
                                newAudioTrigger["system_name"] = SystemName;
                                newAudioTrigger["id"] = id;
                                newAudioTrigger["line_no"] = (byte)(i + 1);
                                newAudioTrigger["pk"] = newSTA["pk"].ToString();
                                newAudioTrigger["is_enable_trigger"] = false;
                                newAudioTrigger["trigger_mode"] = "CALL";
                                newAudioTrigger["trigger_eout_id"] = "";
                                newAudioTrigger["trigger_detect"] = 0;
                                newAudioTrigger["trigger_duration"] = 10;
                                newAudioTrigger["trigger_level"] = 9;
                                tableAudioTrigger.Rows.Add(newAudioTrigger);
                            }
                            #endregion
                        }
                        #endregion
                        break;
                    case "N-8500MS":
                    case "N-8540DS":
                    case "N-8600MS":
                    case "N-8616MS":
                    case "N-8640DS":
                    case "N-8650DS":
                    case "N-8640/50DS":
                    case "N-8000CO":
                        #region 親局
                        {
                            DataRow newSTA = tableStation.NewRow();
                            newSTA["system_name"] = SystemName;
                            newSTA["id"] = id;
                            newSTA["line_no"] = (byte)1;
                            newSTA["pk"] = newEq["pk"].ToString() + "_001";
                            newSTA["sta_no"] = (short)-1;
                            // Unlike the 16-line branch, the single-station branches fill sta_type
                            // and start sta_name with the model name. For example, an N-8640DS
                            // station begins named "N-8640DS".
                            newSTA["sta_type"] = equipmentName;
                            newSTA["sta_name"] = equipmentName;
                            newSTA["block_gr_no"] = (short)0;
                            // N-8000CO is the one model in this branch whose station starts with
                            // paging off. The other master-unit models start with it on.
                            if (equipmentName == "N-8000CO") {
                                newSTA["is_enable_pag"] = false;
                            } else {
                                newSTA["is_enable_pag"] = true;
                            }
                            newSTA["is_enable_emerg_pag"] = false;
                            newSTA["is_enable_ctrl"] = false;
                            newSTA["is_enable_monitor"] = false;
                            newSTA["door_sta_timer"] = false;
                            newSTA["is_enable_emerg_call"] = false;
                            newSTA["is_trigger_setting"] = false;
                            newSTA["receipt_mode"] = false;
                            newSTA["auto_callsig"] = true;
                            newSTA["manual_callsig"] = true;
                            // N-8000CO's station starts at priority_call_level 2; every other
                            // model in this method starts at 1.
                            if (equipmentName == "N-8000CO") {
                                newSTA["priority_call_level"] = 2;
                            } else {
                                newSTA["priority_call_level"] = 1;
                            }
                            newSTA["second_call_level"] = 1;
                            newSTA["rec_id"] = "";
                            newSTA["door_remote"] = "";
                            newSTA["calling_no"] = "";
                            newSTA["called_no1"] = "";
                            newSTA["called_no2"] = "";
                            newSTA["called_no3"] = "";
                            newSTA["called_no4"] = "";
                            newSTA["called_no5"] = "";
                            newSTA["called_no6"] = "";
                            newSTA["called_no7"] = "";
                            newSTA["called_no8"] = "";
                            newSTA["gr_member1"] = "";
                            newSTA["gr_member2"] = "";
                            newSTA["gr_member3"] = "";
                            newSTA["gr_member4"] = "";
                            newSTA["gr_member5"] = "";
                            newSTA["gr_member6"] = "";
                            newSTA["gr_member7"] = "";
                            newSTA["gr_member8"] = "";
                            newSTA["gr_member9"] = "";
                            newSTA["gr_member10"] = "";
                            newSTA["gr_member11"] = "";
                            newSTA["gr_member12"] = "";
                            newSTA["gr_member13"] = "";
                            newSTA["gr_member14"] = "";
                            newSTA["gr_member15"] = "";
                            newSTA["mic_level"] = 2;
                            newSTA["sp_level"] = 3;
                            newSTA["sig_level"] = 3;
                            newSTA["priority_sta"] = false;
                            newSTA["priority_lim"] = false;
                            newSTA["mon_time"] = 3;
                            newSTA["mon_alert"] = "NONE";
                            newSTA["onetouch7"] = "";
                            newSTA["onetouch8"] = "";
                            newSTA["onetouch9"] = "";
                            newSTA["onetouch0"] = "";
                            newSTA["onetouch_oh"] = "";
                            newSTA["bgm_mode"] = 0;
                            newSTA["remote"] = 0;
                            newSTA["is_enable_msg_pag"] = false;
                            newSTA["start_mode"] = "DIAL_OPERATION";
                            newSTA["repeat_param"] = 0;
                            newSTA["msg_pag_id"] = 0;
                            newSTA["interlock_mode"] = "BUSY";
                            newSTA["interlock_contact"] = "";
                            newSTA["rec_mode"] = 0;
                            newSTA["mpag_priority_order"] = "FIRST_ORDER";
                            newSTA["is_enable_internal_eout"] = false;
                            newSTA["mpag_direction"] = "SEND";
                            newSTA["internal_eout_mode"] = "BUSY";
                            newSTA["is_enable_invalid_mpag"] = false;
                            newSTA["invalid_mpag_start_time"] = "00:00";
                            newSTA["invalid_mpag_stop_time"] = "00:00";
                            newSTA["sp_talking"] = true;
                            newSTA["sp_paging"] = true;
                            newSTA["ein_dial"] = "";
                            tableStation.Rows.Add(newSTA);

                            for (byte i = 0; i < MaxScanMonitorGroupSize; i++) {
                                DataRow scanRow = tableScanMonitorGroup.NewRow();
                                scanRow["system_name"] = SystemName;
                                scanRow["id"] = id;
                                scanRow["line_no"] = (byte)1;
                                scanRow["pk"] = newSTA["pk"].ToString() + '_' + (i + 1).ToString("000");
                                scanRow["group_no"] = (byte)(i + 1);
                                scanRow["mon_grp_sta1"] = "";
                                scanRow["mon_grp_sta2"] = "";
                                scanRow["mon_grp_sta3"] = "";
                                scanRow["mon_grp_sta4"] = "";
                                scanRow["mon_grp_sta5"] = "";
                                scanRow["mon_grp_sta6"] = "";
                                scanRow["mon_grp_sta7"] = "";
                                scanRow["mon_grp_sta8"] = "";
                                scanRow["mon_grp_sta9"] = "";
                                scanRow["mon_grp_sta10"] = "";
                                scanRow["mon_grp_sta11"] = "";
                                scanRow["mon_grp_sta12"] = "";
                                scanRow["mon_grp_sta13"] = "";
                                scanRow["mon_grp_sta14"] = "";
                                scanRow["mon_grp_sta15"] = "";
                                scanRow["mon_grp_sta16"] = "";
                                tableScanMonitorGroup.Rows.Add(scanRow);
                            }

                            // The single station gets one Transfer row under its own pk, as each
                            // line does in the 16-line branch.
                            DataRow newTRA = tableTransfer.NewRow();
                            newTRA["system_name"] = SystemName;
                            newTRA["id"] = id;
                            newTRA["line_no"] = (byte)1;
                            newTRA["pk"] = newSTA["pk"].ToString();
                            newTRA["xfer_abs"] = "";
                            newTRA["xfer_busy"] = "";
                            newTRA["xfer_noans"] = "";
                            newTRA["xfer_time"] = "";
                            tableTransfer.Rows.Add(newTRA);

                        }
                        #endregion
                        break;
                    case "N-8510/5MS":
                    case "N-8510MS":
                    case "N-8515MS":
                    case "N-8000AL":
                        #region 子局
                        {
                            #region Station

                            #region Stationテーブルの同一キー毎に、1つ分のデータを作る。
                            DataRow newSTA = tableStation.NewRow();
                            newSTA["system_name"] = SystemName;
                            newSTA["id"] = id;
                            newSTA["line_no"] = (byte)1;
                            newSTA["pk"] = newEq["pk"].ToString() + "_001";
                            newSTA["sta_no"] = (short)-1;
                            newSTA["sta_type"] = equipmentName;
                            // N-8000AL keeps its own model name as sta_name. The sub-station
                            // models are all named "N-8500MS", while sta_type above still records
                            // the model actually passed in.
                            if (equipmentName == "N-8000AL") {
                                newSTA["sta_name"] = equipmentName;
                            } else {
                                newSTA["sta_name"] = "N-8500MS";
                            }
                            newSTA["block_gr_no"] = (short)0;
                            newSTA["is_enable_pag"] = true;
                            newSTA["is_enable_emerg_pag"] = false;
                            newSTA["is_enable_ctrl"] = false;
                            newSTA["is_enable_monitor"] = false;
                            newSTA["door_sta_timer"] = false;
                            newSTA["is_enable_emerg_call"] = false;
                            newSTA["is_trigger_setting"] = false;
                            // N-8000AL is the only model in this method whose station starts with
                            // receipt_mode on.
                            if (equipmentName == "N-8000AL") {
                                newSTA["receipt_mode"] = true;
                            } else {
                                newSTA["receipt_mode"] = false;
                            }
                            newSTA["auto_callsig"] = true;
                            newSTA["manual_callsig"] = true;
                            newSTA["priority_call_level"] = 1;
                            newSTA["second_call_level"] = 1;
                            newSTA["rec_id"] = "";
                            newSTA["door_remote"] = "";
                            newSTA["calling_no"] = "";
                            newSTA["called_no1"] = "";
                            newSTA["called_no2"] = "";
                            newSTA["called_no3"] = "";
                            newSTA["called_no4"] = "";
                            newSTA["called_no5"] = "";
                            newSTA["called_no6"] = "";
                            newSTA["called_no7"] = "";
                            newSTA["called_no8"] = "";
                            newSTA["gr_member1"] = "";
                            newSTA["gr_member2"] = "";
                            newSTA["gr_member3"] = "";
                            newSTA["gr_member4"] = "";
                            newSTA["gr_member5"] = "";
                            newSTA["gr_member6"] = "";
                            newSTA["gr_member7"] = "";
                            newSTA["gr_member8"] = "";
                            newSTA["gr_member9"] = "";
                            newSTA["gr_member10"] = "";
                            newSTA["gr_member11"] = "";
                            newSTA["gr_member12"] = "";
                            newSTA["gr_member13"] = "";
                            newSTA["gr_member14"] = "";
                            newSTA["gr_member15"] = "";
                            newSTA["mic_level"] = 2;
                            newSTA["sp_level"] = 3;
                            newSTA["sig_level"] = 3;
                            newSTA["priority_sta"] = false;
                            newSTA["priority_lim"] = false;
                            newSTA["mon_time"] = 3;
                            newSTA["mon_alert"] = "NONE";
                            newSTA["onetouch7"] = "";
                            newSTA["onetouch8"] = "";
                            newSTA["onetouch9"] = "";
                            newSTA["onetouch0"] = "";
                            newSTA["onetouch_oh"] = "";
                            newSTA["bgm_mode"] = 0;
                            newSTA["remote"] = 0;
                            newSTA["is_enable_msg_pag"] = false;
                            newSTA["start_mode"] = "DIAL_OPERATION";
                            newSTA["repeat_param"] = 0;
                            newSTA["msg_pag_id"] = 0;
                            newSTA["interlock_mode"] = "BUSY";
                            newSTA["interlock_contact"] = "";
                            newSTA["rec_mode"] = 0;
                            newSTA["mpag_priority_order"] = "FIRST_ORDER";
                            newSTA["is_enable_internal_eout"] = false;
                            newSTA["mpag_direction"] = "SEND";
                            newSTA["internal_eout_mode"] = "BUSY";
                            newSTA["is_enable_invalid_mpag"] = false;
                            newSTA["invalid_mpag_start_time"] = "00:00";
                            newSTA["invalid_mpag_stop_time"] = "00:00";
                            newSTA["sp_talking"] = true;
                            newSTA["sp_paging"] = true;
                            newSTA["ein_dial"] = "";
                            tableStation.Rows.Add(newSTA);
                            #endregion


                            // 同一キー間で、Scan Monitor Groupを作る。
                            for (byte i = 0; i < MaxScanMonitorGroupSize; i++) {

                                DataRow scanRow = tableScanMonitorGroup.NewRow();
                                scanRow["system_name"] = SystemName;
                                scanRow["id"] = id;
                                scanRow["line_no"] = (byte)1;
                                scanRow["pk"] = newSTA["pk"].ToString() + '_' + (i + 1).ToString("000");
                                scanRow["group_no"] = (byte)(i + 1);
                                scanRow["mon_grp_sta1"] = "";
                                scanRow["mon_grp_sta2"] = "";
                                scanRow["mon_grp_sta3"] = "";
                                scanRow["mon_grp_sta4"] = "";
                                scanRow["mon_grp_sta5"] = "";
                                scanRow["mon_grp_sta6"] = "";
                                scanRow["mon_grp_sta7"] = "";
                                scanRow["mon_grp_sta8"] = "";
                                scanRow["mon_grp_sta9"] = "";
                                scanRow["mon_grp_sta10"] = "";
                                scanRow["mon_grp_sta11"] = "";
                                scanRow["mon_grp_sta12"] = "";
                                scanRow["mon_grp_sta13"] = "";
                                scanRow["mon_grp_sta14"] = "";
                                scanRow["mon_grp_sta15"] = "";
                                scanRow["mon_grp_sta16"] = "";
                                tableScanMonitorGroup.Rows.Add(scanRow);
                            }

                            DataRow newTRA = tableTransfer.NewRow();
                            newTRA["system_name"] = SystemName;
                            newTRA["id"] = id;
                            newTRA["line_no"] = (byte)1;
                            newTRA["pk"] = newSTA["pk"].ToString();
                            newTRA["xfer_abs"] = "";
                            newTRA["xfer_busy"] = "";
                            newTRA["xfer_noans"] = "";
                            newTRA["xfer_time"] = "";
                            tableTransfer.Rows.Add(newTRA);

                            #endregion
                        }
                        #endregion
                        break;
                    // N-8000AF, N-8000MI and N-8000DI end up here and get no Station,
                    // ScanMonitorGroup or Transfer rows. Their extra rows come from the
                    // model-specific switches below.
                    default:
                        break;
                }
                #endregion

                #region 機能別に、パフォーマンスの設定を作っていく。

                #region MI 機種のときは、パフォーマンス設定を作る。
                // Only N-8000MI adds rows in this switch. Every other accepted model hits the
                // empty break. A model name in none of the cases would also add nothing, since
                // there is no default.
                switch (equipmentName) {
                    case "N-8000EX":
                    case "N-8010EX":
                    case "N-8500MS":
                    case "N-8510/5MS":
                    case "N-8510MS":
                    case "N-8515MS":
                    case "N-8540DS":
                    case "N-8600MS":
                    case "N-8616MS":
                    case "N-8640DS":
                    case "N-8650DS":
                    case "N-8640/50DS":
                    case "N-8000RS":
                    case "N-8010RS":
                    case "N-8400RS":
                    case "N-8000AL":
                    case "N-8000AF":
                    case "N-8000CO":
                    case "N-8000DI":
                        // 回線専用
                        break;
                    case "N-8000MI":
                        // MI専用
                        {
                            DataTable tableMI = DB.AudioMI;
                            // Adds exactly two AudioMI channels, ch 1 and ch 2, each starting with
                            // audio in and out set to "NONE".
                            for (byte i = 0; i < 2; i++) {
                                DataRow miRow = tableMI.NewRow();
                                miRow["system_name"] = SystemName;
                                miRow["id"] = id;
                                miRow["ch"] = (byte)(i + 1);
                                // newEq["pk"] is an object, and adding a string to it turns the
                                // whole expression into a string, so channel 2 of "SYS_005" gets
                                // "SYS_005_002", the same form the other tables build with
                                // ToString.
                                miRow["pk"] = newEq["pk"] + "_" + (i + 1).ToString("000");
                                miRow["audio_in_mode"] = "NONE";
                                miRow["audio_out_mode"] = "NONE";
                                miRow["pag_id"] = (short)-1;
                                miRow["input_level"] = 3;
                                miRow["output_level"] = 3;
                                miRow["access"] = -1;
                                miRow["block_gr_no"] = (short)0;
                                miRow["line_attr"] = "PB";
                                miRow["line_start"] = "WINK_START";
                                tableMI.Rows.Add(miRow);
                            }
                        }
                        break;
                }
                #endregion

                #region "CO" 機種のときは、パフォーマンス設定を作る。
                // Only N-8000CO gets a CO row. It is a single row under the Equipment pk, so CO
                // pairs one-to-one with Equipment.
                switch (equipmentName) {
                    case "N-8000EX":
                    case "N-8010EX":
                    case "N-8500MS":
                    case "N-8510/5MS":
                    case "N-8510MS":
                    case "N-8515MS":
                    case "N-8540DS":
                    case "N-8600MS":
                    case "N-8616MS":
                    case "N-8640DS":
                    case "N-8650DS":
                    case "N-8640/50DS":
                    case "N-8000RS":
                    case "N-8010RS":
                    case "N-8400RS":
                    case "N-8000AF":
                    case "N-8000AL":
                    case "N-8000MI":
                    case "N-8000DI":
                        // 回線専用
                        break;
                    case "N-8000CO":
                        // CO専用
                        {
                            DataTable tableCO = DB.CO;
                            DataRow coRow = tableCO.NewRow();
                            coRow["system_name"] = SystemName;
                            coRow["id"] = id;
                            coRow["pk"] = newEq["pk"].ToString();
                            coRow["audio_in_mode"] = "NONE";
                            coRow["audio_out_mode"] = "CO_LINE";
                            coRow["co_name"] = "";
                            coRow["co_line_time"] = 10;
                            coRow["co_line_mon_time"] = 10;
                            coRow["is_enable_co_call"] = false;
                            coRow["co_access"] = -1;
                            coRow["xfer_telephone"] = "";
                            coRow["is_enable_did"] = false;
                            coRow["is_enable_dil"] = false;
                            coRow["dil_representative_sta"] = "";
                            coRow["dil_member_sta1"] = "";
                            coRow["dil_member_sta2"] = "";
                            coRow["dil_member_sta3"] = "";
                            // is_enable_co_passwd starts true while every other CO flag starts
                            // false, and the audio output starts in "CO_LINE" mode.
                            coRow["is_enable_co_passwd"] = true;
                            coRow["calling_no"] = "";
                            tableCO.Rows.Add(coRow);
                        }
                        break;
                }
                #endregion

                #region "AF" 機種のときは、パフォーマンス設定を作る。
                // Only N-8000AF adds rows here: one AF row under the Equipment pk, then eight
                // external-control rows.
                switch (equipmentName) {
                    case "N-8000EX":
                    case "N-8010EX":
                    case "N-8500MS":
                    case "N-8510/5MS":
                    case "N-8510MS":
                    case "N-8515MS":
                    case "N-8540DS":
                    case "N-8600MS":
                    case "N-8616MS":
                    case "N-8640DS":
                    case "N-8650DS":
                    case "N-8640/50DS":
                    case "N-8000RS":
                    case "N-8010RS":
                    case "N-8400RS":
                    case "N-8000AL":
                    case "N-8000MI":
                    case "N-8000DI":
                    case "N-8000CO":
                        // ほかの機種
                        break;
                    case "N-8000AF":
                        // AF専用
                        {
                            DataTable tableAF = DB.AF;
                            DataRow rowAF = tableAF.NewRow();
                            rowAF["system_name"] = SystemName;
                            rowAF["id"] = id;
                            rowAF["pk"] = newEq["pk"];
                            rowAF["af_mode"] = "NONE";
                            rowAF["input_level"] = 3;
                            // The AF row starts with input_level 3 and output_level 5. All eight
                            // input paging ids start at -1, like the other pag_id columns in this
                            // method.
                            rowAF["output_level"] = 5;
                            rowAF["in1_pag_id"] = (short)-1;
                            rowAF["in2_pag_id"] = (short)-1;
                            rowAF["in3_pag_id"] = (short)-1;
                            rowAF["in4_pag_id"] = (short)-1;
                            rowAF["in5_pag_id"] = (short)-1;
                            rowAF["in6_pag_id"] = (short)-1;
                            rowAF["in7_pag_id"] = (short)-1;
                            rowAF["in8_pag_id"] = (short)-1;
                            rowAF["schedule_id"] = 0;
                            rowAF["is_enable_clock_adjust"] = false;
                            // The clock-adjust window is stored with seconds: it starts at
                            // "00:00:00" and ends ten minutes later at "00:10:00". The flag above
                            // starts it disabled.
                            rowAF["clock_adjust_start"] = "00:00:00";
                            rowAF["clock_adjust_stop"] = "00:10:00";
                            rowAF["sig1_time"] = 10;
                            rowAF["sig2_time"] = 10;
                            rowAF["sig3_time"] = 10;
                            rowAF["sig4_time"] = 10;
                            rowAF["sig5_time"] = 10;
                            rowAF["sig6_time"] = 10;
                            rowAF["sig7_time"] = 10;
                            rowAF["sig8_time"] = 10;
                            rowAF["sig9_time"] = 10;
                            rowAF["ext_ctrl_id"] = "";
                            rowAF["ext_ctrl_time"] = 10;
                            rowAF["mic_line"] = false;
                            tableAF.Rows.Add(rowAF);

                            DataTable tableAFExternalCtrl = DB.AFExternalCtrl;
                            // Adds exactly eight external-control rows, ch 1 to 8, keyed as the
                            // Equipment pk plus a three-digit channel number, for example
                            // "SYS_005_008" for channel 8.
                            for (byte i = 0; i < 8; i++) {
                                DataRow rowExtCtrl = tableAFExternalCtrl.NewRow();
                                rowExtCtrl["system_name"] = SystemName;
                                rowExtCtrl["id"] = id;
                                rowExtCtrl["pk"] = newEq["pk"].ToString() + "_" + (i + 1).ToString("000");
                                rowExtCtrl["ch"] = (byte)(i + 1);
                                rowExtCtrl["ext_timer_is_enable"] = false;
                                // Each channel starts with its first timer paging id at 0 and ids
                                // 2 to 10 at -1. The timer and its control flag start disabled.
                                rowExtCtrl["ext_timer_pag_id1"] = 0;
                                rowExtCtrl["ext_timer_pag_id2"] = -1;
                                rowExtCtrl["ext_timer_pag_id3"] = -1;
                                rowExtCtrl["ext_timer_pag_id4"] = -1;
                                rowExtCtrl["ext_timer_pag_id5"] = -1;
                                rowExtCtrl["ext_timer_pag_id6"] = -1;
                                rowExtCtrl["ext_timer_pag_id7"] = -1;
                                rowExtCtrl["ext_timer_pag_id8"] = -1;
                                rowExtCtrl["ext_timer_pag_id9"] = -1;
                                rowExtCtrl["ext_timer_pag_id10"] = -1;
                                rowExtCtrl["ext_timer_sig_no"] = 1;
                                rowExtCtrl["ext_timer_is_enable_ctrl"] = false;
                                tableAFExternalCtrl.Rows.Add(rowExtCtrl);
                            }

                        }
                        break;
                }
                #endregion

                #region INまたはOUTの接点を作る
                // Sets how many contact rows to create. N-8000MI gets 16 inputs with eOutCount 1,
                // and N-8000DI gets 32 inputs with eOutCount 0. Every other model keeps both
                // counts at 0, so the loop below adds no Contact rows for it.
                int eInCount = 0;
                int eOutCount = 0;
                switch (equipmentName) {
                    case "N-8000MI":
                        eInCount = 16;
                        eOutCount = 1;
                        break;
                    case "N-8000DI":
                        eInCount = 32;
                        eOutCount = 0;
                        break;
                }

                DataTable tableContact = DB.Contact;
                // Adds one Contact row per input, keyed by the Equipment pk plus a three-digit
                // channel number. For an N-8000DI with id 5 in system "SYS", this runs from
                // "SYS_005_001" to "SYS_005_032".
                for (int i = 0; i < eInCount; i++) {
                    DataRow rowContact = tableContact.NewRow();
                    rowContact["system_name"] = SystemName;
                    rowContact["id"] = id;
                    rowContact["pk"] = newEq["pk"].ToString() + '_' + (i + 1).ToString("000");
                    rowContact["ch"] = (byte)(i + 1);
                    rowContact["ein_mode"] = "NONE";
                    rowContact["input_signal_no"] = "";
                    rowContact["pag_id"] = (short)-1;
                    rowContact["bridge_eout"] = "";
                    rowContact["remote_stn"] = "";
                    rowContact["remote_dial"] = "";
                    rowContact["direct_master"] = "";
                    rowContact["direct_stn"] = "";
                    // output_device is set from the model's output count rather than per channel.
                    // Every MI input row gets 1, and every DI input row gets 0.
                    rowContact["output_device"] = eOutCount;
                    rowContact["network_surveillance"] = (short)-1;
                    rowContact["line_surveillance"] = "";
                    rowContact["operation_number"] = 0;
                    rowContact["block_gr_no"] = (short)0;
                    tableContact.Rows.Add(rowContact);
                }
                #endregion

                #endregion

                // Reached only after every table in this block has been filled for the unit, so
                // true means all of this unit's default rows are now in the tables.
                return true;
            }
            #endregion

            // Reached only when id or eqNo is zero. Unknown models have already returned false at
            // the model check, and in both cases no row has been added.
            return false;
        }
        #endregion
    }
}
