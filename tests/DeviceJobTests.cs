/*
 * Runs the Configuration and Sound File menu jobs end to end. WriteSystem saves a settings file
 * for TestSystem whose equipment ports point at IpStationStandIn instances, Window opens the main
 * window on it, and Click presses a menu item while answering the modal windows. The jobs work on
 * the shared dllIP2DB.ip2 data that the window loaded, so expected texts come from
 * dllIP2DB.ip2.dataConverter. Each test then checks the station's stored files or the rows after a
 * download.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using IP2DB;
using IP_ST2015_Setting_Software;
using SettingSoftware.Tests;
using Xunit;

// The Configuration and Sound File menu jobs, run through the main window's menu items against IP
// station stand-ins the tests start; the modal windows they open are answered as a user would.
public class DeviceJobTests
{
    // What the modal windows of one job showed.
    sealed class Answers
    {
        /// <summary>
        /// Texts of the message boxes, in the order they were shown.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Titles of the equipment or sound file selection windows that opened.
        /// </summary>
        public readonly List<string> Selections = new List<string>();
        /// <summary>
        /// IP address each ConnectionUnauthorizedFrm asked a login for; one entry per time it
        /// opened.
        /// </summary>
        public readonly List<string> AskedFor = new List<string>();
        public bool Cancel;                       // Cancel the equipment selection
        /// <summary>
        /// Index 0 is typed as system name and index 1 as password. If a login is asked while this
        /// is null, the handler throws.
        /// </summary>
        public string[] Login;                    // user name and password typed when asked
        public List<string> UntickedFiles = new List<string>();   // "staid:pk"
    }

    // Clicks the menu item; ticks every equipment and presses OK, fills in ConnectionUnauthorizedFrm,
    // and closes message boxes, recording what each showed. The waiting windows close themselves.
    static Answers Click(Window w, string menuItem, Answers a = null)
    {
        a = a ?? new Answers();
        UiHelper.Answering(() => w.Ctrl<ToolStripMenuItem>(menuItem).PerformClick(), f =>
        {
            // Any form with a private msgbox_text field counts as a message box; its text is
            // recorded and it is closed with OK.
            var text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (text != null)
            {
                a.Messages.Add((string)text.GetValue(f));
                f.DialogResult = DialogResult.OK;
            }
            else if (f is ConnectEquipmentSelectionFrm || f is ConnectMP3SelectionFrm)
            {
                a.Selections.Add(f.Text);
                // With Cancel set, the window closes before anything is ticked.
                if (a.Cancel) { f.DialogResult = DialogResult.Cancel; return; }
                foreach (DataGridViewRow r in Window.Get<DataGridView>(f, "dgvEquipment").Rows)
                    r.Cells["select"].Value = true;
                if (f is ConnectMP3SelectionFrm)
                    ((ConnectMP3SelectionFrm)f)._arrUnCheckedFile.AddRange(a.UntickedFiles);
                Window.Get<Button>(f, "btnOK").PerformClick();
            }
            else if (f is ConnectionUnauthorizedFrm)
            {
                a.AskedFor.Add(((ConnectionUnauthorizedFrm)f).IPAddress);
                Window.Get<TextBox>(f, "txtSystemName").Text = a.Login[0];
                Window.Get<TextBox>(f, "txtPassword").Text = a.Login[1];
                Window.Get<Button>(f, "btnOK").PerformClick();
            }
        });
        return a;
    }

    // TestSystem's IP-2015STs, equipment i at ports[i], each with its SamplingAdjust row (the config
    // texts need one), edited by the caller; written to a new settings file.
    static string WriteSystem(int[] ports, Action<DBConfig> edit = null)
    {
        DBConfig cfg = TestSystem.Build(ports[0], ports.Select(p => true).ToArray());
        for (int i = 0; i < ports.Length; i++)
        {
            // Each equipment gets its own port, so each is reached at its own IpStationStandIn.
            cfg.DB.Equipment.Rows[i]["webs_port"] = ports[i];
            TestSystem.Add(cfg.DB.SamplingAdjust, "system_name", TestSystem.Name, "pk", "A" + i, "id", TestSystem.Id(i));
        }
        // The edit runs before the file is written, so its rows and values are in the settings
        // file the window opens.
        if (edit != null) edit(cfg);
        string path = Path.Combine(Path.GetTempPath(), "jobs_" + Guid.NewGuid().ToString("N") + ".ip2");
        Assert.True(cfg.MakeDBToConfig(path));
        return path;
    }

    /// <summary>
    /// With the system's own password no login is asked. A station started with another one refuses
    /// the program's first try.
    /// </summary>
    static IpStationStandIn Station(string password = TestSystem.Password)
    {
        return new IpStationStandIn(TestSystem.Name, password);
    }

    // A text as the program makes it, without the "update=" time stamp it writes into each one.
    static string Text(byte[] data)
    {
        return string.Join("\n", Encoding.Default.GetString(data).Split(new[] { "\r\n" }, StringSplitOptions.None)
            .Where(l => !l.StartsWith("update=")));
    }

    // Sound files of station 0 in a temp folder: name, memo, content, play list it is in (or null).
    static readonly object[][] Sounds =
    {
        new object[] { "first.mp3", "the first", 1000, "List1" },
        new object[] { "second.mp3", "", 2000, null },      // no memo and in no play list
        new object[] { "third.mp3", "unticked", 300, null },
    };

    /// <summary>
    /// Makes files whose bytes depend on their size, for example second.mp3 begins with (byte)2000
    /// = 208, so files never match each other. Only the first goes into List1, at sort_order 1.
    /// </summary>
    static Action<DBConfig> WithSounds(string folder)
    {
        return cfg =>
        {
            Directory.CreateDirectory(folder);
            DataRow list = TestSystem.Add(cfg.DB.PlayFileList, "system_name", TestSystem.Name, "sta_id", TestSystem.Id(0),
                "no", 1, "name", "List1", "memo", "list memo");
            foreach (object[] s in Sounds)
            {
                string path = Path.Combine(folder, (string)s[0]);
                File.WriteAllBytes(path, Enumerable.Range(0, (int)s[2]).Select(i => (byte)(i * 7 + (int)s[2])).ToArray());
                DataRow file = TestSystem.Add(cfg.DB.PlayFile, "system_name", TestSystem.Name, "sta_id", TestSystem.Id(0),
                    "name", Path.GetFileNameWithoutExtension(path), "memo", s[1], "sound_path", path);
                if (s[3] != null)
                    TestSystem.Add(cfg.DB.PlayFileRelation, "system_name", TestSystem.Name, "sta_id", TestSystem.Id(0),
                        "list_pk", list["pk"], "file_pk", file["pk"], "sort_order", 1);
            }
        };
    }

    [Fact]
    public void UploadConfiguration_StoresEachEquipmentsConfigTextAtItsStation()
    {
        using (var st1 = Station())
        using (var st2 = Station())
        using (var w = new Window(WriteSystem(new[] { st1.Port, st2.Port })))
        {
            Answers a = Click(w, "tsmiUploadConfiguration");

            // One selection window opened, titled "Upload Configuration", and both equipments were
            // ticked in it.
            Assert.Equal(new[] { "Upload Configuration" }, a.Selections);
            Assert.Empty(a.Messages);
            Assert.Equal(Text(dllIP2DB.ip2.dataConverter.GetConfigFileData(TestSystem.ExId(0))), Text(File.ReadAllBytes(st1.PathOf("config.txt"))));
            Assert.Equal(Text(dllIP2DB.ip2.dataConverter.GetConfigFileData(TestSystem.ExId(1))), Text(File.ReadAllBytes(st2.PathOf("config.txt"))));
        }
    }

    [Fact]
    public void DownloadConfiguration_BringsTheStationsValueBackOverAChangeInTheWindow()
    {
        using (var st = Station())
        using (var w = new Window(WriteSystem(new[] { st.Port })))
        {
            // The station holds the config text of the saved data, whose volume is 0, while the
            // window is changed to -20.
            File.WriteAllBytes(st.PathOf("config.txt"), dllIP2DB.ip2.dataConverter.GetConfigFileData(TestSystem.ExId(0)));
            w.Side("tbpgSoundFileList");
            var volume = w.Ctrl<NumericUpDown>("nmudVolume");
            volume.Value = -20;
            Window.Leave(w.Ctrl<TabPage>("tbpgSoundFileList"));
            // Leaving the tab writes the control's value into the station row.
            Assert.Equal(-20, Convert.ToInt32(TestSystem.StationRow(0)["mp3_volume"]));

            Answers a = Click(w, "tsmiDownloadConfiguration");

            Assert.Empty(a.Messages);
            // The download puts the station's 0 back into both the row and the control.
            Assert.Equal(0, Convert.ToInt32(TestSystem.StationRow(0)["mp3_volume"]));
            Assert.Equal(0, volume.Value);
        }
    }

    [Fact]
    public void UploadSoundFiles_StoresThePlayListAndEachTickedFileAndShowsMsg10()
    {
        string folder = Path.Combine(Path.GetTempPath(), "sounds_" + Guid.NewGuid().ToString("N"));
        using (var st = Station())
        using (var w = new Window(WriteSystem(new[] { st.Port }, WithSounds(folder))))
        {
            try
            {
                // Sorted by pk, so the rows come in the order WithSounds added them: first,
                // second, third.
                var files = dllIP2DB.ip2.DB.PlayFile.Select("sta_id = " + TestSystem.Id(0), "pk");
                var a = new Answers { UntickedFiles = { TestSystem.Id(0) + ":" + files[2]["pk"] } };

                Click(w, "tsmiUploadSoundFiles", a);

                Assert.Equal(new[] { UiHelper.Setting("Msg10") }, a.Messages);
                Assert.Equal(Text(dllIP2DB.ip2.dataConverter.GetMP3FileData(TestSystem.ExId(0))), Text(File.ReadAllBytes(st.PathOf("playlist.txt"))));
                Func<DataRow, string> stored = f => st.PathOf(Path.Combine("sounds", dllIP2DB.ip2.dataConverter.ChnToHex(Path.GetFileName((string)f["sound_path"]))));
                Assert.Equal(File.ReadAllBytes((string)files[0]["sound_path"]), File.ReadAllBytes(stored(files[0])));
                Assert.Equal(File.ReadAllBytes((string)files[1]["sound_path"]), File.ReadAllBytes(stored(files[1])));
                // The third file was unticked, so the station received no copy of it.
                Assert.False(File.Exists(stored(files[2])));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }

    // Also the slip in SetMP3Data: a [filelist] entry with an empty memo was dropped, so a file
    // without a memo that is in no play list was gone after the download.
    [Fact]
    public void DownloadSoundFiles_RebuildsTheStationsFilesAndLists()
    {
        string folder = Path.Combine(Path.GetTempPath(), "sounds_" + Guid.NewGuid().ToString("N"));
        using (var st = Station())
        using (var w = new Window(WriteSystem(new[] { st.Port }, WithSounds(folder))))
        {
            try
            {
                File.WriteAllBytes(st.PathOf("playlist.txt"), dllIP2DB.ip2.dataConverter.GetMP3FileData(TestSystem.ExId(0)));
                string filter = "sta_id = " + TestSystem.Id(0);
                // Relations are removed first, then lists, then files, so no link is left pointing
                // at a removed row.
                foreach (DataTable t in new[] { dllIP2DB.ip2.DB.PlayFileRelation, dllIP2DB.ip2.DB.PlayFileList, dllIP2DB.ip2.DB.PlayFile })
                    foreach (DataRow r in t.Select(filter)) t.Rows.Remove(r);

                Answers a = Click(w, "tsmiDownloadSoundFiles");

                Assert.Empty(a.Messages);
                // Every file comes back, including the second one with its empty memo. Paths are
                // compared by file name after backslashes become slashes, so Path.GetFileName
                // splits them on any platform.
                Assert.Equal(Sounds.Select(s => Path.GetFileNameWithoutExtension((string)s[0]) + "|" + s[1] + "|" + s[0]),
                    dllIP2DB.ip2.DB.PlayFile.Select(filter, "pk").Select(f => f["name"] + "|" + f["memo"] + "|" + Path.GetFileName(((string)f["sound_path"]).Replace('\\', '/'))));
                DataRow list = dllIP2DB.ip2.DB.PlayFileList.Select(filter).Single();
                Assert.Equal("1|List1|list memo", list["no"] + "|" + list["name"] + "|" + list["memo"]);
                DataRow link = dllIP2DB.ip2.DB.PlayFileRelation.Select(filter).Single();
                Assert.Equal(list["pk"], link["list_pk"]);
                Assert.Equal("first", dllIP2DB.ip2.DB.PlayFile.Select("pk = " + link["file_pk"])[0]["name"]);

                // Again while the list's name is being edited in the grid: the grid shows the new list.
                w.Side("tbpgSoundFileList");
                DataGridView grid = w.Ctrl<DataGridView>("dgvPlayList");
                grid.CurrentCell = grid.Rows[0].Cells["name"];
                Assert.True(grid.BeginEdit(true));
                Assert.Empty(Click(w, "tsmiDownloadSoundFiles").Messages);
                // The empty last entry is the grid's row for new entries.
                Assert.Equal(new[] { "List1", "" }, grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["name"].Value)));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }

    [Fact]
    public void DownloadConfiguration_WithAnotherPassword_AsksAndTheRightOneSucceeds()
    {
        using (var st = Station("other"))
        using (var w = new Window(WriteSystem(new[] { st.Port })))
        {
            // The station's text carries -30, and the row is put back to 0, so -30 after the
            // download can only have come from the station.
            TestSystem.StationRow(0)["mp3_volume"] = -30;
            File.WriteAllBytes(st.PathOf("config.txt"), dllIP2DB.ip2.dataConverter.GetConfigFileData(TestSystem.ExId(0)));
            TestSystem.StationRow(0)["mp3_volume"] = 0;

            Answers a = Click(w, "tsmiDownloadConfiguration", new Answers { Login = new[] { TestSystem.Name, "other" } });

            // The login window opened once, for the station's address, and the job went on with
            // the password typed there.
            Assert.Equal(new[] { "127.0.0.1" }, a.AskedFor);
            Assert.Empty(a.Messages);
            Assert.Contains("GET /file_download.cgi 200", st.Requests());
            Assert.Equal(-30, Convert.ToInt32(TestSystem.StationRow(0)["mp3_volume"]));
        }
    }

    [Fact]
    public void UploadConfiguration_WithAnotherPassword_AsksAndTheRightOneSucceeds()
    {
        using (var st = Station("other"))
        using (var w = new Window(WriteSystem(new[] { st.Port })))
        {
            Answers a = Click(w, "tsmiUploadConfiguration", new Answers { Login = new[] { TestSystem.Name, "other" } });

            Assert.Equal(new[] { "127.0.0.1" }, a.AskedFor);
            Assert.Equal(Text(dllIP2DB.ip2.dataConverter.GetConfigFileData(TestSystem.ExId(0))), Text(File.ReadAllBytes(st.PathOf("config.txt"))));
        }
    }

    // A station that does not answer is reported, by a download and by an upload alike.
    [Theory]
    [InlineData("tsmiDownloadConfiguration", "GET /file_download.cgi 200")]
    [InlineData("tsmiUploadConfiguration", "POST /file_upload.cgi 200")]
    public void Configuration_StationNotRunning_IsReportedByShowErrMessage(string menuItem, string answered)
    {
        int deadPort;
        // Disposing the station frees its port, so nothing listens on it when equipment 1 is
        // contacted.
        using (var gone = Station()) deadPort = gone.Port;
        using (var st = Station())
        using (var w = new Window(WriteSystem(new[] { st.Port, deadPort })))
        {
            File.WriteAllBytes(st.PathOf("config.txt"), dllIP2DB.ip2.dataConverter.GetConfigFileData(TestSystem.ExId(0)));

            Answers a = Click(w, menuItem);

            // A single Msg4 names only the equipment that failed; the running one was still
            // served.
            Assert.Equal(new[] { UiHelper.Setting("Msg4") + "\r\n  Equipment No:" + TestSystem.ExId(1) + "\r\n" }, a.Messages);
            Assert.Contains(answered, st.Requests());
        }
    }

    // A play list whose login is refused is reported and sends none of its sound files.
    [Fact]
    public void UploadSoundFiles_PlayListLoginRefused_IsReportedAndSendsNoSoundFile()
    {
        string folder = Path.Combine(Path.GetTempPath(), "sounds_" + Guid.NewGuid().ToString("N"));
        using (var st = Station("other"))
        using (var w = new Window(WriteSystem(new[] { st.Port }, WithSounds(folder))))
        {
            try
            {
                Answers a = Click(w, "tsmiUploadSoundFiles", new Answers { Login = new[] { TestSystem.Name, "wrong" } });

                // The wrong password is typed each time, and the login window opens three times
                // before the job gives up.
                Assert.Equal(3, a.AskedFor.Count);
                Assert.Equal(new[] { UiHelper.Setting("Msg4") + "\r\n  Equipment No:" + TestSystem.ExId(0) + "\r\n" }, a.Messages);
                // No sound file upload was attempted after the play list failed.
                Assert.DoesNotContain(st.Requests(), r => r.Contains("mp3_upload.cgi"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }

    // Equipment 1 on the same LAN address and port as equipment 0; with network_id 2 it is reached
    // at its WAN address and port instead, which differ.
    [Theory]
    [InlineData("tsmiUploadConfiguration", 1, true)]
    [InlineData("tsmiUploadConfiguration", 2, false)]
    [InlineData("tsmiUploadSoundFiles", 1, true)]
    public void Upload_TwoEquipmentsOnTheSameAddressAndPort_StopsWithMsg3(string menu, int networkId, bool overlap)
    {
        // Both equipments use port 8080 on the same LAN address; no station listens, and the job
        // is expected to stop or be cancelled before contacting either.
        using (var w = new Window(WriteSystem(new[] { 8080, 8080 }, cfg =>
        {
            DataRow e = cfg.DB.Equipment.Rows[1];
            e["network_id"] = (short)networkId;
            e["wan_ip_addr"] = "127.0.0.1";
            e["wan_webs_port"] = 8081;
        })))
        {
            Answers a = Click(w, menu, new Answers { Cancel = true });

            // With overlap, Msg3 is shown and no selection window opens. Without it, the selection
            // opens and Cancel ends the job with no message.
            Assert.Equal(overlap ? new[] { UiHelper.Setting("Msg3") } : new string[0], a.Messages);
            Assert.Equal(overlap ? new string[0] : new[] { "Upload Configuration" }, a.Selections);
        }
    }
}
