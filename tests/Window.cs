using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IP_ST2015_Setting_Software;
using Xunit;

// The main window with a settings file open, driven as a user drives it.
public sealed class Window : IDisposable
{
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
    public readonly IP2015STSettingFrm Form = new IP2015STSettingFrm();
    public readonly string Path;

    public Window(string path)
    {
        Path = path;
        Form.Show();
        Open();
    }

    public static object Get(object o, string field) { return o.GetType().GetField(field, Any).GetValue(o); }
    public static T Get<T>(object o, string field) { return (T)Get(o, field); }
    public static object Call(object o, string method, params object[] args) { return o.GetType().GetMethod(method, Any).Invoke(o, args); }

    public T Ctrl<T>(string field) { return Get<T>(Form, field); }

    // File > Open on the same file.
    // (A message box, Msg2 or Msg8, fails the test instead of waiting for a click.)
    public void Open() { Assert.Empty(UiHelper.AnswerMessageBoxes(() => Call(Form, "OpenSettingFile", Path))); Application.DoEvents(); }
    // File > Save.
    public void Save() { Assert.Empty(UiHelper.AnswerMessageBoxes(() => Call(Form, "SaveSettingFile", Path))); }

    // Shows a side tab of the IP station page.
    public void Side(string page)
    {
        Ctrl<TabControl>("tbctrlSettings").SelectedTab = Ctrl<TabPage>("tbpgIpStation");
        Ctrl<TabControl>("tbctrlIpStation").SelectedTab = Ctrl<TabPage>(page);
        Application.DoEvents();
    }

    // Picks the IP-2015ST by the number the station combo shows (its ex_id).
    public void Choose(int exId)
    {
        ComboBox cbo = Get<ComboBox>(Ctrl<Control>("sipStationCtrl"), "cboIPstation");
        cbo.SelectedIndex = cbo.Items.IndexOf(exId);
        Assert.Equal(exId, (int)cbo.SelectedItem);
        Application.DoEvents();
    }

    // Focus leaves the control: its Leave handlers run as on a click elsewhere.
    public static void Leave(Control c)
    {
        typeof(Control).GetMethod("OnLeave", Any).Invoke(c, new object[] { EventArgs.Empty });
    }

    public void Dispose()
    {
        Form.Close();
        Form.Dispose();
        File.Delete(Path);
    }
}
