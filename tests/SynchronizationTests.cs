/*
 * Drives the synchronization side tab through the main window. One test seeds only the first
 * station with non-default channel, paging, play and play list data, ticks every other station and
 * all four categories, and clicks the sync button. It then compares each station's dump from
 * Settings before and after Save and re-Open. The other test toggles the grid's header box twice
 * and checks the row ticks and the button's enabled state.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConfigurationSoft;
using IP_ST2015_Setting_Software;
using Xunit;

// The synchronization side tab: the chosen IP-2015ST's settings copied to the ticked ones, on three
// IP-2015STs whose internal ids (10, 11, 12) differ from their ex_ids (1, 2, 3).
public class SynchronizationTests
{
    // A click on the grid's header box.
    static void ClickHeaderBox(Window w)
    {
        // Checked is flipped by hand because raising OnMouseClick alone does not toggle a
        // CheckBox; the click handler then sees the new state.
        CheckBox header = Window.Get<CheckBox>(w.Form, "HeaderCheckBoxSync");
        header.Checked = !header.Checked;
        typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(header, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
    }

    // What synchronization copies of station i: both channels' contact output and input, the
    // paging/conversation destinations, the play settings and the play lists with their files.
    static string Settings(int i)
    {
        ConfigDataSet db = dllIP2DB.ip2.DB;
        short id = TestSystem.Id(i);
        // Taken by prefix, so any ch_out or ch_in column of the table is compared, including
        // columns the test never sets.
        string[] chCols = db.StationIP2015ST.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
            .Where(n => n.StartsWith("ch_out") || n.StartsWith("ch_in")).ToArray();
        // One line per channel row, ordered by ch_no, so a channel copied onto the wrong number
        // shows as a difference.
        string text = string.Join("\n", db.StationIP2015ST.Select("id = " + id, "ch_no")
            .Select(r => string.Join(",", chCols.Select(c => c + "=" + r[c]))));
        DataRow sta = db.Station.Select("id = " + id)[0];
        foreach (string c in new[] { "ip200_no", "paging_isspeaker", "paging_isip200_1", "paging_isip200_2", "mp3_volume", "mp3_playmode", "mp3_playtimes" })
            text += "\n" + c + "=" + sta[c];
        // Lists are sorted by no and files by sort_order, and files are named rather than given by
        // pk, so copies that get new pks still produce the same text.
        foreach (DataRow list in db.PlayFileList.Select("sta_id = " + id, "no"))
        {
            text += "\nlist " + list["no"] + " " + list["name"] + ":";
            foreach (DataRow rel in db.PlayFileRelation.Select("sta_id = " + id + " and list_pk = " + list["pk"], "sort_order"))
                text += " " + db.PlayFile.Select("pk = " + rel["file_pk"])[0]["name"];
        }
        return text;
    }

    [Fact]
    public void Synchronize_CopiesTheChosenStationToTheTickedOnes()
    {
        // Only station 0 gets values that differ from the defaults, so the other stations' dumps
        // change only if the copy happens.
        string path = IpStationTabTests.WriteSystem(3, db =>
        {
            IpStationTabTests.AddChannel(db, 0, 1, "ch_out_sel", (byte)5, "ch_out_mod_paging", (byte)0,
                "ch_in_sel", (byte)1, "ch_insel1_stano", 200, "ch_insel1_isIP1", false);
            IpStationTabTests.AddChannel(db, 0, 2, "ch_out_sel", (byte)1, "ch_in_sel", (byte)3, "ch_insel4_islevel", false);
            DataRow sta = db.Station.Select("id = " + TestSystem.Id(0))[0];
            sta["ip200_no"] = (byte)2;
            sta["paging_isspeaker"] = true;
            sta["mp3_volume"] = 7;
            DataRow list = TestSystem.Add(db.PlayFileList, "system_name", TestSystem.Name, "sta_id", TestSystem.Id(0), "no", 1, "name", "Morning");
            DataRow file = TestSystem.Add(db.PlayFile, "system_name", TestSystem.Name, "sta_id", TestSystem.Id(0), "name", "chime.mp3",
                "sound_path", @"C:\sounds\chime.mp3");
            TestSystem.Add(db.PlayFileRelation, "system_name", TestSystem.Name, "sta_id", TestSystem.Id(0),
                "list_pk", list["pk"], "file_pk", file["pk"], "sort_order", 1);
        });
        using (var w = new Window(path))
        {
            // The first station is chosen on Open; the grid lists the other two.
            string source = Settings(0);
            // Guards against an empty list dump, which would make the equality checks below
            // trivially pass.
            Assert.Contains("list 1 Morning: chime.mp3", source);
            w.Side("tbpgSynchronization");
            DataGridView grid = w.Ctrl<DataGridView>("dgvSynchronization");
            Assert.Equal(2, grid.Rows.Count);
            foreach (DataGridViewRow row in grid.Rows)
                row.Cells["selSync"].Value = true;
            foreach (string item in new[] { "chkContOutput", "chkContInput", "chkPlayInfo", "chkPgCvstInfo" })
                w.Ctrl<CheckBox>(item).Checked = true;
            Button sync = w.Ctrl<Button>("btnSynchrization");
            // Enabled once at least one row and one category are ticked.
            Assert.True(sync.Enabled);
            sync.PerformClick();

            // The source station must be left unchanged by the copy.
            Assert.Equal(source, Settings(0));
            Assert.Equal(source, Settings(1));
            Assert.Equal(source, Settings(2));
            w.Save();
            w.Open();
            // Stations 1 and 2 are still equal after the file is written and read back.
            Assert.Equal(source, Settings(1));
            Assert.Equal(source, Settings(2));
            w.Choose(TestSystem.ExId(2));
            // Index 5 and index 3 are the seeded ch_out_sel of channel 1 and ch_in_sel of channel
            // 2, now shown for the station with ex_id 3.
            Assert.Equal(5, Window.Get<ComboBox>(w.Ctrl<Control>("sCttOutputCtrl1"), "cboSel").SelectedIndex);
            Assert.Equal(3, Window.Get<ComboBox>(w.Ctrl<Control>("sCttInputCtrl2"), "cboContactInput").SelectedIndex);
        }
    }

    [Fact]
    public void HeaderBox_TicksAndUnticksEveryRowAndSwitchesTheButton()
    {
        using (var w = new Window(IpStationTabTests.WriteSystem(3)))
        {
            w.Side("tbpgSynchronization");
            DataGridView grid = w.Ctrl<DataGridView>("dgvSynchronization");
            Button sync = w.Ctrl<Button>("btnSynchrization");
            w.Ctrl<CheckBox>("chkPlayInfo").Checked = true;
            // A category is ticked but no row is, so the button stays off.
            Assert.False(sync.Enabled);

            ClickHeaderBox(w);
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.True(Convert.ToBoolean(r.Cells["selSync"].Value)));
            Assert.True(sync.Enabled);

            // The second click reverses the first: every row unticked and the button off again.
            ClickHeaderBox(w);
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.False(Convert.ToBoolean(r.Cells["selSync"].Value)));
            Assert.False(sync.Enabled);
        }
    }
}
