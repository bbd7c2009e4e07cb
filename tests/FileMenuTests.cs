/*
 * Drives the settings form through its File menu work. Each test builds a settings file with
 * TestSystem and opens it in a Window wrapper. It then acts on the station table, the IP station
 * chooser, or the form's save and open methods reached by name through Window.Call, and checks
 * what the form shows. Save followed by Open proves that a change survived the round trip through
 * the file. Message boxes raised by a failing open or save are closed by
 * UiHelper.CloseNextMessageBox, which returns their text for comparison with the setting strings.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IP_ST2015_Setting_Software;
using Xunit;

// File > Open, Save and Save As, marking a station as IP-2015ST and choosing the station being
// edited, through the methods the File menu's handlers call.
public class FileMenuTests
{
    static DataGridView StationTable(Window w) { return w.Ctrl<DataGridView>("dgvStationTable"); }
    /// <summary>
    /// The chooser combo sits inside the sipStationCtrl user control, so it is fetched in two
    /// steps: the outer control from the window, then cboIPstation inside it.
    /// </summary>
    static ComboBox StationChooser(Window w) { return Window.Get<ComboBox>(w.Ctrl<Control>("sipStationCtrl"), "cboIPstation"); }
    /// <summary>
    /// Read by name off the form itself, this is the internal id of the station being edited, so
    /// tests compare it with TestSystem.Id, not ExId.
    /// </summary>
    static int CurrStationID(Window w) { return Window.Get<int>(w.Form, "CurrStationID"); }

    [Fact]
    public void Open_FillsGeneralTabAndFirstIpStation()
    {
        using (var w = new Window(TestSystem.Write(80, false, true)))
        {
            Assert.True(w.Ctrl<TabControl>("tbctrlSettings").Enabled);
            Assert.Equal(2, StationTable(w).Rows.Count);
            Assert.Equal(1, w.Ctrl<EquipmentNumberControl>("eNumCtrlIP2015ST").EquipmentNumber);
            Assert.True(w.Ctrl<TabControl>("tbctrlIpStation").Enabled);
            // Only station 1 is counted and listed, by its ex_id cast to int, and it becomes
            // current by its internal id.
            Assert.Equal(new object[] { (int)TestSystem.ExId(1) }, StationChooser(w).Items.Cast<object>());
            Assert.Equal(TestSystem.Id(1), CurrStationID(w));
        }
    }

    [Fact]
    public void MarkingAStation_AddsItToTheChooser_AndSaveKeepsTheTick()
    {
        using (var w = new Window(TestSystem.Write(80, true, false)))
        {
            // Column 7 is the IP-2015ST tick; setting the cell's Value alone adds the station to
            // the chooser and raises the equipment count from 1 to 2, with no Save in between.
            StationTable(w).Rows[1].Cells[7].Value = true;
            Assert.Equal(2, StationChooser(w).Items.Count);
            Assert.Equal(2, w.Ctrl<EquipmentNumberControl>("eNumCtrlIP2015ST").EquipmentNumber);

            // Save then Open reloads from the same file, so the assertions below read what was
            // written, not what stayed in memory.
            w.Save();
            w.Open();
            Assert.True((bool)StationTable(w).Rows[1].Cells[7].Value);
            Assert.Equal(2, StationChooser(w).Items.Count);
        }
    }

    [Fact]
    public void ChoosingAnIpStation_SetsTheCurrentStation()
    {
        using (var w = new Window(TestSystem.Write(80, true, true)))
        {
            // Choosing by ex_id must move both the form's id and the static QueryIP2DB.CurrStaID
            // to the same internal id.
            Assert.Equal(TestSystem.Id(0), CurrStationID(w));
            w.Choose(TestSystem.ExId(1));
            Assert.Equal(TestSystem.Id(1), CurrStationID(w));
            Assert.Equal(TestSystem.Id(1), QueryIP2DB.CurrStaID);
        }
    }

    [Theory]
    [InlineData(".ip2", 1)]
    [InlineData(".pi8", 0)]
    public void SaveAs_WritesAFileThatOpensAgain(string ext, int ip2015Stations)
    {
        // The GUID keeps each run's file apart; the extension decides which format SaveSettingFile
        // writes.
        string copy = Path.Combine(Path.GetTempPath(), "saveas_" + Guid.NewGuid().ToString("N") + ext);
        try
        {
            using (var w = new Window(TestSystem.Write(80, true, false)))
            {
                Assert.True((bool)Window.Call(w.Form, "SaveSettingFile", copy));
            }
            using (var w = new Window(copy))
            {
                Assert.Equal(2, StationTable(w).Rows.Count);
                // Cell 6 holds the station name, "Station" plus the ex_id, which must come back
                // the same in both formats.
                Assert.Equal("Station" + TestSystem.ExId(1), StationTable(w).Rows[1].Cells[6].Value);
                // A .pi8 leaves out the IP-2015ST records, so no station is marked in it.
                Assert.Equal(ip2015Stations, w.Ctrl<EquipmentNumberControl>("eNumCtrlIP2015ST").EquipmentNumber);
            }
        }
        finally
        {
            // Runs even when an assertion fails, so no copy is left in the temp folder.
            File.Delete(copy);
        }
    }

    [Fact]
    public void OpeningAFileThatIsNotASettingsFile_LeavesTheTabsDisabledWithAMessage()
    {
        string text = Path.Combine(Path.GetTempPath(), "notes_" + Guid.NewGuid().ToString("N") + ".ip2");
        File.WriteAllText(text, "not a settings file\r\n");
        var form = new IP2015STSettingFrm();
        try
        {
            form.Show();
            // Closing the box returns its text, so the modal dialog does not block the test; it
            // must match the Msg2 setting.
            string shown = UiHelper.CloseNextMessageBox(() => Window.Call(form, "OpenSettingFile", text));
            Assert.Equal(UiHelper.Setting("Msg2"), shown);
            // A rejected file leaves tbctrlSettings disabled, as before any file was open.
            Assert.False(Window.Get<TabControl>(form, "tbctrlSettings").Enabled);
        }
        finally
        {
            form.Close();
            form.Dispose();
        }
    }

    [Fact]
    public void SaveThatFails_IsReported()
    {
        using (var w = new Window(TestSystem.Write(80, true)))
        {
            // The GUID folder is never created, so writing x.ip2 inside it fails.
            string missingFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "x.ip2");
            object saved = null;
            // saved is set inside the lambda because CloseNextMessageBox returns only the message
            // text; the save must return false and show Msg8.
            string shown = UiHelper.CloseNextMessageBox(() => saved = Window.Call(w.Form, "SaveSettingFile", missingFolder));
            Assert.False((bool)saved);
            Assert.Equal(UiHelper.Setting("Msg8"), shown);
        }
    }
}
