/*
 * Rebuilds table rows from a decoded entry stream held in two parallel lists: obj holds one field
 * id byte per entry and data holds that entry's raw bytes at the same index. Each Set…_pi8 method
 * walks the lists in order and writes every recognised field into the current row. A zero id past
 * the first position adds that row to its table and opens a new one. Numbers are read with
 * BitConverter, single bytes with ElementAt(0), flags with ToBoolean, and text as UTF-8 or, for
 * name fields, Shift_JIS. The only state the methods touch is the tables reached through DB.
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
        /// Fills DB.AF from one entry stream. A row is open from the start, and each entry whose id
        /// matches a case sets one column from data at the same index. Ids with no case are skipped
        /// without error. data must have at least as many elements as obj, since data[i] is read
        /// for every matched obj[i]. If an id repeats inside one record, the later entry overwrites
        /// the earlier one.
        /// </summary>
        private void SetAF_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // The first row is opened before the loop, so entries before the first separator
            // belong to it. The mic_line preset gives rows with no MICLine entry a false value
            // instead of whatever NewRow leaves there.
            var row = DB.AF.NewRow();
            //台数自動設定無効。
            row["mic_line"] = false;
            
            // Example: ids [0, a, b, 0, a, c] yield two rows. One is built from the entries at
            // indexes 0–2, the other from indexes 4–5. The zero at index 3 only separates them.
            for (int i = 0; i < obj.Count; i++)
            {
                // A zero at index 0 is not a separator, so a stream that opens with zero does not
                // add an empty leading row. That entry instead goes on to the switch like any
                // other id.
                if (obj[i] == 0 && i > 0)//終端検出
                {
                    // Rows are added only here and after the loop, so every field of a record must
                    // come before its closing zero. Any field after the zero lands in the next
                    // row.
                    DB.AF.Rows.Add(row);
                    // The fresh row must get the same mic_line preset as the first one, so every
                    // record starts from identical defaults.
                    row = DB.AF.NewRow();
                    //台数自動設定無効。
                    row["mic_line"] = false;
                    // Skipping the switch means the data paired with a separator is never read,
                    // and it may be of any length.
                    continue;
                }

                // Every case sets exactly one column, and nothing reads a value back. The order of
                // fields inside a record therefore does not matter.
                switch (obj[i])
                {
                    case (byte)DBMigratePI8Record.AF.ID:
                        // ToInt16 reads the first two bytes in the machine's byte order, and any
                        // extra bytes are ignored. It throws if data[i] holds fewer than two
                        // bytes. On a little-endian host, bytes 05 00 give 5.
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.AF.PK:
                        // The whole array is decoded as UTF-8, and an empty array gives an empty
                        // string.
                        row["pk"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AF.SystemName:
                        // Name text is decoded as Shift_JIS rather than UTF-8. GetEncoding throws
                        // if that code page cannot be resolved by the runtime.
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AF.AFMode:
                        row["af_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AF.InputLevel:
                        // Only the first byte is used, as an unsigned value from 0 to 255.
                        // ElementAt(0) throws on an empty array.
                        row["input_level"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.AF.OutputLevel:
                        row["output_level"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.AF.In1PagId:
                    case (byte)DBMigratePI8Record.AF.In2PagId:
                    case (byte)DBMigratePI8Record.AF.In3PagId:
                    case (byte)DBMigratePI8Record.AF.In4PagId:
                    case (byte)DBMigratePI8Record.AF.In5PagId:
                    case (byte)DBMigratePI8Record.AF.In6PagId:
                    case (byte)DBMigratePI8Record.AF.In7PagId:
                    case (byte)DBMigratePI8Record.AF.In8PagId:
                        // Subtracting two enum values gives their numeric offset. Adding one to
                        // that offset gives the digit in the column name, which holds only while
                        // In1PagId through In8PagId are consecutive. Example: if In3PagId equals
                        // In1PagId + 2, the key is "in3_pag_id".
                        string key = "in" + ((DBMigratePI8Record.AF)obj[i] - DBMigratePI8Record.AF.In1PagId + 1).ToString() + "_pag_id";
                        // The target column is found by name at run time, so the DataRow indexer
                        // throws if the table lacks it.
                        row[key] =BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.AF.ScheduleId:
                        row["schedule_id"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.AF.IsEnableClockAdjust:
                        // ToBoolean reads one byte: zero gives false and any other value gives
                        // true. It throws on an empty array.
                        row["is_enable_clock_adjust"] = System.BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.AF.ClockAdjustStart:
                        row["clock_adjust_start"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AF.ClockAdjustStop:
                        row["clock_adjust_stop"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AF.Sig1Time:
                    case (byte)DBMigratePI8Record.AF.Sig2Time:
                    case (byte)DBMigratePI8Record.AF.Sig3Time:
                    case (byte)DBMigratePI8Record.AF.Sig4Time:
                    case (byte)DBMigratePI8Record.AF.Sig5Time:
                    case (byte)DBMigratePI8Record.AF.Sig6Time:
                    case (byte)DBMigratePI8Record.AF.Sig7Time:
                    case (byte)DBMigratePI8Record.AF.Sig8Time:
                    case (byte)DBMigratePI8Record.AF.Sig9Time:
                        // This uses the same offset scheme as the pag id keys. Sig9Time, eight
                        // steps past Sig1Time, gives "sig9_time" when the members are consecutive.
                        string key2 = "sig" + ((DBMigratePI8Record.AF)obj[i] - DBMigratePI8Record.AF.Sig1Time + 1).ToString() + "_time";
                        row[key2] = System.BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.AF.ExtCtrlId:
                        row["ext_ctrl_id"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AF.ExtCtrlTime:
                        row["ext_ctrl_time"] = System.BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.AF.MICLine:
                        // An explicit MICLine entry overrides the false preset written when the
                        // row was opened.
                        row["mic_line"] = System.BitConverter.ToBoolean(data[i], 0);
                        break;

                }
            }
            // The open row is added unconditionally, so the last record needs no trailing zero. If
            // obj is empty, or ends with a zero, the row added here holds only the mic_line
            // preset.
            DB.AF.Rows.Add(row);
        }

        /// <summary>
        /// Fills DB.AFExternalCtrl with the same record walk as SetAF_pi8, but writes no preset
        /// values. Columns that a record does not mention keep whatever NewRow gives them.
        /// </summary>
        private void SetAFExternalCtrl_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            var row = DB.AFExternalCtrl.NewRow();
            
            for (int i = 0; i < obj.Count; i++)
            {
                // A zero past index 0 closes the current row. A zero at index 0 falls through to
                // the switch instead.
                if (obj[i] == 0 && i > 0)//終端検出
                {
                    // The closed row is added before the new one is created, so each record is
                    // added exactly once.
                    DB.AFExternalCtrl.Rows.Add(row);
                    row = DB.AFExternalCtrl.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case (byte)DBMigratePI8Record.AFExternalCtrl.ID:
                        // Reads two bytes in machine byte order and throws if fewer are present.
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.AFExternalCtrl.PK:
                        row["pk"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AFExternalCtrl.SystemName:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AFExternalCtrl.Ch:
                        // The channel is taken from the first byte only.
                        row["ch"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.AFExternalCtrl.ExtTimerIdEnable:
                        // The column name differs from the enum member: ExtTimerIdEnable is stored
                        // in ext_timer_is_enable.
                        row["ext_timer_is_enable"] = System.BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.AFExternalCtrl.ExtTimerSigNo:
                        row["ext_timer_sig_no"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.AFExternalCtrl.ExtTimerIdEnableCtrl:
                        // Any nonzero byte sets the flag.
                        row["ext_timer_is_enable_ctrl"] = System.BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.AFExternalCtrl.ExtTimerPagId1:
                    case (byte)DBMigratePI8Record.AFExternalCtrl.ExtTimerPagId2:
                    case (byte)DBMigratePI8Record.AFExternalCtrl.ExtTimerPagId3:
                    case (byte)DBMigratePI8Record.AFExternalCtrl.ExtTimerPagId4:
                    case (byte)DBMigratePI8Record.AFExternalCtrl.ExtTimerPagId5:
                    case (byte)DBMigratePI8Record.AFExternalCtrl.ExtTimerPagId6:
                    case (byte)DBMigratePI8Record.AFExternalCtrl.ExtTimerPagId7:
                    case (byte)DBMigratePI8Record.AFExternalCtrl.ExtTimerPagId8:
                    case (byte)DBMigratePI8Record.AFExternalCtrl.ExtTimerPagId9:
                    case (byte)DBMigratePI8Record.AFExternalCtrl.ExtTimerPagId10:
                        // The index is appended with no separator before it. ExtTimerPagId10, nine
                        // steps past ExtTimerPagId1, gives "ext_timer_pag_id10" when the ten
                        // members are consecutive.
                        string key = "ext_timer_pag_id" + ((DBMigratePI8Record.AFExternalCtrl)obj[i] - DBMigratePI8Record.AFExternalCtrl.ExtTimerPagId1 + 1).ToString();
                        row[key] = BitConverter.ToInt16(data[i], 0);
                        break;
                }
            }
            // Adds the row still open after the last entry, whether or not any field reached it.
            DB.AFExternalCtrl.Rows.Add(row);
        }
        /// <summary>
        /// Fills DB.AudioMI. Records are split on zero ids past index 0, as in the other methods,
        /// and no column is preset.
        /// </summary>
        private void SetAudioMI_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            var row = DB.AudioMI.NewRow();

            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0 && i > 0)//終端検出
                {
                    DB.AudioMI.Rows.Add(row);
                    row = DB.AudioMI.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case (byte)DBMigratePI8Record.AudioMI.ID:
                        // Two-byte value read in machine byte order.
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.AudioMI.Ch:
                        // The channel is taken from the first byte, so values above 255 cannot
                        // appear here.
                        row["ch"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.AudioMI.PK:
                        row["pk"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AudioMI.SystemName:
                        // Shift_JIS is used only for system_name here, and every other text field
                        // in this method is UTF-8.
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AudioMI.AudioInMode:
                        row["audio_in_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AudioMI.AudioOutMode:
                        row["audio_out_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AudioMI.PagId:
                        // pag_id is two bytes, like the pag id columns filled by SetAF_pi8.
                        row["pag_id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.AudioMI.LineAttr:
                        row["line_attr"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AudioMI.LineStart:
                        row["line_start"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;

                    case (byte)DBMigratePI8Record.AudioMI.InputLevel:
                        row["input_level"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.AudioMI.OutputLevel:
                        row["output_level"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.AudioMI.Access:
                        // access is read as a signed 16-bit number, so bytes FF FF give -1.
                        row["access"] = System.BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.AudioMI.BlockGrNo:
                        // The block group number is taken from the first byte only.
                        row["block_gr_no"] = data[i].ElementAt(0);
                        break;
                }
            }
            // Adds the last open row, so a stream with no zero past index 0 yields exactly one
            // row.
            DB.AudioMI.Rows.Add(row);
        }
        /// <summary>
        /// Fills DB.AudioTrigger using the same separator rule, with no preset columns.
        /// </summary>
        private void SetAudioTrigger_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            var row = DB.AudioTrigger.NewRow();

            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0 && i > 0)//終端検出
                {
                    DB.AudioTrigger.Rows.Add(row);
                    row = DB.AudioTrigger.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case (byte)DBMigratePI8Record.AudioTrigger.ID:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.AudioTrigger.PK:
                        row["pk"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AudioTrigger.SystemName:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AudioTrigger.LineNo:
                        // The line number is taken from the first byte only.
                        row["line_no"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.AudioTrigger.IsEnableTrigger:
                        // One byte: zero gives false and anything else gives true.
                        row["is_enable_trigger"] = System.BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.AudioTrigger.TriggerMode:
                        row["trigger_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AudioTrigger.TriggerEoutId:
                        // trigger_eout_id is kept as UTF-8 text, not parsed as a number.
                        row["trigger_eout_id"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.AudioTrigger.TriggerDetect:
                        // trigger_detect is a single byte, while level and duration below take two
                        // bytes each.
                        row["trigger_detect"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.AudioTrigger.TriggerLevel:
                        // Signed 16-bit value in machine byte order. On a little-endian host,
                        // bytes 10 00 give 16.
                        row["trigger_level"] = System.BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.AudioTrigger.TriggerDuration:
                        // It throws if the entry has fewer than two bytes.
                        row["trigger_duration"] = System.BitConverter.ToInt16(data[i], 0);
                        break;
                }
            }
            // Adds the row still open after the final entry.
            DB.AudioTrigger.Rows.Add(row);
        }
        /// <summary>
        /// Fills DB.CO. This method also presets calling_no to an empty string on rows it opens
        /// after a separator. The first row gets that preset only when the stream starts with a
        /// zero id.
        /// </summary>
        private void SetCO_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            var row = DB.CO.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                // Separator handling matches the other methods. The preset written here gives rows
                // with no CallingNo entry a value.
                if (obj[i] == 0 && i > 0)//終端検出
                {
                    DB.CO.Rows.Add(row);
                    row = DB.CO.NewRow();
                    row["calling_no"] = "";
                    continue;
                }
                // Only index 0 can reach this test with a zero, because later zeros were consumed
                // above. Without it, a first record without CallingNo would keep NewRow's value
                // for calling_no.
                if (obj[i] == 0)
                {
                    row["calling_no"] = "";
                }

                // A zero id at index 0 still reaches the switch after the preset above.
                switch (obj[i])
                {
                    case (byte)DBMigratePI8Record.CO.ID:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.CO.PK:
                        row["pk"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.CO.SystemName:
                        // Shift_JIS for system_name, as elsewhere in this file.
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.CO.AudioInMode:
                        row["audio_in_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break; 
                    case (byte)DBMigratePI8Record.CO.AudioOutMode:
                        row["audio_out_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.CO.CoName:
                        // co_name is also decoded as Shift_JIS, unlike the UTF-8 fields around it.
                        row["co_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.CO.CoLineTime:
                        // Both line times below are single bytes taken from the first element.
                        row["co_line_time"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.CO.CoLineMonTime:
                        row["co_line_mon_time"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.CO.IsEnableCoCall:
                        row["is_enable_co_call"] = System.BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.CO.CoAccess:
                        // co_access is a signed 16-bit value in machine byte order.
                        row["co_access"] = System.BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.CO.XferTelephone:
                        // The transfer number is kept as UTF-8 text, so leading zeros survive.
                        row["xfer_telephone"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.CO.IsEnableDID:
                        row["is_enable_did"] = System.BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.CO.IsEnableDIL:
                        row["is_enable_dil"] = System.BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.CO.DithRepresentativeSta:
                        // The column name differs from the enum member: DithRepresentativeSta is
                        // stored in dil_representative_sta.
                        row["dil_representative_sta"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.CO.DilMemberSta1:
                    case (byte)DBMigratePI8Record.CO.DilMemberSta2:
                    case (byte)DBMigratePI8Record.CO.DilMemberSta3:
                        // DilMemberSta3, two steps past DilMemberSta1, gives "dil_member_sta3"
                        // when the three members are consecutive.
                        string key = "dil_member_sta" + ((DBMigratePI8Record.CO)obj[i] - DBMigratePI8Record.CO.DilMemberSta1 + 1).ToString();
                        row[key] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.CO.IsEnableCOPasswd:
                        row["is_enable_co_passwd"] = System.BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.CO.CallingNo:
                        // A CallingNo entry replaces the empty-string preset.
                        row["calling_no"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                }
            }
            // The row added here carries the calling_no preset when it was opened after a
            // separator.
            DB.CO.Rows.Add(row);
        }

        /// <summary>
        /// Fills DB.Contact with the shared separator rule and no preset columns.
        /// </summary>
        private void SetContact_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            var row = DB.Contact.NewRow();

            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0 && i > 0)//終端検出
                {
                    DB.Contact.Rows.Add(row);
                    row = DB.Contact.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case (byte)DBMigratePI8Record.Contact.SystemName:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Contact.PK:
                        row["pk"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Contact.ID:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Contact.Ch:
                        // The channel is taken from the first byte only.
                        row["ch"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.Contact.EinMode:
                        row["ein_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Contact.OperationNumber:
                        // operation_number takes four bytes through ToInt32 and throws if fewer
                        // are present. On a little-endian host, bytes 01 00 00 00 give 1.
                        row["operation_number"] = BitConverter.ToInt32(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Contact.BlockGrNo:
                        // The block group number is taken from the first byte only.
                        row["block_gr_no"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.Contact.InputSignalNo:
                        // The signal number is stored as UTF-8 text, not as a number.
                        row["input_signal_no"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Contact.PagId:
                        row["pag_id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Contact.BridgeEout:
                        row["bridge_eout"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Contact.RemoteStn:
                        row["remote_stn"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Contact.RemoteDial:
                        row["remote_dial"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Contact.DirectMaster:
                        row["direct_master"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Contact.DirectStn:
                        row["direct_stn"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Contact.NetworkSurveillance:
                        // network_surveillance is a two-byte number, whereas line_surveillance
                        // below is text.
                        row["network_surveillance"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Contact.LineSurveillance:
                        row["line_surveillance"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Contact.OutputDevice:
                        // The output device is taken from the first byte only.
                        row["output_device"] = data[i].ElementAt(0);
                        break;
                }
            }
            // Adds the row still open after the final entry.
            DB.Contact.Rows.Add(row);
        }

        /// <summary>
        /// Fills DB.Equipment. It mixes two-byte ids, four-byte ports, single-byte fields and text
        /// addresses, with no preset columns.
        /// </summary>
        private void SetEquipment_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            var row = DB.Equipment.NewRow();


            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0 && i > 0)//終端検出
                {
                    DB.Equipment.Rows.Add(row);
                    row = DB.Equipment.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case (byte)DBMigratePI8Record.Equipment.SystemName:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.ExId:
                        // ex_id is a two-byte value, separate from the id column set by the ID
                        // case.
                        row["ex_id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.PK:
                        row["pk"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.ExName:
                        // ex_name is decoded as Shift_JIS, like system_name, while the other text
                        // fields here are decoded as UTF-8. Decoding these as UTF-8 would garble it.
                        row["ex_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.ExType:
                        // Type, address, subnet and gateway are kept as UTF-8 text exactly as
                        // stored.
                        row["ex_type"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.IpAddress:
                        row["ip_address"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.Subnet:
                        row["subnet"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.Gateway:
                        row["gateway"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.WebsPort:
                        // All port fields are four-byte integers, so each entry needs at least
                        // four bytes. On a little-endian host, bytes 50 00 00 00 give 80.
                        row["webs_port"] = BitConverter.ToInt32(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.TcpPort:
                        row["tcp_port"] = BitConverter.ToInt32(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.UdpPort:
                        row["udp_port"] = BitConverter.ToInt32(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.MulticastPort:
                        row["multicast_port"] = BitConverter.ToInt32(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.WanIpAddr:
                        // The WAN address is text, like the LAN address.
                        row["wan_ip_addr"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.WanWebsPort:
                        row["wan_webs_port"] = BitConverter.ToInt32(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.WanTcpPort:
                        row["wan_tcp_port"] = BitConverter.ToInt32(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.WanUdpPort:
                        row["wan_udp_port"] = BitConverter.ToInt32(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.NetworkId:
                        // network_id is a two-byte value.
                        row["network_id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.ID:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.Fs:
                        // fs is taken from the first byte only.
                        row["fs"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.Len:
                        // len is a two-byte signed value.
                        row["len"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.Range:
                        row["range"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Equipment.BgmInputNo1:
                    case (byte)DBMigratePI8Record.Equipment.BgmInputNo2:
                    case (byte)DBMigratePI8Record.Equipment.BgmInputNo3:
                    case (byte)DBMigratePI8Record.Equipment.BgmInputNo4:
                    case (byte)DBMigratePI8Record.Equipment.BgmInputNo5:
                    case (byte)DBMigratePI8Record.Equipment.BgmInputNo6:
                    case (byte)DBMigratePI8Record.Equipment.BgmInputNo7:
                    case (byte)DBMigratePI8Record.Equipment.BgmInputNo8:
                        // BgmInputNo8, seven steps past BgmInputNo1, gives "bgm_input_no8" when
                        // the members are consecutive.
                        string key = "bgm_input_no" + ((DBMigratePI8Record.Equipment)obj[i] - DBMigratePI8Record.Equipment.BgmInputNo1 + 1).ToString();
                        row[key] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    // No preset is written for these two columns. When their entries are absent,
                    // the row keeps NewRow's values for them.
                    case (byte)DBMigratePI8Record.Equipment.IsReceiveMulticast:
                        //後から入ったので常にない場合あり。
                        row["is_receive_multicast"] =System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    // It is decoded as UTF-8 text like the preceding case.
                    case (byte)DBMigratePI8Record.Equipment.IsConnectable:
                        //後から入ったので常にない場合あり。
                        row["is_connectable"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                }
            }
            // Adds the last open row.
            DB.Equipment.Rows.Add(row);
        }
        /// <summary>
        /// Fills DB.EquipmentPagSetting. It holds three numbered groups of one-byte flags (line,
        /// pa, contact) plus a two-byte pag number.
        /// </summary>
        private void SetEquipmentPagSetting_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            var row = DB.EquipmentPagSetting.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0 && i > 0)//終端検出
                {
                    DB.EquipmentPagSetting.Rows.Add(row);
                    row = DB.EquipmentPagSetting.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.SystemName:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.PK:
                        row["pk"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.ID:
                        // Two-byte id in machine byte order.
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.PagNo:
                        // pag_no is a two-byte value.
                        row["pag_no"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Line1:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Line2:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Line3:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Line4:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Line5:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Line6:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Line7:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Line8:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Line9:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Line10:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Line11:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Line12:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Line13:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Line14:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Line15:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Line16:
                        // Line16, fifteen steps past Line1, gives "line16" when the sixteen
                        // members are consecutive.
                        string key = "line" + ((DBMigratePI8Record.EquipmentPagSetting)obj[i] - DBMigratePI8Record.EquipmentPagSetting.Line1 + 1).ToString();
                        // Each flag reads one byte, and any nonzero value gives true.
                        row[key] = System.BitConverter.ToBoolean(data[i],0);
                        break;
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.PA1:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.PA2:
                        // PA1 and PA2 map to "pa1" and "pa2". The prefix is lower-case even though
                        // the enum members are upper-case.
                        string key2 = "pa" + ((DBMigratePI8Record.EquipmentPagSetting)obj[i] - DBMigratePI8Record.EquipmentPagSetting.PA1 + 1).ToString();
                        row[key2] = System.BitConverter.ToBoolean(data[i],0);
                        break;
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Contact1:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Contact2:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Contact3:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Contact4:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Contact5:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Contact6:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Contact7:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Contact8:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Contact9:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Contact10:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Contact11:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Contact12:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Contact13:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Contact14:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Contact15:
                    case (byte)DBMigratePI8Record.EquipmentPagSetting.Contact16:
                        // Contact1 through Contact16 map to "contact1" through "contact16" by the
                        // same offset rule.
                        string key3 = "contact" + ((DBMigratePI8Record.EquipmentPagSetting)obj[i] - DBMigratePI8Record.EquipmentPagSetting.Contact1 + 1).ToString();
                        row[key3] = System.BitConverter.ToBoolean(data[i], 0);
                        break;
                }
            }
            // Adds the row still open after the final entry.
            DB.EquipmentPagSetting.Rows.Add(row);
        }

        /// <summary>
        /// Fills DB.Func. Rows opened after a separator start with "DS_REMOTE" in ds_ext_out_mode2
        /// through ds_ext_out_mode5. The first row gets that preset only when the stream starts
        /// with a zero id.
        /// </summary>
        private void SetFunc_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            var row = DB.Func.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                // The new row is preset before any of its own entries are read, so a later
                // DsOutNMode entry can still replace the preset.
                if (obj[i] == 0 && i > 0)//終端検出
                {
                    DB.Func.Rows.Add(row);
                    row = DB.Func.NewRow();
                    row["ds_ext_out_mode2"] = "DS_REMOTE";
                    row["ds_ext_out_mode3"] = "DS_REMOTE";
                    row["ds_ext_out_mode4"] = "DS_REMOTE";
                    row["ds_ext_out_mode5"] = "DS_REMOTE";
                    continue;
                }
                // Only index 0 can hit this with a zero, so it gives the first record the same
                // defaults as later ones.
                if (obj[i] == 0)
                {
                    row["ds_ext_out_mode2"] = "DS_REMOTE";
                    row["ds_ext_out_mode3"] = "DS_REMOTE";
                    row["ds_ext_out_mode4"] = "DS_REMOTE";
                    row["ds_ext_out_mode5"] = "DS_REMOTE";
                }

                // A zero id at index 0 still reaches the switch after the presets above.
                switch (obj[i])
                {
                    case (byte)DBMigratePI8Record.Func.SystemName:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Func.PK:
                        row["pk"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Func.ID:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Func.IsAbsXfer:
                        // Each flag in this method reads one byte, and any nonzero value gives
                        // true.
                        row["is_abs_xfer"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Func.IsTimeXfer:
                        row["is_time_xfer"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Func.AbsXferStartTime:
                        // Start and end times are kept as UTF-8 text, not parsed into time values.
                        row["abs_xfer_start_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Func.AbsXferEndTime:
                        row["abs_xfer_end_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Func.IsBusyXfer:
                        row["is_busy_xfer"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Func.IsNoAnsXfer:
                        row["is_no_ans_xfer"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Func.NoAnsTime:
                        // The three times here are two-byte signed values in machine byte order.
                        row["no_ans_time"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Func.AlertTime:
                        row["alert_time"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Func.CnvTime:
                        row["cnv_time"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Func.PagAnswerMode:
                        row["pag_answer_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Func.PagPriorityMode:
                        row["pag_priority_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Func.IsPagSignal:
                        row["is_pag_signal"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Func.PagTime:
                        row["pag_time"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Func.OneshotTime:
                        // oneshot_time is taken from the first byte only, unlike the two-byte
                        // times above.
                        row["oneshot_time"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.Func.CallingPartyIndicationMode:
                        row["calling_party_indication_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Func.DsOutMode:
                        row["ds_out_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Func.IsEnableTimerTrigger:
                        // The column name differs from the enum member: IsEnableTimerTrigger is
                        // stored in is_enable_time_trigger.
                        row["is_enable_time_trigger"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Func.TriggerStartTime:
                        row["trigger_start_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Func.TriggerEndTime:
                        row["trigger_end_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Func.TriggerMonTime:
                        row["trigger_mon_time"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Func.PagDelay:
                        // pag_delay is a single byte.
                        row["pag_delay"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.Func.IsEnableInputPagPriority:
                        row["is_enable_input_pag_priority"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.Func.DsOut2Mode:
                        // Each of the four DsOutNMode cases replaces the matching "DS_REMOTE"
                        // preset. DsOut2Mode is stored in ds_ext_out_mode2.
                        row["ds_ext_out_mode2"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Func.DsOut3Mode:
                        row["ds_ext_out_mode3"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Func.DsOut4Mode:
                        row["ds_ext_out_mode4"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.Func.DsOut5Mode:
                        row["ds_ext_out_mode5"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                }
            }

            // The row added here still carries any presets that no entry replaced.
            DB.Func.Rows.Add(row);
        }

        /// <summary>
        /// Fills DB.SamplingAdjust. It holds up to sixteen destination address and port pairs,
        /// built by the numbered key scheme.
        /// </summary>
        private void SetSamplingAdjust_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            var row = DB.SamplingAdjust.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0 && i > 0)//終端検出
                {
                    DB.SamplingAdjust.Rows.Add(row);
                    row = DB.SamplingAdjust.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case (byte)DBMigratePI8Record.SamplingAdjust.SystemName:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.SamplingAdjust.PK:
                        row["pk"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.SamplingAdjust.ID:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBMigratePI8Record.SamplingAdjust.SynMode:
                        // The mode is kept as UTF-8 text.
                        row["syn_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn1DestIp:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn2DestIp:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn3DestIp:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn4DestIp:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn5DestIp:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn6DestIp:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn7DestIp:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn8DestIp:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn9DestIp:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn10DestIp:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn11DestIp:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn12DestIp:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn13DestIp:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn14DestIp:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn15DestIp:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn16DestIp:
                        // Syn12DestIp, eleven steps past Syn1DestIp, gives "syn12_dest_ip" when
                        // the sixteen members are consecutive.
                        string key = "syn" + ((DBMigratePI8Record.SamplingAdjust)obj[i] - DBMigratePI8Record.SamplingAdjust.Syn1DestIp + 1).ToString() + "_dest_ip";
                        // Addresses are stored as UTF-8 text.
                        row[key] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn1DestPort:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn2DestPort:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn3DestPort:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn4DestPort:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn5DestPort:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn6DestPort:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn7DestPort:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn8DestPort:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn9DestPort:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn10DestPort:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn11DestPort:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn12DestPort:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn13DestPort:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn14DestPort:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn15DestPort:
                    case (byte)DBMigratePI8Record.SamplingAdjust.Syn16DestPort:
                        // Ports use a separate offset from Syn1DestPort, so an address and its
                        // port are matched only through their index numbers.
                        string key2 = "syn" + ((DBMigratePI8Record.SamplingAdjust)obj[i] - DBMigratePI8Record.SamplingAdjust.Syn1DestPort + 1).ToString() + "_dest_port";
                        // Each port needs at least four bytes, read as a 32-bit integer.
                        row[key2] = System.BitConverter.ToInt32(data[i],0);
                        break;
                    case (byte)DBMigratePI8Record.SamplingAdjust.SynSource:
                        // Source and multi settings are stored as UTF-8 text.
                        row["syn_source"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBMigratePI8Record.SamplingAdjust.SynMulti:
                        row["syn_multi"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;

                }
            }
            // Adds the row still open after the final entry.
            DB.SamplingAdjust.Rows.Add(row);

        }

        /// <summary>
        /// Fills DB.ScanMonitorGroup with a line number, a group number and up to sixteen station
        /// entries per record.
        /// </summary>
        private void SetScanMonitorGroup_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            var row = DB.ScanMonitorGroup.NewRow();

            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0 && i > 0)//終端検出
                {
                    DB.ScanMonitorGroup.Rows.Add(row);
                    row = DB.ScanMonitorGroup.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case  (byte)DBMigratePI8Record.ScanMonitorGroup.SystemName:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case  (byte)DBMigratePI8Record.ScanMonitorGroup.PK:
                        row["pk"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case  (byte)DBMigratePI8Record.ScanMonitorGroup.ID:
                        // Two-byte id in machine byte order.
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case  (byte)DBMigratePI8Record.ScanMonitorGroup.LineNo:
                        // Line and group numbers are each taken from the first byte only.
                        row["line_no"] = data[i].ElementAt(0);
                        break;
                    case  (byte)DBMigratePI8Record.ScanMonitorGroup.GroupNo:
                        row["group_no"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBMigratePI8Record.ScanMonitorGroup.LineSta1:
                    case (byte)DBMigratePI8Record.ScanMonitorGroup.LineSta2:
                    case (byte)DBMigratePI8Record.ScanMonitorGroup.LineSta3:
                    case (byte)DBMigratePI8Record.ScanMonitorGroup.LineSta4:
                    case (byte)DBMigratePI8Record.ScanMonitorGroup.LineSta5:
                    case (byte)DBMigratePI8Record.ScanMonitorGroup.LineSta6:
                    case (byte)DBMigratePI8Record.ScanMonitorGroup.LineSta7:
                    case (byte)DBMigratePI8Record.ScanMonitorGroup.LineSta8:
                    case (byte)DBMigratePI8Record.ScanMonitorGroup.LineSta9:
                    case (byte)DBMigratePI8Record.ScanMonitorGroup.LineSta10:
                    case (byte)DBMigratePI8Record.ScanMonitorGroup.LineSta11:
                    case (byte)DBMigratePI8Record.ScanMonitorGroup.LineSta12:
                    case (byte)DBMigratePI8Record.ScanMonitorGroup.LineSta13:
                    case (byte)DBMigratePI8Record.ScanMonitorGroup.LineSta14:
                    case (byte)DBMigratePI8Record.ScanMonitorGroup.LineSta15:
                    case (byte)DBMigratePI8Record.ScanMonitorGroup.LineSta16:
                        // The column prefix differs from the enum names: LineSta5 is stored in
                        // "mon_grp_sta5", assuming consecutive members.
                        string key = "mon_grp_sta" + ((DBMigratePI8Record.ScanMonitorGroup)obj[i] - DBMigratePI8Record.ScanMonitorGroup.LineSta1 + 1).ToString();
                        // Station entries are stored as UTF-8 text.
                        row[key] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                }
            }
            // Adds the last open row, so each call adds one more row than the number of zero ids
            // found past index 0.
            DB.ScanMonitorGroup.Rows.Add(row);
        }
    }
}
