using System;
using System.Linq;
using System.Data;
using System.IO;

namespace ConfigurationSoft
{
    public partial class DBDataConverter
    {
        /// <summary>
        /// AFサンプリング調整取得
        /// </summary>
        private byte[] GetSamplingAdjust_pi8()
        {
            // Single quotes in the system name are doubled so the name stays one literal inside
            // the DataTable filter expression; a null SystemName becomes an empty string. Sorting
            // by "pk" fixes the order in which records reach the stream.
            DataRow[] selRow = DB.SamplingAdjust.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "'", "pk");
            // No matching row gives null, not an empty array, so callers have to handle null for
            // this category.
            if (selRow.Count() != 0)
            {
                byte[] bytebuf = null;
                // All records for the system are concatenated into one buffer, each starting with
                // its own 4-byte header.
                MemoryStream mstrm = new MemoryStream();
                foreach (DataRow row in selRow)
                {
                    // The header is the category byte followed by three zero bytes, 4 bytes per
                    // record. For 3 rows that is 12 header bytes plus the field bytes. The
                    // category here must match the first argument of every GetByteData call below.
                    mstrm.WriteByte(7); // カテゴリ
                    mstrm.WriteByte(0); // id
                    mstrm.WriteByte(0);
                    mstrm.WriteByte(0);
                    // Fields go out in the order written, not sorted by field number, so
                    // reordering these lines changes the byte layout. A DBNull column converts to
                    // an empty string through ToString.
                    bytebuf = GetByteData(7, 1, row["system_name"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 2, row["pk"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Unboxing needs the column to hold exactly an Int16; any other type or DBNull
                    // throws InvalidCastException and aborts the whole category.
                    bytebuf = GetByteData(7, 3, (Int16)row["id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 4, row["syn_mode"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Field numbers 7 to 22 carry the destination IPs for sync entries 1 to 16;
                    // entry n uses field n + 6.
                    bytebuf = GetByteData(7, 7, row["syn1_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 8, row["syn2_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 9, row["syn3_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 10, row["syn4_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 11, row["syn5_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 12, row["syn6_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 13, row["syn7_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 14, row["syn8_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 15, row["syn9_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 16, row["syn10_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 17, row["syn11_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 18, row["syn12_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 19, row["syn13_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 20, row["syn14_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 21, row["syn15_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 22, row["syn16_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Field numbers 23 to 38 carry the destination ports for sync entries 1 to 16;
                    // entry n uses field n + 22. The column must box an int.
                    bytebuf = GetByteData(7, 23, (int)row["syn1_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 24, (int)row["syn2_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 25, (int)row["syn3_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 26, (int)row["syn4_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 27, (int)row["syn5_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 28, (int)row["syn6_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 29, (int)row["syn7_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 30, (int)row["syn8_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 31, (int)row["syn9_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 32, (int)row["syn10_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 33, (int)row["syn11_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 34, (int)row["syn12_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 35, (int)row["syn13_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 36, (int)row["syn14_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 37, (int)row["syn15_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 38, (int)row["syn16_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Fields 5 and 6 are written after field 38, so within each record they come
                    // last on the stream.
                    bytebuf = GetByteData(7, 5, row["syn_source"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(7, 6, row["syn_multi"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                }
                bytebuf = null;
                // The buffer is sized from the stream length, and the cast to int in Read limits
                // one category to what fits in an int.
                bytebuf = new byte[mstrm.Length];
                // The stream position sits at the end after writing, so it is rewound before the
                // bytes are read back.
                mstrm.Seek(0, SeekOrigin.Begin);
                mstrm.Read(bytebuf, 0, (int)mstrm.Length);
                mstrm.Close();
                return bytebuf;
            }
            return null;
        }

        /// <summary>
        /// スピーカー・マイク・呼出設備設定取得
        /// </summary>
        private byte[] GetEquipmentPagSetting_pi8()
        {
            // Same filter and pk ordering as the other categories; the result of each category is
            // built independently.
            DataRow[] selRow = DB.EquipmentPagSetting.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "'", "pk");
            if (selRow.Count() != 0)
            {
                byte[] bytebuf = null;
                MemoryStream mstrm = new MemoryStream();
                foreach (DataRow row in selRow)
                {
                    // Category 8 header: one category byte and three zero bytes, then fields 1 to
                    // 38 in ascending order.
                    mstrm.WriteByte(8); // カテゴリ
                    mstrm.WriteByte(0); // id
                    mstrm.WriteByte(0);
                    mstrm.WriteByte(0);
                    bytebuf = GetByteData(8, 1, row["system_name"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 2, row["pk"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // "id" and "pag_no" must box Int16 values; a null or differently typed column
                    // throws.
                    bytebuf = GetByteData(8, 3, (Int16)row["id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 4, (Int16)row["pag_no"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Fields 5 to 20 are the sixteen line flags; line n uses field n + 4. Each
                    // bool column must be non-null, or the unboxing throws.
                    bytebuf = GetByteData(8, 5, (bool)row["line1"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 6, (bool)row["line2"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 7, (bool)row["line3"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 8, (bool)row["line4"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 9, (bool)row["line5"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 10, (bool)row["line6"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 11, (bool)row["line7"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 12, (bool)row["line8"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 13, (bool)row["line9"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 14, (bool)row["line10"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 15, (bool)row["line11"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 16, (bool)row["line12"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 17, (bool)row["line13"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 18, (bool)row["line14"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 19, (bool)row["line15"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 20, (bool)row["line16"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Fields 21 and 22 are the two pa flags, right after the line flags.
                    bytebuf = GetByteData(8, 21, (bool)row["pa1"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 22, (bool)row["pa2"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Fields 23 to 38 are the sixteen contact flags; contact n uses field n + 22.
                    bytebuf = GetByteData(8, 23, (bool)row["contact1"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 24, (bool)row["contact2"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 25, (bool)row["contact3"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 26, (bool)row["contact4"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 27, (bool)row["contact5"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 28, (bool)row["contact6"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 29, (bool)row["contact7"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 30, (bool)row["contact8"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 31, (bool)row["contact9"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 32, (bool)row["contact10"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 33, (bool)row["contact11"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 34, (bool)row["contact12"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 35, (bool)row["contact13"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 36, (bool)row["contact14"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 37, (bool)row["contact15"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(8, 38, (bool)row["contact16"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                }
                bytebuf = null;
                bytebuf = new byte[mstrm.Length];
                mstrm.Seek(0, SeekOrigin.Begin);
                mstrm.Read(bytebuf, 0, (int)mstrm.Length);
                mstrm.Close();
                return bytebuf;
            }
            return null;
        }

        /// <summary>
        /// 端末情報(全項目)取得
        /// </summary>
        private byte[] GetStation_pi8()
        {
            // Station rows for the system are written in pk order; an empty selection yields null.
            DataRow[] selRow = DB.Station.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "'", "pk");
            if (selRow.Count() != 0)
            {
                byte[] bytebuf = null;
                MemoryStream mstrm = new MemoryStream();
                foreach (DataRow row in selRow)
                {
                    // Category 9 header: one category byte and three zero bytes, then fields 1 to
                    // 77 in strictly ascending order.
                    mstrm.WriteByte(9); // カテゴリ
                    mstrm.WriteByte(0); // id
                    mstrm.WriteByte(0);
                    mstrm.WriteByte(0);
                    bytebuf = GetByteData(9, 1, row["system_name"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 2, row["pk"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 3, (Int16)row["id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // "line_no" is unboxed as a byte, while "sta_no" below is unboxed as an int.
                    // Each cast has to match the column's stored type exactly.
                    bytebuf = GetByteData(9, 4, (byte)row["line_no"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 5, row["sta_type"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 6, (int)row["sta_no"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 7, row["sta_name"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 8, (byte)row["block_gr_no"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 9, (bool)row["is_enable_pag"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 10, (bool)row["is_enable_emerg_pag"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 11, (bool)row["is_enable_ctrl"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 12, (bool)row["is_enable_monitor"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 13, (bool)row["door_sta_timer"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 14, (bool)row["is_enable_emerg_call"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 15, (bool)row["is_trigger_setting"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 16, (bool)row["receipt_mode"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 17, (bool)row["auto_callsig"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 18, (bool)row["manual_callsig"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 19, (byte)row["priority_call_level"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Text fields go through ToString, so a DBNull in any of them is sent as an
                    // empty string instead of throwing.
                    bytebuf = GetByteData(9, 20, row["rec_id"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 21, row["door_remote"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 22, row["calling_no"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Fields 23 to 30 are called numbers 1 to 8; number n uses field n + 22.
                    bytebuf = GetByteData(9, 23, row["called_no1"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 24, row["called_no2"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 25, row["called_no3"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 26, row["called_no4"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 27, row["called_no5"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 28, row["called_no6"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 29, row["called_no7"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 30, row["called_no8"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Fields 31 to 45 are group members 1 to 15; member n uses field n + 30.
                    bytebuf = GetByteData(9, 31, row["gr_member1"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 32, row["gr_member2"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 33, row["gr_member3"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 34, row["gr_member4"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 35, row["gr_member5"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 36, row["gr_member6"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 37, row["gr_member7"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 38, row["gr_member8"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 39, row["gr_member9"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 40, row["gr_member10"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 41, row["gr_member11"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 42, row["gr_member12"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 43, row["gr_member13"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 44, row["gr_member14"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 45, row["gr_member15"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 46, (byte)row["mic_level"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 47, (byte)row["sp_level"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 48, (byte)row["sig_level"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 49, (bool)row["priority_sta"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 50, (bool)row["priority_lim"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 51, (byte)row["mon_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 52, row["mon_alert"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // The one-touch fields run 7, 8, 9, 0 and then "oh", in that order on fields
                    // 53 to 57.
                    bytebuf = GetByteData(9, 53, row["onetouch7"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 54, row["onetouch8"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 55, row["onetouch9"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 56, row["onetouch0"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 57, row["onetouch_oh"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 58, (byte)row["bgm_mode"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 59, (byte)row["remote"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 60, (bool)row["is_enable_msg_pag"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 61, row["start_mode"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 62, (byte)row["repeat_param"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // "msg_pag_id" is unboxed as Int16, unlike the byte-typed fields around it.
                    bytebuf = GetByteData(9, 63, (Int16)row["msg_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 64, row["interlock_mode"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 65, row["interlock_contact"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 66, (byte)row["rec_mode"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 67, (bool)row["is_enable_internal_eout"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 68, row["mpag_direction"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 69, row["internal_eout_mode"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 70, row["mpag_priority_order"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 71, (bool)row["is_enable_invalid_mpag"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // The start and stop times are sent as the text ToString produces for the
                    // stored value, so their format follows the column's type.
                    bytebuf = GetByteData(9, 72, row["invalid_mpag_start_time"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 73, row["invalid_mpag_stop_time"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 74, (bool)row["sp_talking"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 75, (bool)row["sp_paging"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 76, row["ein_dial"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(9, 77, (byte)row["second_call_level"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                }
                bytebuf = null;
                bytebuf = new byte[mstrm.Length];
                mstrm.Seek(0, SeekOrigin.Begin);
                mstrm.Read(bytebuf, 0, (int)mstrm.Length);
                mstrm.Close();
                return bytebuf;
            }
            return null;
        }

        /// <summary>
        /// AFメイン設定取得
        /// </summary>
        private byte[] GetAF_pi8()
        {
            // AF rows for the system are written in pk order; an empty selection yields null.
            DataRow[] selRow = DB.AF.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "'", "pk");
            if (selRow.Count() != 0)
            {
                byte[] bytebuf = null;
                MemoryStream mstrm = new MemoryStream();
                foreach (DataRow row in selRow)
                {
                    // Category 10 header: one category byte and three zero bytes, then fields 1 to
                    // 30.
                    mstrm.WriteByte(10); // カテゴリ
                    mstrm.WriteByte(0); // id
                    mstrm.WriteByte(0);
                    mstrm.WriteByte(0);
                    bytebuf = GetByteData(10, 1, row["system_name"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 2, row["pk"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 3, (Int16)row["id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 4, row["af_mode"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 5, (byte)row["input_level"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 6, (byte)row["output_level"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Fields 7 to 14 are the paging ids for inputs 1 to 8; input n uses field n +
                    // 6. Each must box an Int16.
                    bytebuf = GetByteData(10, 7, (Int16)row["in1_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 8, (Int16)row["in2_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 9, (Int16)row["in3_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 10, (Int16)row["in4_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 11, (Int16)row["in5_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 12, (Int16)row["in6_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 13, (Int16)row["in7_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 14, (Int16)row["in8_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // "schedule_id" is unboxed as a byte, while the paging ids above are Int16.
                    bytebuf = GetByteData(10, 15, (byte)row["schedule_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 16, (bool)row["is_enable_clock_adjust"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 17, row["clock_adjust_start"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 18, row["clock_adjust_stop"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Fields 19 to 27 are signal times 1 to 9; signal n uses field n + 18.
                    bytebuf = GetByteData(10, 19, (Int16)row["sig1_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 20, (Int16)row["sig2_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 21, (Int16)row["sig3_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 22, (Int16)row["sig4_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 23, (Int16)row["sig5_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 24, (Int16)row["sig6_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 25, (Int16)row["sig7_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 26, (Int16)row["sig8_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 27, (Int16)row["sig9_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 28, row["ext_ctrl_id"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData(10, 29, (Int16)row["ext_ctrl_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // If reading "mic_line" throws (the column is absent, DBNull or not a bool),
                    // field 30 is left out and the record ends after field 29. Either way the next
                    // record's header follows directly.
                    try { bytebuf = GetByteData(10, 30, (bool)row["mic_line"]); mstrm.Write(bytebuf, 0, bytebuf.Length); }
                    catch { }
                }
                // Reading the stream back happens after every row, so one buffer holds all AF
                // records in pk order.
                bytebuf = null;
                bytebuf = new byte[mstrm.Length];
                mstrm.Seek(0, SeekOrigin.Begin);
                mstrm.Read(bytebuf, 0, (int)mstrm.Length);
                mstrm.Close();
                return bytebuf;
            }
            return null;
        }
    }
}
