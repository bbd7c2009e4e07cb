using System;
using System.Data;
using System.IO;
using ConfigurationSoft;
using IP2DB;

// Makes the settings files the program's tests open: a system of N-8640DS equipments with one
// station each, whose internal ids (10, 11, …) differ from their ex_ids (1, 2, …). Every
// equipment points at 127.0.0.1 (network_id 1) and the given port, with the given device password.
public static class TestSystem
{
    public const string Name = "TestSystem";
    public const string User = "admin";
    public const string Password = "pass1234";

    public static short Id(int i) { return (short)(10 + i); }
    public static short ExId(int i) { return (short)(1 + i); }

    // A new row with every column set to its type's empty value, then the given column/value pairs.
    public static DataRow Add(DataTable table, params object[] colValues)
    {
        DataRow row = table.NewRow();
        foreach (DataColumn c in table.Columns)
        {
            if (c.AutoIncrement) continue;
            row[c] = c.DataType == typeof(string) ? (object)"" : Activator.CreateInstance(c.DataType);
        }
        for (int i = 0; i < colValues.Length; i += 2)
            row[(string)colValues[i]] = colValues[i + 1];
        table.Rows.Add(row);
        return row;
    }

    // The DataSet of such a system; marked[i] flags station i as an IP-2015ST.
    public static DBConfig Build(int port, params bool[] marked)
    {
        var cfg = new DBConfig();
        cfg.dataConverter = new DBDataConverter(cfg.DB, Name);
        ConfigDataSet db = cfg.DB;
        Add(db.SystemInfo, "system_name", Name, "sta_no_digits", (byte)3,
            "passwd", new CommonFunctions().PasswordEncorder(Password, Name));
        for (int i = 0; i < marked.Length; i++)
        {
            Add(db.Equipment, "system_name", Name, "pk", "E" + i, "id", Id(i), "ex_id", ExId(i),
                "ex_name", "Equipment" + ExId(i), "ex_type", "N-8640DS", "ip_address", "127.0.0.1",
                "network_id", (short)1, "webs_port", port);
            Add(db.Func, "system_name", Name, "pk", "F" + i, "id", Id(i), "pag_priority_mode", "PAGING");
            Add(db.Station, "system_name", Name, "pk", "S" + i, "id", Id(i), "line_no", (byte)1,
                "sta_type", "IP-2015ST", "sta_no", 100 + i, "sta_name", "Station" + ExId(i),
                "is_IP2015ST", marked[i], "priority", (byte)1);
        }
        return cfg;
    }

    // Station i of the system the program has open.
    public static DataRow StationRow(int i)
    {
        return IP_ST2015_Setting_Software.dllIP2DB.ip2.DB.Station.Select("id = " + Id(i))[0];
    }

    // Writes Build's system to a new .ip2 file and returns its path.
    public static string Write(int port, params bool[] marked)
    {
        string path = Path.Combine(Path.GetTempPath(), "system_" + Guid.NewGuid().ToString("N") + ".ip2");
        if (!Build(port, marked).MakeDBToConfig(path))
            throw new InvalidOperationException("the settings file was not written");
        return path;
    }
}
