/*
 * Converts between the in-memory DB tables and a binary configuration file made of
 * tag-length-value entries, where each entry is a kind byte, an item byte, a two-byte big-endian
 * length and a payload. On the write side, the GetXxx_ip2 methods select one system's rows and
 * write each row as a record: a marker entry (the kind byte plus three zero bytes) followed by one
 * entry per column, each built by a GetByteData overload. MakePI8AndIP2File writes whatever
 * GetPI8AndIP2File assembles to disk. On the read side, ReadPI8File copies a whole file into
 * memory, clears DB and hands the stream to SetPI8File. SetPI8File reads a 32-byte header, finds
 * the system name, then groups consecutive entries of the same kind and passes each group to a
 * per-table setter. Each setter turns its group into rows and starts a new row at every item-0
 * marker after the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;

namespace ConfigurationSoft
{
    public partial class DBDataConverter
    {
        /// <summary>
        /// ステーション情報をip2形式のバイトデータで返す
        /// </summary>
        private byte[] GetStation_ip2()
        {

            // Picks only rows whose system_name equals SystemName, sorted by pk. Single quotes are
            // doubled so the name stays one literal in the DataTable filter expression; for
            // example, A'B becomes 'A''B'. A null SystemName is treated as the empty string and
            // matches only rows whose name is empty.
            DataRow[] dataRow1 = DB.Station.Select("system_name = '" + (SystemName ?? string.Empty).Replace("'", "''") + "'", "pk");


            // When no rows match, the method returns null rather than an empty array, so callers
            // must check for null.
            if (dataRow1.Count() != 0)
            {
                byte[] readByte = null;

                // One stream collects the records of every matching row, back to back, with no
                // count or separator other than each record's marker entry.
                MemoryStream writer = new MemoryStream();

                foreach (DataRow data in dataRow1)
                {
                    //特定バイトデータ
                    writer.WriteByte((byte)DBTable.NewStation);
                    // These three zero bytes complete a marker entry. Read back, they are item 0
                    // with a length of 0 and no payload, and the pi8 setters use such a marker to
                    // start a new row.
                    writer.WriteByte(0);
                    writer.WriteByte(0);
                    writer.WriteByte(0);

                    // Strings for this kind go through the string overload, which encodes
                    // NewStation text as UTF-8. DBNull in the column becomes an empty string
                    // through ToString and is written with a length of 0.
                    readByte = GetByteData((byte)DBTable.NewStation, 1, data["system_name"].ToString());
                    writer.Write(readByte, 0, readByte.Length);

                    // Each cast unboxes, so the column must hold exactly the cast type: short
                    // here, and byte, bool or int below. Any other type, or DBNull, throws
                    // InvalidCastException, and this method does not catch it.
                    readByte = GetByteData((byte)DBTable.NewStation, 2, (short)data["id"]);
                    writer.Write(readByte, 0, readByte.Length);

                    // A byte column is written as a one-byte payload.
                    readByte = GetByteData((byte)DBTable.NewStation, 3, (byte)data["priority"]);
                    writer.Write(readByte, 0, readByte.Length);

                    // A bool is written as a single byte: 1 for true, 0 for false.
                    readByte = GetByteData((byte)DBTable.NewStation, 4, (bool)data["is_IP2015ST"]);
                    writer.Write(readByte, 0, readByte.Length);

                    readByte = GetByteData((byte)DBTable.NewStation, 5, (byte)data["ip200_no"]);
                    writer.Write(readByte, 0, readByte.Length);

                    readByte = GetByteData((byte)DBTable.NewStation, 6, (bool)data["paging_isspeaker"]);
                    writer.Write(readByte, 0, readByte.Length);

                    readByte = GetByteData((byte)DBTable.NewStation, 7, (bool)data["paging_isip200_1"]);
                    writer.Write(readByte, 0, readByte.Length);

                    readByte = GetByteData((byte)DBTable.NewStation, 8, (bool)data["paging_isip200_2"]);
                    writer.Write(readByte, 0, readByte.Length);

                    // An int is written as a four-byte payload in BitConverter's machine byte
                    // order. This differs from the length prefix in front of it, which is always
                    // written high byte first.
                    readByte = GetByteData((byte)DBTable.NewStation, 9, (int)data["mp3_volume"]);
                    writer.Write(readByte, 0, readByte.Length);

                    readByte = GetByteData((byte)DBTable.NewStation, 10, (int)data["mp3_playmode"]);
                    writer.Write(readByte, 0, readByte.Length);

                    readByte = GetByteData((byte)DBTable.NewStation, 11, (int)data["mp3_playtimes"]);
                    writer.Write(readByte, 0, readByte.Length);

                }

                //バイト配列に変換
                readByte = new byte[writer.Length];
                // After writing, the stream position sits at the end. It must be rewound before
                // Read, or no bytes are copied.
                _ = writer.Seek(0, SeekOrigin.Begin);
                // Copies every record written above, in pk order, into the array sized from the
                // stream length.
                _ = writer.Read(readByte, 0, (int)writer.Length);
                writer.Close();

                return readByte;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 再生ファイル情報をip2形式のバイトデータで返す
        /// </summary>
        private byte[] GetPlayFile_ip2()
        {

            // Uses the same escaped system-name filter and pk ordering as GetStation_ip2, so rows
            // of other systems are never included.
            DataRow[] dataRow1 = DB.PlayFile.Select("system_name = '" + (SystemName ?? string.Empty).Replace("'", "''") + "'", "pk");

            // When there are no play file rows, the method returns null.
            if (dataRow1.Count() != 0)
            {
                byte[] readByte = null;

                MemoryStream writer = new MemoryStream();

                foreach (DataRow data in dataRow1)
                {
                    //特定バイトデータ
                    writer.WriteByte((byte)DBTable.PlayFile);
                    // Completes the marker entry for each play file row: kind PlayFile, then item
                    // 0 and a zero length.
                    writer.WriteByte(0);
                    writer.WriteByte(0);
                    writer.WriteByte(0);

                    readByte = GetByteData((byte)DBTable.PlayFile, 1, data["system_name"].ToString());
                    writer.Write(readByte, 0, readByte.Length);

                    // sta_id must be stored as a short and pk as an int, because each is unboxed
                    // with an exact cast.
                    readByte = GetByteData((byte)DBTable.PlayFile, 2, (short)data["sta_id"]);
                    writer.Write(readByte, 0, readByte.Length);

                    readByte = GetByteData((byte)DBTable.PlayFile, 3, (int)data["pk"]);
                    writer.Write(readByte, 0, readByte.Length);

                    // Item 4 is never written for play files, so each record jumps from item 3 to
                    // item 5.
                    readByte = GetByteData((byte)DBTable.PlayFile, 5, data["name"].ToString());
                    writer.Write(readByte, 0, readByte.Length);

                    readByte = GetByteData((byte)DBTable.PlayFile, 6, data["memo"].ToString());
                    writer.Write(readByte, 0, readByte.Length);

                    // sound_path goes through the string overload. A DBNull value gives "" through
                    // ToString, and "" gives a four-byte entry with length 00 00.
                    readByte = GetByteData((byte)DBTable.PlayFile, 7, data["sound_path"].ToString());
                    writer.Write(readByte, 0, readByte.Length);
                }

                //バイト配列に変換
                readByte = new byte[writer.Length];
                // Rewinds before copying out; without the Seek, Read would start at the end and
                // copy nothing.
                _ = writer.Seek(0, SeekOrigin.Begin);
                _ = writer.Read(readByte, 0, (int)writer.Length);
                writer.Close();

                return readByte;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 再生リスト情報をip2形式のバイトデータで返す
        /// </summary>
        private byte[] GetPlayFileList_ip2()
        {
            // Filters by the escaped system name and orders by pk, like the other ip2 builders.
            DataRow[] dataRow1 = DB.PlayFileList.Select("system_name = '" + (SystemName ?? string.Empty).Replace("'", "''") + "'", "pk");

            // When there are no play list rows, the method returns null.
            if (dataRow1.Count() != 0)
            {
                byte[] readByte = null;

                MemoryStream writer = new MemoryStream();

                foreach (DataRow data in dataRow1)
                {
                    //特定バイトデータ
                    writer.WriteByte((byte)DBTable.PlayFileList);
                    // Completes the marker entry (item 0, length 0) that separates one play list
                    // row from the next.
                    writer.WriteByte(0);
                    writer.WriteByte(0);
                    writer.WriteByte(0);

                    readByte = GetByteData((byte)DBTable.PlayFileList, 1, data["system_name"].ToString());
                    writer.Write(readByte, 0, readByte.Length);

                    readByte = GetByteData((byte)DBTable.PlayFileList, 2, (short)data["sta_id"]);
                    writer.Write(readByte, 0, readByte.Length);

                    readByte = GetByteData((byte)DBTable.PlayFileList, 3, (int)data["pk"]);
                    writer.Write(readByte, 0, readByte.Length);

                    // no is unboxed as an int and written as four bytes, while sta_id above is
                    // written as two.
                    readByte = GetByteData((byte)DBTable.PlayFileList, 4, (int)data["no"]);
                    writer.Write(readByte, 0, readByte.Length);

                    // name and memo are encoded as UTF-8 because PlayFileList is one of the UTF-8
                    // kinds in the string overload.
                    readByte = GetByteData((byte)DBTable.PlayFileList, 5, data["name"].ToString());
                    writer.Write(readByte, 0, readByte.Length);

                    readByte = GetByteData((byte)DBTable.PlayFileList, 6, data["memo"].ToString());
                    writer.Write(readByte, 0, readByte.Length);
                }

                //バイト配列に変換
                readByte = new byte[writer.Length];
                // Rewinds before copying the records out.
                _ = writer.Seek(0, SeekOrigin.Begin);
                _ = writer.Read(readByte, 0, (int)writer.Length);
                writer.Close();

                return readByte;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 再生リストとファイルの関連情報をip2形式のバイトデータで返す
        /// </summary>
        private byte[] GetPlayFileRelation_ip2()
        {
            // Selects the relation rows of this system only, ordered by pk.
            DataRow[] dataRow1 = DB.PlayFileRelation.Select("system_name = '" + (SystemName ?? string.Empty).Replace("'", "''") + "'", "pk");


            if (dataRow1.Count() != 0)
            {
                byte[] readByte = null;

                MemoryStream writer = new MemoryStream();

                foreach (DataRow data in dataRow1)
                {
                    //特定バイトデータ
                    writer.WriteByte((byte)DBTable.PlayFileRelation);
                    // Completes the marker entry for each relation row.
                    writer.WriteByte(0);
                    writer.WriteByte(0);
                    writer.WriteByte(0);

                    readByte = GetByteData((byte)DBTable.PlayFileRelation, 1, data["system_name"].ToString());
                    writer.Write(readByte, 0, readByte.Length);

                    readByte = GetByteData((byte)DBTable.PlayFileRelation, 2, (short)data["sta_id"]);
                    writer.Write(readByte, 0, readByte.Length);

                    readByte = GetByteData((byte)DBTable.PlayFileRelation, 3, (int)data["pk"]);
                    writer.Write(readByte, 0, readByte.Length);

                    // file_pk is written as item 5 before list_pk as item 4, so the item numbers
                    // in this record are not in ascending order.
                    readByte = GetByteData((byte)DBTable.PlayFileRelation, 5, (int)data["file_pk"]);
                    writer.Write(readByte, 0, readByte.Length);

                    readByte = GetByteData((byte)DBTable.PlayFileRelation, 4, (int)data["list_pk"]);
                    writer.Write(readByte, 0, readByte.Length);

                    // sort_order is written as a four-byte int entry.
                    readByte = GetByteData((byte)DBTable.PlayFileRelation, 6, (int)data["sort_order"]);
                    writer.Write(readByte, 0, readByte.Length);
                }

                //バイト配列に変換
                readByte = new byte[writer.Length];
                // Rewinds before copying the records out.
                _ = writer.Seek(0, SeekOrigin.Begin);
                _ = writer.Read(readByte, 0, (int)writer.Length);
                writer.Close();

                return readByte;
            }
            else
            {
                // Null signals that this system has no relation rows.
                return null;
            }
        }

        /// <summary>
        /// バイトデータをfileのByte形式で返す
        /// </summary>
        /// <param name="kind">データ種別</param>
        /// <param name="item">項目番号</param>
        /// <param name="value">変更内容</param>
        private byte[] GetByteData(byte kind, byte item, string value)
        {
            byte[] tempValue = null;
            byte[] tempLength = new byte[2];

            // Every entry begins with the kind and the item, one byte each, followed by a two-byte
            // length and then the payload.
            MemoryStream writer = new MemoryStream();
            writer.WriteByte(kind);
            writer.WriteByte(item);

            // A null value gives only the four header bytes: kind, item and a length of 00 00,
            // with no payload.
            if (value != null)
            {
                // The kind chooses the encoding: the five kinds listed get UTF-8 and every other
                // kind gets Shift_JIS. For non-ASCII text the two encodings give different byte
                // counts, so a reader must decode each kind with the encoding used here.
                switch (kind)
                {
                    case (byte)DBTable.StationIP2015ST:
                    case (byte)DBTable.NewStation:
                    case (byte)DBTable.PlayFile:
                    case (byte)DBTable.PlayFileList:
                    case (byte)DBTable.PlayFileRelation:
                        tempValue = Encoding.UTF8.GetBytes(value);
                        break;

                    default:
                        tempValue = Encoding.GetEncoding("Shift_JIS").GetBytes(value);
                        break;
                }

                // The length is the encoded byte count, not the character count, and is written
                // high byte first. For example, 300 bytes gives 300 / 0x100 = 1 and 300 % 0x100 =
                // 44, which is written as 0x01 0x2C.
                tempLength[0] = (byte)(tempValue.Count() / 0x100);
                tempLength[1] = (byte)(tempValue.Count() % 0x100);

                writer.WriteByte(tempLength[0]);
                writer.WriteByte(tempLength[1]);

                writer.Write(tempValue, 0, tempValue.Length);
            }
            else
            {
                writer.WriteByte(0);
                writer.WriteByte(0);
            }

            // The stream now holds 4 header bytes plus the payload; it is rewound and copied into
            // the returned array.
            tempValue = new byte[writer.Length];
            _ = writer.Seek(0, SeekOrigin.Begin);
            _ = writer.Read(tempValue, 0, (int)writer.Length);
            writer.Close();
            return tempValue;

        }

        /// <summary>
        /// バイトデータをfileのByte形式で返す
        /// </summary>
        /// <param name="kind">データ種別</param>
        /// <param name="item">項目番号</param>
        /// <param name="value">変更内容</param>
        private byte[] GetByteData(byte kind, byte item, int value)
        {
            byte[] tempValue = null;
            byte[] tempLength = new byte[2];

            MemoryStream writer = new MemoryStream();
            writer.WriteByte(kind);
            writer.WriteByte(item);

            // The length is fixed at 4 because BitConverter.GetBytes(int) always returns four
            // bytes.
            tempLength[0] = 0;
            tempLength[1] = 4;

            writer.WriteByte(tempLength[0]);
            writer.WriteByte(tempLength[1]);

            // The bytes come out in the machine's byte order. On a little-endian machine, 258 is
            // written as 02 01 00 00.
            tempValue = BitConverter.GetBytes(value);
            writer.Write(tempValue, 0, tempValue.Length);

            // The result is always 8 bytes: the 4-byte header plus the 4-byte value.
            tempValue = new byte[writer.Length];
            _ = writer.Seek(0, SeekOrigin.Begin);
            _ = writer.Read(tempValue, 0, (int)writer.Length);
            writer.Close();
            return tempValue;

        }

        /// <summary>
        /// バイトデータをfileのByte形式で返す
        /// </summary>
        /// <param name="kind">データ種別</param>
        /// <param name="item">項目番号</param>
        /// <param name="value">変更内容</param>
        private byte[] GetByteData(byte kind, byte item, byte value)
        {
            byte[] tempValue = null;
            byte[] tempLength = new byte[2];

            MemoryStream writer = new MemoryStream();
            writer.WriteByte(kind);
            writer.WriteByte(item);

            // The length is fixed at 1 to match the single payload byte written below.
            tempLength[0] = 0;
            tempLength[1] = 1;

            writer.WriteByte(tempLength[0]);
            writer.WriteByte(tempLength[1]);

            // The byte is widened to short and only the first of its two bytes is written. On a
            // little-endian machine that first byte is the value itself: for example, 7 gives 07
            // 00 and only 07 is kept.
            tempValue = BitConverter.GetBytes((short)value);

            writer.Write(tempValue, 0, 1);

            tempValue = new byte[writer.Length];
            _ = writer.Seek(0, SeekOrigin.Begin);
            _ = writer.Read(tempValue, 0, (int)writer.Length);
            writer.Close();
            return tempValue;
        }

        /// <summary>
        /// バイトデータをfileのByte形式で返す
        /// </summary>
        /// <param name="kind">データ種別</param>
        /// <param name="item">項目番号</param>
        /// <param name="value">変更内容</param>
        private byte[] GetByteData(byte kind, byte item, short value)
        {
            byte[] tempValue = null;
            byte[] tempLength = new byte[2];

            MemoryStream writer = new MemoryStream();
            writer.WriteByte(kind);
            writer.WriteByte(item);

            // The length of 2 matches the two bytes that BitConverter.GetBytes(short) returns.
            tempLength[0] = 0;
            tempLength[1] = 2;

            writer.WriteByte(tempLength[0]);
            writer.WriteByte(tempLength[1]);

            // The value is written in machine byte order. On a little-endian machine, 300 becomes
            // 2C 01, the reverse of how a length of 300 is written in the prefix.
            tempValue = BitConverter.GetBytes(value);

            writer.Write(tempValue, 0, tempValue.Length);

            tempValue = new byte[writer.Length];
            _ = writer.Seek(0, SeekOrigin.Begin);
            _ = writer.Read(tempValue, 0, (int)writer.Length);
            writer.Close();
            return tempValue;
        }

        /// <summary>
        /// バイトデータをfileのByte形式で返す
        /// </summary>
        /// <param name="kind">データ種別</param>
        /// <param name="item">項目番号</param>
        /// <param name="value">変更内容</param>
        private byte[] GetByteData(byte kind, byte item, bool value)
        {
            byte[] tempValue = null;
            byte[] tempLength = new byte[2];

            MemoryStream writer = new MemoryStream();
            writer.WriteByte(kind);
            writer.WriteByte(item);

            tempLength[0] = 0;
            tempLength[1] = 1;

            writer.WriteByte(tempLength[0]);
            writer.WriteByte(tempLength[1]);

            // BitConverter.GetBytes(bool) returns a single byte, 1 or 0, which matches the length
            // of 1 written above.
            tempValue = BitConverter.GetBytes(value);

            writer.Write(tempValue, 0, tempValue.Length);

            tempValue = new byte[writer.Length];
            _ = writer.Seek(0, SeekOrigin.Begin);
            _ = writer.Read(tempValue, 0, (int)writer.Length);
            writer.Close();
            return tempValue;
        }
        /// <summary>
        /// ip2/PiCo/IP2015ST用のファイルを作成
        /// </summary>
        /// <param name="fileName">piファイル名</param>
        public bool MakePI8AndIP2File(string fileName)
        {
            // Any exception, whether from building the data or from the file system, is reported
            // only as false.
            try
            {

                // Only an .ip2 extension, matched without regard to case, sets isIp2. Every
                // other extension is written as the other format.
                bool isIp2 = (string.Compare(Path.GetExtension(fileName), ".ip2", true) == 0);

                // The whole file content is built in memory first, and the file is opened only
                // after that step succeeds.
                byte[] readByte = GetPI8AndIP2File(isIp2);
                // An empty result returns false without creating or truncating the file. A null
                // result throws on Length, is caught below, and also ends in false before the file
                // is opened.
                if (readByte.Length > 0)
                {
                    // FileMode.Create replaces any existing file of the same name.
                    FileStream writer = new FileStream(fileName, FileMode.Create, FileAccess.Write);

                    writer.Write(readByte, 0, readByte.Length);
                    writer.Close();

                    return true;
                }

                return false;
            }
            catch
            {
                return false;
            }


        }

        /// <summary>
        /// Returns the system name that SetPI8File reads from the file and also stores it in
        /// SystemName. A null fileName, or an exception while opening or reading the file, returns
        /// an empty string and leaves SystemName as it was.
        /// </summary>
        public string ReadPI8File(string fileName)
        {

            string rtnData = string.Empty;

            try
            {
                if (fileName == null)
                {
                    return rtnData;
                }

                FileStream reader = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                if (reader == null)
                {
                    return rtnData;
                }

                // DB.Clear() runs before any byte of the file is read, so it has already taken
                // effect even if nothing is loaded afterwards.
                DB.Clear();

                // The file is copied into memory in 4096-byte chunks until Read returns 0, which
                // marks the end of the file.
                byte[] buffer = new byte[0x1000];
                int readSize = 0;

                MemoryStream readData = new MemoryStream();

                while (true)
                {
                    readSize = reader.Read(buffer, 0, buffer.Length);

                    if (readSize == 0)
                    {
                        break;
                    }

                    readData.Write(buffer, 0, readSize);
                }

                reader.Close();

                // Rewinds so that SetPI8File starts at the header at offset 0.
                readData.Position = 0;


                // SystemName takes SetPI8File's result even when that result is empty, for example
                // for a header whose major version is 0.
                SystemName = SetPI8File(readData);

                readData.Close();

                return SystemName;


            }
            catch
            {
                return rtnData;
            }



        }

        /// <summary>
        /// The stream must be positioned at the header; ReadPI8File rewinds it to 0 before calling.
        /// The method returns the system name found in the file, or an empty string when the name
        /// is not found or parsing fails.
        /// </summary>
        public string SetPI8File(MemoryStream readData)
        {

            string rtnData = string.Empty;

            try
            {
                // Reading the header moves the stream 32 bytes forward.
                PI8Header readPI8Header = ReadHeader_pi8(readData);

                // A major version of 0 loads nothing and returns an empty string. An empty stream
                // does not take this branch, since ReadByte's -1 casts to 255, but no entries
                // follow, so the name is never found and the result is still empty.
                if (readPI8Header.MajorVersion != 0)
                {
                    bool shouldLoad = false;
                    // Marks the first entry after the header, where the second pass starts again.
                    long position = readData.Position;

                    byte[] tempLength = new byte[2];

                    // First pass: walks the entries, skipping their payloads, until the
                    // system-name entry is found. If that entry never appears, shouldLoad stays
                    // false and the method returns an empty string.
                    while (readData.Position < readData.Length)
                    {
                        byte kind = (byte)readData.ReadByte();
                        byte item = (byte)readData.ReadByte();
                        tempLength[0] = (byte)readData.ReadByte();
                        tempLength[1] = (byte)readData.ReadByte();

                        // The length is read high byte first: 0x01 0x2C gives 1 * 256 + 44 = 300.
                        short dataLength = (short)(tempLength[0] * 256 + tempLength[1]);

                        // Kind 1, item 1 holds the system name in Shift_JIS. It becomes the return
                        // value and decides whether the file is loaded at all.
                        if (kind == (byte)DBTable.SystemInfo && item == 1)
                        {

                            byte[] tempValue = new byte[dataLength];
                            _ = readData.Read(tempValue, 0, dataLength);
                            rtnData = Encoding.GetEncoding("Shift_JIS").GetString(tempValue);
                            shouldLoad = true;


                            DataRow[] sys = DB.SystemInfo.Select();

                            // With an empty SystemInfo table the name check is skipped and
                            // shouldLoad stays true, so the whole file is loaded.
                            if (sys.Count() == 0)
                            {
                                break;
                            }


                            // If the name matches a row already in SystemInfo, shouldLoad goes back
                            // to false and nothing is loaded. The name is still returned.
                            foreach (DataRow data in sys)
                            {
                                if (data["system_name"].ToString() == rtnData)
                                {
                                    shouldLoad = false;
                                    break;
                                }
                            }

                            break;
                        }
                        else
                        {
                            // Skips the payload of any other entry. Marker entries have length 0
                            // and leave the position where it is.
                            readData.Position += dataLength;
                        }

                    }

                    if (shouldLoad)
                    {

                        // Second pass: restarts from the first entry after the header.
                        readData.Position = position;

                        // Peeks at the first entry's kind and steps back one byte, so setKind
                        // already equals that kind and the first entry does not flush an empty
                        // group.
                        byte setKind = (byte)readData.ReadByte();
                        readData.Position -= 1;
                        List<byte> itemNumbers = new List<byte>();
                        List<byte[]> payloads = new List<byte[]>();

                        // Collects consecutive entries of the same kind. When the kind changes,
                        // the collected group goes to that kind's setter and a new group begins. A
                        // kind that appears in two separate runs reaches its setter twice, and
                        // each call adds rows.
                        while (readData.Position < readData.Length)
                        {
                            byte kind = (byte)readData.ReadByte();
                            if (kind != setKind)
                            {
                                // Groups whose kind is not listed are dropped without any rows
                                // being added.
                                switch (setKind)
                                {
                                    case (byte)DBTable.SystemInfo:
                                        SetSystemInfo_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.Paging:
                                        SetPaging_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.BlockingGroup:
                                        SetBlockingGroup_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.BlockingPaging:
                                        SetBlockingPaging_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.AF:
                                        SetAF_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.AFExternalCtrl:
                                        SetAFExternalCtrl_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.AudioMI:
                                        SetAudioMI_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.AudioTrigger:
                                        SetAudioTrigger_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.CO:
                                        SetCO_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.Contact:
                                        SetContact_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.Equipment:
                                        SetEquipment_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.EquipmentPagSetting:
                                        SetEquipmentPagSetting_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.Func:
                                        SetFunc_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.SamplingAdjust:
                                        SetSamplingAdjust_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.ScanMonitorGroup:
                                        SetScanMonitorGroup_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.Station:
                                        SetStation_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.TimeEvent:
                                        SetTimeEvent_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.Transfer:
                                        SetTransfer_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.StationIP2015ST:
                                        SetStationIP2015ST_ip2(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.NewStation:
                                        SetStation_ip2(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.PlayFile:
                                        SetPlayFile_ip2(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.PlayFileList:
                                        SetPlayFileList_ip2(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    case (byte)DBTable.PlayFileRelation:
                                        SetPlayFileRelation_ip2(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                        break;
                                    default:
                                        break;

                                }
                                setKind = kind;
                                // The lists are cleared only after the setter returns, because the
                                // setter reads these same lists.
                                itemNumbers.Clear();
                                payloads.Clear();
                            }

                            byte item = (byte)readData.ReadByte();
                            tempLength[0] = (byte)readData.ReadByte();
                            tempLength[1] = (byte)readData.ReadByte();

                            // Decodes the length high byte first, as in the first pass.
                            short dataLength = (short)(tempLength[0] * 256 + tempLength[1]);

                            byte[] tempValue = new byte[dataLength];
                            _ = readData.Read(tempValue, 0, dataLength);
                            // Item numbers and payloads stay index-aligned, and the setters rely
                            // on obj[i] belonging to data[i].
                            itemNumbers.Add(item);
                            payloads.Add(tempValue);
                        }

                        // When the stream ends, the last group has not been flushed yet, so it is
                        // dispatched here. An exception in any setter reaches the catch below and
                        // returns an empty string, but rows added before the exception remain in
                        // DB.
                        if (itemNumbers.Count > 0)
                        {
                            switch (setKind)
                            {
                                case (byte)DBTable.SystemInfo:
                                    SetSystemInfo_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.Paging:
                                    SetPaging_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.BlockingGroup:
                                    SetBlockingGroup_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.BlockingPaging:
                                    SetBlockingPaging_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.AF:
                                    SetAF_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.AFExternalCtrl:
                                    SetAFExternalCtrl_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.AudioMI:
                                    SetAudioMI_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.AudioTrigger:
                                    SetAudioTrigger_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.CO:
                                    SetCO_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.Contact:
                                    SetContact_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.Equipment:
                                    SetEquipment_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.EquipmentPagSetting:
                                    SetEquipmentPagSetting_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.Func:
                                    SetFunc_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.SamplingAdjust:
                                    SetSamplingAdjust_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.ScanMonitorGroup:
                                    SetScanMonitorGroup_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.Station:
                                    SetStation_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.TimeEvent:
                                    SetTimeEvent_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.Transfer:
                                    SetTransfer_pi8(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.StationIP2015ST:
                                    SetStationIP2015ST_ip2(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.NewStation:
                                    SetStation_ip2(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.PlayFile:
                                    SetPlayFile_ip2(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.PlayFileList:
                                    SetPlayFileList_ip2(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                                case (byte)DBTable.PlayFileRelation:
                                    SetPlayFileRelation_ip2(readPI8Header.MajorVersion, readPI8Header.MinorVersion, itemNumbers, payloads);
                                    break;
                            }
                        }
                    }
                }


                // rtnData is still empty unless the system-name entry was found in the first pass.
                return rtnData;

            }
            catch
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Reads the fixed header in order: major version, minor version, 6 reserved bytes, 19 date
        /// bytes and 5 reserved bytes. Reserve1 and Reserve2 must already be arrays of at least 6
        /// and 5 bytes, because Read writes into them.
        /// </summary>
        private PI8Header ReadHeader_pi8(MemoryStream readData)
        {

            PI8Header readPI8Header = new PI8Header();

            byte[] temp = new byte[19];

            readPI8Header.MajorVersion = (byte)readData.ReadByte();
            readPI8Header.MinorVersion = (byte)readData.ReadByte();

            _ = readData.Read(readPI8Header.Reserve1, 0, 6);
            _ = readData.Read(temp, 0, 19);
            _ = readData.Read(readPI8Header.Reserve2, 0, 5);

            // The 19 date bytes are decoded as UTF-8 and kept as text; they are never parsed.
            readPI8Header.Date = Encoding.UTF8.GetString(temp);

            return readPI8Header;
        }

        /// <summary>
        /// Builds SystemInfo rows from one group of entries. Each item-0 marker after index 0
        /// closes the current row and opens a new one, and the last row is added after the loop, so
        /// items [0,1,2,0,1,2] give two rows. majorVersion and minorVersion are not used.
        /// </summary>
        private void SetSystemInfo_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            DataRow dr = DB.SystemInfo.NewRow();

            for (int i = 0; i < obj.Count; i++)
            {

                // The i > 0 test stops the first marker from adding an empty row; at index 0 the
                // marker falls into the switch, which has no case 0.
                if (obj[i] == 0 && i > 0)
                {
                    DB.SystemInfo.Rows.Add(dr);
                    dr = DB.SystemInfo.NewRow();
                    continue;
                }

                // Item numbers without a case are ignored and leave the row unchanged.
                switch (obj[i])
                {
                    case 1:
                        // Decoded as Shift_JIS, the same encoding SetPI8File uses when it reads
                        // the name.
                        dr["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);

                        break;

                    case 2:
                        // Takes the first payload byte; an empty payload throws.
                        dr["sta_no_digits"] = data[i].ElementAt(0);
                        break;

                    case 3:
                        dr["pag_no_digits"] = data[i].ElementAt(0);
                        break;

                    case 4:
                        dr["ctrl_no_digits"] = data[i].ElementAt(0);

                        break;
                    case 5:
                        // ToInt16 reads the first two payload bytes in machine order and throws if
                        // fewer than two exist.
                        dr["co_passwd"] = BitConverter.ToInt16(data[i], 0);


                        break;
                    case 6:
                        dr["response_mode"] = data[i].ElementAt(0);


                        break;
                    case 7:
                        dr["master_clock_id"] = BitConverter.ToInt16(data[i], 0);


                        break;
                    case 8:
                        dr["time_signal_id"] = BitConverter.ToInt16(data[i], 0);


                        break;
                    case 9:
                        // True for any nonzero first byte.
                        dr["DST_enable"] = BitConverter.ToBoolean(data[i], 0);

                        break;
                    case 10:
                        // The time texts are decoded as UTF-8 and stored as they are.
                        dr["dst_start_time"] = Encoding.UTF8.GetString(data[i]);


                        break;
                    case 11:
                        dr["dst_end_time"] = Encoding.UTF8.GetString(data[i]);
                        break;

                    case 12:
                        dr["passwd"] = Encoding.UTF8.GetString(data[i]);


                        break;
                    case 13:
                        dr["sta_passwd"] = BitConverter.ToInt16(data[i], 0);


                        break;
                    case 14:
                        dr["language"] = Encoding.UTF8.GetString(data[i]);



                        break;
                    case 15:
                        dr["clock_sync_time"] = Encoding.UTF8.GetString(data[i]);

                        break;
                    case 16:
                        dr["multicast_addr"] = Encoding.UTF8.GetString(data[i]);


                        break;


                    case 17:
                        dr["siren_no"] = data[i].ElementAt(0);
                        break;

                }

            }

            // Adds the last row. Calls from SetPI8File always pass at least one entry, so each
            // call adds at least one row.
            DB.SystemInfo.Rows.Add(dr);
        }

        /// <summary>
        /// Splits paging rows at item-0 markers in the same way as SetSystemInfo_pi8.
        /// </summary>
        private void SetPaging_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            DataRow dr = DB.Paging.NewRow();

            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0 && i > 0)
                {
                    DB.Paging.Rows.Add(dr);
                    dr = DB.Paging.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case 1:
                        dr["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);

                        break;

                    case 2:
                        // pk is taken as UTF-8 text, not as a number.
                        dr["pk"] = Encoding.UTF8.GetString(data[i]);
                        break;

                    case 3:
                        // pag_no is two bytes in machine order.
                        dr["pag_no"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 4:
                        // The paging name is decoded as Shift_JIS, like system_name.
                        dr["pag_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;


                }
            }

            // Adds the last paging row of the group.
            DB.Paging.Rows.Add(dr);
        }

        /// <summary>
        /// Splits rows at item-0 markers as the other setters do. Items 4 to 34 fill 31 flag
        /// columns.
        /// </summary>
        private void SetBlockingGroup_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            DataRow dr = DB.BlockingGroup.NewRow();

            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0 && i > 0)
                {
                    DB.BlockingGroup.Rows.Add(dr);
                    dr = DB.BlockingGroup.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case 1:
                        dr["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);

                        break;

                    case 2:
                        dr["pk"] = Encoding.UTF8.GetString(data[i]);
                        break;

                    case 3:
                        // no is taken from a single payload byte.
                        dr["no"] = data[i].ElementAt(0);
                        break;
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:

                        // Item n maps to column grp(n-3): item 4 gives grp1 and item 34 gives
                        // grp31. Each flag is true when its first payload byte is nonzero.
                        string name = "grp" + (obj[i] - 3);
                        dr[name] = BitConverter.ToBoolean(data[i], 0);
                        break;
                }

            }

            // Adds the last blocking group row.
            DB.BlockingGroup.Rows.Add(dr);
        }

        /// <summary>
        /// Uses the same layout as SetBlockingGroup_pi8, except that the key column is a two-byte
        /// pag_no.
        /// </summary>
        private void SetBlockingPaging_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            DataRow dr = DB.BlockingPaging.NewRow();

            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0 && i > 0)
                {
                    DB.BlockingPaging.Rows.Add(dr);
                    dr = DB.BlockingPaging.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case 1:
                        dr["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);

                        break;

                    case 2:
                        dr["pk"] = Encoding.UTF8.GetString(data[i]);
                        break;

                    case 3:
                        // pag_no is read as a two-byte value in machine order.
                        dr["pag_no"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:

                        // Uses the same mapping, from item 4 to grp1 up to item 34 to grp31.
                        string name = "grp" + (obj[i] - 3);
                        dr[name] = BitConverter.ToBoolean(data[i], 0);
                        break;
                }

            }

            // Adds the last blocking paging row.
            DB.BlockingPaging.Rows.Add(dr);
        }




    }
}
