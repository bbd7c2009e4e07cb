using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IP_ST2015_Setting_Software;
using Xunit;

// The program's start: Main opens the main window with its menus and the tabs waiting for a file;
// File > Exit closes it and Main returns.
public class MainWindowTests
{
    [Fact]
    public void Main_OpensTheWindow_TabsDisabledUntilAFileIsOpen_ExitEndsIt()
    {
        var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        string[] menus = null;
        bool? tabsEnabled = null;
        int ticks = 0;
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            Form form = Application.OpenForms.OfType<IP2015STSettingFrm>().FirstOrDefault(f => !before.Contains(f) && f.Visible);
            if (form == null)
            {
                if (++ticks > 200) { timer.Stop(); Application.ExitThread(); }
                return;
            }
            timer.Stop();
            menus = form.MainMenuStrip.Items.Cast<ToolStripMenuItem>()
                .Select(m => m.Text + ": " + string.Join(", ", m.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text)))
                .ToArray();
            tabsEnabled = form.Controls["tbctrlSettings"].Enabled;
            ((ToolStripMenuItem)form.MainMenuStrip.Items[0]).DropDownItems["mnuitmExit"].PerformClick();
        };
        timer.Start();

        typeof(IP2015STSettingFrm).Assembly.EntryPoint.Invoke(null, null);
        timer.Dispose();

        Assert.Equal(new[] { "&File: &Open, &Save, Save &As, &Exit",
                             "&Configuration: &Upload, &Download",
                             "&SoundFile: &Upload, &Download" }, menus);
        Assert.False(tabsEnabled);
        Assert.DoesNotContain(Application.OpenForms.OfType<IP2015STSettingFrm>(), f => !before.Contains(f));
    }

    // Under Mono the window is scaled to its font; each user control is scaled with its children,
    // so none is cut off at its right edge (the General tab's count boxes, the paging destinations).
    [Fact]
    public void EveryUserControlIsWideEnoughForItsChildren()
    {
        using (var form = new IP2015STSettingFrm())
        {
            form.Show();
            var cut = new List<string>();
            Action<Control> walk = null;
            walk = c =>
            {
                foreach (Control child in c.Controls)
                {
                    if (c is UserControl && child.Right > c.ClientSize.Width) cut.Add(c.Name + "/" + child.Name);
                    walk(child);
                }
            };
            walk(form);
            Assert.Empty(cut);
        }
    }
}
