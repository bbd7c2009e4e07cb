/*
 * Round-trips the library's data through its own writers and readers. Each test builds a DBConfig,
 * fills its DataSet with Filled or Set, and has that DBConfig produce a settings file, a text or a
 * byte block. A second DBConfig, or the same one, reads it back, and the test compares the tables
 * with Dump or with per-column strings. Filled derives every value from table, column ordinal and
 * row, so a value that is lost or lands in another column shows up as a difference. Files go to
 * the temp folder under unique names and are deleted in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ConfigurationSoft;
using IP2DB;
using Xunit;

// The library's jobs: settings files (.ip2/.pi8), the per-equipment config and play-list texts,
// the sound file upload data and the display lists, each on data the test puts into the DataSet.
public class ConfigFileTests
{
    /// <summary>
    /// Written into every system_name column by Value. ReadDataToDB is expected to return it for
    /// files made from Filled data.
    /// </summary>
    const string Sys = "試験システム";
    /// <summary>
    /// Filled links row r of most tables to station StaId + r. All rows of the PlayFile tables and
    /// of StationIP2015ST belong to StaId itself.
    /// </summary>
    const short StaId = 1000;

    // Columns that no record carries: neither side has an item for them and nothing else uses them.
    static readonly string[] NotInFile = { "PlayFile.no", "PlayFile.short_name", "StationIP2015ST.ch_insel2_mode" };
    // What only an .ip2 carries: the IP-2015ST tables and the Station columns of the kind-202 record.
    static readonly string[] Ip2Only = { "StationIP2015ST", "PlayFile", "PlayFileList", "PlayFileRelation",
        "Station.priority", "Station.is_IP2015ST", "Station.ip200_no", "Station.paging_isspeaker", "Station.paging_isip200_1",
        "Station.paging_isip200_2", "Station.mp3_volume", "Station.mp3_playmode", "Station.mp3_playtimes" };

    // A DBConfig whose converter works on Sys, as after the program has opened a file of that system.
    static DBConfig NewConfig()
    {
        var cfg = new DBConfig();
        // The converter is bound to this DataSet and to Sys. The tests call its Get and Set
        // methods directly, which needs it set.
        cfg.dataConverter = new DBDataConverter(cfg.DB, Sys);
        return cfg;
    }

    // Fills every column of every table with values of its type: two rows a table (SystemInfo one),
    // ids that link the tables (row r of a table belongs to station StaId + r), names in Japanese.
    static DBConfig Filled(string tag = "")
    {
        var cfg = NewConfig();
        // Walks every table the DataSet has, so a table added to the schema is filled too. A
        // column type that Value does not know fails the test there.
        foreach (DataTable t in cfg.DB.DataSet.Tables)
            for (int r = 0; r < (t.TableName == "SystemInfo" ? 1 : 2); r++)
            {
                DataRow row = t.NewRow();
                foreach (DataColumn c in t.Columns)
                    row[c] = Value(cfg, t.TableName, c, r, tag);
                t.Rows.Add(row);
            }
        return cfg;
    }

    /// <summary>
    /// Name rules are checked before type rules, so key, id and path columns get linked values and
    /// not the generic ones. Example: a short column at ordinal 3 gets 1000 + 3 + 100 * 1 = 1103 in
    /// row 1. A byte column at the same ordinal gets 3 + 10 + 1 = 14.
    /// </summary>
    static object Value(DBConfig cfg, string table, DataColumn c, int r, string tag)
    {
        string n = c.ColumnName;
        int o = c.Ordinal;
        bool play = table.StartsWith("PlayFile");
        if (n == "system_name") return Sys;
        // Keys are 1 and 2, converted to the column's own type, so the same rule serves key
        // columns of any integer type listed.
        if (n == "pk" || n == "list_pk" || n == "file_pk") return Convert.ChangeType(r + 1, c.DataType);
        if (n == "id" || n == "sta_id") return (short)(StaId + (play || table == "StationIP2015ST" ? 0 : r));
        if (n == "ex_id") return (short)(r + 1);
        if (n == "ch_no") return (byte)(r + 1);
        // The path lies under the play folder that GetSystemPlayPath gives for StaId, with a
        // Windows separator. The upload-data test expects SetMP3 to write to this recorded path.
        if (n == "sound_path") return cfg.GetSystemPlayPath(StaId) + "\\" + tag + "曲" + r + ".mp3";
        // The mp3_play columns get small numbers, 0 to 2, instead of the 70000 range. Example:
        // ordinal 7 in row 1 gives 1 + 1 = 2.
        if (n.StartsWith("mp3_play")) return r + o % 2;
        // Other text columns carry their own name, so a text read into the wrong column differs.
        // The tag lets a target's old rows differ from the source's.
        if (c.DataType == typeof(string)) return tag + (n.Contains("name") || n == "memo" ? "名前" : n) + r;
        // Alternates by ordinal and row, so neighbouring columns and the two rows hold different
        // values.
        if (c.DataType == typeof(bool)) return (o + r) % 2 == 0;
        if (c.DataType == typeof(byte)) return (byte)(o + 10 * r + 1);
        if (c.DataType == typeof(short)) return (short)(1000 + o + 100 * r);
        if (c.DataType == typeof(int)) return 70000 + o + 100 * r;
        throw new NotSupportedException(table + "." + n + " " + c.DataType);
    }

    /// <summary>
    /// colValues alternates column name and value. An odd count throws on the missing value.
    /// </summary>
    static void Set(DataTable t, int r, params object[] colValues)
    {
        for (int i = 0; i < colValues.Length; i += 2)
            t.Rows[r][(string)colValues[i]] = colValues[i + 1];
    }

    // One line per row, every column, rows in key order; the skipped tables ("T") and columns ("T.c") left out.
    static string Dump(ConfigDataSet db, string[] skip)
    {
        var sb = new StringBuilder();
        // Tables are sorted by name, so two DataSets print in the same order whatever order their
        // tables were added in.
        foreach (DataTable t in db.DataSet.Tables.Cast<DataTable>().OrderBy(x => x.TableName))
        {
            if (skip.Contains(t.TableName)) continue;
            // Rows are ordered by pk, or by id and ch_no for channel rows, so rows read back in
            // another order still compare equal. Otherwise they keep table order.
            string sort = t.Columns.Contains("pk") ? "pk" : t.Columns.Contains("ch_no") ? "id, ch_no" : "";
            foreach (DataRow row in t.Select("", sort))
                sb.AppendLine(t.TableName + ": " + string.Join(" | ", t.Columns.Cast<DataColumn>()
                    .Where(c => !skip.Contains(t.TableName + "." + c.ColumnName))
                    .Select(c => c.ColumnName + "=" + Convert.ToString(row[c], CultureInfo.InvariantCulture))));
        }
        return sb.ToString();
    }

    static string TempFile(string ext)
    {
        // Gives a unique name per call; the file itself is not created.
        return Path.Combine(Path.GetTempPath(), "cfgtest_" + Guid.NewGuid().ToString("N") + ext);
    }

    static ObservableCollection<string> Lines(byte[] text)
    {
        // Split as the program splits a device's reply.
        return new ObservableCollection<string>(Encoding.Default.GetString(text).Split(new[] { "\r\n" }, StringSplitOptions.None));
    }

    [Theory]
    [InlineData(".ip2")]
    [InlineData(".pi8")]
    public void SettingsFile_WrittenAndReadBack_GivesEveryColumnBack(string ext)
    {
        DBConfig source = Filled();
        string path = TempFile(ext);
        try
        {
            // MakeDBToConfig reports success with true; ReadDataToDB on the next lines gives the
            // system name it read.
            Assert.True(source.MakeDBToConfig(path));

            var loaded = new DBConfig();
            Assert.Equal(Sys, loaded.ReadDataToDB(path));

            // A .pi8 leaves out what only an .ip2 carries (isGetIP2): those tables stay empty.
            string[] skip = ext == ".ip2" ? NotInFile : NotInFile.Concat(Ip2Only).ToArray();
            Assert.Equal(Dump(source.DB, skip), Dump(loaded.DB, skip));
            if (ext == ".pi8")
                Assert.All(Ip2Only.Take(4), t => Assert.Empty(loaded.DB.DataSet.Tables[t].Rows));
        }
        finally
        {
            File.Delete(path);
        }
    }

    // Kind-202 records of two stations, as an .ip2 carries them; the second omits priority and
    // volume, which take the defaults and not the first station's values.
    [Fact]
    public void StationRecords_AFieldALaterRecordOmits_TakesTheDefault()
    {
        // Filled first gives both stations their own priority and volume, so the second station's
        // expected values must come from the defaults.
        DBConfig cfg = Filled();
        byte[] sys = Encoding.UTF8.GetBytes(Sys);
        // items[i] pairs with data[i]. The second record, from index 5, repeats only items 0, 1
        // and 2, so what items 3 and 9 set is absent from it.
        var items = new List<byte> { 0, 1, 2, 3, 9, 0, 1, 2 };
        var data = new List<byte[]> { new byte[0], sys, BitConverter.GetBytes(StaId), new byte[] { 2 }, BitConverter.GetBytes(-20),
            new byte[0], sys, BitConverter.GetBytes((short)(StaId + 1)) };
        // SetStation_ip2 is not public, so it is called through reflection with the converter as
        // target.
        typeof(DBDataConverter).GetMethod("SetStation_ip2", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(cfg.dataConverter, new object[] { (byte)1, (byte)0, items, data });

        Func<short, string> show = id => string.Join(" ", new[] { "priority", "mp3_volume" }.Select(c => cfg.DB.Station.Select("id = " + id)[0][c]));
        Assert.Equal("2 -20", show(StaId));
        // 0 and -5 are expected, not the first record's 2 and -20 nor the values Filled gave that
        // station.
        Assert.Equal("0 -5", show((short)(StaId + 1)));
    }

    [Fact]
    public void ConnectDB_DatabaseThatCannotBeOpened_ReachesTheCaller()
    {
        var db = new ConfigDataSet();
        // The private connection string is pointed at a .mdf in the temp folder with no script
        // beside it. The SqlConnection in this build reads that script in Open, so ConnectDB
        // fails.
        typeof(ConfigDataSet).GetField("m_strConnectionString", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(db, "AttachDbFilename=\"" + TempFile(".mdf") + "\"");

        Assert.ThrowsAny<Exception>(() => db.ConnectDB());
        // Station stays null because the failure comes before any table is set.
        Assert.Null(db.Station);
    }

    [Fact]
    public void ReadDataToDB_OnMissingOrForeignFile_ReturnsEmptyName()
    {
        var cfg = new DBConfig();
        // The path names a file that was never created. Neither this nor the text file below
        // throws; each gives an empty name.
        Assert.Equal("", cfg.ReadDataToDB(TempFile(".ip2")));

        string foreign = TempFile(".ip2");
        File.WriteAllText(foreign, "This is a plain text file, not a settings file.\r\nLine two of it.\r\n");
        try
        {
            Assert.Equal("", cfg.ReadDataToDB(foreign));
        }
        finally
        {
            File.Delete(foreign);
        }
    }

    [Fact]
    public void ConfigText_ReadBackBySetCfgData_SetsStationAndChannels()
    {
        // What the config text carries, for the station and for its two channels.
        string[] staCols = { "priority", "ip200_no", "paging_isspeaker", "paging_isip200_1", "paging_isip200_2", "mp3_volume", "mp3_playmode", "mp3_playtimes" };
        // sta1 and sta2 differ in every column, as do ch1 and ch2, so a column the text fails to
        // carry keeps the target's value and the assertions fail.
        object[] sta1 = { (byte)2, (byte)2, true, false, true, -20, 0, 7 };
        object[] sta2 = { (byte)1, (byte)1, false, true, false, -5, 1, 255 };
        string[] chCols = { "ch_out_sel", "ch_out_mod_call", "ch_out_mod_talk", "ch_out_mod_calltalk", "ch_out_mod_play",
            "ch_out_mod_paging", "ch_out_mod_error", "ch_in_sel", "ch_insel1_stano", "ch_insel1_isIP1", "ch_insel3_isDS",
            "ch_insel3_DSno", "ch_insel3_DScno", "ch_insel3_MIno", "ch_insel3_MIcno", "ch_insel3_islevel", "ch_insel2_islevel",
            "ch_insel2_selplaylist", "ch_insel2_isplayrandom", "ch_insel2_repeattimes", "ch_insel2_isspeaker", "ch_insel2_isN8000",
            "ch_insel2_pagingno", "ch_insel2_pagingtype", "ch_insel2_issyncmode", "ch_insel2_isactiviation", "ch_insel4_islevel" };
        object[] ch1 = { (byte)5, (byte)2, (byte)1, (byte)2, (byte)1, (byte)2, (byte)1, (byte)4, 123, true, true,
            3, 1, 5, 7, true, false, 2, false, (byte)3, true, false, (byte)12, (byte)1, true, false, true };
        object[] ch2 = { (byte)6, (byte)1, (byte)2, (byte)1, (byte)2, (byte)1, (byte)2, (byte)2, 456, false, false,
            4, 2, 6, 8, false, true, 3, true, (byte)0, false, true, (byte)13, (byte)0, false, true, false };

        DBConfig source = Filled();
        // Pick the station row of StaId and its channel rows by ch_no in a given DBConfig.
        Func<DBConfig, DataRow> sta = c => c.DB.Station.Select("id = " + StaId)[0];
        Func<DBConfig, int, DataRow> ch = (c, no) => c.DB.StationIP2015ST.Select("id = " + StaId + " and ch_no = " + no)[0];
        Func<DataRow, string[], string> show = (row, cols) => string.Join(" ", cols.Select(n => n + "=" + row[n]));
        for (int i = 0; i < staCols.Length; i++) sta(source)[staCols[i]] = sta1[i];
        for (int i = 0; i < chCols.Length; i++) { ch(source, 1)[chCols[i]] = ch1[i]; ch(source, 2)[chCols[i]] = ch2[i]; }

        // The target starts from the other values (channels swapped), so every column must change.
        DBConfig target = Filled();
        for (int i = 0; i < staCols.Length; i++) sta(target)[staCols[i]] = sta2[i];
        for (int i = 0; i < chCols.Length; i++) { ch(target, 1)[chCols[i]] = ch2[i]; ch(target, 2)[chCols[i]] = ch1[i]; }
        // RANDOM sends no repeat count: channel 2 keeps the target's own.
        ch(target, 1)["ch_insel2_repeattimes"] = (byte)0;
        // Source channel 2 holds 0 and it is not sent, so the target must already hold 0 to
        // compare equal. Target channel 1 already holds ch2's 0, which differs from the 3 that
        // source channel 1 sends.
        ch(target, 2)["ch_insel2_repeattimes"] = (byte)0;

        // GetConfigFileData takes the equipment's ex_id, found through the Equipment row whose id
        // is StaId.
        short exId = (short)source.DB.Equipment.Select("id = " + StaId)[0]["ex_id"];
        // The text goes through Lines, split as a device reply, before SetCfgData reads it into
        // the target.
        target.dataConverter.SetCfgData(Lines(source.dataConverter.GetConfigFileData(exId)), true, StaId);

        Assert.Equal(show(sta(source), staCols), show(sta(target), staCols));
        Assert.Equal(show(ch(source, 1), chCols), show(ch(target, 1), chCols));
        Assert.Equal(show(ch(source, 2), chCols), show(ch(target, 2), chCols));
    }

    [Fact]
    public void PlayListText_ReadBackBySetMP3Data_RebuildsFilesListsAndLinks()
    {
        DBConfig source = Filled();
        // The tag gives the target old files and lists whose names and paths differ from the
        // source's, so the comparison shows they were replaced.
        DBConfig target = Filled("旧");

        // 1 is the ex_id that Value gives Equipment row 0, whose id is StaId.
        target.dataConverter.SetMP3Data(Lines(source.dataConverter.GetMP3FileData(1)), true, StaId);

        // Files are listed by name and lists by no, each followed by its file names in sort_order
        // through PlayFileRelation. pk values are left out, as they may differ between the two
        // sides.
        Func<DBConfig, string> show = c =>
            string.Join("\n", c.DB.PlayFile.Select("sta_id = " + StaId, "name").Select(f => f["name"] + "|" + f["memo"] + "|" + f["sound_path"])) + "\n" +
            string.Join("\n", c.DB.PlayFileList.Select("sta_id = " + StaId, "no").Select(l => l["no"] + "|" + l["name"] + "|" + l["memo"] + ":" +
                string.Join(",", c.DB.PlayFileRelation.Select("list_pk = " + l["pk"], "sort_order")
                    .Select(x => c.DB.PlayFile.Select("pk = " + x["file_pk"])[0]["name"]))));
        Assert.Equal(show(source), show(target));
    }

    [Fact]
    public void SoundFileUploadData_ReadBackByHeader_AndStoredBySetMP3UnderTheRecordedName()
    {
        DBConfig cfg = Filled();
        DataRow file = cfg.DB.PlayFile.Rows[0];
        string recorded = (string)file["sound_path"];     // as SetMP3Data records it
        string folder = TempFile("");
        Directory.CreateDirectory(folder);
        // The row is pointed at a real temp file, so GetAllPlayFileData has bytes to read. The
        // recorded path is kept to check where SetMP3 writes.
        file["sound_path"] = Path.Combine(folder, "曲0.mp3");
        // 1000 bytes counting 0 to 255 and wrapping, so a shifted or cut block does not compare
        // equal.
        byte[] content = Enumerable.Range(0, 1000).Select(i => (byte)i).ToArray();
        File.WriteAllBytes((string)file["sound_path"], content);
        try
        {
            byte[] data = cfg.dataConverter.GetAllPlayFileData(file);

            var header = new Mp3FileHeader();
            // The block starts with a header of MP3HeaderSize bytes, which SetHeader must accept.
            // Its size must equal the content length, and the file bytes follow it.
            Assert.True(header.SetHeader(data.Take((int)DBDataConverter.MP3HeaderSize).ToArray()));
            Assert.Equal((uint)content.Length, header.size);
            // The header stores the name encoded and padded with zero bytes. Trimming them and
            // decoding with HexToChn must give the file name back.
            Assert.Equal("曲0.mp3", cfg.dataConverter.HexToChn(Encoding.Default.GetString(header.name).TrimEnd('\0')));
            Assert.Equal(content, data.Skip((int)DBDataConverter.MP3HeaderSize).ToArray());

            // SetMP3 must write the content to the path the row recorded, not to the temp path the
            // data came from.
            Assert.True(cfg.dataConverter.SetMP3(data, StaId));
            Assert.Equal(content, File.ReadAllBytes(recorded));
        }
        finally
        {
            Directory.Delete(folder, true);
            // Removes the station play folder that SetMP3 created, if any.
            if (Directory.Exists(cfg.GetSystemPlayPath(StaId)))
                Directory.Delete(cfg.GetSystemPlayPath(StaId), true);
        }
    }

    [Fact]
    public void DisplayLists_OnLoadedData_ShowStationSystemPagingAudioInAndOtherEx()
    {
        DBConfig source = Filled();
        // Three digits make station number 5 show as 005 in GetStation.
        Set(source.DB.SystemInfo, 0, "sta_no_digits", (byte)3, "pag_no_digits", (byte)3);
        Set(source.DB.Equipment, 0, "ex_name", "本館", "ex_type", "N-8000MI", "network_id", (short)1, "ip_address", "127.0.0.1");
        Set(source.DB.Equipment, 1, "ex_type", "N-8000AF");
        Set(source.DB.Station, 0, "line_no", (byte)1, "sta_no", 5, "sta_name", "受付", "block_gr_no", (byte)2, "sta_type", "IP");
        Set(source.DB.Paging, 0, "pag_no", (short)7, "pag_name", "全館");
        // AudioMI row 0 and AF row 1 each give one entry of GetAudioIn, with ids 1:1 and 2:1.
        Set(source.DB.AudioMI, 0, "ch", (byte)1, "audio_in_mode", "PAGING");
        Set(source.DB.AF, 1, "af_mode", "TIME_SIGNAL");
        string path = TempFile(".ip2");
        try
        {
            Assert.True(source.MakeDBToConfig(path));
            var cfg = new DBConfig();
            Assert.Equal(Sys, cfg.ReadDataToDB(path));

            Assert.StartsWith("sta_id=1:1\r\nsta_no=005\r\nsta_name=受付\r\nblock_gr_no=2\r\n--\r\nsta_id=1:2\r\nsta_no=NONE\r\n", cfg.GetStation());
            Assert.Equal("ex_id=1\r\nex_name=本館\r\nex_type=N-8000MI\r\n\r\n", cfg.GetSystem(1));
            Assert.StartsWith("pag_id=7\r\npag_name=全館\r\n", cfg.GetPaging(1));
            Assert.Equal("audio_in_id=1:1\r\naudio_in_mode=PAGING\r\naccess=\r\nblock_gr_no=0\r\n--\r\n" +
                         "audio_in_id=2:1\r\naudio_in_mode=TIME_SIGNAL\r\naccess=\r\nblock_gr_no=0\r\n\r\n", cfg.GetAudioIn());
            Assert.StartsWith("ex_id=1\r\nnetwork_id=1\r\nip_address=127.0.0.1\r\n", cfg.GetOtherEx());
            // The second equipment follows after a "--" separator line.
            Assert.Contains("--\r\nex_id=2\r\n", cfg.GetOtherEx());
        }
        finally
        {
            File.Delete(path);
        }
    }
}
