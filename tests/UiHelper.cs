using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// Answers the modal windows (message boxes, dialogs) that the code under test opens, so that a
// test can drive a handler that waits on one. A WinForms timer ticks inside the modal loop.
public static class UiHelper
{
    // Runs action; each modal window that opens meanwhile is passed to answer, which must close it
    // (e.g. set its DialogResult).
    public static void Answering(Action action, Action<Form> answer)
    {
        var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f.Modal && seen.Add(f))
                    answer(f);
        };
        timer.Start();
        try { action(); }
        finally { timer.Stop(); timer.Dispose(); }
    }

    // Runs action, answers its message boxes with the given button and returns their texts.
    public static List<string> AnswerMessageBoxes(Action action, DialogResult button = DialogResult.OK)
    {
        var texts = new List<string>();
        Answering(action, f =>
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (text == null) return;
            texts.Add((string)text.GetValue(f));
            f.DialogResult = button;
        });
        return texts;
    }

    // The program's Properties.Settings value of that name (the class is internal).
    public static string Setting(string name)
    {
        Type settings = typeof(IP_ST2015_Setting_Software.IP2015STSettingFrm).Assembly.GetType("IP_ST2015_Setting_Software.Properties.Settings");
        object instance = settings.GetProperty("Default").GetValue(null);
        return (string)settings.GetProperty(name).GetValue(instance);
    }

    // Runs action and returns the text of the one message box it shows.
    public static string CloseNextMessageBox(Action action)
    {
        return AnswerMessageBoxes(action).Single();
    }
}
