/*
 * Turns the rows that belong to one named system in a ConfigDataSet into a single byte image: a
 * 32-byte header followed by record sections. Each section method selects its table's rows for
 * SystemName and writes a 4-byte record header per row, which is the table type byte and three
 * zero bytes. GetByteData then turns each column into a numbered parameter, and the method returns
 * the collected bytes, or null when no row matched. GetPI8AndIP2File calls the section methods in
 * a fixed order, skips any that return null, and can append further sections when asked. DB and
 * SystemName are set by the constructor and read by every section at call time.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows;
using System.Data;

namespace ConfigurationSoft
{
    public partial class DBDataConverter
    {
        /// <summary>
        /// Limits are declared with differing integer types (int, short, byte), so any code that
        /// compares or loops against one of them works in that constant's type.
        /// </summary>
        private const int  MaxEquipmentSize       = 192;    // 設備の最大数
        private const short MaxPagingSize          = 192;   //ページング系統の最大数
        private const byte  MaxScanMonitorGroupSize = 4;    //ScanMonitorGroupの最大値
        private const byte  MaxLineSize             = 16;   //回線数の最大値
        private const byte  MaxAudioInput           = 2;    //AudioInput最大値
        /// <summary>
        /// Blocking records below always write exactly grp1 to grp31. Raising this value alone
        /// would add no parameters to the output.
        /// </summary>
        private const byte  MaxGroupSize            = 31;   //グループ数最大値

        /// <summary>
        /// The name of the system whose rows are exported. Every query filters on it.
        /// </summary>
        private string SystemName { get; set; }
        /// <summary>
        /// The getter is private but the setter is public, so the data set can be swapped after
        /// construction. Each section method reads DB when it runs, so a swap between calls changes
        /// which data is exported.
        /// </summary>
        public ConfigDataSet DB { private get; set; }

        /// <summary>
        /// A folder under the shared application data directory.
        /// </summary>
        private string IP2015STPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MELDARIA\IP-2015ST");

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="db"></param>
        /// <param name="systemName"></param>
        public DBDataConverter(ConfigDataSet db, string systemName)
        {
            // Neither argument is checked here. A null db or systemName only fails later, inside
            // GetPI8AndIP2File's try, where it turns into a null result.
            DB = db;
            // Every Select filter below is built from this value, with single quotes doubled so
            // that a name such as A'B becomes the literal 'A''B' in the filter expression.
            SystemName = systemName;
        }

        #region PI8データ生成
        #region Get_Pi8AndIP2file
        /// <summary>
        /// Builds the whole file for the system named in SystemName. The file is a 32-byte header
        /// followed by each record section in a fixed order. Returns null when the system is not
        /// found, and also when any step throws, so a bad value in any single row loses the whole
        /// file rather than producing a partial one.
        /// </summary>
        public byte[] GetPI8AndIP2File(bool isGetIP2 = false)
        {
            // Any exception from a section method, such as an InvalidCastException from an
            // unboxing cast on a DBNull or mismatched column, ends up in the catch below.
            try
            {
                //システム有効性確認
                var r_system = DB.SystemInfo.Select("system_name = " + "'" + SystemName.Replace("'", "''") + "'");
                // An unknown system name yields null rather than a header with no records after
                // it.
                if (r_system.Count() != 0)
                {
                    // One buffer is reused for the timestamp bytes, then for each section's
                    // result, and finally for the finished output.
                    byte[] mybyte = null;
                    // Collects the header and then every section in call order. Its length at the
                    // end is the size of the returned array.
                    var ms = new MemoryStream();
                    // A new array is zero-filled, so bytes 2 to 7 stay 0x00, and so does any tail
                    // the timestamp leaves unused. For example, an 18-byte timestamp leaves bytes
                    // 26 to 31 at zero.
                    var outputheader = new byte[32];
                    // Bytes 0 and 1 are fixed header values and are written on every call.
                    outputheader[0] = 0x01;
                    // Only bytes 0 and 1 are fixed values. The rest of the header is the timestamp
                    // and zero padding.
                    outputheader[1] = 0x02;

                    // The timestamp is the local time, formatted with the current culture, so its
                    // text and length vary by machine. For example, "2024/01/05 9:03:07" is 18
                    // UTF-8 bytes and fills header bytes 8 to 25.
                    mybyte = System.Text.Encoding.UTF8.GetBytes(DateTime.Now.ToString());
                    // Copies at most 24 timestamp bytes into the header. A shorter text simply
                    // stops early and leaves the remaining bytes zero.
                    for (int i = 0; i < mybyte.Length; i++)
                    {
                        // The date text may take at most 24 bytes, since 8 + 24 = 32. Any longer
                        // text is cut off at a byte boundary, which may split a multi-byte UTF-8
                        // character.
                        if (i >= 24) { break; }
                        // The timestamp begins at offset 8, after the two fixed bytes and six zero
                        // bytes.
                        outputheader[i + 8] = mybyte[i];
                    }
                    // The header is written first, so section data always starts at byte 32 of the
                    // result.
                    ms.Write(outputheader, 0, outputheader.Length);


                    // Each section returns null when it has no rows, and that section is then left
                    // out entirely. Readers should therefore not assume every record type appears.
                    // The order of these calls fixes the order of the sections in the file.
                    if ((mybyte = GetSystemInfo_pi8()) != null)
                    {
                        // The system record comes first, directly after the header. At most one
                        // system record is written, because GetSystemInfo_pi8 uses only the first
                        // row.
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    if ((mybyte = GetPaging_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    if ((mybyte = GetBlockingGroup_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    if ((mybyte = GetBlockingPaging_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    if ((mybyte = GetEquipment_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    if ((mybyte = GetFunc_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    if ((mybyte = GetSamplingAdjust_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    if ((mybyte = GetEquipmentPagSetting_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    if ((mybyte = GetStation_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    if ((mybyte = GetAF_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    if ((mybyte = GetAFExternalCtrl_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    if ((mybyte = GetTimeEvent_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    if ((mybyte = GetAudioMI_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    if ((mybyte = GetCO_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    if ((mybyte = GetContact_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    if ((mybyte = GetTransfer_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    if ((mybyte = GetScanMonitorGroup_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    // This is the last section written in the default mode, when isGetIP2 is
                    // false.
                    if ((mybyte = GetAudioTrigger_pi8()) != null)
                    {
                        ms.Write(mybyte, 0, mybyte.Length);
                    }
                    //IP2
                    if (isGetIP2)
                    {
                        // These sections are appended only when isGetIP2 is true, and always after
                        // every section above. The part before them is therefore built by the same
                        // calls in both modes, and only the timestamp differs between runs. A null
                        // from these methods is skipped in the same way.
                        if ((mybyte = GetStationIP2015ST_ip2()) != null)
                        {
                            ms.Write(mybyte, 0, mybyte.Length);
                        }
                        if ((mybyte = GetStation_ip2()) != null)
                        {
                            ms.Write(mybyte, 0, mybyte.Length);
                        }
                        if ((mybyte = GetPlayFile_ip2()) != null)
                        {
                            ms.Write(mybyte, 0, mybyte.Length);
                        }
                        if ((mybyte = GetPlayFileList_ip2()) != null)
                        {
                            ms.Write(mybyte, 0, mybyte.Length);
                        }
                        if ((mybyte = GetPlayFileRelation_ip2()) != null)
                        {
                            ms.Write(mybyte, 0, mybyte.Length);
                        }
                    }

                    // Copies the stream contents into an exactly sized array. Seek must come
                    // before Read, because after the writes the position is at the end and Read
                    // would return nothing.
                    mybyte = new byte[ms.Length];
                    ms.Seek(0, SeekOrigin.Begin);
                    ms.Read(mybyte, 0, (int)ms.Length);
                    // The copied array does not depend on the stream, so closing it here does not
                    // affect the returned bytes.
                    ms.Close();
                    return mybyte;
                }
                else { return null; }
            }
            catch
            {
                // All failures are folded into null, so callers cannot tell an unknown system name
                // from a bad column value. The cause is only visible by debugging inside the
                // section methods.
                return null;
            }
        }
        #endregion


        /// <summary>
        /// SystemInfo用データ取得
        /// </summary>
        /// <returns></returns>
        private byte[] GetSystemInfo_pi8()
        {
            // This writes only the first matching row as the single system record, even if more
            // rows share the name.
            DataRow[] data = DB.SystemInfo.Select("system_name = " + "'" + SystemName.Replace("'", "''") + "'");

            // When no row matches, the method returns null and the caller leaves out the system
            // section.
            if (data.Count() != 0)
            {
                byte[] mybyte = null;
                var ms = new MemoryStream();

                // Only this row is used. Any further rows with the same name are ignored here.
                DataRow r = data.ElementAt(0);

                //record typeの書き込み
                ms.WriteByte((byte)DBTable.SystemInfo);
                // Three zero padding bytes follow the type byte, so each record in every section
                // starts with a 4-byte header.
                ms.WriteByte(0x00);
                ms.WriteByte(0x00);
                ms.WriteByte(0x00);

                //parameter
                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)1, r["system_name"].ToString());
                // String parameters go through ToString, so a DBNull column gives text and does
                // not throw. Cast parameters, by contrast, throw on DBNull.
                ms.Write(mybyte, 0, mybyte.Length);
                // The unboxing casts must match the column's stored type exactly, so (byte) on an
                // Int16 column throws. The chosen cast also decides which GetByteData overload
                // runs, and so how the value is written.
                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)2, (byte)r["sta_no_digits"]);
                // The three digit-count settings are all unboxed as byte, so their columns must
                // store Byte values.
                ms.Write(mybyte, 0, mybyte.Length);
                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)3, (byte)r["pag_no_digits"]);
                ms.Write(mybyte, 0, mybyte.Length);
                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)4, (byte)r["ctrl_no_digits"]);
                ms.Write(mybyte, 0, mybyte.Length);

                // Passwords and other settings below are written as they are stored in the row.
                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)5, (Int16)r["co_passwd"]);
                ms.Write(mybyte, 0, mybyte.Length);
                // response_mode uses the byte overload of GetByteData, unlike the Int16 ids that
                // follow it.
                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)6, (Byte)r["response_mode"]);
                ms.Write(mybyte, 0, mybyte.Length);

                // master_clock_id and time_signal_id are unboxed as Int16, so those columns must
                // store Int16.
                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)7, (Int16)r["master_clock_id"]);
                ms.Write(mybyte, 0, mybyte.Length);

                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)8, (Int16)r["time_signal_id"]);
                ms.Write(mybyte, 0, mybyte.Length);

                // The bool overload of GetByteData is used here. Later sections use it for their
                // flag columns too.
                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)9, (bool)r["DST_enable"]);
                ms.Write(mybyte, 0, mybyte.Length);
                // The DST start and end are written as the column's text. If the column holds a
                // DateTime, that text depends on the current culture, as the header timestamp
                // does.
                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)10, r["dst_start_time"].ToString());
                ms.Write(mybyte, 0, mybyte.Length);
                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)11, r["dst_end_time"].ToString());
                ms.Write(mybyte, 0, mybyte.Length);
                // passwd is written as text. sta_passwd, parameter 13, and co_passwd, parameter 5,
                // are unboxed as Int16 instead, so the three password columns do not share one
                // encoding.
                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)12, r["passwd"].ToString());
                ms.Write(mybyte, 0, mybyte.Length);
                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)13, (Int16)r["sta_passwd"]);
                ms.Write(mybyte, 0, mybyte.Length);
                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)14, r["language"].ToString());
                ms.Write(mybyte, 0, mybyte.Length);

                // clock_sync_time is written as text, so its format is whatever the column's
                // ToString gives.
                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)15, r["clock_sync_time"].ToString());
                ms.Write(mybyte, 0, mybyte.Length);

                // The multicast address is written as text, not as address bytes.
                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)16, r["multicast_addr"].ToString());
                ms.Write(mybyte, 0, mybyte.Length);

                // siren_no is the last system parameter, number 17. It is unboxed as byte.
                mybyte = GetByteData((byte)DBTable.SystemInfo, (byte)17, (Byte)r["siren_no"]);
                ms.Write(mybyte, 0, mybyte.Length);

                mybyte = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(mybyte, 0, (int)ms.Length);
                ms.Close();
                return mybyte;
            }
            else { return null; }
        }

        /// <summary>
        /// Paging用データ取得
        /// </summary>
        /// <returns></returns>
        private byte[] GetPaging_pi8()
        {
            // Rows are sorted by pk, so the record order in the output is stable for the same
            // data.
            DataRow[] data = DB.Paging.Select("system_name = " + "'" + SystemName.Replace("'", "''") + "'", "pk");

            // When the paging table has no rows for this system, the paging section is left out
            // entirely.
            if (data.Count() != 0)
            {
                byte[] mybyte = null;
                var ms = new MemoryStream();

                // Each row becomes one record. No count is written ahead of the records; the
                // section is just the records back to back.
                foreach (DataRow r in data)
                {
                    //record typeの書き込み
                    ms.WriteByte((byte)DBTable.Paging);
                    // This uses the same 4-byte record header as the system record, with the
                    // paging table's type byte in front.
                    ms.WriteByte(0x00);
                    ms.WriteByte(0x00);
                    ms.WriteByte(0x00);
                    //書き込みパラメータ
                    mybyte = GetByteData((byte)DBTable.Paging, (byte)1, r["system_name"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    // pk is written as text, whatever its column type.
                    mybyte = GetByteData((byte)DBTable.Paging, (byte)2, r["pk"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    // The paging number is unboxed as Int16, while its name in parameter 4 is
                    // written as text.
                    mybyte = GetByteData((byte)DBTable.Paging, (byte)3, (Int16)r["pag_no"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Paging, (byte)4, r["pag_name"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                }
                // The buffer is sized from the stream, so it holds every paging record written in
                // the loop.
                mybyte = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(mybyte, 0, (int)ms.Length);
                ms.Close();
                return mybyte;
            }
            else { return null; }
        }

        /// <summary>
        /// BlockingGroup用データ取得
        /// </summary>
        /// <returns></returns>
        private byte[] GetBlockingGroup_pi8()
        {
            // Writes one type-3 record per blocking group row, in pk order.
            DataRow[] data = DB.BlockingGroup.Select("system_name = " + "'" + SystemName.Replace("'", "''") + "'", "pk");

            // When no blocking group rows exist, the caller skips this section.
            if (data.Count() != 0)
            {
                byte[] mybyte = null;
                var ms = new MemoryStream();

                // Records follow the pk order that Select was given, one per row.
                foreach (DataRow r in data)
                {
                    //record typeの書き込み
                    ms.WriteByte((byte)DBTable.BlockingGroup);
                    ms.WriteByte(0x00);
                    ms.WriteByte(0x00);
                    ms.WriteByte(0x00);

                    //書き込みパラメータ
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)1, r["system_name"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)2, r["pk"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    // The group number is unboxed as byte, whereas the blocking paging records use
                    // an Int16 pag_no in the same slot.
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)3, (Byte)r["no"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    // Flags grp1 to grp31 become parameters 4 to 34, so grpN is parameter N + 3.
                    // For example, grp10 is parameter 13. The count of 31 matches MaxGroupSize.
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)4, (bool)r["grp1"]);
                    // A DBNull in any grp column throws on the bool cast and makes the whole
                    // export return null.
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)5, (bool)r["grp2"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)6, (bool)r["grp3"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)7, (bool)r["grp4"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)8, (bool)r["grp5"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)9, (bool)r["grp6"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)10, (bool)r["grp7"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)11, (bool)r["grp8"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)12, (bool)r["grp9"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    // The parameter numbers keep running from 13 for grp10 onward, with no gap at
                    // the line break.
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)13, (bool)r["grp10"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)14, (bool)r["grp11"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)15, (bool)r["grp12"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)16, (bool)r["grp13"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)17, (bool)r["grp14"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)18, (bool)r["grp15"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)19, (bool)r["grp16"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)20, (bool)r["grp17"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)21, (bool)r["grp18"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)22, (bool)r["grp19"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    // grp20 is parameter 23, which follows the N + 3 rule.
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)23, (bool)r["grp20"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)24, (bool)r["grp21"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)25, (bool)r["grp22"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)26, (bool)r["grp23"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)27, (bool)r["grp24"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)28, (bool)r["grp25"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)29, (bool)r["grp26"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)30, (bool)r["grp27"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)31, (bool)r["grp28"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    // The last three flags, grp29 to grp31, are parameters 32 to 34.
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)32, (bool)r["grp29"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)33, (bool)r["grp30"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    // grp31 is the final parameter of the record. The next row's record header
                    // follows directly after it.
                    mybyte = GetByteData((byte)DBTable.BlockingGroup, (byte)34, (bool)r["grp31"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                }
                // Returns the records for all blocking group rows as one block.
                mybyte = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(mybyte, 0, (int)ms.Length);
                ms.Close();
                return mybyte;
            }
            else { return null; }
        }

        /// <summary>
        /// _BlockingPaging用データ取得
        /// </summary>
        /// <returns></returns>
        private byte[] GetBlockingPaging_pi8()
        {
            // This uses the same layout as the blocking group records. The difference is the
            // record type 4 and the Int16 pag_no in place of the byte no as parameter 3.
            DataRow[] data = DB.BlockingPaging.Select("system_name = " + "'" + SystemName.Replace("'", "''") + "'", "pk");

            // This returns null when no blocking paging rows exist, and the caller then skips the
            // section.
            if (data.Count() != 0)
            {
                byte[] mybyte = null;
                var ms = new MemoryStream();

                // Each row gives a record of 34 parameters, in pk order.
                foreach (DataRow r in data)
                {
                    //record typeの書き込み
                    ms.WriteByte((byte)DBTable.BlockingPaging);
                    ms.WriteByte(0x00);
                    ms.WriteByte(0x00);
                    ms.WriteByte(0x00);

                    //書き込みパラメータ
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)1, r["system_name"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)2, r["pk"].ToString()); 
                    ms.Write(mybyte, 0, mybyte.Length);
                    // The pag_no column must store Int16 for this unboxing cast to succeed.
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)3, (Int16)r["pag_no"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    // Here too grpN is parameter N + 3, so grp31 is parameter 34.
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)4, (bool)r["grp1"]);
                    // The flags are unboxed as bool, so these columns must hold Boolean values and
                    // must not be null.
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)5, (bool)r["grp2"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)6, (bool)r["grp3"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)7, (bool)r["grp4"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)8, (bool)r["grp5"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)9, (bool)r["grp6"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)10, (bool)r["grp7"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)11, (bool)r["grp8"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)12, (bool)r["grp9"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    // grp10 is parameter 13, continuing the N + 3 numbering.
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)13, (bool)r["grp10"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)14, (bool)r["grp11"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)15, (bool)r["grp12"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)16, (bool)r["grp13"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)17, (bool)r["grp14"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)18, (bool)r["grp15"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)19, (bool)r["grp16"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)20, (bool)r["grp17"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)21, (bool)r["grp18"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)22, (bool)r["grp19"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    // grp20 is parameter 23.
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)23, (bool)r["grp20"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)24, (bool)r["grp21"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)25, (bool)r["grp22"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)26, (bool)r["grp23"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)27, (bool)r["grp24"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)28, (bool)r["grp25"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)29, (bool)r["grp26"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)30, (bool)r["grp27"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)31, (bool)r["grp28"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    // grp29 is parameter 32.
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)32, (bool)r["grp29"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)33, (bool)r["grp30"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    // The final flag, grp31, is parameter 34, which ends the record.
                    mybyte = GetByteData((byte)DBTable.BlockingPaging, (byte)34, (bool)r["grp31"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                }
                // Returns the concatenated blocking paging records.
                mybyte = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(mybyte, 0, (int)ms.Length);
                ms.Close();
                return mybyte;
            }
            else { return null; }
        }

        /// <summary>
        /// Equipment用データ取得
        /// </summary>
        /// <returns></returns>
        private byte[] GetEquipment_pi8()
        {
            // Writes one type-5 record per equipment row, in pk order.
            DataRow[] data = DB.Equipment.Select("system_name = " + "'" + SystemName.Replace("'", "''") + "'", "pk");

            // When no equipment rows exist, the caller skips this section.
            if (data.Count() != 0)
            {
                byte[] mybyte = null;
                var ms = new MemoryStream();

                // Each equipment row gives a record with parameters 1 to 31.
                foreach (DataRow r in data)
                {
                    //record typeの書き込み
                    ms.WriteByte((byte)DBTable.Equipment);
                    ms.WriteByte(0x00);
                    ms.WriteByte(0x00);
                    ms.WriteByte(0x00);

                    //書き込みパラメータ
                    mybyte =  GetByteData((byte)DBTable.Equipment, (byte)1, r["system_name"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)2, r["pk"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    // id and ex_id are both unboxed as Int16, so these columns must store Int16.
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)3, (Int16)r["id"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)4, (Int16)r["ex_id"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    // Parameter 6 is written before parameter 5. The stream order is what ends up
                    // in the file, so changing this order changes the output bytes.
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)6, r["ex_type"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);

                    // ex_name is written second, after ex_type, even though its parameter number
                    // is the lower of the two.
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)5, r["ex_name"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    // The IP address, subnet and gateway are all written as the column's text, not
                    // as packed address bytes.
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)7, r["ip_address"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)8, r["subnet"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);

                    // gateway is parameter 9. It is the last of the LAN address fields before the
                    // ports.
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)9, r["gateway"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    // Port numbers are unboxed as int, so these columns must hold Int32 values.
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)10, (int)r["webs_port"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)11, (int)r["tcp_port"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)12, (int)r["udp_port"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)13, (int)r["multicast_port"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    // The WAN address is text, like the LAN addresses. The WAN ports that follow
                    // are unboxed as int, like the LAN ports.
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)14, r["wan_ip_addr"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    
                    // The WAN web, TCP and UDP ports are parameters 15 to 17. No WAN multicast
                    // port is written.
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)15, (int)r["wan_webs_port"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)16, (int)r["wan_tcp_port"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)17, (int)r["wan_udp_port"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    // network_id is unboxed as Int16.
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)18, (Int16)r["network_id"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    // fs uses the byte overload and len uses the Int16 overload, so the two
                    // columns need those exact stored types.
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)19, (Byte)r["fs"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)20, (Int16)r["len"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    // The text of range is written, not a number.
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)21, r["range"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    
                    // The eight BGM input numbers are written as text, as parameters 22 to 29.
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)22, r["bgm_input_no1"].ToString());
                    // bgm_input_no1 is parameter 22, so bgm_input_noN is parameter N + 21. For
                    // example, bgm_input_no8 is parameter 29.
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)23, r["bgm_input_no2"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)24, r["bgm_input_no3"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)25, r["bgm_input_no4"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)26, r["bgm_input_no5"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)27, r["bgm_input_no6"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)28, r["bgm_input_no7"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)29, r["bgm_input_no8"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);

                    // These two values are written as the string form of whatever the column
                    // holds. A bool column, for example, gives "True" or "False", not a flag byte.
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)30, r["is_receive_multicast"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    // is_connectable is the last equipment parameter, number 31.
                    mybyte = GetByteData((byte)DBTable.Equipment, (byte)31, r["is_connectable"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                }
                // Returns all equipment records as one block.
                mybyte = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(mybyte, 0, (int)ms.Length);
                ms.Close();
                return mybyte;
            }
            else { return null; }
        }

        /// <summary>
        /// Func用データ取得
        /// </summary>
        /// <returns></returns>
        private byte[] GetFunc_pi8()
        {
            // Writes one type-6 record per call function row, in pk order.
            DataRow[] data = DB.Func.Select("system_name = " + "'" + SystemName.Replace("'", "''") + "'", "pk");

            // When no call function rows exist, the caller skips this section.
            if (data.Count() != 0)
            {
                byte[] mybyte = null;
                var ms = new MemoryStream();

                // Each row gives a record with parameters 1 to 29, in pk order.
                foreach (DataRow r in data)
                {
                    //record typeの書き込み
                    ms.WriteByte((byte)DBTable.Func);
                    ms.WriteByte(0x00);
                    ms.WriteByte(0x00);
                    ms.WriteByte(0x00);

                    //書き込みパラメータ
                    mybyte = GetByteData((byte)DBTable.Func, (byte)1, r["system_name"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Func, (byte)2, r["pk"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    // The function id is unboxed as Int16.
                    mybyte = GetByteData((byte)DBTable.Func, (byte)3, (Int16)r["id"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    // The transfer time window in parameters 6 and 7 is written as text, the same
                    // way as the trigger window in parameters 21 and 22.
                    mybyte = GetByteData((byte)DBTable.Func, (byte)4, (bool)r["is_abs_xfer"]);
                    // is_time_xfer is a flag here. The window it works with is the start and end
                    // text in the next two parameters.
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Func, (byte)5, (bool)r["is_time_xfer"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Func, (byte)6, r["abs_xfer_start_time"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Func, (byte)7, r["abs_xfer_end_time"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);

                    // The busy and no-answer transfer flags come before no_ans_time, which is an
                    // Int16.
                    mybyte = GetByteData((byte)DBTable.Func, (byte)8, (bool)r["is_busy_xfer"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Func, (byte)9, (bool)r["is_no_ans_xfer"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Func, (byte)10, (Int16)r["no_ans_time"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    // alert_time and cnv_time are unboxed as Int16.
                    mybyte = GetByteData((byte)DBTable.Func, (byte)11, (Int16)r["alert_time"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Func, (byte)12, (Int16)r["cnv_time"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    // The paging answer and priority modes are written as the column's text, not
                    // as numbers.
                    mybyte = GetByteData((byte)DBTable.Func, (byte)13, r["pag_answer_mode"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Func, (byte)14, r["pag_priority_mode"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);

                    // is_pag_signal is a bool flag, followed by pag_time as an Int16.
                    mybyte = GetByteData((byte)DBTable.Func, (byte)15, (bool)r["is_pag_signal"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Func, (byte)16, (Int16)r["pag_time"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    // oneshot_time and pag_delay are unboxed as byte. The other durations here are
                    // unboxed as Int16, so each column's type must match its cast.
                    mybyte = GetByteData((byte)DBTable.Func, (byte)17, (Byte)r["oneshot_time"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    // The calling party indication mode is written as text.
                    mybyte = GetByteData((byte)DBTable.Func, (byte)18, r["calling_party_indication_mode"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);

                    // ds_out_mode is text. The extended modes 2 to 5 at the end of the record are
                    // written the same way.
                    mybyte = GetByteData((byte)DBTable.Func, (byte)19, r["ds_out_mode"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);

                    // This flag goes with the trigger window in parameters 21 and 22 and the Int16
                    // monitor time in parameter 23.
                    mybyte = GetByteData((byte)DBTable.Func, (byte)20, (bool)r["is_enable_time_trigger"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Func, (byte)21, r["trigger_start_time"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Func, (byte)22, r["trigger_end_time"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);

                    mybyte = GetByteData((byte)DBTable.Func, (byte)23, (Int16)r["trigger_mon_time"]);
                    ms.Write(mybyte, 0, mybyte.Length);
                    // pag_delay goes through the byte overload, so its column must store Byte.
                    mybyte = GetByteData((byte)DBTable.Func, (byte)24, (Byte)r["pag_delay"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    // is_enable_input_pag_priority is the last flag in the record, parameter 25.
                    mybyte = GetByteData((byte)DBTable.Func, (byte)25, (bool)r["is_enable_input_pag_priority"]);
                    ms.Write(mybyte, 0, mybyte.Length);

                    // The extended DS output modes 2 to 5 are written as text, as parameters 26 to
                    // 29.
                    mybyte = GetByteData((byte)DBTable.Func, (byte)26, r["ds_ext_out_mode2"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Func, (byte)27, r["ds_ext_out_mode3"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    mybyte = GetByteData((byte)DBTable.Func, (byte)28, r["ds_ext_out_mode4"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                    // ds_ext_out_mode5 is parameter 29, the final parameter of a function record.
                    mybyte = GetByteData((byte)DBTable.Func, (byte)29, r["ds_ext_out_mode5"].ToString());
                    ms.Write(mybyte, 0, mybyte.Length);
                }
                // Returns all function records. This is the sixth section that GetPI8AndIP2File
                // appends.
                mybyte = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(mybyte, 0, (int)ms.Length);
                ms.Close();
                return mybyte;
            }
            else { return null; }
        }
        #endregion 
    }
}
