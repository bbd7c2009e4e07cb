/*
 * Exercises the IP station side tabs end to end. Each test writes a file with WriteSystem, opens
 * it in a Window, selects a side tab and a station by ex_id, and sets radios, checkboxes and
 * combos in the tab's user control. It then calls Window.Leave so the control's handlers copy the
 * values into the loaded DataSet. Switching to another station and back checks that values stay
 * with their own station. Save and Open reload from the file, and the asserts read both the
 * controls and the rows of dllIP2DB.ip2.DB through TestSystem.StationRow and ChannelRow.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ConfigurationSoft;
using IP2DB;
using IP_ST2015_Setting_Software;
using Xunit;

// The IP station side tabs through the form's own path: Open a settings file, choose a station,
// change a side tab, leave it (the Leave/…Changed handlers write the DataSet), choose the other
// station and back, Save, re-Open. The stations' internal ids (10, 11, …) differ from their ex_ids
// (1, 2, …), as TestSystem makes them.
public class IpStationTabTests
{
    // Writes TestSystem's stations (all IP-2015STs), edited by the caller, to a new file.
    internal static string WriteSystem(int stations, Action<ConfigDataSet> edit = null)
    {
        // One flag per station, all true; stations = 2 gives { true, true }.
        bool[] marked = new bool[stations];
        for (int i = 0; i < stations; i++) marked[i] = true;
        DBConfig cfg = TestSystem.Build(80, marked);
        // A master station on another equipment: the conversation partner contact input offers.
        TestSystem.Add(cfg.DB.Equipment, "system_name", TestSystem.Name, "pk", "EM", "id", (short)30, "ex_id", (short)9,
            "ex_name", "Master", "ex_type", "N-8500MS", "ip_address", "127.0.0.1", "network_id", (short)1, "webs_port", 80);
        // The master is added as an equipment row (id 30, ex_id 9) and as a station row with
        // sta_no 200 on that id; the contact input test picks this 200 in cboStaNo.
        TestSystem.Add(cfg.DB.Station, "system_name", TestSystem.Name, "pk", "SM", "id", (short)30, "line_no", (byte)1,
            "sta_type", "N-8500MS", "sta_no", 200, "sta_name", "Master", "priority", (byte)1);
        // The caller's edit runs after the master rows exist and before the file is written, so it
        // can change or add any row, such as channels or a priority.
        if (edit != null) edit(cfg.DB);
        string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "tabs_" + Guid.NewGuid().ToString("N") + ".ip2");
        // MakeDBToConfig must report success; the path is handed back for the caller to open, and
        // nothing here deletes it.
        Assert.True(cfg.MakeDBToConfig(path));
        return path;
    }

    // A channel row of station i as the program makes one, with the given columns changed.
    internal static void AddChannel(ConfigDataSet db, int i, int ch, params object[] colValues)
    {
        // Name/value pairs for the key columns (system_name, internal id, ch_no), the stano and
        // DS/MI numbers at -1, and ch_insel1_isIP1 true: 18 items in all.
        object[] defaults = { "system_name", TestSystem.Name, "id", TestSystem.Id(i), "ch_no", (byte)ch,
            "ch_insel1_stano", -1, "ch_insel1_isIP1", true, "ch_insel3_DSno", -1, "ch_insel3_DScno", -1,
            "ch_insel3_MIno", -1, "ch_insel3_MIcno", -1 };
        // The caller's pairs go after the defaults in one array for TestSystem.Add; three extra
        // columns, as in the random-play test, make 18 + 6 = 24 items.
        object[] all = new object[defaults.Length + colValues.Length];
        defaults.CopyTo(all, 0);
        colValues.CopyTo(all, defaults.Length);
        TestSystem.Add(db.StationIP2015ST, all);
    }

    static DataRow ChannelRow(int i, int ch)
    {
        // Filters by internal id, not ex_id; Select returns an array, and [0] throws
        // IndexOutOfRangeException when the channel row does not exist.
        return dllIP2DB.ip2.DB.StationIP2015ST.Select("id = " + TestSystem.Id(i) + " and ch_no = " + ch)[0];
    }

    [Fact]
    public void PriorityTab_LowIsKeptAcrossStationsAndSave()
    {
        using (var w = new Window(WriteSystem(2)))
        {
            w.Side("tbpgPriority");
            Control prio = w.Ctrl<Control>("sPriorityCtrl");
            w.Choose(TestSystem.ExId(1));
            Window.Get<RadioButton>(prio, "rdoLow").Checked = true;
            // Leave is raised on the whole priority control, where its handler stores LOW for
            // station 1 before the next Choose.
            Window.Leave(prio);
            w.Choose(TestSystem.ExId(0));
            // Station 0 still shows its own HIGH, so the LOW did not spread to it.
            Assert.True(Window.Get<RadioButton>(prio, "rdoHigh").Checked);
            w.Choose(TestSystem.ExId(1));
            Assert.True(Window.Get<RadioButton>(prio, "rdoLow").Checked);

            w.Save();
            w.Open();
            // The stored bytes match the radios: 2 for the LOW station 1 and 1 for the HIGH
            // station 0.
            Assert.Equal(2, Convert.ToInt32(TestSystem.StationRow(1)["priority"]));
            Assert.Equal(1, Convert.ToInt32(TestSystem.StationRow(0)["priority"]));
            w.Choose(TestSystem.ExId(1));
            Assert.True(Window.Get<RadioButton>(prio, "rdoLow").Checked);
        }
    }

    // Slip: UpdatePriority looked Func up by the ex_id; with no equipment of that internal id the
    // LOW station showed HIGH, and leaving the tab wrote HIGH back.
    [Fact]
    public void PriorityTab_LowStationShowsLowAndLeavingKeepsIt()
    {
        // The edit stores priority 2 straight into station 0's row before the file is written, so
        // the tab must show LOW on open with no Choose.
        using (var w = new Window(WriteSystem(1, db => db.Station.Select("id = " + TestSystem.Id(0))[0]["priority"] = (byte)2)))
        {
            w.Side("tbpgPriority");
            Control prio = w.Ctrl<Control>("sPriorityCtrl");
            Assert.True(Window.Get<RadioButton>(prio, "rdoLow").Checked);
            // Leaving without any change must write LOW back, which the reload confirms as 2.
            Window.Leave(prio);
            w.Save();
            w.Open();
            Assert.Equal(2, Convert.ToInt32(TestSystem.StationRow(0)["priority"]));
        }
    }

    [Fact]
    public void PagingConversationTab_DestinationsAreKeptAcrossStationsAndSave()
    {
        using (var w = new Window(WriteSystem(2)))
        {
            w.Side("tbpgPagingCvstDst");
            Control dest = w.Ctrl<Control>("sPgCvstDsttCtrl");
            w.Choose(TestSystem.ExId(1));
            // rdoIP2 picks IP-200TP 2; chkSpeaker and chkIP2 are ticked while chkIP1 stays off.
            Window.Get<RadioButton>(dest, "rdoIP2").Checked = true;
            Window.Get<CheckBox>(dest, "chkSpeaker").Checked = true;
            Window.Get<CheckBox>(dest, "chkIP2").Checked = true;
            Window.Leave(dest);
            w.Choose(TestSystem.ExId(0));
            Assert.True(Window.Get<RadioButton>(dest, "rdoIP1").Checked);
            Assert.False(Window.Get<CheckBox>(dest, "chkSpeaker").Checked);

            w.Save();
            w.Open();
            w.Choose(TestSystem.ExId(1));
            Assert.True(Window.Get<RadioButton>(dest, "rdoIP2").Checked);
            Assert.True(Window.Get<CheckBox>(dest, "chkSpeaker").Checked);
            Assert.False(Window.Get<CheckBox>(dest, "chkIP1").Checked);
            Assert.True(Window.Get<CheckBox>(dest, "chkIP2").Checked);
            DataRow sta = TestSystem.StationRow(1);
            // ip200_no holds 2 for rdoIP2, and the three flags follow the speaker, IP1 and IP2
            // boxes in that order.
            Assert.Equal(new object[] { 2, true, false, true },
                new object[] { Convert.ToInt32(sta["ip200_no"]), sta["paging_isspeaker"], sta["paging_isip200_1"], sta["paging_isip200_2"] });
        }
    }

    [Fact]
    public void ContactOutputTab_BothChannelsAreKeptAcrossStationsAndSave()
    {
        // Station 1's channel 2 is stored with every mode byte 0.
        using (var w = new Window(WriteSystem(2, db => AddChannel(db, 1, 2))))
        {
            w.Side("tbpgContactOutput");
            Control out1 = w.Ctrl<Control>("sCttOutputCtrl1"), out2 = w.Ctrl<Control>("sCttOutputCtrl2");
            w.Choose(TestSystem.ExId(1));
            Window.Get<ComboBox>(out1, "cboSel").SelectedIndex = 5;   // Paging
            Window.Get<RadioButton>(out1, "rdoMode2").Checked = true; // One-shot make
            // Each channel control gets its own Leave, so channel 1 is stored before channel 2 is
            // touched.
            Window.Leave(out1);
            Window.Get<ComboBox>(out2, "cboSel").SelectedIndex = 5;   // Paging, Busy
            Window.Get<RadioButton>(out2, "rdoMode1").Checked = true;
            Window.Get<ComboBox>(out2, "cboSel").SelectedIndex = 2;   // During talk: Busy, already checked
            Window.Leave(out2);
            w.Choose(TestSystem.ExId(0));
            // Station 0 was never edited, so its channel 1 shows index 0.
            Assert.Equal(0, Window.Get<ComboBox>(out1, "cboSel").SelectedIndex);

            w.Save();
            w.Open();
            w.Choose(TestSystem.ExId(1));
            Assert.Equal(5, Window.Get<ComboBox>(out1, "cboSel").SelectedIndex);
            Assert.True(Window.Get<RadioButton>(out1, "rdoMode2").Checked);
            Assert.Equal(2, Window.Get<ComboBox>(out2, "cboSel").SelectedIndex);
            // rdoMode2 under Paging is stored as 0 in channel 1's ch_out_mod_paging, and rdoMode1
            // set under Paging, Busy is stored as 1 in channel 2's ch_out_mod_talk after the
            // switch to During talk.
            Assert.Equal(0, Convert.ToInt32(ChannelRow(1, 1)["ch_out_mod_paging"]));
            Assert.Equal(1, Convert.ToInt32(ChannelRow(1, 2)["ch_out_mod_talk"]));
            // Station 0's channel 1 keeps ch_out_sel 0.
            Assert.Equal(0, Convert.ToInt32(ChannelRow(0, 1)["ch_out_sel"]));
        }
    }

    [Fact]
    public void ContactInputTab_ConversationAndEmergencyAreKeptAcrossStationsAndSave()
    {
        using (var w = new Window(WriteSystem(2)))
        {
            w.Side("tbpgContactInput");
            Control in1 = w.Ctrl<Control>("sCttInputCtrl1"), in2 = w.Ctrl<Control>("sCttInputCtrl2");
            w.Choose(TestSystem.ExId(1));
            // Ch1: conversation with the master station 200 on IP-200TP 1.
            Window.Get<ComboBox>(in1, "cboContactInput").SelectedIndex = 1;
            // The conversation fields live in scCvstCtrl inside channel 1's control, and Leave is
            // raised on that inner control after the number and radio are set.
            Control cvst = Window.Get<Control>(in1, "scCvstCtrl");
            // The combo item is the string "200", the master's sta_no, and it comes back from the
            // row as the int 200.
            Window.Get<ComboBox>(cvst, "cboStaNo").SelectedItem = "200";
            Window.Get<RadioButton>(cvst, "rdoIP1").Checked = true;
            Window.Leave(cvst);
            // Ch2: emergency in priority on an edge.
            Window.Get<ComboBox>(in2, "cboContactInput").SelectedIndex = 3;
            // Index 3 shows the emergency control, where rdoedge is stored as ch_insel4_islevel
            // false.
            Control emerg = Window.Get<Control>(in2, "sciIsEmergPagCtrl");
            Window.Get<RadioButton>(emerg, "rdoedge").Checked = true;
            Window.Leave(emerg);
            w.Choose(TestSystem.ExId(0));
            Assert.Equal(0, Window.Get<ComboBox>(in1, "cboContactInput").SelectedIndex);
            // On station 0 the station number box holds empty text, not the master's 200.
            Assert.Equal("", Window.Get<ComboBox>(cvst, "cboStaNo").Text);

            w.Save();
            w.Open();
            w.Choose(TestSystem.ExId(1));
            Assert.Equal(1, Window.Get<ComboBox>(in1, "cboContactInput").SelectedIndex);
            Assert.Equal("200", Window.Get<ComboBox>(cvst, "cboStaNo").Text);
            Assert.True(Window.Get<RadioButton>(cvst, "rdoIP1").Checked);
            Assert.Equal(3, Window.Get<ComboBox>(in2, "cboContactInput").SelectedIndex);
            Assert.True(Window.Get<RadioButton>(emerg, "rdoedge").Checked);
            Assert.Equal(new object[] { 200, true, false },
                new object[] { ChannelRow(1, 1)["ch_insel1_stano"], ChannelRow(1, 1)["ch_insel1_isIP1"], ChannelRow(1, 2)["ch_insel4_islevel"] });
        }
    }

    // Slip: GetPlaySoundFileInfo wrote the repeat-times combo's -1 (left unset by a station loaded in
    // random mode) into a byte column; the write threw and the fields after it were not saved.
    [Fact]
    public void PlaySoundFile_RandomStationKeepsItsRepeatTimesAndSavesTheSpeaker()
    {
        // Channel 1 of station 0 starts with ch_in_sel 4, random play and 3 repeats; channel 2
        // gets only the defaults.
        string path = WriteSystem(1, db =>
        {
            AddChannel(db, 0, 1, "ch_in_sel", (byte)4, "ch_insel2_isplayrandom", true, "ch_insel2_repeattimes", (byte)3);
            AddChannel(db, 0, 2);
        });
        using (var w = new Window(path))
        {
            w.Side("tbpgContactInput");
            // The play-sound control sits inside channel 1's contact input control, and no Choose
            // is needed because the file holds one station.
            Control pisf = Window.Get<Control>(w.Ctrl<Control>("sCttInputCtrl1"), "scPISFCtrl");
            // Only the speaker box changes; the Leave that follows must write it while the
            // unchanged random flag and repeat count 3 survive.
            Window.Get<CheckBox>(pisf, "chkSpeaker").Checked = true;
            Window.Leave(pisf);
            w.Save();
            w.Open();
            // The repeat count is compared as a byte, the type AddChannel gave that column.
            Assert.Equal(new object[] { true, true, (byte)3 },
                new object[] { ChannelRow(0, 1)["ch_insel2_isspeaker"], ChannelRow(0, 1)["ch_insel2_isplayrandom"], ChannelRow(0, 1)["ch_insel2_repeattimes"] });
            Assert.True(Window.Get<CheckBox>(pisf, "chkSpeaker").Checked);
        }
    }
}
