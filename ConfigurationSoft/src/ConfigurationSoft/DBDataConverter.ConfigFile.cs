/*
 * Builds text sections of an equipment configuration and writes or returns them as bytes.
 * GetPlaylist and GetFilelist filter the DB tables by SystemName and the equipment's id and render
 * key=value sections, with each field passed through ChnToHex. MakeConfigFile, GetConfigFileData
 * and GetMP3FileData take text from MakeEquipmentFile or MakeMP3File and encode it. An empty
 * string from those builders yields false or null instead of output.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.IO;

//***************************
//***　データ変換　***
//***************************

namespace ConfigurationSoft
{
    public partial class DBDataConverter
    {
        #region 各種設定
        /// <summary>
        /// Walks the terminal's play lists in pk order; for each list it reads the relation rows
        /// for that list, looks up each related play file by file_pk and emits its file name and
        /// alias, so a relation whose file is missing adds nothing.
        /// </summary>
        private String GetPlaylist(DataRow equipment)
        {
            String str = "[playlist]" + "\r\n";

            String id = equipment["id"].ToString();
            int cnt = 0;

            // 端末ID　選択
            String condition = "system_name = '" + SystemName + "' and " +
                               "sta_id = " + id;
            DataRow[] records = DB.PlayFileList.Select(condition, "pk");

            foreach (DataRow rec in records)
            {
                // The "--" separator goes before every list but the first, so three lists give two
                // separators.
                if (cnt > 0) str += "--\r\n";

                str += "list_no=" + rec["no"] + "\r\n";
                str += "list_name=" + ChnToHex(rec["name"].ToString()) + "\r\n";
                str += "list_mem=" + ChnToHex(rec["memo"].ToString()) + "\r\n";

                // システム＋端末ＩＤ＋再生リスト　選択 
                condition = "system_name='" + SystemName + "' and " +
                            "sta_id=" + id + " and " +
                            "list_pk=" + rec["pk"];
                DataRow[] relations = DB.PlayFileRelation.Select(condition, "pk");
                foreach (DataRow relation in relations)
                {
                    // システム＋端末ＩＤ＋再生ファイル　選択 
                    condition = "system_name='" + SystemName + "' and " +
                                "sta_id=" + id + " and " +
                                "pk=" + relation["file_pk"];
                    DataRow[] files = DB.PlayFile.Select(condition, "pk");
                    // Only the first matching file row is used; pk ordering makes that choice
                    // stable.
                    if (files.Count() > 0)
                    {
                        DataRow file = files.ElementAt(0);
                        String filepath = file["sound_path"].ToString();
                        // Only the file-name part of sound_path is kept, e.g. a path ending in
                        // "a\b.mp3" gives "b.mp3".
                        str += "file_name=" + ChnToHex(Path.GetFileName(filepath)) + "\r\n";
                        str += "file_alias=" + ChnToHex(file["name"].ToString()) + "\r\n";
                    } 
                }

                cnt++;
            }

            // A blank line closes the section so the next section starts cleanly after it.
            str += "\r\n";
            return str;
        }
        /// <summary>
        /// Same layout as the playlist entries, but covers every play file of the terminal and adds
        /// its memo.
        /// </summary>
        private String GetFilelist(DataRow equipment)
        {
            String str = "[filelist]" + "\r\n";

            int cnt = 0;
            String id = equipment["id"].ToString();

            // 端末ID　選択
            String condition = "system_name = '" + SystemName + "' and " +
                               "sta_id = " + id;
            DataRow[] records = DB.PlayFile.Select(condition, "pk");

            foreach (DataRow rec in records)
            {
                if (cnt > 0) str += "--\r\n";
                String filepath = rec["sound_path"].ToString();
                str += "file_name=" + ChnToHex(Path.GetFileName(filepath)) + "\r\n";
                str += "file_alias=" + ChnToHex(rec["name"].ToString()) + "\r\n";
                str += "file_mem=" + ChnToHex(rec["memo"].ToString()) + "\r\n";
                cnt++;
            }

            str += "\r\n";
            return str;
        }
        #endregion

        public bool MakeConfigFile(short eqID)
        {
            String jdata = this.MakeEquipmentFile(eqID);

            if (jdata != "")
            {
                // The folder must exist first, because FileMode.Create does not create missing
                // directories.
                if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MELDARIA\\N-8000\\" + SystemName)))
                    Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MELDARIA\\N-8000\\" + SystemName));

                // The eqID is zero-padded to three digits, e.g. 7 gives "007.cfg".
                String PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MELDARIA\\N-8000\\" + SystemName +
                    "\\" + eqID.ToString("000") + ".cfg");
                // Unlike GetConfigFileData, which uses Encoding.Default, the file bytes are
                // Shift_JIS.
                byte[] buffer = Encoding.GetEncoding("Shift_JIS").GetBytes(jdata);
                // FileMode.Create overwrites any earlier file for the same eqID.
                using (FileStream fs = new FileStream(PATH, FileMode.Create, FileAccess.Write))
                {
                    fs.Write(buffer, 0, buffer.Length);
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns null, not an empty array, when MakeEquipmentFile produces no text.
        /// </summary>
        public byte[] GetConfigFileData(short eqID)
        {
            String jdata;
            byte[] ret = null;

            jdata = this.MakeEquipmentFile(eqID);

            if (jdata != "")
            {
                ret = Encoding.Default.GetBytes(jdata);
            }
            return ret;
        }
        /// <summary>
        /// Returns null when MakeMP3File produces an empty string.
        /// </summary>
        public byte[] GetMP3FileData(short eqID)
        {
            String jdata;
            byte[] ret = null;

            jdata = this.MakeMP3File(eqID);

            if (jdata != "")
            {
                ret = Encoding.Default.GetBytes(jdata);
            }
            return ret;
        }
    }
}
