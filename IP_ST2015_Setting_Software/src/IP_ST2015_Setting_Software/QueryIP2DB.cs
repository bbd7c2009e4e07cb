/*
 * Lookups over the in-memory tables of ip2.DB, built as DataTable.Select filter strings. Most
 * filters are scoped to ip2.SystemName, and numeric ids are joined into them unquoted.
 * GetPlayListNameByPK and GetPlayAllFilesList scope by CurrStaID, so it must be set before they
 * are called. Errors are logged and turned into null, 0, false or an empty string instead of being
 * thrown.
 */
using static IP_ST2015_Setting_Software.dllIP2DB;
using System;
using System.Data;
using System.Linq;

namespace IP_ST2015_Setting_Software
{
    public static class QueryIP2DB
    {
        /// <summary>
        /// The station that GetPlayListNameByPK and GetPlayAllFilesList are scoped to.
        /// </summary>
        public static int CurrStaID { get; set; }

        /// <summary>
        /// Returns null for an empty list key. Otherwise it takes the list's relation rows in
        /// sort_order and copies each matching PlayFile row into a copy of PlayFile's schema, so
        /// relations 1 to file 9 and 2 to file 4 yield file 9, then file 4.
        /// </summary>
        public static DataTable GetPlayFilesListByPK(string list_pk, string staid)
        {
            try
            {
                if (string.IsNullOrEmpty(list_pk))
                    return null;
                DataTable dt = ip2.DB.PlayFile.Clone();
                // Clone keeps PlayFile's primary key; clearing it lets a file listed twice be
                // added twice without a constraint error.
                dt.PrimaryKey = null;
                string select_cond = "system_name = '" + ip2.SystemName + "' and sta_id = " + staid + " and list_pk = " + list_pk;
                DataRow[] rlist = ip2.DB.PlayFileRelation.Select(select_cond, "sort_order");
                string fileid;
                foreach (DataRow r in rlist)
                {
                    fileid = r["file_pk"].ToString();
                    select_cond = "system_name = '" + ip2.SystemName + "' and sta_id = " + staid + " and pk = " + fileid;
                    DataRow[] rlist2 = ip2.DB.PlayFile.Select(select_cond);
                    foreach (DataRow r2 in rlist2)
                    {
                        dt.Rows.Add(r2.ItemArray);
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the first matching row, or null when none matches or the query fails.
        /// </summary>
        public static DataRow GetEquipmentByExID(string exid)
        {
            DataRow r = null;
            try
            {
                string select_cond = "system_name = '" + ip2.SystemName + "' and ex_id = " + exid;
                DataRow[] r1 = ip2.DB.Equipment.Select(select_cond);
                if (r1.Count() > 0)
                {
                    r = r1.ElementAt(0);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }

            return r;
        }

        /// <summary>
        /// Returns 0 when no row matches or on error; ex_id is read as Int16, so a value above
        /// 32767 also ends as 0.
        /// </summary>
        public static int GetEquipmentIDByStaID(int staid)
        {
            try
            {
                int exid = 0;

                string select_cond = "system_name = '" + ip2.SystemName + "' and id = " + staid;
                DataRow[] r1 = ip2.DB.Equipment.Select(select_cond);
                if (r1.Count() > 0)
                {
                    DataRow r = r1.ElementAt(0);
                    exid = Convert.ToInt16(r["ex_id"]);
                }

                return exid;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// Reuses GetEquipmentByExID and keeps the same 0 result when there is no match.
        /// </summary>
        public static int GetStationIDByExID(int exid)
        {
            try
            {
                int staid = 0;

                DataRow r = GetEquipmentByExID(exid.ToString());
                if (r != null)
                {
                    staid = Convert.ToInt16(r["id"]);
                }

                return staid;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
                return 0;
            }
        }

        /// <summary>
        /// Returns an empty string for an empty key, for no match, or on error.
        /// </summary>
        public static string GetPlayListNameByPK(string list_pk)
        {
            try
            {
                if (!string.IsNullOrEmpty(list_pk))
                {
                    string staid = CurrStaID.ToString();
                    string selectcond = "system_name = '" + ip2.SystemName + "' and sta_id = " + staid + " and pk = " + list_pk;
                    DataRow[] r = ip2.DB.PlayFileList.Select(selectcond);
                    if (r.Count() > 0)
                    {
                        DataRow dr = r.ElementAt(0);
                        return dr["name"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Copies every PlayFile row of the current station and system into a new table with the
        /// same schema.
        /// </summary>
        public static DataTable GetPlayAllFilesList(System.Collections.Generic.List<string> existFileList)
        {
            try
            {
                string staid = CurrStaID.ToString();
                DataTable dt = ip2.DB.PlayFile.Clone();

                DataRow[] r = ip2.DB.PlayFile.Select("system_name = '" + ip2.SystemName + "' and sta_id = " + staid);
                foreach (DataRow dr in r)
                {
                    dt.Rows.Add(dr.ItemArray);
                }
                return dt;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
                return null;
            }
        }

        public static DataRow GetPlayFileRowByPK(string pk)
        {
            DataRow r = null;
            try
            {
                // Matches on pk alone, with no system or station scope, and returns the first hit
                // or null.
                DataRow[] r1 = ip2.DB.PlayFile.Select("pk = " + pk);
                if (r1.Count() > 0)
                {
                    r = r1.ElementAt(0);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }

            return r;
        }

        /// <summary>
        /// Joins N-8640DS equipment, in ex_id order, to their IP2015ST station rows, in line_no
        /// order; equipment with several station rows yields one output row per station row.
        /// </summary>
        public static DataTable GetStationTable()
        {
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("id", Type.GetType("System.Int16"));
                dt.Columns.Add("sta_name", Type.GetType("System.String"));
                dt.Columns.Add("ip_address", Type.GetType("System.String"));
                DataRow[] drsEquipment = ip2.DB.Equipment.Select("system_name = '" + ip2.SystemName + "' and ex_type = 'N-8640DS'", "ex_id");
                foreach (DataRow r in drsEquipment)
                {
                    DataRow[] drsStation = ip2.DB.Station.Select("system_name = '" + ip2.SystemName + "' and is_IP2015ST = 1 and id = " + r["id"].ToString(), "line_no");
                    foreach (DataRow r2 in drsStation)
                    {
                        DataRow dr = dt.NewRow();
                        // The cast needs ex_id stored as Int16; any other type throws and the
                        // method returns null.
                        dr["id"] = (short)r["ex_id"];
                        dr["sta_name"] = r2["sta_name"];
                        dr["ip_address"] = r["ip_address"];
                        dt.Rows.Add(dr);
                    }
                }
                return dt;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the first matching station's is_IP2015ST flag, and false when there is none or
        /// the query fails.
        /// </summary>
        public static bool IsIP2015ByStaID(string staid)
        {
            bool ret = false;
            try
            {
                DataRow[] r1 = ip2.DB.Station.Select("system_name = '" + ip2.SystemName + "' and id = " + staid, "id");
                if (r1.Count() > 0)
                {
                    DataRow r = r1.ElementAt(0);
                    ret = Convert.ToBoolean(r["is_IP2015ST"]);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }

            return ret;
        }
    }
}
