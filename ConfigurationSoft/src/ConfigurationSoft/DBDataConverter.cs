/*
 * Turns this site's rows from several tables held by DB into flat byte arrays of tagged records,
 * with one converter method per table. Each converter picks the rows whose system_name equals
 * SystemName, writes a four-byte header led by a SYS_DB_CMD code for every row, then appends one
 * GetByteData chunk per column, each tagged with that same code and a field number. The chunks go
 * into a MemoryStream in call order, and the stream is copied into an array of exactly its length
 * at the end. A table with no rows for the site yields null instead of an array. All converters
 * build their Select filter through EscapeFilterValue and only read SystemName and DB.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Data;

using IP2DB;

namespace ConfigurationSoft
{
    public partial class DBDataConverter
    {
        #region PI8 records to byte array

        /// <summary>
        /// Doubles every single quote so a value can sit inside the quoted literal of a
        /// DataTable.Select filter expression. For example, a site named O'Hare becomes O''Hare in
        /// the filter. A null value becomes an empty string, so the filter then matches only rows
        /// whose system_name is empty.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            // The null check comes before Replace, so Replace is never called on null. The
            // expression parser reads a doubled quote inside a quoted literal back as one quote,
            // so the filter compares against the original text and not the escaped form.
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Builds the DB_CMD_APP_SET_AFCONT records for this site from the AFExternalCtrl table,
        /// seventeen fields per row: seven single fields, then ten paging ids. The result is the
        /// records of all matching rows laid end to end.
        /// </summary>
        private byte[] GetAFExternalCtrl_pi8()
        {
            // Only this site's rows are taken, sorted by pk, so the records always come out in the
            // same order for the same table contents.
            System.Data.DataRow[] rdr = DB.AFExternalCtrl.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");
            // An empty selection returns null rather than an empty array, so every caller has to
            // tell "no rows" apart from "zero bytes".
            if (rdr.Count() != 0)
            {
                // byte_array holds each field chunk returned by GetByteData in turn, and finally
                // the copy of the whole stream. Every path assigns it before it is read.
                byte[] byte_array = null;
                // The stream grows as data is written, so no size is worked out in advance. Its
                // Length after the loop is the sum over rows of 4 header bytes plus the lengths of
                // that row's seventeen chunks.
                MemoryStream ms = new MemoryStream();

                // Select has already sorted the rows by pk, ascending by default, so this loop
                // carries that order into the output.
                foreach (System.Data.DataRow r in rdr)
                {
                    // Each record starts with a four-byte header: the command byte, then three
                    // zero bytes. The numbered fields follow straight after. Every row gets its
                    // own header, so the stream is just the records one after another.
                    ms.WriteByte((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT);
                    ms.WriteByte(0);
                    ms.WriteByte(0);
                    ms.WriteByte(0); //예비
                    // Every field is tagged with the record's command and its field number.
                    // Adding, removing or renumbering a field changes the bytes the units receive.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)1, r["system_name"].ToString());
                    // Each chunk is written in full from offset 0, so the stream carries exactly
                    // what GetByteData returned, whatever its length.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)2, r["pk"].ToString());
                    // pk goes out as text through ToString, so its string form is what the
                    // receiver gets. If pk holds the number 42, this field carries the text 42 and
                    // not a binary number.
                    ms.Write(byte_array, 0, byte_array.Length);

                    // The direct casts unbox the stored value as exactly that type. If the column
                    // holds another numeric type or DBNull, this throws InvalidCastException and
                    // the whole conversion for the site stops. Fields read through ToString
                    // instead turn DBNull into an empty string.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)3, (short)r["id"]);
                    // The cast also fixes the static type handed to GetByteData. A value stored as
                    // int 5 still throws here, even though 5 fits in a short, because unboxing
                    // needs the exact stored type.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)4, (byte)r["ch"]);
                    // ch is read as a single byte, so the stored channel can only be 0 through
                    // 255.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)5, (bool)r["ext_timer_is_enable"]);
                    // Fields 5 and 7 are the two flags of this record. Field 6 between them is the
                    // timer signal number, sent as a byte.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)6, (byte)r["ext_timer_sig_no"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)7, (bool)r["ext_timer_is_enable_ctrl"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    // The ten paging ids go out as fields 8 to 17, one per column, always all ten,
                    // even when some are unused.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)8, (short)r["ext_timer_pag_id1"]);
                    // The paging id columns are numbered 1 to 10 in their names but 8 to 17 as
                    // fields, so column n becomes field n + 7. For example, ext_timer_pag_id4 is
                    // field 11.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)9, (short)r["ext_timer_pag_id2"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)10, (short)r["ext_timer_pag_id3"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)11, (short)r["ext_timer_pag_id4"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)12, (short)r["ext_timer_pag_id5"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)13, (short)r["ext_timer_pag_id6"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)14, (short)r["ext_timer_pag_id7"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)15, (short)r["ext_timer_pag_id8"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)16, (short)r["ext_timer_pag_id9"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AFCONT,
                        (byte)17, (short)r["ext_timer_pag_id10"]);
                    // This closes the row's record. The next matching row, if there is one, starts
                    // straight after with its own four-byte header.
                    ms.Write(byte_array, 0, byte_array.Length);
                }

                // Copies the whole stream back out from the start. The length is cast to int, so
                // output of 2 GB or more cannot be returned this way.
                byte_array = new byte[ms.Length];
                // Writing left the position at the end of the stream. Without this rewind the Read
                // would start there and copy nothing into the new array.
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(byte_array, 0, (int)ms.Length);
                // The returned array was filled by Read, so it is a separate buffer from the
                // stream's own and stays valid after the stream is closed.
                ms.Close();
                // A non-null result always holds at least the four header bytes of the first
                // record, because a row is only reached when the selection is non-empty.
                return byte_array;
            }
            else
                return null;
        }

        /// <summary>
        /// Same record layout as the other tables, one DB_CMD_APP_SET_TIMEEVENT record per row of
        /// this site, ordered by pk.
        /// </summary>
        private byte[] GetTimeEvent_pi8()
        {
            // The filter and the pk sort are built the same way as for AFExternalCtrl, so
            // TimeEvent records come out in pk order for this site only.
            System.Data.DataRow[] rdr = DB.TimeEvent.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");
            // No rows for the site gives null, not an empty array.
            if (rdr.Count() != 0)
            {
                byte[] byte_array = null;
                MemoryStream ms = new MemoryStream();

                foreach (System.Data.DataRow r in rdr)
                {
                    // The header carries DB_CMD_APP_SET_TIMEEVENT, the same code passed to every
                    // GetByteData call in this loop, so the header and the field tags always
                    // agree.
                    ms.WriteByte((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT);
                    ms.WriteByte(0);
                    ms.WriteByte(0);
                    ms.WriteByte(0); //예비

                    #region TimeEvent fields
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)1, r["system_name"].ToString());
                    // Field 1 repeats the site name in every record, even though every selected
                    // row already matches SystemName.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)2, r["pk"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)3, (short)r["id"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)4, (short)r["event_no"]);
                    // event_no is unboxed as short and schedule_id, the next field, as byte. Each
                    // column has to be stored with exactly that type.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)5, (byte)r["schedule_id"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)6, r["event_time"].ToString());
                    // event_time, day_of_week and day are sent as the text that ToString makes of
                    // the stored value. If event_time were held as a TimeSpan, for instance, the
                    // field would carry a form such as 08:30:00.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)7, r["day_of_week"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)8, r["day"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    // The paging ids are written as fields 11 to 20 before fields 9 and 10. The
                    // bytes follow the order of these calls, not the field numbers, so keep the
                    // call order unless the reader of the record is known to find fields by
                    // number.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)11, (short)r["event_pag_id1"]);
                    // event_pag_id1 becomes field 11, so column n goes to field n + 10, and
                    // event_pag_id10 becomes field 20.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)12, (short)r["event_pag_id2"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)13, (short)r["event_pag_id3"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)14, (short)r["event_pag_id4"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)15, (short)r["event_pag_id5"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)16, (short)r["event_pag_id6"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)17, (short)r["event_pag_id7"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)18, (short)r["event_pag_id8"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)19, (short)r["event_pag_id9"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)20, (short)r["event_pag_id10"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    // Fields 9 and 10 come after field 20 here. Moving them changes the byte
                    // layout even though the numbers stay the same.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)9, (byte)r["event_sig_no"]);
                    // event_sig_no must be stored as byte, so the signal number is limited to 0
                    // through 255.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)10, (bool)r["is_enable_ctrl"]);
                    // is_enable_ctrl is unboxed as bool. A DBNull or a numeric 0 or 1 in this
                    // column makes the cast throw.
                    ms.Write(byte_array, 0, byte_array.Length);

                    // Field 21 is last. It holds the schedule name as text, alongside the numeric
                    // schedule_id sent as field 5.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TIMEEVENT,
                        (byte)21, r["schedule_name"].ToString());
                    // Twenty-one fields per row in all: numbers 1 to 21, each written once.
                    ms.Write(byte_array, 0, byte_array.Length);
                    #endregion
                }

                // For a site with three time events, the array holds three headers and three sets
                // of twenty-one chunks back to back, in pk order.
                byte_array = new byte[ms.Length];
                // The rewind puts the read position back at zero so that the whole stream, not an
                // empty tail, is copied.
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(byte_array, 0, (int)ms.Length);
                // The stream is closed only after the copy is complete. The caller receives the
                // array alone.
                ms.Close();
                return byte_array;

            }
            else
                return null;
        }

        /// <summary>
        /// One DB_CMD_APP_SET_MI record per audio input row of this site, in pk order, or null when
        /// there are none.
        /// </summary>
        private byte[] GetAudioMI_pi8()
        {
            // Only AudioMI rows whose system_name matches the escaped SystemName are taken,
            // ordered by pk.
            System.Data.DataRow[] rdr = DB.AudioMI.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");
            // When nothing matches, the MemoryStream is never created and the method goes straight
            // to the null return.
            if (rdr.Count() != 0)
            {
                byte[] byte_array = null;
                MemoryStream ms = new MemoryStream();

                foreach (System.Data.DataRow r in rdr)
                {
                    // Each AudioMI row opens with the DB_CMD_APP_SET_MI code. The same code tags
                    // all thirteen fields that follow.
                    ms.WriteByte((byte)SYS_DB_CMD.DB_CMD_APP_SET_MI);
                    ms.WriteByte(0);
                    ms.WriteByte(0);
                    ms.WriteByte(0); //예비

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_MI,
                        (byte)1, r["system_name"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_MI,
                        (byte)2, r["pk"].ToString());
                    // As in the other tables, pk is sent as text in field 2, right after the site
                    // name.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_MI,
                        (byte)3, (short)r["id"]);
                    // id must be stored as short, and ch in the next field as byte.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_MI,
                        (byte)4, (byte)r["ch"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    // The two mode columns are sent as text, whatever the column type, so the
                    // value's string form is what goes out.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_MI,
                        (byte)5, r["audio_in_mode"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_MI,
                        (byte)6, r["audio_out_mode"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_MI,
                        (byte)7, (short)r["pag_id"]);
                    // pag_id is the only paging id in this record, a single short, unlike the ten
                    // ids of the timer tables.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_MI,
                        (byte)8, r["line_attr"].ToString());
                    // line_attr and line_start, fields 8 and 9, go out as text, so DBNull in
                    // either becomes an empty string rather than an error.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_MI,
                        (byte)9, r["line_start"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    // The input and output levels must be stored as byte. Any other column type
                    // makes the unboxing cast throw.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_MI,
                        (byte)10, (byte)r["input_level"]);
                    // A stored level of 200 passes through unchanged. A level held as a wider type
                    // fails the cast, even when its value is under 256.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_MI,
                        (byte)11, (byte)r["output_level"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    // access is unboxed as short, while block_gr_no below is a byte. Both casts
                    // need exactly that stored type.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_MI,
                        (byte)12, (short)r["access"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_MI,
                        (byte)13, (byte)r["block_gr_no"]);
                    // block_gr_no, field 13, closes the AudioMI record. Thirteen fields per row in
                    // all.
                    ms.Write(byte_array, 0, byte_array.Length);
                }

                // The array is sized from the stream's total length, so it holds every AudioMI
                // record with no spare bytes.
                byte_array = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(byte_array, 0, (int)ms.Length);
                // Closing the stream does not affect the array that is returned next.
                ms.Close();
                return byte_array;

            }
            else
                return null;
        }

        /// <summary>
        /// One DB_CMD_APP_SET_CO record per outside-line row of this site, in pk order, or null
        /// when there are none.
        /// </summary>
        private byte[] GetCO_pi8()
        {
            // The CO rows for this site are selected and ordered by pk, the same way as in the
            // other converters.
            System.Data.DataRow[] rdr = DB.CO.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");
            if (rdr.Count() != 0)
            {
                byte[] byte_array = null;
                MemoryStream ms = new MemoryStream();

                foreach (System.Data.DataRow r in rdr)
                {
                    // DB_CMD_APP_SET_CO heads each record and tags each of its nineteen fields.
                    ms.WriteByte((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO);
                    ms.WriteByte(0);
                    ms.WriteByte(0);
                    ms.WriteByte(0); //예비

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)1, r["system_name"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)2, r["pk"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)3, (short)r["id"]);
                    // The CO record has no ch field, so field 4 is already audio_in_mode, sent as
                    // text like the mode fields of AudioMI.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)4, r["audio_in_mode"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)5, r["audio_out_mode"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)6, r["co_name"].ToString());
                    // co_name is field 6. Text fields turn DBNull into an empty string, so a line
                    // without a name still sends field 6.
                    ms.Write(byte_array, 0, byte_array.Length);

                    // The two line times must be stored as byte, so each value has to stay between
                    // 0 and 255.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)7, (byte)r["co_line_time"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)8, (byte)r["co_line_mon_time"]);
                    // co_line_mon_time follows co_line_time as field 8, with the same byte storage
                    // rule.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)9, (bool)r["is_enable_co_call"]);
                    // is_enable_co_call is field 9 and must be stored as bool. Fields 12, 13 and
                    // 18 below follow the same rule.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)10, (short)r["co_access"]);
                    // co_access is unboxed as short, the same type as id.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)11, r["xfer_telephone"].ToString());
                    // xfer_telephone goes out as text, so the number keeps its stored characters,
                    // including any leading zeros.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)12, (bool)r["is_enable_did"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)13, (bool)r["is_enable_dil"]);
                    // is_enable_dil, field 13, comes just before the DIL station fields 14 to 17.
                    ms.Write(byte_array, 0, byte_array.Length);

                    // The representative station and the three member stations are sent as text,
                    // one field each, always all four.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)14, r["dil_representative_sta"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)15, r["dil_member_sta1"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)16, r["dil_member_sta2"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)17, r["dil_member_sta3"].ToString());
                    // Member station n is field 14 + n, so dil_member_sta3 is field 17.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)18, (bool)r["is_enable_co_passwd"]);
                    // Field 18 holds only the flag. No other password value is written in this
                    // record.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CO,
                        (byte)19, r["calling_no"].ToString());
                    // calling_no, field 19, closes the CO record. Nineteen fields per row in all.
                    ms.Write(byte_array, 0, byte_array.Length);
                }

                // The copy step is the same as in the other converters: size the array from the
                // stream, rewind, read and close.
                byte_array = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(byte_array, 0, (int)ms.Length);
                ms.Close();
                return byte_array;

            }
            else
                return null;
        }

        /// <summary>
        /// One DB_CMD_APP_SET_CONTACT record per contact row of this site, in pk order, or null
        /// when there are none.
        /// </summary>
        private byte[] GetContact_pi8()
        {
            // The Contact rows for this site are selected and ordered by pk.
            System.Data.DataRow[] rdr = DB.Contact.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");
            if (rdr.Count() != 0)
            {
                byte[] byte_array = null;
                MemoryStream ms = new MemoryStream();

                foreach (System.Data.DataRow r in rdr)
                {
                    // DB_CMD_APP_SET_CONTACT heads each record and tags all of its seventeen
                    // fields.
                    ms.WriteByte((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT);
                    ms.WriteByte(0);
                    ms.WriteByte(0);
                    ms.WriteByte(0); //예비

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)1, r["system_name"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)2, r["pk"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)3, (short)r["id"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)4, (byte)r["ch"]);
                    // ch, field 4, is unboxed as byte, as in AFExternalCtrl and AudioMI.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)5, r["ein_mode"].ToString());
                    // ein_mode goes out as text through ToString, whatever type the column holds.
                    ms.Write(byte_array, 0, byte_array.Length);

                    // operation_number is the only 32-bit field in this record. It has to be
                    // stored as int, or the unboxing cast throws.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)6, (int)r["operation_number"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)7, (byte)r["block_gr_no"]);
                    // block_gr_no is a byte here, as in AudioMI, where it is field 13 rather than
                    // field 7.
                    ms.Write(byte_array, 0, byte_array.Length);

                    // input_signal_no is sent as text here, while the other tables send their
                    // signal numbers as a byte.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)8, r["input_signal_no"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)9, (short)r["pag_id"]);
                    // pag_id must be stored as short, matching the AudioMI field of the same name.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)10, r["bridge_eout"].ToString());
                    // Fields 10 to 14, from bridge_eout to direct_stn, all go out as text. An
                    // empty value still produces a field, not a gap.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)11, r["remote_stn"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)12, r["remote_dial"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)13, r["direct_master"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)14, r["direct_stn"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    // network_surveillance is unboxed as short, but line_surveillance below is
                    // sent as text. The two look alike but use different field types.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)15, (short)r["network_surveillance"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)16, r["line_surveillance"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_CONTACT,
                        (byte)17, (byte)r["output_device"]);
                    // output_device, field 17, closes the Contact record and must be stored as
                    // byte.
                    ms.Write(byte_array, 0, byte_array.Length);
                }

                // The stream holds every Contact record for the site, and it is copied out in one
                // piece.
                byte_array = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(byte_array, 0, (int)ms.Length);
                ms.Close();
                return byte_array;

            }
            else
                return null;
        }

        /// <summary>
        /// One DB_CMD_APP_SET_TRANSFER record per transfer row of this site, in pk order, or null
        /// when there are none.
        /// </summary>
        private byte[] GetTransfer_pi8()
        {
            // The Transfer rows for this site are selected and ordered by pk.
            System.Data.DataRow[] rdr = DB.Transfer.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");
            if (rdr.Count() != 0)
            {
                byte[] byte_array = null;
                MemoryStream ms = new MemoryStream();

                foreach (System.Data.DataRow r in rdr)
                {
                    // DB_CMD_APP_SET_TRANSFER heads each record and tags its eight fields.
                    ms.WriteByte((byte)SYS_DB_CMD.DB_CMD_APP_SET_TRANSFER);
                    ms.WriteByte(0);
                    ms.WriteByte(0);
                    ms.WriteByte(0); //예비

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TRANSFER,
                        (byte)1, r["system_name"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TRANSFER,
                        (byte)2, r["pk"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TRANSFER,
                        (byte)3, (short)r["id"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TRANSFER,
                        (byte)4, (byte)r["line_no"]);
                    // The Transfer record uses line_no, a byte, in field 4, where AFExternalCtrl,
                    // AudioMI and Contact put ch.
                    ms.Write(byte_array, 0, byte_array.Length);

                    // The four transfer targets are sent as text. An empty or DBNull value becomes
                    // a zero-length string rather than a missing field.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TRANSFER,
                        (byte)5, r["xfer_abs"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TRANSFER,
                        (byte)6, r["xfer_time"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TRANSFER,
                        (byte)7, r["xfer_noans"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_TRANSFER,
                        (byte)8, r["xfer_busy"].ToString());
                    // xfer_busy, field 8, is the last one. At eight fields per row, this is the
                    // shortest record among these converters.
                    ms.Write(byte_array, 0, byte_array.Length);

                }

                // For two transfer rows, the array is two headers, each followed by its eight
                // chunks, in pk order.
                byte_array = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(byte_array, 0, (int)ms.Length);
                ms.Close();
                return byte_array;

            }
            else
                return null;
        }

        /// <summary>
        /// One DB_CMD_APP_SET_SCAN_MONITOR_GROUP record per group row of this site, in pk order, or
        /// null when there are none.
        /// </summary>
        private byte[] GetScanMonitorGroup_pi8()
        {
            // The ScanMonitorGroup rows for this site are selected and ordered by pk.
            System.Data.DataRow[] rdr = DB.ScanMonitorGroup.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");
            if (rdr.Count() != 0)
            {
                byte[] byte_array = null;
                MemoryStream ms = new MemoryStream();

                foreach (System.Data.DataRow r in rdr)
                {
                    // DB_CMD_APP_SET_SCAN_MONITOR_GROUP heads each record and tags its twenty-one
                    // fields.
                    ms.WriteByte((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP);
                    ms.WriteByte(0);
                    ms.WriteByte(0);
                    ms.WriteByte(0); //예비

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)1, r["system_name"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)2, r["pk"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)3, (short)r["id"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)4, (byte)r["line_no"]);
                    // line_no and, in the next field, group_no are both unboxed as byte, so each
                    // is limited to 0 through 255.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)5, (byte)r["group_no"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    // The sixteen member stations go out as fields 6 to 21. All sixteen are always
                    // written, so a group with fewer members still carries sixteen string fields.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)6, r["mon_grp_sta1"].ToString());
                    // Member column n becomes field n + 5, so mon_grp_sta1 is field 6 and
                    // mon_grp_sta16 is field 21.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)7, r["mon_grp_sta2"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)8, r["mon_grp_sta3"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)9, r["mon_grp_sta4"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)10, r["mon_grp_sta5"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)11, r["mon_grp_sta6"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)12, r["mon_grp_sta7"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)13, r["mon_grp_sta8"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)14, r["mon_grp_sta9"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)15, r["mon_grp_sta10"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)16, r["mon_grp_sta11"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)17, r["mon_grp_sta12"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)18, r["mon_grp_sta13"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)19, r["mon_grp_sta14"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)20, r["mon_grp_sta15"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_SCAN_MONITOR_GROUP,
                        (byte)21, r["mon_grp_sta16"].ToString());
                    // This is the last member field and the end of the record. Twenty-one fields
                    // per row in all.
                    ms.Write(byte_array, 0, byte_array.Length);
                }

                // The array is sized to hold every group record of the site.
                byte_array = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(byte_array, 0, (int)ms.Length);
                ms.Close();
                return byte_array;

            }
            else
                return null;
        }

        /// <summary>
        /// One DB_CMD_APP_SET_AUDIO_TRIGGER record per trigger row of this site, in pk order, or
        /// null when there are none.
        /// </summary>
        private byte[] GetAudioTrigger_pi8()
        {
            // The AudioTrigger rows for this site are selected and ordered by pk.
            System.Data.DataRow[] rdr = DB.AudioTrigger.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");
            if (rdr.Count() != 0)
            {
                byte[] byte_array = null;
                MemoryStream ms = new MemoryStream();

                foreach (System.Data.DataRow r in rdr)
                {
                    // DB_CMD_APP_SET_AUDIO_TRIGGER heads each record and tags its ten fields.
                    ms.WriteByte((byte)SYS_DB_CMD.DB_CMD_APP_SET_AUDIO_TRIGGER);
                    ms.WriteByte(0);
                    ms.WriteByte(0);
                    ms.WriteByte(0); //예비

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AUDIO_TRIGGER,
                        (byte)1, r["system_name"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AUDIO_TRIGGER,
                        (byte)2, r["pk"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AUDIO_TRIGGER,
                        (byte)3, (short)r["id"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AUDIO_TRIGGER,
                        (byte)4, (byte)r["line_no"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AUDIO_TRIGGER,
                        (byte)5, (bool)r["is_enable_trigger"]);
                    // is_enable_trigger, field 5, must be stored as bool.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AUDIO_TRIGGER,
                        (byte)6, r["trigger_mode"].ToString());
                    // trigger_mode and, next, trigger_eout_id go out as text through ToString.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AUDIO_TRIGGER,
                        (byte)7, r["trigger_eout_id"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    // trigger_detect must be stored as byte, while duration and level must be
                    // stored as short. A column type that differs makes the matching cast throw.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AUDIO_TRIGGER,
                        (byte)8, (byte)r["trigger_detect"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AUDIO_TRIGGER,
                        (byte)9, (short)r["trigger_duration"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_AUDIO_TRIGGER,
                        (byte)10, (short)r["trigger_level"]);
                    // trigger_level, field 10, closes the AudioTrigger record. Ten fields per row
                    // in all.
                    ms.Write(byte_array, 0, byte_array.Length);

                }

                // The result is the trigger records laid end to end, in pk order.
                byte_array = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(byte_array, 0, (int)ms.Length);
                ms.Close();
                return byte_array;

            }
            else
                return null;
        }
        #endregion

        #region IP2 records to byte array

        /// <summary>
        /// Builds one DB_CMD_APP_SET_STA_IP2016 record per station channel row of this site from
        /// the StationIP2015ST table. Unlike the other tables, no pk field is sent.
        /// </summary>
        private byte[] GetStationIP2015ST_ip2()
        {
            // No sort order is given here, so the records follow the table's own row order rather
            // than pk order. Sorting would change the output when the rows are not already in that
            // order.
            System.Data.DataRow[] rdr = DB.StationIP2015ST.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");

            // No rows for the site gives null, not an empty array.
            if (rdr.Count() != 0)
            {
                // As in the other converters, byte_array holds each chunk first and the final copy
                // at the end.
                byte[] byte_array = null;
                MemoryStream ms = new MemoryStream();

                foreach (System.Data.DataRow r in rdr)
                {
                    // The command code is DB_CMD_APP_SET_STA_IP2016 even though the table is
                    // StationIP2015ST. The code, not the table name, tags the header and every
                    // field.
                    ms.WriteByte((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016);
                    ms.WriteByte(0);
                    ms.WriteByte(0);
                    ms.WriteByte(0); //예비

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)1, r["system_name"].ToString());
                    ms.Write(byte_array, 0, byte_array.Length);

                    // With no pk field, id is field 2 here, where the other tables send it as
                    // field 3 and short in both cases.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)2, (short)r["id"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)3, (byte)r["ch_no"]);
                    // ch_no, then the output selector and the door and call modes in fields 4 to
                    // 6, are all unboxed as byte.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)4, (byte)r["ch_out_sel"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)5, (byte)r["ch_out_mod_door"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)6, (byte)r["ch_out_mod_call"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    // The output mode fields are written in the order 11, 8, 12, 10, 9, 7, not by
                    // number. The byte stream follows this call order, so reordering the calls
                    // changes what the units receive.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)11, (byte)r["ch_out_mod_amp"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)8, (byte)r["ch_out_mod_calltalk"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)12, (byte)r["ch_out_mod_error"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)10, (byte)r["ch_out_mod_paging"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)9, (byte)r["ch_out_mod_play"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)7, (byte)r["ch_out_mod_talk"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)13, (bool)r["ch_out_isAMP"]);
                    // Fields 13 to 15 are the three output flags, each stored as bool.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)14, (bool)r["ch_out_isspeaker"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)15, (bool)r["ch_out_issdcard"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)16, (byte)r["ch_in_sel"]);
                    // ch_in_sel, field 16, is a byte and comes just before the per-selector
                    // settings that start at field 17.
                    ms.Write(byte_array, 0, byte_array.Length);

                    // The station number and the playlist, DS and MI numbers are unboxed as int.
                    // The channel selectors are bytes and the flags are bools, and each needs
                    // exactly that stored type.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)17, (int)r["ch_insel1_stano"]);
                    // ch_insel1_stano is unboxed as int. A station number stored as short throws
                    // here, even for a small value such as 12.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)18, (bool)r["ch_insel1_isIP1"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)19, (bool)r["ch_insel2_islevel"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)20, (byte)r["ch_insel2_repeattimes"]);
                    // ch_insel2_repeattimes is a byte, so the stored repeat count stays between 0
                    // and 255.
                    ms.Write(byte_array, 0, byte_array.Length);

                    // Field 36 is written between fields 20 and 21, and no field 28 is written at
                    // all. Any change must keep the field numbers and this sequence in step with
                    // the receiver.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)36, (bool)r["ch_insel2_isplayrandom"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)21, (int)r["ch_insel2_selplaylist"]);
                    // ch_insel2_selplaylist is unboxed as int and written right after field 36.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)22, (bool)r["ch_insel2_isspeaker"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)23, (bool)r["ch_insel2_isN8000"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)24, (byte)r["ch_insel2_pagingno"]);
                    // The paging number and, in the next field, the paging type are both bytes.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)25, (byte)r["ch_insel2_pagingtype"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)26, (bool)r["ch_insel2_issyncmode"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)27, (bool)r["ch_insel2_isactiviation"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    // The field numbers jump from 27 straight to 29 here.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)29, (bool)r["ch_insel3_islevel"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)30, (bool)r["ch_insel3_isDS"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)31, (int)r["ch_insel3_DSno"]);
                    // Fields 31 to 34 carry the DS and MI numbers, each stored as int.
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)32, (int)r["ch_insel3_DScno"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)33, (int)r["ch_insel3_MIno"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)34, (int)r["ch_insel3_MIcno"]);
                    ms.Write(byte_array, 0, byte_array.Length);

                    // Field 35 is the last field of the station record.
                    byte_array = GetByteData((byte)SYS_DB_CMD.DB_CMD_APP_SET_STA_IP2016,
                        (byte)35, (bool)r["ch_insel4_islevel"]);
                    ms.Write(byte_array, 0, byte_array.Length);
                }

                // The stream is copied into an array of exactly its length. Results of 2 GB or
                // more do not fit the int cast.
                byte_array = new byte[ms.Length];
                // The rewind lets Read start at offset zero and fill the whole array with the
                // station records.
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(byte_array, 0, (int)ms.Length);
                ms.Close();
                // For two channel rows, the result is two headers, each followed by its
                // thirty-five chunks: numbers 1 to 36 except 28.
                return byte_array;

            }
            else
                return null;

        }
        #endregion
    }
}
