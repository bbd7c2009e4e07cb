/*
 * Turns the rows of four configuration tables that belong to the current SystemName into flat byte
 * buffers, with one private method per table and the same steps in each. A method filters its
 * table on system_name, sorts the matches by pk, and for every row writes a four-byte header: the
 * table's DBTable category followed by three zero bytes. It then appends one GetByteData chunk per
 * column, each tagged with the category and an item number. All chunks go into one MemoryStream,
 * which is copied to an array and closed; a table with no matching rows yields null instead of an
 * empty array. The methods share only the DB tables, SystemName and GetByteData, so they can be
 * called in any order.
 */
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
            // The filter doubles every single quote so the name stays one string literal in the
            // DataTable expression: a SystemName of A'B becomes system_name = 'A''B'. A null
            // SystemName is matched as the empty string rather than throwing. The second argument
            // sorts the matches ascending by pk, which fixes the order of records in the output.
            DataRow[] selRow = DB.SamplingAdjust.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "'", "pk");
            // No matching rows means no buffer at all, because the method returns null below. A
            // caller must treat null as an absent section and not expect a zero-length array.
            if (selRow.Count() != 0)
            {
                // Holds each chunk in turn and finally the result array; only its last assignment
                // is returned.
                byte[] bytebuf = null;
                // Grows as records are appended. Its Position sits at the end after the loop,
                // which is why the copy below seeks back first.
                MemoryStream mstrm = new MemoryStream();
                // Each row becomes one record, so N rows give N consecutive records with nothing
                // between them but each record's own header.
                foreach (DataRow row in selRow)
                {
                    // First header byte: the table's DBTable value cast to byte, which must fit in
                    // 0 to 255. The same value is passed to every GetByteData call in the record,
                    // so the header and the chunks agree.
                    mstrm.WriteByte((byte)DBTable.SamplingAdjust); // カテゴリ
                    // The rest of the four-byte header. These three bytes are always zero here,
                    // whatever the row's own id column holds; the row id travels as item 3
                    // instead.
                    mstrm.WriteByte(0); // id
                    mstrm.WriteByte(0);
                    mstrm.WriteByte(0);
                    // Items 1 and 2 go through ToString, so a DBNull value becomes an empty string
                    // rather than an exception. The typed items further down have no such
                    // fallback.
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 1, row["system_name"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 2, row["pk"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Unboxing with (Int16) requires the column to hold exactly a short; an Int32
                    // or DBNull in id throws InvalidCastException, and the exception leaves the
                    // method, so no buffer is returned. The cast also sets the type of value
                    // handed to GetByteData, so changing it can change the bytes written for item
                    // 3.
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 3, (Int16)row["id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 4, row["syn_mode"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Items 7 to 22 carry the sixteen destination addresses as text, numbered so
                    // that synN_dest_ip is item N + 6; for example, syn16_dest_ip is item 22.
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 7, row["syn1_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 8, row["syn2_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 9, row["syn3_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 10, row["syn4_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 11, row["syn5_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 12, row["syn6_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 13, row["syn7_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 14, row["syn8_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 15, row["syn9_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 16, row["syn10_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 17, row["syn11_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 18, row["syn12_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 19, row["syn13_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 20, row["syn14_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 21, row["syn15_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 22, row["syn16_dest_ip"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Items 23 to 38 are the matching ports, with synN_dest_port as item N + 22
                    // (syn1 is 23, syn16 is 38). Each column must hold an Int32, since the (int)
                    // unbox accepts no other type.
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 23, (int)row["syn1_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 24, (int)row["syn2_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 25, (int)row["syn3_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 26, (int)row["syn4_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 27, (int)row["syn5_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 28, (int)row["syn6_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 29, (int)row["syn7_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 30, (int)row["syn8_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 31, (int)row["syn9_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 32, (int)row["syn10_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 33, (int)row["syn11_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 34, (int)row["syn12_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 35, (int)row["syn13_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 36, (int)row["syn14_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 37, (int)row["syn15_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 38, (int)row["syn16_dest_port"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Items 5 and 6 are written after item 38, not between 4 and 7, so the byte
                    // order inside a record differs from the item-number order. Moving these two
                    // lines changes the layout of every record.
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 5, row["syn_source"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.SamplingAdjust, 6, row["syn_multi"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                }
                // Sized from the stream length, which a MemoryStream keeps within int range, so
                // the (int) cast on the read below cannot lose bytes.
                bytebuf = new byte[mstrm.Length];
                // Rewinds to the start. Without this, the read would begin at the end of the data,
                // copy nothing and leave the array all zeros.
                mstrm.Seek(0, SeekOrigin.Begin);
                // A MemoryStream read returns the whole requested span in one call once the
                // position is at the start, so the count it returns is not checked.
                mstrm.Read(bytebuf, 0, (int)mstrm.Length);
                // The stream is closed only on this path. The returned array is a separate copy
                // and stays valid afterwards.
                mstrm.Close();
                return bytebuf;
            }
            // Reached only when Select found no rows for this SystemName.
            return null;
        }

        /// <summary>
        /// スピーカー・マイク・呼出設備設定取得
        /// </summary>
        private byte[] GetEquipmentPagSetting_pi8()
        {
            // Applies the same quote-doubled filter and pk ordering as the sampling table, this
            // time to EquipmentPagSetting.
            DataRow[] selRow = DB.EquipmentPagSetting.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "'", "pk");
            if (selRow.Count() != 0)
            {
                byte[] bytebuf = null;
                MemoryStream mstrm = new MemoryStream();
                foreach (DataRow row in selRow)
                {
                    // Record header for this table: its own DBTable category byte and three zero
                    // bytes, four bytes per row before the first item.
                    mstrm.WriteByte((byte)DBTable.EquipmentPagSetting); // カテゴリ
                    mstrm.WriteByte(0); // id
                    mstrm.WriteByte(0);
                    mstrm.WriteByte(0);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 1, row["system_name"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 2, row["pk"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Items 3 and 4 both unbox as Int16, so id and pag_no must each hold a short
                    // and not DBNull.
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 3, (Int16)row["id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 4, (Int16)row["pag_no"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Items 5 to 20 are sixteen bool flags, with lineN as item N + 4 (line1 is 5,
                    // line16 is 20). Each column must hold a real bool, since DBNull fails the
                    // unbox.
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 5, (bool)row["line1"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 6, (bool)row["line2"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 7, (bool)row["line3"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 8, (bool)row["line4"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 9, (bool)row["line5"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 10, (bool)row["line6"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 11, (bool)row["line7"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 12, (bool)row["line8"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 13, (bool)row["line9"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 14, (bool)row["line10"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 15, (bool)row["line11"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 16, (bool)row["line12"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 17, (bool)row["line13"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 18, (bool)row["line14"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 19, (bool)row["line15"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 20, (bool)row["line16"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Items 21 and 22 are the two pa flags, also unboxed as bool.
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 21, (bool)row["pa1"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 22, (bool)row["pa2"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Items 23 to 38 are sixteen contact flags, with contactN as item N + 22
                    // (contact1 is 23, contact16 is 38). Unlike the sampling table, every item
                    // here is written in ascending number order.
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 23, (bool)row["contact1"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 24, (bool)row["contact2"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 25, (bool)row["contact3"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 26, (bool)row["contact4"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 27, (bool)row["contact5"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 28, (bool)row["contact6"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 29, (bool)row["contact7"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 30, (bool)row["contact8"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 31, (bool)row["contact9"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 32, (bool)row["contact10"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 33, (bool)row["contact11"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 34, (bool)row["contact12"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 35, (bool)row["contact13"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 36, (bool)row["contact14"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 37, (bool)row["contact15"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.EquipmentPagSetting, 38, (bool)row["contact16"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                }
                // The copy-out is the same as in the other methods: size the array, rewind, read,
                // close.
                bytebuf = new byte[mstrm.Length];
                mstrm.Seek(0, SeekOrigin.Begin);
                mstrm.Read(bytebuf, 0, (int)mstrm.Length);
                mstrm.Close();
                return bytebuf;
            }
            // Null again signals that the table has no rows for this system.
            return null;
        }

        /// <summary>
        /// 端末情報(全項目)取得
        /// </summary>
        private byte[] GetStation_pi8()
        {
            // Station rows for this system, ordered by pk. With 77 items each, these are the
            // longest records built in this class.
            DataRow[] selRow = DB.Station.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "'", "pk");
            if (selRow.Count() != 0)
            {
                byte[] bytebuf = null;
                MemoryStream mstrm = new MemoryStream();
                foreach (DataRow row in selRow)
                {
                    // The Station category byte plus three zeros open each record, exactly as in
                    // the other tables.
                    mstrm.WriteByte((byte)DBTable.Station); // カテゴリ
                    mstrm.WriteByte(0); // id
                    mstrm.WriteByte(0);
                    mstrm.WriteByte(0);
                    bytebuf = GetByteData((byte)DBTable.Station, 1, row["system_name"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 2, row["pk"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // id is unboxed as a short, line_no as a byte and sta_no as an int. Each unbox
                    // must match the column's stored type exactly; a mismatch or DBNull throws out
                    // of the method, so the whole buffer is lost.
                    bytebuf = GetByteData((byte)DBTable.Station, 3, (Int16)row["id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 4, (byte)row["line_no"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 5, row["sta_type"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 6, (int)row["sta_no"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 7, row["sta_name"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 8, (byte)row["block_gr_no"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Items 9 to 18 are ten bool columns written back to back. door_sta_timer,
                    // receipt_mode, auto_callsig and manual_callsig are unboxed as bool like the
                    // is_enable flags, so their columns must hold bools.
                    bytebuf = GetByteData((byte)DBTable.Station, 9, (bool)row["is_enable_pag"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 10, (bool)row["is_enable_emerg_pag"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 11, (bool)row["is_enable_ctrl"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 12, (bool)row["is_enable_monitor"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 13, (bool)row["door_sta_timer"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 14, (bool)row["is_enable_emerg_call"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 15, (bool)row["is_trigger_setting"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 16, (bool)row["receipt_mode"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 17, (bool)row["auto_callsig"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 18, (bool)row["manual_callsig"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 19, (byte)row["priority_call_level"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Items 20 to 45 are all text via ToString: rec_id, door_remote and calling_no
                    // come first. called_no1 to called_no8 follow as items 23 to 30 (called_noN is
                    // N + 22), then gr_member1 to gr_member15 as items 31 to 45 (gr_memberN is N +
                    // 30). DBNull entries become empty strings.
                    bytebuf = GetByteData((byte)DBTable.Station, 20, row["rec_id"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 21, row["door_remote"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 22, row["calling_no"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 23, row["called_no1"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 24, row["called_no2"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 25, row["called_no3"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 26, row["called_no4"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 27, row["called_no5"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 28, row["called_no6"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 29, row["called_no7"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 30, row["called_no8"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 31, row["gr_member1"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 32, row["gr_member2"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 33, row["gr_member3"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 34, row["gr_member4"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 35, row["gr_member5"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 36, row["gr_member6"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 37, row["gr_member7"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 38, row["gr_member8"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 39, row["gr_member9"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 40, row["gr_member10"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 41, row["gr_member11"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 42, row["gr_member12"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 43, row["gr_member13"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 44, row["gr_member14"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 45, row["gr_member15"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Items 46 to 48 are the three levels, each unboxed as a single byte, so each
                    // column must hold a byte value in 0 to 255.
                    bytebuf = GetByteData((byte)DBTable.Station, 46, (byte)row["mic_level"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 47, (byte)row["sp_level"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 48, (byte)row["sig_level"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 49, (bool)row["priority_sta"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 50, (bool)row["priority_lim"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 51, (byte)row["mon_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 52, row["mon_alert"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // The one-touch keys run 7, 8, 9, 0 and then oh as items 53 to 57, so the key
                    // digit does not map arithmetically to an item number.
                    bytebuf = GetByteData((byte)DBTable.Station, 53, row["onetouch7"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 54, row["onetouch8"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 55, row["onetouch9"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 56, row["onetouch0"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 57, row["onetouch_oh"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 58, (byte)row["bgm_mode"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 59, (byte)row["remote"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 60, (bool)row["is_enable_msg_pag"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 61, row["start_mode"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 62, (byte)row["repeat_param"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // msg_pag_id is the only Int16 among the later items; the items around it are
                    // byte, bool or text.
                    bytebuf = GetByteData((byte)DBTable.Station, 63, (Int16)row["msg_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 64, row["interlock_mode"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 65, row["interlock_contact"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 66, (byte)row["rec_mode"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 67, (bool)row["is_enable_internal_eout"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 68, row["mpag_direction"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 69, row["internal_eout_mode"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 70, row["mpag_priority_order"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 71, (bool)row["is_enable_invalid_mpag"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // The start and stop values go out as whatever text ToString gives for the
                    // stored value; no fixed format is applied here.
                    bytebuf = GetByteData((byte)DBTable.Station, 72, row["invalid_mpag_start_time"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 73, row["invalid_mpag_stop_time"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 74, (bool)row["sp_talking"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 75, (bool)row["sp_paging"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.Station, 76, row["ein_dial"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Item 77 is the last chunk of each station record, and the next row's header
                    // follows directly after it.
                    bytebuf = GetByteData((byte)DBTable.Station, 77, (byte)row["second_call_level"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                }
                // Same copy-out as above; by now the stream holds every station record in pk
                // order.
                bytebuf = new byte[mstrm.Length];
                mstrm.Seek(0, SeekOrigin.Begin);
                mstrm.Read(bytebuf, 0, (int)mstrm.Length);
                mstrm.Close();
                return bytebuf;
            }
            // Null when the system has no stations.
            return null;
        }

        /// <summary>
        /// AFメイン設定取得
        /// </summary>
        private byte[] GetAF_pi8()
        {
            // AF rows for this system in pk order, selected with the same quote-doubled filter.
            DataRow[] selRow = DB.AF.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "'", "pk");
            if (selRow.Count() != 0)
            {
                byte[] bytebuf = null;
                MemoryStream mstrm = new MemoryStream();
                foreach (DataRow row in selRow)
                {
                    // The AF category byte and three zero bytes start each record.
                    mstrm.WriteByte((byte)DBTable.AF); // カテゴリ
                    mstrm.WriteByte(0); // id
                    mstrm.WriteByte(0);
                    mstrm.WriteByte(0);
                    bytebuf = GetByteData((byte)DBTable.AF, 1, row["system_name"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 2, row["pk"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Item 3 is id as Int16 and item 4 is af_mode as text. From item 5 on, the
                    // column types vary between byte, Int16, bool and string, and each cast must
                    // match the stored type.
                    bytebuf = GetByteData((byte)DBTable.AF, 3, (Int16)row["id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 4, row["af_mode"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 5, (byte)row["input_level"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 6, (byte)row["output_level"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Items 7 to 14 are eight Int16 ids, with inN_pag_id as item N + 6 (in1 is 7,
                    // in8 is 14).
                    bytebuf = GetByteData((byte)DBTable.AF, 7, (Int16)row["in1_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 8, (Int16)row["in2_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 9, (Int16)row["in3_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 10, (Int16)row["in4_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 11, (Int16)row["in5_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 12, (Int16)row["in6_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 13, (Int16)row["in7_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 14, (Int16)row["in8_pag_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // schedule_id is unboxed as a byte, unlike the Int16 ids before it.
                    bytebuf = GetByteData((byte)DBTable.AF, 15, (byte)row["schedule_id"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 16, (bool)row["is_enable_clock_adjust"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // The clock adjust start and stop values go out as text via ToString.
                    bytebuf = GetByteData((byte)DBTable.AF, 17, row["clock_adjust_start"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 18, row["clock_adjust_stop"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Items 19 to 27 are nine Int16 values, with sigN_time as item N + 18 (sig1 is
                    // 19, sig9 is 27).
                    bytebuf = GetByteData((byte)DBTable.AF, 19, (Int16)row["sig1_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 20, (Int16)row["sig2_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 21, (Int16)row["sig3_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 22, (Int16)row["sig4_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 23, (Int16)row["sig5_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 24, (Int16)row["sig6_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 25, (Int16)row["sig7_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 26, (Int16)row["sig8_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 27, (Int16)row["sig9_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // ext_ctrl_id is text, while ext_ctrl_time, item 29, is an Int16.
                    bytebuf = GetByteData((byte)DBTable.AF, 28, row["ext_ctrl_id"].ToString()); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    bytebuf = GetByteData((byte)DBTable.AF, 29, (Int16)row["ext_ctrl_time"]); mstrm.Write(bytebuf, 0, bytebuf.Length);
                    // Item 30 is the only optional chunk. If reading, unboxing or writing mic_line
                    // throws for any reason, such as a column the table lacks or a DBNull value,
                    // the empty catch swallows it. That row's record then ends at item 29, and the
                    // loop goes on with the next row.
                    try { bytebuf = GetByteData((byte)DBTable.AF, 30, (bool)row["mic_line"]); mstrm.Write(bytebuf, 0, bytebuf.Length); }
                    catch { }
                }
                // The final buffer may therefore mix records with and without item 30, each still
                // opened by its own header.
                bytebuf = new byte[mstrm.Length];
                mstrm.Seek(0, SeekOrigin.Begin);
                mstrm.Read(bytebuf, 0, (int)mstrm.Length);
                mstrm.Close();
                return bytebuf;
            }
            // Null when no AF row matches this system.
            return null;
        }
    }
}
