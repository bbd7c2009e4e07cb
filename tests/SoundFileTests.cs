using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ConfigurationSoft;
using IP_ST2015_Setting_Software;
using Xunit;

// The sound file list side tab: the station's sound files (SoundFilesFrm), a play list's files
// (PlayListEditFrm) and the panel that shows them, adding and deleting play lists in the grid,
// playing a list, volume and play mode. Each job runs through the form's handlers and the dialogs'
// own code, then Save and re-Open.
public class SoundFileTests
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    static readonly short Sta = TestSystem.Id(0);

    // A small MP3-like file (the code copies it, nothing parses it).
    static string Mp3(string dir, string name)
    {
        Directory.CreateDirectory(dir);
        string path = Path.Combine(dir, name);
        File.WriteAllBytes(path, new byte[] { 0xFF, 0xFB, 0x90, 0x00, 1, 2, 3 });
        return path;
    }

    static string NewDir()
    {
        return Path.Combine(Path.GetTempPath(), "snd_" + Guid.NewGuid().ToString("N"));
    }

    static ConfigDataSet Db { get { return dllIP2DB.ip2.DB; } }

    static DataRow[] Files() { return Db.PlayFile.Select("sta_id = " + Sta, "pk"); }

    static DataRow List(string name) { return Db.PlayFileList.Select("sta_id = " + Sta + " and name = '" + name + "'").SingleOrDefault(); }

    // The names of a list's files in play order.
    static string Order(DataRow list)
    {
        DataTable dt = QueryIP2DB.GetPlayFilesListByPK(list["pk"].ToString(), Sta.ToString());
        return string.Join(",", dt.Rows.Cast<DataRow>().Select(r => r["name"].ToString()));
    }

    // A system with one IP-2015ST holding the given files (name, path) and a list "Morning" of the
    // files whose indexes are given, in that order.
    static string WriteSystem(string[][] files, params int[] morning)
    {
        return IpStationTabTests.WriteSystem(1, db =>
        {
            var rows = files.Select(f => TestSystem.Add(db.PlayFile, "system_name", TestSystem.Name, "sta_id", Sta,
                "name", f[0], "sound_path", f[1])).ToList();
            DataRow list = TestSystem.Add(db.PlayFileList, "system_name", TestSystem.Name, "sta_id", Sta, "no", 1, "name", "Morning");
            int order = 1;
            foreach (int i in morning)
                TestSystem.Add(db.PlayFileRelation, "system_name", TestSystem.Name, "sta_id", Sta,
                    "list_pk", list["pk"], "file_pk", rows[i]["pk"], "sort_order", order++);
        });
    }

    // A click on a button cell of the play list grid: the cell becomes current, then the grid
    // raises CellContentClick.
    static void ClickCell(DataGridView grid, int row, string column)
    {
        grid.CurrentCell = grid.Rows[row].Cells[column];
        typeof(DataGridView).GetMethod("OnCellContentClick", Any)
            .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[column].Index, row) });
    }

    // Clicks button on the window, answering the one dialog it opens with answer.
    static void WithDialog<T>(Button button, Action<T> answer) where T : Form
    {
        bool seen = false;
        UiHelper.Answering(() => button.PerformClick(), f =>
        {
            seen = true;
            answer((T)f);
        });
        Assert.True(seen);
    }

    static DataGridViewRow RowNamed(DataGridView grid, string name)
    {
        return grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["name"].Value.ToString() == name);
    }

    static void WaitFor(Func<bool> condition)
    {
        for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(50);
        Assert.True(condition());
    }

    [Fact]
    public void SoundFiles_AddedFilesAreStoredAndCopiedAndLaterEditsKeepThem()
    {
        string src = NewDir();
        string a = Mp3(src, "chime.mp3"), b = Mp3(src, "bell.mp3");
        using (var w = new Window(WriteSystem(new string[0][])))
        {
            string playDir = dllIP2DB.ip2.GetSystemPlayPath(Sta);
            try
            {
                w.Side("tbpgSoundFileList");
                Button soundDB = w.Ctrl<Button>("btnSoundDB");
                WithDialog<SoundFilesFrm>(soundDB, dlg =>
                {
                    Window.Call(dlg, "AddSoundFiles", (object)new[] { a, b });
                    Window.Get<Button>(dlg, "btnOK").PerformClick();
                });
                Assert.Equal(new[] { "chime", "bell" }, Files().Select(r => r["name"].ToString()));
                Assert.Equal(new[] { a, b }, Files().Select(r => r["sound_path"].ToString()));
                WaitFor(() => File.Exists(playDir + "\\chime.mp3") && File.Exists(playDir + "\\bell.mp3"));

                // The dialog's rows come in as copies marked Added; a second visit renames one file
                // and deletes the other.
                WithDialog<SoundFilesFrm>(soundDB, dlg =>
                {
                    DataGridView grid = Window.Get<DataGridView>(dlg, "dgvSoundFiles");
                    grid.CurrentCell = RowNamed(grid, "chime").Cells["memo"];
                    grid.CurrentCell.Value = "door";
                    grid.ClearSelection();
                    RowNamed(grid, "bell").Selected = true;
                    Window.Get<Button>(dlg, "btnDelete").PerformClick();
                    Window.Get<Button>(dlg, "btnOK").PerformClick();
                });
                Assert.Equal("chime door", string.Join(";", Files().Select(r => r["name"] + " " + r["memo"])));

                w.Save();
                w.Open();
                Assert.Equal("chime door " + a, string.Join(";", Files().Select(r => r["name"] + " " + r["memo"] + " " + r["sound_path"])));
            }
            finally
            {
                Directory.Delete(src, true);
                if (Directory.Exists(playDir)) Directory.Delete(playDir, true);
            }
        }
    }

    [Fact]
    public void PlayListEdit_OrderIsStoredAndShownInThePanel()
    {
        using (var w = new Window(WriteSystem(new[] { new[] { "chime", "chime.mp3" }, new[] { "bell", "bell.mp3" } })))
        {
            w.Side("tbpgSoundFileList");
            DataGridView grid = w.Ctrl<DataGridView>("dgvPlayList");
            bool shown = false;
            UiHelper.Answering(() => ClickCell(grid, 0, "Edit"), f =>
            {
                shown = true;
                var dlg = (PlayListEditFrm)f;
                DataGridView all = Window.Get<DataGridView>(dlg, "dgvAllFiles");
                foreach (string name in new[] { "chime", "bell" })
                {
                    all.ClearSelection();
                    RowNamed(all, name).Selected = true;
                    Window.Get<Button>(dlg, "btnAdd").PerformClick();
                }
                // bell, the last added, is current: move it up.
                Window.Get<Button>(dlg, "btnUp").PerformClick();
                Window.Get<Button>(dlg, "btnOK").PerformClick();
            });
            Assert.True(shown);
            Assert.Equal("bell,chime", Order(List("Morning")));

            Control panel = w.Ctrl<Control>("playFileListCtrl");
            Assert.True(panel.Visible);
            Assert.Equal("Morning", ((PlayFileListCtrl)panel).PlayListName);
            Assert.Equal(new[] { "bell", "chime" }, Window.Get<ListBox>(panel, "lstPlayFiles").Items.Cast<string>());

            w.Save();
            w.Open();
            Assert.Equal("bell,chime", Order(List("Morning")));
        }
    }

    static string[] ListNames() { return Db.PlayFileList.Select("sta_id = " + Sta, "pk").Select(r => r["name"].ToString()).ToArray(); }

    [Fact]
    public void PlayLists_AddByNameRefuseEmptyNameDeleteTicked()
    {
        using (var w = new Window(WriteSystem(new[] { new[] { "chime", "chime.mp3" } }, 0)))
        {
            w.Side("tbpgSoundFileList");
            typeof(Control).GetMethod("OnEnter", Any).Invoke(w.Ctrl<TabPage>("tbpgSoundFileList"), new object[] { EventArgs.Empty });
            DataGridView grid = w.Ctrl<DataGridView>("dgvPlayList");
            // From the first showing: the list name and memo beside the buttons, which carry their captions.
            Assert.Equal(new[] { "select", "Play", "Edit", "List name", "Memo" }, grid.Columns.Cast<DataGridViewColumn>()
                .Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Select(c => c.Name == "name" || c.Name == "memo" ? c.HeaderText : c.Name));
            Assert.Equal(new object[] { "Play", "Edit" }, new[] { grid.Rows[0].Cells["Play"].FormattedValue, grid.Rows[0].Cells["Edit"].FormattedValue });

            // Entering the new row and leaving it adds no list.
            int row = grid.Rows.Count - 1;
            grid.CurrentCell = grid.Rows[row].Cells["name"];
            grid.CurrentCell = grid.Rows[0].Cells["name"];
            Application.DoEvents();
            Assert.Equal(new[] { "Morning" }, ListNames());

            // The name typed into the new row makes one list of this station, numbered after Morning.
            grid.CurrentCell = grid.Rows[row].Cells["name"];
            Assert.Equal(grid.Columns["Play"].Width, grid.GetCellDisplayRectangle(grid.Columns["Play"].Index, row, false).Width);
            Assert.True(grid.BeginEdit(true));
            grid.EditingControl.Text = "Evening";
            grid.NotifyCurrentCellDirty(true);
            Assert.True(grid.EndEdit());
            grid.CurrentCell = grid.Rows[0].Cells["name"];
            Application.DoEvents();
            Assert.Equal(new[] { "Morning", "Evening" }, ListNames());
            DataRow evening = List("Evening");
            Assert.Equal(2, evening["no"]);
            Assert.Equal(TestSystem.Name, evening["system_name"]);

            // A list whose name is emptied is held on its row with Msg7 when the row is left.
            grid.Rows[row].Cells["name"].Value = "";
            var leaving = new DataGridViewCellCancelEventArgs(grid.Columns["name"].Index, row);
            typeof(DataGridView).GetMethod("OnRowValidating", Any).Invoke(grid, new object[] { leaving });
            Assert.True(leaving.Cancel);
            Assert.Equal(UiHelper.Setting("Msg7"), grid.Rows[row].Cells["name"].ErrorText);
            grid.Rows[row].Cells["name"].Value = "Evening";
            leaving = new DataGridViewCellCancelEventArgs(grid.Columns["name"].Index, row);
            typeof(DataGridView).GetMethod("OnRowValidating", Any).Invoke(grid, new object[] { leaving });
            Assert.False(leaving.Cancel);

            // Ticking Evening, the last list and current, enables Delete, which asks Msg1 and drops
            // that list only.
            Button delete = w.Ctrl<Button>("btnListdelete");
            Assert.False(delete.Enabled);
            ClickCell(grid, row, "select");
            Assert.True(delete.Enabled);
            List<string> asked = UiHelper.AnswerMessageBoxes(() => delete.PerformClick(), DialogResult.Yes);
            Assert.Equal(new[] { UiHelper.Setting("Msg1") }, asked);
            Application.DoEvents();
            Assert.Equal(new[] { "Morning" }, ListNames());

            // Opening the file again while a name is being edited rebuilds the grid from it.
            w.Save();
            grid.CurrentCell = grid.Rows[0].Cells["name"];
            Assert.True(grid.BeginEdit(true));
            w.Open();
            Assert.Equal(new[] { "Morning", "" }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["name"].Value)));
            Assert.True(grid.Rows[1].IsNewRow);
            Assert.Equal(new[] { "Morning" }, ListNames());
            Assert.Equal("chime", Order(List("Morning")));
            Assert.Single(Files());
        }
    }

    [Fact]
    public void Play_OpensThePlayerListingTheFilesAndMarksTheCurrentAndTheFailedOne()
    {
        string src = NewDir();
        string bell = Mp3(src, "bell.mp3");
        string gone = Path.Combine(src, "gone.mp3");
        using (var w = new Window(WriteSystem(new[] { new[] { "gone", gone }, new[] { "bell", bell } }, 0, 1)))
        {
            try
            {
                w.Side("tbpgSoundFileList");
                ClickCell(w.Ctrl<DataGridView>("dgvPlayList"), 0, "Play");
                var player = w.Ctrl<MediaPlayFrm>("_playDlg");
                Assert.True(player.Visible);
                ListView files = Window.Get<ListView>(player, "lstwPlayList");
                Assert.Equal(new[] { "gone", "bell" }, files.Items.Cast<ListViewItem>().Select(i => i.Text));
                // Playing starts on the first file, which cannot be opened: error icon.
                Assert.Equal(1, files.Items[0].ImageIndex);
                files.Items[1].Selected = true;
                Assert.Equal(0, files.Items[1].ImageIndex);
                Assert.Equal(1, files.Items[0].ImageIndex);
            }
            finally
            {
                Directory.Delete(src, true);
            }
        }
    }

    [Fact]
    public void VolumeAndPlayMode_AreStoredOnLeavingTheTabAndComeBack()
    {
        using (var w = new Window(IpStationTabTests.WriteSystem(2)))
        {
            w.Side("tbpgSoundFileList");
            TabPage page = w.Ctrl<TabPage>("tbpgSoundFileList");
            TrackBar bar = w.Ctrl<TrackBar>("trkBarVolume");
            NumericUpDown number = w.Ctrl<NumericUpDown>("nmudVolume");
            w.Choose(TestSystem.ExId(1));

            number.Value = -20;
            Assert.Equal(-20, bar.Value);
            bar.Value = -30;
            typeof(TrackBar).GetMethod("OnScroll", Any).Invoke(bar, new object[] { EventArgs.Empty });
            Assert.Equal(-30, number.Value);
            w.Ctrl<RadioButton>("rdoOnce").Checked = true;
            Window.Leave(page);

            w.Choose(TestSystem.ExId(0));
            Assert.Equal(0, number.Value);
            Assert.True(w.Ctrl<RadioButton>("rdoRandom").Checked);
            w.Choose(TestSystem.ExId(1));
            Assert.Equal(-30, number.Value);
            Assert.True(w.Ctrl<RadioButton>("rdoOnce").Checked);

            w.Save();
            w.Open();
            w.Choose(TestSystem.ExId(1));
            Assert.Equal(-30, bar.Value);
            Assert.True(w.Ctrl<RadioButton>("rdoOnce").Checked);
        }
    }
}
