/*
 * Turns tagged binary records into rows of data tables, and builds the text file for one piece of
 * equipment. Each Set method walks two parallel lists: obj[i] is a field tag and data[i] holds the
 * raw bytes of that field, so data must have at least as many entries as obj. A tag of 0 after the
 * first position closes the current record and opens the next one, and the last open record is
 * committed after the loop. Most Set methods add new rows, but SetStation_ip2 sends each record to
 * UpdateStationRow, which only edits a Station row that already has the same system_name and id,
 * so those rows must be loaded first. MakeEquipmentFile runs a chain of lookups and returns an
 * empty string as soon as one fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace ConfigurationSoft
{
    public partial class DBDataConverter
    {
        /// <summary>
        /// Builds Station rows from tag/data pairs. Tag 0 does two jobs: it commits the previous
        /// row when it is not the first tag, and it seeds the new row with defaults, so fields
        /// missing from a record keep those defaults. If the list does not begin with tag 0, the
        /// first row gets no defaults. For example, tags [0,3,7,0,3] add two rows: the first has id
        /// and sta_name, and the second has only id over its defaults.
        /// </summary>
        private void SetStation_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // The row is created before the loop so that tags before the first 0 still have a row
            // to write into. It is not part of the table until Rows.Add.
            DataRow station = DB.Station.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                // The i > 0 check keeps a leading 0 from committing an empty row. Every later 0
                // commits the row built so far.
                if (obj[i] == 0 && i > 0)
                {
                    // Adding the row before replacing the variable matters: if the order were
                    // reversed, the finished record would be lost.
                    DB.Station.Rows.Add(station);
                    station = DB.Station.NewRow();
                }   
                // This test is kept apart from the one above so that the defaults land on the row
                // just created after a commit. It also seeds the first row when the list opens
                // with 0.
                if (obj[i] == 0)
                {
                    station["mpag_priority_order"] = "FIRST_ORDER";
                    station["is_enable_internal_eout"] = false;
                    station["mpag_direction"] = "SEND";
                    station["internal_eout_mode"] = "BUSY";
                    station["is_enable_invalid_mpag"] = false;
                    station["invalid_mpag_start_time"] = "00:00";
                    station["invalid_mpag_stop_time"] = "00:00";
                    station["sp_talking"] = true;
                    station["sp_paging"] = true;
                    station["ein_dial"] = "";
                    station["second_call_level"] =1;
                    // The default priority is 1 here, but SetStation_ip2 starts each update from
                    // priority 0. An update record without its priority tag therefore writes 0
                    // over this value.
                    station["priority"] = (byte)1;
                    station["is_IP2015ST"] = false;
                    station["ip200_no"] = (byte)1;
                    station["paging_isspeaker"] = false;
                    station["paging_isip200_1"] = false;
                    station["paging_isip200_2"] = false;
                    // These mp3 defaults (-5, Order, 0xff) are the same values SetStation_ip2
                    // resets to for each record. An update that leaves out those tags writes the
                    // same values back.
                    station["mp3_volume"] = -5;
                    station["mp3_playmode"] = (int)mp3_playmode.Order;
                    station["mp3_playtimes"] = 0xff;
                }
                else
                {

                    // Each case decodes data[i] by the type its column expects. ElementAt(0) reads
                    // only the first byte. BitConverter reads from offset 0 in the machine's byte
                    // order. The string decoders take the whole array. An array shorter than the
                    // read needs throws, and a tag with no case is skipped with nothing written.
                    switch (obj[i])
                    {
                        case (byte)1:
                            // system_name is decoded as Shift_JIS in the pi8 readers, but as UTF-8
                            // in the ip2 readers below.
                            station["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;
                        case (byte)2:
                            station["pk"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)3:
                            // ToInt16 reads the first two bytes. On a little-endian machine, the
                            // bytes {0x0A, 0x00} give id 10.
                            station["id"] = BitConverter.ToInt16(data[i], 0);
                            break;
                        case (byte)4:
                            // Only the first byte is used, so line_no ranges from 0 to 255 and any
                            // further bytes are ignored.
                            station["line_no"] = data[i].ElementAt(0);
                            break;
                        case (byte)5:
                            station["sta_type"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)6:
                            // sta_no takes four bytes, while id takes two. Sending a two-byte
                            // array for this tag throws.
                            station["sta_no"] = BitConverter.ToInt32(data[i], 0);
                            break;
                        case (byte)7:
                            // Station names are decoded as Shift_JIS, like system_name, while the
                            // other text fields are decoded as UTF-8. Changing the encoding would
                            // garble stored names.
                            station["sta_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;
                        case (byte)8:
                            station["block_gr_no"] = data[i].ElementAt(0);
                            break;
                        case (byte)9:
                            // BitConverter.ToBoolean returns true for any nonzero first byte, so
                            // 0x01 and 0xFF both give true.
                            station["is_enable_pag"] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        case (byte)10:
                            station["is_enable_emerg_pag"] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        case (byte)11:
                            station["is_enable_ctrl"] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        case (byte)12:
                            station["is_enable_monitor"] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        case (byte)13:
                            station["door_sta_timer"] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        case (byte)14:
                            station["is_enable_emerg_call"] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        case (byte)15:
                            station["is_trigger_setting"] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        case (byte)16:
                            station["receipt_mode"] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        case (byte)17:
                            station["auto_callsig"] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        case (byte)18:
                            station["manual_callsig"] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        case (byte)19:
                            station["priority_call_level"] = data[i].ElementAt(0);
                            break;
                        case (byte)20:
                            station["rec_id"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)21:
                            station["door_remote"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)22:
                            station["calling_no"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)23:
                        case (byte)24:
                        case (byte)25:
                        case (byte)26:
                        case (byte)27:
                        case (byte)28:
                        case (byte)29:
                        case (byte)30:
                            // Tags 23 through 30 map to called_no1 through called_no8. For
                            // example, tag 25 gives 25 - 23 + 1 = 3, so the column is
                            // "called_no3". The built name must match a column of the table, or
                            // the row indexer throws.
                            string calledNoColumn = "called_no" + (obj[i] - 23 + 1).ToString();
                            station[calledNoColumn] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)31:
                        case (byte)32:
                        case (byte)33:
                        case (byte)34:
                        case (byte)35:
                        case (byte)36:
                        case (byte)37:
                        case (byte)38:
                        case (byte)39:
                        case (byte)40:
                        case (byte)41:
                        case (byte)42:
                        case (byte)43:
                        case (byte)44:
                        case (byte)45:
                            // Tags 31 through 45 map to gr_member1 through gr_member15. For
                            // example, tag 40 gives 40 - 31 + 1 = 10, so the column is
                            // "gr_member10".
                            string grMemberColumn = "gr_member" + (obj[i] - 31 + 1).ToString();
                            station[grMemberColumn] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)46:
                            station["mic_level"] = data[i].ElementAt(0);
                            break;
                        case (byte)47:
                            station["sp_level"] = data[i].ElementAt(0);
                            break;
                        case (byte)48:
                            station["sig_level"] = data[i].ElementAt(0);
                            break;
                        case (byte)49:
                            station["priority_sta"] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        case (byte)50:
                            station["priority_lim"] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        case (byte)51:
                            station["mon_time"] = data[i].ElementAt(0);
                            break;
                        case (byte)52:
                            station["mon_alert"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)53:
                            station["onetouch7"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)54:
                            station["onetouch8"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)55:
                            station["onetouch9"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)56:
                            station["onetouch0"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)57:
                            station["onetouch_oh"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)58:
                            station["bgm_mode"] = data[i].ElementAt(0);
                            break;
                        case (byte)59:
                            station["remote"] = data[i].ElementAt(0);
                            break;
                        case (byte)60:
                            station["is_enable_msg_pag"] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        case (byte)61:
                            station["start_mode"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)62:
                            station["repeat_param"] = data[i].ElementAt(0);
                            break;
                        case (byte)63:
                            // msg_pag_id is a two-byte value, read the same way as id.
                            station["msg_pag_id"] = BitConverter.ToInt16(data[i], 0);
                            break;
                        case (byte)64:
                            station["interlock_mode"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)65:
                            station["interlock_contact"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)66:
                            station["rec_mode"] = data[i].ElementAt(0);
                            break;
                        case (byte)67:
                            station["is_enable_internal_eout"] = data[i].ElementAt(0);
                            break;
                        case (byte)68:
                            station["mpag_direction"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)69:
                            station["internal_eout_mode"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)70:
                            station["mpag_priority_order"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)71:
                            station["is_enable_invalid_mpag"] = data[i].ElementAt(0);
                            break;
                        case (byte)72:
                            station["invalid_mpag_start_time"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)73:
                            station["invalid_mpag_stop_time"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        case (byte)74:
                            station["sp_talking"] = data[i].ElementAt(0);
                            break;
                        case (byte)75:
                            station["sp_paging"] = data[i].ElementAt(0);
                            break;
                        case (byte)76:
                            station["ein_dial"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)77:
                            station["second_call_level"] = data[i].ElementAt(0);
                            break;

                    }
                }
            }
            // After the loop the last record is still open, so it is committed here. With an empty
            // obj list, this adds one row with no field set.
            DB.Station.Rows.Add(station);
        }

        /// <summary>
        /// Builds TimeEvent rows with the same record framing as SetStation_pi8. Here a tag of 0
        /// falls into the else branch and matches no case, so rows get no preset values and a
        /// leading 0 has no effect. The case labels are not in tag order; matching is by value, so
        /// their order does not matter.
        /// </summary>
        private void SetTimeEvent_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // The row is detached until Rows.Add, so a record without its closing commit never
            // reaches the table.
            DataRow TimeEvent = DB.TimeEvent.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                // A 0 at a later position commits the row built so far and starts a fresh one,
                // with no defaults.
                if (obj[i] == 0 && i > 0)
                {
                    DB.TimeEvent.Rows.Add(TimeEvent);
                    TimeEvent = DB.TimeEvent.NewRow();
                }
                else
                {
                    switch (obj[i])
                    {
                        case (byte)3:
                            TimeEvent["id"] = BitConverter.ToInt16(data[i], 0);
                            break;
                        case (byte)2:
                            TimeEvent["pk"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)1:
                            TimeEvent["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;
                        case (byte)4:
                            // event_no is a two-byte value, like id.
                            TimeEvent["event_no"] = BitConverter.ToInt16(data[i], 0);
                            break;
                        case (byte)5:
                            TimeEvent["schedule_id"] = data[i].ElementAt(0);
                            break;
                        case (byte)6:
                            TimeEvent["event_time"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)7:
                            TimeEvent["day_of_week"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)8:
                            TimeEvent["day"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)11:
                        case (byte)12:
                        case (byte)13:
                        case (byte)14:
                        case (byte)15:
                        case (byte)16:
                        case (byte)17:
                        case (byte)18:
                        case (byte)19:
                        case (byte)20:
                            // Tags 11 through 20 map to event_pag_id1 through event_pag_id10, and
                            // each is a two-byte value. For example, tag 14 gives 14 - 11 + 1 = 4,
                            // so the column is "event_pag_id4".
                            string eventPagIdColumn = "event_pag_id" + (obj[i] - 11 + 1).ToString();
                            TimeEvent[eventPagIdColumn] = BitConverter.ToInt16(data[i], 0);
                            break;
                        case (byte)9:
                            TimeEvent["event_sig_no"] = data[i].ElementAt(0);
                            break;
                        case (byte)10:
                            TimeEvent["is_enable_ctrl"] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        case (byte)21:
                            // schedule_name is decoded as Shift_JIS, like system_name in this
                            // reader, while the other text fields are decoded as UTF-8.
                            TimeEvent["schedule_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;
                    }
                }
            }
            // Commits the last record. An empty obj list still adds one blank row.
            DB.TimeEvent.Rows.Add(TimeEvent);
        }
 
        /// <summary>
        /// Builds Transfer rows with the same record framing. No defaults are set, and each xfer
        /// field is stored as text decoded from UTF-8 rather than as a number.
        /// </summary>
        private void SetTransfer_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            DataRow Transfer = DB.Transfer.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0 && i > 0)
                {
                    DB.Transfer.Rows.Add(Transfer);
                    Transfer = DB.Transfer.NewRow();
                }
                else
                {
                    switch (obj[i])
                    {
                        case (byte)1:
                            Transfer["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;
                        case (byte)2:
                            Transfer["pk"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)3:
                            Transfer["id"] = BitConverter.ToInt16(data[i], 0);
                            break;
                        case (byte)4:
                            Transfer["line_no"] = data[i].ElementAt(0);
                            break;
                        case (byte)5:
                            Transfer["xfer_abs"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)6:
                            Transfer["xfer_time"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)7:
                            Transfer["xfer_noans"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)8:
                            Transfer["xfer_busy"] = Encoding.UTF8.GetString(data[i]);
                            break;
                    }
                }
            }
            // Commits the record still open when the loop ends.
            DB.Transfer.Rows.Add(Transfer);
        }

        /// <summary>
        /// Builds StationIP2015ST rows. ch_insel2_isplayrandom is the only column given a value up
        /// front, on the first row and again on each new row, so a record without tag 36 ends up
        /// with 0 there. Tag 28 has no case, so its data is dropped.
        /// </summary>
        private void SetStationIP2015ST_ip2(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            DataRow stationIP2015ST = DB.StationIP2015ST.NewRow();
            stationIP2015ST["ch_insel2_isplayrandom"] = 0;
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0 && i > 0)
                {
                    DB.StationIP2015ST.Rows.Add(stationIP2015ST);
                    stationIP2015ST = DB.StationIP2015ST.NewRow();
                    // This must follow the NewRow call: the preset belongs to the new row, not the
                    // one just committed.
                    stationIP2015ST["ch_insel2_isplayrandom"] = 0;
                }
                else
                {
                    // The case labels follow column names rather than tag order (11 comes before
                    // 6, and 36 comes after 20). Only the label values decide which column
                    // receives the data.
                    switch (obj[i])
                    {
                        case (byte)1:
                            // In this reader system_name is decoded as UTF-8. UpdateStationRow
                            // compares names as strings, so the decoded text has to equal the name
                            // stored from the pi8 data.
                            stationIP2015ST["system_name"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)2:
                            stationIP2015ST["id"] = BitConverter.ToInt16(data[i], 0);
                            break;
                        case (byte)3:
                            stationIP2015ST["ch_no"] = data[i].ElementAt(0);
                            break;
                        case (byte)4:
                            stationIP2015ST["ch_out_sel"] = data[i].ElementAt(0);
                            break;
                        case (byte)11:
                            stationIP2015ST["ch_out_mod_amp"] = data[i].ElementAt(0);
                            break;
                        case (byte)6:
                            stationIP2015ST["ch_out_mod_call"] = data[i].ElementAt(0);
                            break;
                        case (byte)8:
                            stationIP2015ST["ch_out_mod_calltalk"] = data[i].ElementAt(0);
                            break;
                        case (byte)5:
                            stationIP2015ST["ch_out_mod_door"] = data[i].ElementAt(0);
                            break;
                        case (byte)12:
                            stationIP2015ST["ch_out_mod_error"] = data[i].ElementAt(0);
                            break;
                        case (byte)10:
                            stationIP2015ST["ch_out_mod_paging"] = data[i].ElementAt(0);
                            break;
                        case (byte)9:
                            stationIP2015ST["ch_out_mod_play"] = data[i].ElementAt(0);
                            break;
                        case (byte)7:
                            stationIP2015ST["ch_out_mod_talk"] = data[i].ElementAt(0);
                            break;
                        case (byte)13:
                            stationIP2015ST["ch_out_isAMP"] = data[i].ElementAt(0);
                            break;
                        case (byte)14:
                            stationIP2015ST["ch_out_isspeaker"] = data[i].ElementAt(0);
                            break;
                        case (byte)15:
                            stationIP2015ST["ch_out_issdcard"] = data[i].ElementAt(0);
                            break;
                        case (byte)16:
                            stationIP2015ST["ch_in_sel"] = data[i].ElementAt(0);
                            break;
                        case (byte)17:
                            // Station and playlist numbers in this record take four bytes each,
                            // while the mode and flag fields take only the first byte.
                            stationIP2015ST["ch_insel1_stano"] = BitConverter.ToInt32(data[i], 0);
                            break;
                        case (byte)18:
                            stationIP2015ST["ch_insel1_isIP1"] = data[i].ElementAt(0);
                            break;
                        case (byte)19:
                            stationIP2015ST["ch_insel2_islevel"] = data[i].ElementAt(0);
                            break;
                        case (byte)20:
                            stationIP2015ST["ch_insel2_repeattimes"] = data[i].ElementAt(0);
                            break;
                        case (byte)36:
                            stationIP2015ST["ch_insel2_isplayrandom"] = data[i].ElementAt(0);
                            break;
                        case (byte)21:
                            stationIP2015ST["ch_insel2_selplaylist"] = BitConverter.ToInt32(data[i], 0);
                            break;
                        case (byte)22:
                            stationIP2015ST["ch_insel2_isspeaker"] = data[i].ElementAt(0);
                            break;
                        case (byte)23:
                            stationIP2015ST["ch_insel2_isN8000"] = data[i].ElementAt(0);
                            break;
                        case (byte)24:
                            stationIP2015ST["ch_insel2_pagingno"] = data[i].ElementAt(0);
                            break;
                        case (byte)25:
                            stationIP2015ST["ch_insel2_pagingtype"] = data[i].ElementAt(0);
                            break;
                        case (byte)26:
                            stationIP2015ST["ch_insel2_issyncmode"] = data[i].ElementAt(0);
                            break;
                        case (byte)27:
                            stationIP2015ST["ch_insel2_isactiviation"] = data[i].ElementAt(0);
                            break;
                        case (byte)29:
                            stationIP2015ST["ch_insel3_islevel"] = data[i].ElementAt(0);
                            break;
                        case (byte)30:
                            stationIP2015ST["ch_insel3_isDS"] = data[i].ElementAt(0);
                            break;
                        case (byte)31:
                            // The ch_insel3 numbers are four-byte values, read like
                            // ch_insel1_stano.
                            stationIP2015ST["ch_insel3_DSno"] = BitConverter.ToInt32(data[i], 0);
                            break;
                        case (byte)32:
                            stationIP2015ST["ch_insel3_DScno"] = BitConverter.ToInt32(data[i], 0);
                            break;
                        case (byte)33:
                            stationIP2015ST["ch_insel3_MIno"] = BitConverter.ToInt32(data[i], 0);
                            break;
                        case (byte)34:
                            stationIP2015ST["ch_insel3_MIcno"] = BitConverter.ToInt32(data[i], 0);
                            break;
                        case (byte)35:
                            stationIP2015ST["ch_insel4_islevel"] = data[i].ElementAt(0);
                            break;
                    }
                }
            }
            // Commits the last record, which carries the preset 0 unless tag 36 was seen.
            DB.StationIP2015ST.Rows.Add(stationIP2015ST);
        }

        /// <summary>
        /// Finds the Station rows that match system_name and id, and overwrites the nine paging and
        /// mp3 columns on the first match. If nothing matches, no row is changed and none is added,
        /// so the values are silently discarded.
        /// </summary>
        private void UpdateStationRow(short id, string system_name, byte priority, bool isIP2015, byte ip200no, bool isspeaker, bool isip200_1, bool isip200_2, int mp3_volume, int mp3_playmode, int mp3_playtimes)
        {
            // Single quotes are doubled to fit the DataTable filter syntax, so a name A'B becomes
            // 'A''B' in the filter. A null name is treated as an empty string.
            DataRow[] sta1 = DB.Station.Select("system_name = '" + (system_name ?? "").Replace("'", "''") + "' and id = " + id.ToString());
            if (sta1.Count() > 0)
            {
                // If the filter matches several rows, only the first returned is edited.
                DataRow sta = sta1.ElementAt(0);
                // BeginEdit holds back the row's change events until EndEdit, so the nine columns
                // are committed as one edit.
                sta.BeginEdit();
                sta["priority"] = priority;
                sta["is_IP2015ST"] = isIP2015;
                sta["ip200_no"] = ip200no;
                sta["paging_isspeaker"] = isspeaker;
                sta["paging_isip200_1"] = isip200_1;
                sta["paging_isip200_2"] = isip200_2;
                sta["mp3_volume"] = mp3_volume;
                sta["mp3_playmode"] = mp3_playmode;
                sta["mp3_playtimes"] = mp3_playtimes;
                sta.EndEdit();
            }
        }

        /// <summary>
        /// Reads records the same way as the other readers, but keeps each field in a local
        /// variable and applies the finished record through UpdateStationRow rather than adding a
        /// row. The Station rows it targets, such as those SetStation_pi8 adds, must already exist.
        /// A record with no tag 2 looks up id 0.
        /// </summary>
        private void SetStation_ip2(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // These starting values are the per-record defaults and match the reset block below. A
            // change to one must be made in both places.
            short id = 0;
            string sys_name="";
            byte priority = 0;
            bool is_IP2015ST = false ;
            byte ip200_no = 1;
            bool paging_isspeaker = false;
            bool paging_isip200_1 = false ;
            bool paging_isip200_2 = false;
            int mp3_volume = -5;
            int mp3_playmode = (int)DBDataConverter.mp3_playmode.Order;
            int mp3_playtimes = 0xff;
            for (int i = 0; i < obj.Count; i++)
            {
                // The locals go back to the defaults after a record is applied, so a field missing
                // from a later record takes the default, not the previous record's value.
                if (obj[i] == 0 && i > 0)
                {
                    // Runs before the locals are reset, so it receives the values of the record
                    // that this 0 closes.
                    UpdateStationRow(id, sys_name, priority, is_IP2015ST, ip200_no, paging_isspeaker, paging_isip200_1, paging_isip200_2, mp3_volume, mp3_playmode, mp3_playtimes);
                    id = 0;
                    sys_name = "";
                    priority = 0;
                    is_IP2015ST = false;
                    ip200_no = 1;
                    paging_isspeaker = false;
                    paging_isip200_1 = false;
                    paging_isip200_2 = false;
                    mp3_volume = -5;
                    mp3_playmode = (int)DBDataConverter.mp3_playmode.Order;
                    mp3_playtimes = 0xff;
                }
                else
                {
                    // Tag 0 at the first position reaches this switch and matches no case, so it
                    // changes nothing.
                    switch (obj[i])
                    {
                        case (byte)1:
                            sys_name = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)2:
                            id = BitConverter.ToInt16(data[i], 0);
                            break;
                        case (byte)3:
                            priority = data[i].ElementAt(0);
                            break;
                        case (byte)4:
                            // Convert.ToBoolean on a byte returns true for any nonzero value.
                            is_IP2015ST = Convert.ToBoolean(data[i].ElementAt(0));
                            break;
                        case (byte)5:
                            ip200_no = data[i].ElementAt(0);
                            break;
                        case (byte)6:
                            paging_isspeaker = Convert.ToBoolean(data[i].ElementAt(0));
                            break;
                        case (byte)7:
                            paging_isip200_1 = Convert.ToBoolean(data[i].ElementAt(0));
                            break;
                        case (byte)8:
                            paging_isip200_2 = Convert.ToBoolean(data[i].ElementAt(0));
                            break;
                        case (byte)9:
                            // mp3_volume takes four signed bytes, so negative volumes such as the
                            // default -5 can be stored. mp3_playmode and mp3_playtimes take one
                            // byte each, so they range from 0 to 255, and 0xff equals the default.
                            mp3_volume = BitConverter.ToInt32(data[i], 0);
                            break;
                        case (byte)10:
                            mp3_playmode = data[i].ElementAt(0);
                            break;
                        case (byte)11:
                            mp3_playtimes = data[i].ElementAt(0);
                            break;
                    }
                }
            }
            // Applies the last record. With an empty obj list, this still runs one lookup with id
            // 0 and an empty name.
            UpdateStationRow(id, sys_name, priority, is_IP2015ST, ip200_no, paging_isspeaker, paging_isip200_1, paging_isip200_2, mp3_volume, mp3_playmode, mp3_playtimes);
        }

        /// <summary>
        /// Builds PlayFile rows with the same framing. sta_id is a two-byte value and pk a
        /// four-byte value. Tag 4 has no case, so it is skipped.
        /// </summary>
        private void SetPlayFile_ip2(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            DataRow playFile = DB.PlayFile.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0 && i > 0)
                {
                    DB.PlayFile.Rows.Add(playFile);
                    playFile = DB.PlayFile.NewRow();
                }
                else
                {
                    switch (obj[i])
                    {
                        case (byte)1:
                            playFile["system_name"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)2:
                            playFile["sta_id"] = BitConverter.ToInt16(data[i], 0);
                            break;
                        case (byte)3:
                            playFile["pk"] = BitConverter.ToInt32(data[i], 0);
                            break;
                        case (byte)5:
                            playFile["name"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)6:
                            playFile["memo"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)7:
                            playFile["sound_path"] = Encoding.UTF8.GetString(data[i]);
                            break;
                    }
                }
            }
            // Commits the record still open after the loop.
            DB.PlayFile.Rows.Add(playFile);
        }
        /// <summary>
        /// Builds PlayFileList rows. pk and no are four-byte values, sta_id is a two-byte value,
        /// and name and memo are decoded as UTF-8.
        /// </summary>
        private void SetPlayFileList_ip2(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            DataRow playFileList = DB.PlayFileList.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0 && i > 0)
                {
                    DB.PlayFileList.Rows.Add(playFileList);
                    playFileList = DB.PlayFileList.NewRow();
                }
                else
                {
                    switch (obj[i])
                    {
                        case (byte)1:
                            playFileList["system_name"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)2:
                            playFileList["sta_id"] = BitConverter.ToInt16(data[i], 0);
                            break;
                        case (byte)3:
                            playFileList["pk"] = BitConverter.ToInt32(data[i], 0);
                            break;
                        case (byte)4:
                            playFileList["no"] = BitConverter.ToInt32(data[i], 0);
                            break;
                        case (byte)5:
                            playFileList["name"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)6:
                            playFileList["memo"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        
                    }
                }
            }
            // Commits the last list record. An empty obj list adds one blank row.
            DB.PlayFileList.Rows.Add(playFileList);
        }
        /// <summary>
        /// Builds PlayFileRelation rows. list_pk and file_pk are four-byte values, decoded the same
        /// way as the pk of PlayFileList and PlayFile rows. sort_order is also four bytes.
        /// </summary>
        private void SetPlayFileRelation_ip2(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            DataRow playFileRelation = DB.PlayFileRelation.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0 && i > 0)
                {
                    DB.PlayFileRelation.Rows.Add(playFileRelation);
                    playFileRelation = DB.PlayFileRelation.NewRow();
                }
                else
                {
                    switch (obj[i])
                    {
                        case (byte)1:
                            playFileRelation["system_name"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        case (byte)2:
                            playFileRelation["sta_id"] = BitConverter.ToInt16(data[i], 0);
                            break;
                        case (byte)3:
                            playFileRelation["pk"] = BitConverter.ToInt32(data[i], 0);
                            break;
                        case (byte)4:
                            playFileRelation["list_pk"] = BitConverter.ToInt32(data[i], 0);
                            break;
                        case (byte)5:
                            playFileRelation["file_pk"] = BitConverter.ToInt32(data[i], 0);
                            break;
                        case (byte)6:
                            playFileRelation["sort_order"] = BitConverter.ToInt32(data[i], 0);
                            break;
                    }
                }
            }
            // Commits the record still open when the loop ends.
            DB.PlayFileRelation.Rows.Add(playFileRelation);
        }
    }

    public partial class DBDataConverter
    {
        /// <summary>
        /// Returns the file text for equipment number eqID within the current SystemName. It
        /// returns an empty string if the system has no Equipment rows, if the converted id is 0 or
        /// less, if eqID is not among the ex_id values, or if either the Equipment or the
        /// SamplingAdjust lookup by id finds no row.
        /// </summary>
        public string MakeEquipmentFile(Int16 eqID)
        {
            // The rows are sorted by ex_id, and the quotes are escaped as in UpdateStationRow.
            DataRow[] equipmentRows = DB.Equipment.Select("system_name = '" + (this.SystemName ?? "").Replace("'", "''") + "'", "ex_id");
            // An empty result ends the method at once, before the converter or any other lookup
            // runs.
            if (equipmentRows.Count() != 0)
            {
                CommonFunctions cf = new CommonFunctions();
                Int16 id;
                List<Int16> exidList = new List<Int16>();

                // The converter turns eqID into the id used as the key in the lookups below. A
                // result of 0 or less is treated as not found.
                id = cf.EquipmentNotoIDConverter(eqID, DB.Equipment, this.SystemName);
                if (id > 0)
                {
                    foreach (DataRow row in equipmentRows)
                    {
                        // The unboxing cast needs ex_id to be stored as Int16. Any other stored
                        // type throws InvalidCastException.
                        exidList.Add((Int16)row["ex_id"]);
                    }

                    // eqID is checked against the ex_id values, but the later lookups use the
                    // converted id. Both numbers must therefore point to the same equipment for
                    // the file to be built.
                    if (exidList.Contains(eqID))
                    {
                        DataRow[] eqRow = DB.Equipment.Select("system_name = '" + (this.SystemName ?? "").Replace("'", "''") + "' and id = " + id.ToString());
                        // The SamplingAdjust row only has to exist. Its contents are not read
                        // here.
                        DataRow[] samplingRow = DB.SamplingAdjust.Select("system_name = '" + (this.SystemName ?? "").Replace("'", "''") + "' and id = " + id.ToString());
                        if (eqRow.Count() != 0 && samplingRow.Count() != 0)
                        {
                            // Only the first matching Equipment row feeds the sections.
                            DataRow eqset = eqRow.ElementAt(0);

                            // The sections are joined in this fixed order, header first, then
                            // function, contact out and contact in. Changing the order changes the
                            // layout of the file.
                            string strmsg = GetFileHeader();
                            strmsg += GetFunction(eqset);
                            strmsg += GetContactout(eqset);
                            strmsg += GetContactin(eqset);

                            return strmsg;

                        }
                        else
                            return "";
                    }
                    else
                        return "";

                }
                else
                    return "";
            }
            else
                return "";

        }
    }
}
