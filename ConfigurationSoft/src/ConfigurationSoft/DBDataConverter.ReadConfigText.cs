/*
 * Loads configuration text and sound files into the in-memory DB tables for one station of the
 * current SystemName. SetCfgData passes upper-cased copies of the lines to three parsers. They
 * fill the Station row from the [FUNCTION] section and the two per-channel StationIP2015ST rows
 * from [CONTACT_OUT] and [CONTACT_IN]. SetMP3Data rebuilds a station's PlayFile, PlayFileList and
 * PlayFileRelation rows from the [filelist] and [playlist] sections, parsing the file list first
 * so that playlist entries can find those files by name and alias. Each parser gathers its
 * section's key=value lines into two parallel lists, col and val, then applies them in order, so a
 * later duplicate key overwrites an earlier one; SetMP3 writes one received file into the
 * station's play folder and GetPlayFileData reads one back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.IO;

namespace ConfigurationSoft
{
    public partial class DBDataConverter
    {
        /// <summary>
        /// Each parser gets its own upper-cased copy of the lines, so section tags, keys and values
        /// are all matched in upper case here. The parsers only change fields of DataRows in the DB
        /// tables and touch nothing on disk.
        /// </summary>
        public void SetCfgData(ObservableCollection<string> data,bool updateSystemInfo,short id)
        {
            // An empty list changes nothing, while a null list throws from Count() before any
            // parser runs.
            if (data.Count() < 1) { return; }
            
            SetFunction_cfg(ObservableCollectionToUpper(data), id);
            // The contact-out and contact-in parsers write different columns of the same two
            // StationIP2015ST rows, so their relative order does not change the result.
            SetContactout_cfg(ObservableCollectionToUpper(data), id);
            SetContactin_cfg(ObservableCollectionToUpper(data), id);
            
        }
        /// <summary>
        /// Unlike SetCfgData, the lines are passed through unchanged, so the [filelist] and
        /// [playlist] tags must be lower case, while the keys inside those sections are compared
        /// without regard to case.
        /// </summary>
        public void SetMP3Data(ObservableCollection<string> data, bool updateSystemInfo, short staid)
        {
            if (data.Count() < 1) { return; }
            // The file list must be loaded first. SetPlaylist_cfg resolves each playlist entry
            // through GetPlayFileidByFileInfo, which reuses a PlayFile row with the same file name
            // and alias and otherwise adds a new one with an empty memo.
            SetFilelist_cfg(data, staid);
            SetPlaylist_cfg(data, staid);
        }
        /// <summary>
        /// The buffer holds a header of MP3HeaderSize bytes, read by Mp3FileHeader, followed by
        /// header.size bytes of file data; any bytes after that are ignored. Every failure,
        /// including any exception thrown along the way, is reported to the caller as false.
        /// </summary>
        public bool SetMP3(byte[] mp3file, short sta_id)
        {
            try
            {
                // A buffer too short to hold a header is rejected before anything is copied.
                if (mp3file.Count() < MP3HeaderSize) { return false; }
                byte[] headerData = new byte[MP3HeaderSize];
                Array.Copy(mp3file, 0, headerData, 0, MP3HeaderSize);

                Mp3FileHeader header = new Mp3FileHeader();
                header.SetHeader(headerData);
                // A header.size larger than the bytes that follow the header makes Array.Copy
                // throw, and a negative size makes the allocation throw; both land in the catch
                // and return false.
                byte[] fileData = new byte[header.size];
                Array.Copy(mp3file, MP3HeaderSize, fileData, 0, header.size);

                // CreateDirectory also creates any missing parent folders, so the first file for a
                // new station or system sets up the whole path.
                string playpath = GetSystemPlayPath(sta_id);
                if (!Directory.Exists(playpath))
                {
                    Directory.CreateDirectory(playpath);
                }
                // The name field is decoded with the machine's default ANSI code page, trailing
                // NUL padding is removed, and the hex form that GetAllPlayFileData sends is turned
                // back into the file name. For example, "61.mp3" followed by NULs becomes "a.mp3".
                string fileName = Encoding.Default.GetString(header.name);
                fileName = HexToChn(fileName.TrimEnd(new char[]{ '\0' }));
                // The folder's full path is given exactly one trailing separator so that the
                // prefix test below cannot match a sibling folder: for station 12, a file
                // resolving into the folder for station 123 does not start with the folder path
                // for 12 plus its separator.
                string playfolder = Path.GetFullPath(playpath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                playpath = playpath + "\\"+ fileName;
                // A name that resolves outside the play folder, for example one containing ..\
                // segments, makes the method return false before anything is written.
                if (!Path.GetFullPath(playpath).StartsWith(playfolder, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                // A file of the same name already in the folder is overwritten.
                File.WriteAllBytes(playpath, fileData);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// The [FUNCTION] settings go to the Station row of this system and id, but only when a
        /// Func row with the same system and id also exists. Without it, or without a Station row,
        /// the method returns having changed nothing.
        /// </summary>
        private void SetFunction_cfg(ObservableCollection<string> data, short id)
        {
            bool isFunction = false;
            ObservableCollection<string> col = new ObservableCollection<string>();
            ObservableCollection<string> val = new ObservableCollection<string>();
            // Quotes in SystemName are doubled so the text stays a single string literal inside
            // the DataTable.Select filter expression.
            DataRow[] dr = DB.Func.Select("system_name = '" + SystemName.Replace("'", "''") + "' and id = " + id.ToString());
            if (dr.Count() == 0)
            {
                return;
            }
            DataRow[] stadr = DB.Station.Select("system_name = '" + SystemName.Replace("'", "''") + "' and id = " + id.ToString());
            if (stadr.Count() > 0)
            {
                DataRow drs = stadr.ElementAt(0);
                // Collection starts after the [FUNCTION] line. Lines beginning with -- are
                // skipped, and the first other line without = ends the scan, so the tag of the
                // next section stops it.
                foreach (string s in data)
                {
                    if (s.StartsWith("[FUNCTION]"))
                    {
                        isFunction = true;
                        continue;
                    }
                    if (isFunction)
                    {
                        int index = s.IndexOf("=");
                        if (index != -1)
                        {
                            // Key and value are split at the first =, so a value may itself
                            // contain =. col and val always grow together, which lets index1 below
                            // read the matching value for each key.
                            col.Add(s.Substring(0, index));
                            if (index < s.Length)
                                val.Add(s.Substring(index + 1));
                            else
                                val.Add("");
                        }
                        else
                        {
                            if (!s.StartsWith("--"))
                            {
                                isFunction = false;
                                break;
                            }
                        }
                    }
                }
                // The three paging flags are cleared first so that only destinations named by
                // pag_dest lines end up true. Several pag_dest lines can set several flags, and a
                // NONE line clears the flags set by lines before it.
                drs["paging_isspeaker"] = false;
                drs["paging_isip200_1"] = false;
                drs["paging_isip200_2"] = false;
                int index1 = 0;
                // index1 advances once per key, so val[index1] is always the value that belongs to
                // col1.
                foreach (string col1 in col)
                {
                    switch (col1)
                    {
                        case "play_sound_file_priority":
                        case "PLAY_SOUND_FILE_PRIORITY":
                            // Only LOW, in any case, gives priority 2; any other value, including
                            // an unknown or empty one, gives 1.
                            int priority = 1;
                            if (string.Compare(val[index1], "LOW", true) == 0)
                            {
                                priority = 2;
                            }
                            drs["priority"] = priority;
                            break;
                        case "cnv_dest":
                        case "CNV_DEST":
                            // Exactly IP-200TP-2 selects unit 2, and every other value selects
                            // unit 1.
                            if (val[index1] == "IP-200TP-2")
                            {
                                drs["ip200_no"] = 2;
                            }
                            else
                            {
                                drs["ip200_no"] = 1;
                            }
                            
                            break;
                        case "pag_dest":
                        case "PAG_DEST":
                            switch (val[index1])
                            {
                                case "speaker":
                                case "SPEAKER":
                                    drs["paging_isspeaker"] = true;
                                    break;
                                case "ip-200tp-1":
                                case "IP-200TP-1":
                                    drs["paging_isip200_1"] = true;
                                    break;
                                case "ip-200tp-2":
                                case "IP-200TP-2":
                                    drs["paging_isip200_2"] = true;
                                    break;
                                case "none":
                                case "NONE":
                                    drs["paging_isspeaker"] = false;
                                    drs["paging_isip200_1"] = false;
                                    drs["paging_isip200_2"] = false;
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case "play_sound_file_volume":
                        case "PLAY_SOUND_FILE_VOLUME":
                            // The last two characters are dropped before the number is read, so a
                            // value of "12AB" stores 12. A value shorter than two characters makes
                            // Substring throw, and a non-numeric remainder makes Convert throw;
                            // neither is caught in this method, so the exception reaches the
                            // caller of SetCfgData.
                            string s = val[index1];
                            s = s.Substring(0, (s.Length - 2));
                            drs["mp3_volume"] = Convert.ToInt32(s);
                            break;
                        case "play_sound_file_mode":
                        case "PLAY_SOUND_FILE_MODE":
                            // RANDOM in any case selects random play; every other value selects
                            // ordered play.
                            if (string.Compare(val[index1], "RANDOM",true) == 0)
                            {
                                drs["mp3_playmode"] = mp3_playmode.Random;
                            }
                            else
                            {
                                drs["mp3_playmode"] = mp3_playmode.Order;
                            }
                            break;
                        case "play_sound_file_times":
                        case "PLAY_SOUND_FILE_TIMES":
                            // A non-numeric value throws from Convert.ToInt32 and is not caught
                            // here.
                            drs["mp3_playtimes"] = Convert.ToInt32(val[index1]);
                            break;
                        default:
                            break;
                    }
                    index1++;
                }
            }
        }
        /// <summary>
        /// Maps a contact-output mode value to the byte stored in the ch_out_mod columns. ONESHOT
        /// in any case gives 2, and every other value, null included, gives 1.
        /// </summary>
        private byte GetOutMode(string val)
        {
            if (string.Compare(val, "ONESHOT",true) == 0)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }
        /// <summary>
        /// Channels 1 and 2 are each written to their own StationIP2015ST row, keyed by ch_no.
        /// parseState counts progress through the text: 0 means before the section, 1 means inside
        /// [CONTACT_OUT], and 2 means after the matching "CH=n" line, when key lines are collected.
        /// </summary>
        private void SetContactout_cfg(ObservableCollection<string> data, short id)
        {
            // col and val are shared by both channel passes and are cleared at the start of each,
            // so one channel's keys never leak into the other's.
            ObservableCollection<string> col = new ObservableCollection<string>();
            ObservableCollection<string> val = new ObservableCollection<string>();
            for (int j = 1; j <= 2; j++)
            {
                int parseState = 0;
                col.Clear();
                val.Clear();
                // Each channel needs its own StationIP2015ST row with ch_no 1 or 2. A missing row
                // skips that channel and leaves the other one untouched.
                DataRow[] dr = DB.StationIP2015ST.Select("system_name = '" + SystemName.Replace("'", "''") + "' and id = " + id.ToString()+" and ch_no = "+j.ToString());
                if (dr.Count() > 0)
                {
                    DataRow drs = dr.ElementAt(0);
                    foreach (string s in data)
                    {
                        // Each [CONTACT_OUT] tag raises parseState. If a second tag appears before
                        // CH=n has been seen, parseState goes to 2, and lines that follow are read as
                        // if they belonged to this channel.
                        if (s.StartsWith("[CONTACT_OUT]"))
                        {
                            parseState++;
                            continue;
                        }
                        if (parseState == 1 && s.StartsWith("CH=" + j.ToString()))
                        {
                            parseState++;
                            continue;
                        }
                        if (parseState == 2)
                        {
                            // Once the channel line has been seen, keys are collected until the
                            // first line that has no =, which resets parseState and ends the scan
                            // for this channel.
                            int index = s.IndexOf("=");
                            if (index != -1)
                            {
                                col.Add(s.Substring(0, index));
                                if (index < s.Length)
                                    val.Add(s.Substring(index + 1));
                                else
                                    val.Add("");
                            }
                            else
                            {
                                if (s.StartsWith("--"))
                                {
                                    parseState = 0;
                                    break;
                                }
                                parseState = 0;
                                break;
                            }
                        }
                    }
                    drs["ch_out_isAMP"] = false;
                    drs["ch_out_isspeaker"] = false;
                    drs["ch_out_issdcard"] = false;
                    int index1 = 0;
                    foreach (string col1 in col)
                    {
                        switch (col1)
                        {
                            case "event":
                            case "EVENT":
                                byte outSel=0;
                                // Each known event name maps to a number from 0 to 6. An unknown
                                // name leaves outSel at 0, the same as NOTHING, and that 0 is
                                // still written.
                                switch (val[index1])
                                {
                                    case "nothing":
                                    case "NOTHING":
                                        outSel = 0;
                                        break;
                                    case "ds_calling":
                                    case "DS_CALLING":
                                        outSel = 1;
                                        break;
                                    case "ds_convers":
                                    case "DS_CONVERS":
                                        outSel = 2;
                                        break;
                                    case "ds_busy":
                                    case "DS_BUSY":
                                        outSel = 3;
                                        break;
                                    case "play_internal_sound_file":
                                    case "PLAY_INTERNAL_SOUND_FILE":
                                        outSel = 4;
                                        break;
                                    case "paging":
                                    case "PAGING":
                                        outSel = 5;
                                        break;
                                    case "error":
                                    case "ERROR":
                                        outSel = 6;
                                        break;
                                }
                                drs["ch_out_sel"] = outSel;
                                break;
                            // Each mode key below stores 2 for ONESHOT and 1 for any other value,
                            // through GetOutMode.
                            case "door_remote_control":
                            case "DOOR_REMOTE_CONTROL":
                                drs["ch_out_mod_door"] = GetOutMode(val[index1]);
                                break;
                            case "during_call":
                            case "DURING_CALL":
                                drs["ch_out_mod_call"] = GetOutMode(val[index1]);
                                break;
                            case "during_talk":
                            case "DURING_TALK":
                                drs["ch_out_mod_talk"] = GetOutMode(val[index1]);
                                break;
                            case "during_call_talk":
                            case "DURING_CALL_TALK":
                                drs["ch_out_mod_calltalk"] = GetOutMode(val[index1]);
                                break;
                            case "play_internal_sound_file":
                            case "PLAY_INTERNAL_SOUND_FILE":
                                drs["ch_out_mod_play"] = GetOutMode(val[index1]);
                                break;
                            case "paging":
                            case "PAGING":
                                drs["ch_out_mod_paging"] = GetOutMode(val[index1]);
                                break;
                            case "error":
                            case "ERROR":
                                drs["ch_out_mod_error"] = GetOutMode(val[index1]);
                                break;
                            default:
                                break;
                        }
                        index1++;
                    }
                }
            }
        }
        /// <summary>
        /// Parses [CONTACT_IN] per channel with the same parseState steps that SetContactout_cfg
        /// uses for [CONTACT_OUT]. It writes the input columns of the same two StationIP2015ST
        /// rows.
        /// </summary>
        private void SetContactin_cfg(ObservableCollection<string> data, short id)
        {
            ObservableCollection<string> col = new ObservableCollection<string>();
            ObservableCollection<string> val = new ObservableCollection<string>();
            for (int j = 1; j <= 2; j++)
            {
                // parseState restarts at 0 for each channel, so the whole list is scanned again
                // from the [CONTACT_IN] tag.
                int parseState = 0;
                col.Clear();
                val.Clear();
                DataRow[] dr = DB.StationIP2015ST.Select("system_name = '" + SystemName.Replace("'", "''") + "' and id = " + id.ToString()+" and ch_no = "+j.ToString());
                if (dr.Count() > 0)
                {
                    DataRow drs = dr.ElementAt(0);
                    foreach (string s in data)
                    {
                        if (s.StartsWith("[CONTACT_IN]"))
                        {
                            parseState++;
                            continue;
                        }
                        if (parseState == 1 && s.StartsWith("CH=" + j.ToString()))
                        {
                            parseState++;
                            continue;
                        }
                        if (parseState == 2)
                        {
                            int index = s.IndexOf("=");
                            if (index != -1)
                            {
                                col.Add(s.Substring(0, index));
                                if (index < s.Length)
                                    val.Add(s.Substring(index + 1));
                                else
                                    val.Add("");
                            }
                            else
                            {
                                if (s.StartsWith("--"))
                                {
                                    parseState = 0;
                                    break;
                                }
                                parseState = 0;
                                break;
                            }
                        }
                    }
                    // Only the two destination flags are cleared before the keys are applied.
                    // Every other column keeps its old value unless its key appears in this
                    // channel's lines.
                    drs["ch_insel2_isspeaker"] = false;
                    drs["ch_insel2_isN8000"] = false;
                    int index1 = 0;
                    foreach (string col1 in col)
                    {
                        switch (col1)
                        {
                            case "proc":
                            case "PROC":
                                // Each known procedure maps to a byte from 0 to 4, and an unknown
                                // name falls back to 0, the same as NOTHING; the cast makes the
                                // column receive a byte.
                                switch (val[index1])
                                {
                                    case "nothing":
                                    case "NOTHING":
                                        drs["ch_in_sel"] = (byte)0;
                                        break;
                                    case "conversation":
                                    case "CONVERSATION":
                                        drs["ch_in_sel"] = (byte)1;
                                        break;
                                    case "input_interlock":
                                    case "INPUT_INTERLOCK":
                                        drs["ch_in_sel"] = (byte)2;
                                        break;
                                    case "is_emerg_pag":
                                    case "IS_EMERG_PAG":
                                        drs["ch_in_sel"] = (byte)3;
                                        break;
                                    case "play_internal_sound_file":
                                    case "PLAY_INTERNAL_SOUND_FILE":
                                        drs["ch_in_sel"] = (byte)4;
                                        break;
                                    default:
                                        drs["ch_in_sel"] = (byte)0;
                                        break;
                                }
                                break;
                            case "conversation_sta_no":
                            case "CONVERSATION_STA_NO":
                                // An empty or non-numeric value stores -1. The empty catch absorbs
                                // the conversion exception, so one unreadable number does not stop
                                // the remaining keys from being applied.
                                int stano = -1;
                                try
                                {
                                    if (!string.IsNullOrEmpty(val[index1]))
                                    {
                                        stano = Convert.ToInt32(val[index1]);
                                    }
                                }
                                catch
                                {
                                }

                                drs["ch_insel1_stano"] = stano;
                                break;
                            case "conversation_sub_no":
                            case "CONVERSATION_SUB_NO":
                                // Exactly IP-200TP-2 clears ch_insel1_isIP1, and every other value
                                // sets it.
                                if (val[index1] == "IP-200TP-2")
                                {
                                    drs["ch_insel1_isIP1"] = false;
                                }
                                else
                                {
                                    drs["ch_insel1_isIP1"] = true;
                                }
                                break;
                            case "input_interlock_trigger":
                            case "INPUT_INTERLOCK_TRIGGER":
                                // This compare is case-sensitive, which matches because SetCfgData
                                // has already upper-cased every line. EDGE stores false and any
                                // other value stores true.
                                if (string.Compare(val[index1], "EDGE") == 0)
                                {
                                    drs["ch_insel3_islevel"] = false;
                                }
                                else
                                {
                                    drs["ch_insel3_islevel"] = true;
                                }
                                break;
                            case "ds_enable":
                            case "DS_ENABLE":
                                // DISABLE stores false; every other value, including an empty one,
                                // stores true.
                                if (string.Compare(val[index1], "DISABLE") == 0)
                                {
                                    drs["ch_insel3_isDS"] = false;
                                }
                                else
                                {
                                    drs["ch_insel3_isDS"] = true;
                                }
                                break;
                            case "ds_ex_no":
                            case "DS_EX_NO":
                                int DSno = -1;
                                try
                                {
                                    if (!string.IsNullOrEmpty(val[index1]))
                                    {
                                        DSno = Convert.ToInt32(val[index1]);
                                    }
                                }
                                catch
                                {
                                }

                                drs["ch_insel3_DSno"] = DSno;
                                break;
                            case "ds_ch_no":
                            case "DS_CH_NO":
                                // As with the station numbers, empty or non-numeric text gives -1,
                                // and 255 is also stored as -1. For example, "3" stores 3 and
                                // "255" stores -1.
                                int DSChno = -1;
                                try
                                {
                                    if (!string.IsNullOrEmpty(val[index1]))
                                    {
                                        DSChno = Convert.ToInt32(val[index1]);
                                        if (DSChno == 255)
                                        {
                                            DSChno = -1;
                                        }
                                    }
                                }
                                catch
                                {
                                }

                                drs["ch_insel3_DScno"] = DSChno;
                                break;
                            case "mi_ex_no":
                            case "MI_EX_NO":
                                int MIno = -1;
                                try
                                {
                                    if (!string.IsNullOrEmpty(val[index1]))
                                    {
                                        MIno = Convert.ToInt32(val[index1]);
                                    }
                                }
                                catch
                                {
                                }

                                drs["ch_insel3_MIno"] = MIno;
                                break;
                            case "mi_ch_no":
                            case "MI_CH_NO":
                                // Same rule as ds_ch_no: both 255 and unreadable text become -1.
                                int MIChno = -1;
                                try
                                {
                                    if (!string.IsNullOrEmpty(val[index1]))
                                    {
                                        MIChno = Convert.ToInt32(val[index1]);
                                        if (MIChno == 255)
                                        {
                                            MIChno = -1;
                                        }
                                    }
                                }
                                catch
                                {
                                }

                                drs["ch_insel3_MIcno"] = MIChno;
                                break;
                            case "play_sound_file_trigger":
                            case "PLAY_SOUND_FILE_TRIGGER":
                                if (string.Compare(val[index1], "EDGE") == 0)
                                {
                                    drs["ch_insel2_islevel"] = false;
                                }
                                else
                                {
                                    drs["ch_insel2_islevel"] = true;
                                }
                                break;
                            case "playlist_no":
                            case "PLAYLIST_NO":
                                // Unlike the numbers above, this conversion has no try, so a
                                // non-numeric value throws out of the method.
                                drs["ch_insel2_selplaylist"] = Convert.ToInt32(val[index1]);
                                break;
                            case "play_sound_file_repeat":
                            case "PLAY_SOUND_FILE_REPEAT":
                                // Only values from 1 to 10 are kept, and 0 or 11 to 255 is stored
                                // as 0, so "12" stores 0. Text above 255 or not a number throws
                                // from Convert.ToByte and is not caught here.
                                byte PlayFileRepeat = Convert.ToByte(val[index1]);
                                if (PlayFileRepeat > 0 && PlayFileRepeat <= 10)
                                {
                                    drs["ch_insel2_repeattimes"] = PlayFileRepeat;
                                }
                                else
                                {
                                    drs["ch_insel2_repeattimes"] = (byte)0;
                                }
                                break;
                            case "play_sound_file_mode":
                            case "PLAY_SOUND_FILE_MODE":
                                // An unknown mode value leaves ch_insel2_isplayrandom as it was.
                                switch (val[index1])
                                {
                                    case "order":
                                    case "ORDER":
                                        drs["ch_insel2_isplayrandom"] = false;
                                        break;
                                    case "random":
                                    case "RANDOM":
                                        drs["ch_insel2_isplayrandom"] = true;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            case "play_sound_file_dest":
                            case "PLAY_SOUND_FILE_DEST":
                                // As with pag_dest in SetFunction_cfg, destination flags add up
                                // over several lines, and NONE clears the flags set before it.
                                switch (val[index1])
                                {
                                    case "speaker":
                                    case "SPEAKER":
                                        drs["ch_insel2_isspeaker"] = true;
                                        break;
                                    case "n-8000":
                                    case "N-8000":
                                        drs["ch_insel2_isN8000"] = true;
                                        break;
                                    case "none":
                                    case "NONE":
                                        drs["ch_insel2_isspeaker"] = false;
                                        drs["ch_insel2_isN8000"] = false;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            case "play_sound_file_pag_no":
                            case "PLAY_SOUND_FILE_PAG_NO":
                                // Convert.ToByte throws on text that is not a whole number from 0
                                // to 255.
                                drs["ch_insel2_pagingno"] = Convert.ToByte(val[index1]);
                                break;
                            case "play_sound_file_is_emerg_pag":
                            case "PLAY_SOUND_FILE_IS_EMERG_PAG":
                                // ENABLE stores paging type 1, and anything else stores 0.
                                if (string.Compare(val[index1], "ENABLE") == 0)
                                {
                                    drs["ch_insel2_pagingtype"] = 1;
                                }
                                else
                                {
                                    drs["ch_insel2_pagingtype"] = 0;
                                }
                                break;
                            case "sync_ctrl_enable":
                            case "SYNC_CTRL_ENABLE":
                                if (string.Compare(val[index1], "DISABLE") == 0)
                                {
                                    drs["ch_insel2_issyncmode"] = false;
                                }
                                else
                                {
                                    drs["ch_insel2_issyncmode"] = true;
                                }
                                break;
                            case "sync_ctrl_mode":
                            case "SYNC_CTRL_MODE":
                                // ONESHOT stores false in ch_insel2_isactiviation, and every other
                                // value stores true.
                                if (string.Compare(val[index1], "ONESHOT") == 0)
                                {
                                    drs["ch_insel2_isactiviation"] = false;
                                }
                                else
                                {
                                    drs["ch_insel2_isactiviation"] = true;
                                }
                                break;
                            case "is_emerg_pag":
                            case "IS_EMERG_PAG":
                                // This is_emerg_pag is a key of its own, separate from the proc
                                // value of the same name. EDGE stores false and any other value
                                // stores true.
                                if (string.Compare(val[index1], "EDGE") == 0)
                                {
                                    drs["ch_insel4_islevel"] = false;
                                }
                                else
                                {
                                    drs["ch_insel4_islevel"] = true;
                                }
                                break;
                            default:
                                break;
                        }
                        index1++;
                    }
                }
            }
        }
        /// <summary>
        /// Builds IP2015STPath\SystemName\sta_id with backslashes and no check that the folders
        /// exist. With IP2015STPath "C:\Play", SystemName "Sys1" and station 5, it returns
        /// "C:\Play\Sys1\5". SetMP3 writes into this folder, and new PlayFile rows store their
        /// paths under it.
        /// </summary>
        public string GetSystemPlayPath(short sta_id)
        {
            return IP2015STPath + "\\" + SystemName + "\\" + sta_id.ToString();
        }

        /// <summary>
        /// Returns the pk of the station's PlayFile row for a file, adding that row when none
        /// matches. A match needs both the file-name part of sound_path and the row's name to equal
        /// filename and filealias, ignoring case. The memo plays no part in matching and is only
        /// written on a new row.
        /// </summary>
        private int GetPlayFileidByFileInfo(string filealias, string filename,string filememo ,short sta_id)
        {
            int retval = -1;
            bool found = false;
            DataRow[] pfdrs = DB.PlayFile.Select("system_name = '" + SystemName.Replace("'", "''") + "' and sta_id = " + sta_id.ToString());
            if (pfdrs.Count() > 0)
            {
                string oldfilename;
                foreach (DataRow _pfdr in pfdrs)
                {
                    oldfilename = _pfdr["sound_path"].ToString();
                    // Only the file name of sound_path is compared, so a row stored under a
                    // different folder still matches, and the first matching row wins.
                    if (string.Compare(System.IO.Path.GetFileName(oldfilename), filename,true) == 0 && string.Compare(_pfdr["name"].ToString(), filealias,true) == 0)
                    {
                        retval = Convert.ToInt32(_pfdr["pk"]);
                        found = true;
                        break;
                    }
                }
            }

            if (!found)
            {
                // The new row's sound_path points into GetSystemPlayPath for this station, whether
                // or not the file has been written there yet.
                DataRow pfdr = DB.PlayFile.NewRow();
                pfdr["sta_id"] = sta_id;
                pfdr["system_name"] = SystemName;
                pfdr["name"] = filealias;
                pfdr["memo"] = filememo;
                pfdr["sound_path"] = GetSystemPlayPath(sta_id) + "\\" + filename;
                DB.PlayFile.Rows.Add(pfdr);
                // The returned pk is the value the new row holds once it is in DB.PlayFile;
                // SetPlaylist_cfg stores it as file_pk.
                retval = Convert.ToInt32(pfdr["pk"]);
            }
            return retval;
        }
        /// <summary>
        /// Replaces the station's PlayFile rows with the entries of the [filelist] section. Lines
        /// are scanned as in SetFunction_cfg, but the section tag must be lower case and the key
        /// compares below ignore case.
        /// </summary>
        private void SetFilelist_cfg(ObservableCollection<string> data, short staid)
        {
            bool inFilelist = false;
            ObservableCollection<string> col = new ObservableCollection<string>();
            ObservableCollection<string> val = new ObservableCollection<string>();
            foreach (string s in data)
            {
                if (s.StartsWith("[filelist]"))
                {
                    inFilelist = true;
                    continue;
                }
                if (inFilelist)
                {
                    int index = s.IndexOf("=");
                    if (index != -1)
                    {
                        col.Add(s.Substring(0, index));
                        if (index < s.Length)
                            val.Add(s.Substring(index + 1));
                        else
                            val.Add("");
                    }
                    else
                    {
                        if (!s.StartsWith("--"))
                        {
                            inFilelist = false;
                            break;
                        }
                    }
                }
            }

            // All rows of this system and station are taken out before the new ones are added.
            // Within this pass, GetPlayFileidByFileInfo therefore only finds entries added earlier
            // from the same list, so a repeated name and alias pair yields one row. Rows.Remove
            // detaches the rows instead of marking them deleted.
            DataRow[] dr = DB.PlayFile.Select("system_name = '" + SystemName.Replace("'", "''") + "' and sta_id = " + staid.ToString());
            foreach (var a in dr)
            {
                DB.PlayFile.Rows.Remove(a);
            }
            int index1 = 0;
            string file_alias="";
            string file_name="";
            string file_mem = "";
            // Each entry ends with its file_mem line, as GetFilelist writes it. A row is added there
            // once file_name and file_alias are set, also when the memo is empty, and then all three
            // are cleared. An entry missing the name or alias is never added. Its leftover values
            // can then combine with the next entry.
            foreach (string col1 in col)
            {
                if (string.Compare(col1, "file_name",true) == 0)
                {
                    // All three values pass through HexToChn, the same decoding SetMP3 applies to
                    // the names of received files.
                    file_name = HexToChn(val[index1].ToString());
                }
                else if (string.Compare(col1, "file_alias",true) == 0)
                {
                    file_alias = HexToChn(val[index1].ToString());
                }
                else if (string.Compare(col1, "file_mem", true) == 0)
                {
                    file_mem = HexToChn(val[index1].ToString());                    
                }

                if (!string.IsNullOrEmpty(file_alias) && !string.IsNullOrEmpty(file_name) && string.Compare(col1, "file_mem", true) == 0)
                {
                    GetPlayFileidByFileInfo(file_alias, file_name, file_mem, staid);
                    file_alias = "";
                    file_name = "";
                    file_mem = "";
                }


                index1++;
            }
        }


        /// <summary>
        /// Replaces the station's playlists and their file links with the [playlist] section. A
        /// list_no and list_name followed by list_mem add a PlayFileList row. Each later file_name
        /// and file_alias pair adds a PlayFileRelation row joining that list to a PlayFile row
        /// found or added by GetPlayFileidByFileInfo.
        /// </summary>
        private void SetPlaylist_cfg(ObservableCollection<string> data, short staid)
        {
            bool inPlaylist = false;
            ObservableCollection<string> col = new ObservableCollection<string>();
            ObservableCollection<string> val = new ObservableCollection<string>();
            foreach (string s in data)
            {
                if (s.StartsWith("[playlist]"))
                {
                    inPlaylist = true;
                    continue;
                }
                if (inPlaylist)
                {
                    int index = s.IndexOf("=");
                    if (index != -1)
                    {
                        col.Add(s.Substring(0, index));
                        if (index < s.Length)
                            val.Add(s.Substring(index + 1));
                        else
                            val.Add("");
                    }
                    else
                    {
                        if (!s.StartsWith("--"))
                        {
                            inPlaylist = false;
                            break;
                        }
                    }
                }
            }

            // Both the lists and the links of the station are cleared, so the section fully
            // replaces them, while PlayFile rows stay as SetFilelist_cfg left them.
            DataRow[] dr = DB.PlayFileList.Select("system_name = '" + SystemName.Replace("'", "''") + "' and sta_id = " + staid.ToString());
            foreach (var a in dr)
            {
                DB.PlayFileList.Rows.Remove(a);
            }
            DataRow[] rdr = DB.PlayFileRelation.Select("system_name = '" + SystemName.Replace("'", "''") + "' and sta_id = " + staid.ToString());
            foreach (var a in rdr)
            {
                DB.PlayFileRelation.Rows.Remove(a);
            }
            int index1 = 0;
            // sortindex is not reset for a new list, so sort_order keeps counting across the whole
            // section. A first list with two files gets 1 and 2, and the second list's first file
            // gets 3.
            int sortindex = 1;
            // list_no and list_name are never cleared, so once set they stay in force for later
            // lines until a new value replaces them.
            string list_no = "";
            string list_name = "";
            string list_mem = "";
            string file_alias = "";
            string file_name = "";

            DataRow listRow = null;
            foreach (string key in col)
            {
                // Keys are matched without regard to case. A list_mem line seen before both
                // list_no and list_name have values matches none of the branches and is skipped,
                // and file lines are skipped the same way until both are set.
                if (string.Compare(key, "list_no",true) == 0)
                {
                    list_no = val[index1];
                }
                else if (string.Compare(key, "list_name",true) == 0)
                {
                    list_name = HexToChn(val[index1].ToString());
                }
                else if (!string.IsNullOrEmpty(list_no) && !string.IsNullOrEmpty(list_name) && string.Compare(key, "list_mem", true) == 0)
                {
                    list_mem = HexToChn(val[index1]);

                    listRow = DB.PlayFileList.NewRow();
                    // list_no must be a whole number; Convert.ToInt32 throws otherwise, and
                    // nothing here catches it.
                    listRow["no"] = Convert.ToInt32(list_no);
                    listRow["sta_id"] = staid;
                    listRow["system_name"] = SystemName; 
                    listRow["name"] = list_name;
                    listRow["memo"] = list_mem;
                    DB.PlayFileList.Rows.Add(listRow);

                }
                else if (!string.IsNullOrEmpty(list_no) && !string.IsNullOrEmpty(list_name))
                {
                    if (string.Compare(key, "file_name",true) == 0)
                    {
                        file_name = HexToChn(val[index1].ToString());
                    }
                    else if (string.Compare(key, "file_alias",true) == 0)
                    {
                        file_alias = HexToChn(val[index1].ToString());
                    }

                    // The link is written as soon as both halves of a pair are known, whichever
                    // line comes first, and both are then cleared for the next pair.
                    if (!string.IsNullOrEmpty(file_alias) && !string.IsNullOrEmpty(file_name))
                    {
                        // The memo passed is empty, so a file that [filelist] did not list gets a
                        // PlayFile row with no memo.
                        int fileid = GetPlayFileidByFileInfo(file_alias, file_name, "", staid);
                        // listRow is still null if file lines come before any list_mem line, and
                        // then this line throws.
                        int listid = Convert.ToInt32(listRow["pk"]);
                        DataRow dr1 = DB.PlayFileRelation.NewRow();
                        dr1["sta_id"] = staid;
                        dr1["system_name"] = SystemName;
                        dr1["list_pk"] = listid;
                        dr1["file_pk"] = fileid;
                        dr1["sort_order"] = sortindex++;
                        DB.PlayFileRelation.Rows.Add(dr1);

                        file_alias = "";
                        file_name = "";
                    }
                }

                index1++;
            }
        }

        /// <summary>
        /// Returns a new collection with each line upper-cased using the current culture, leaving
        /// the caller's collection unchanged. A null line makes ToUpper throw.
        /// </summary>
        private ObservableCollection<string> ObservableCollectionToUpper(ObservableCollection<string> data)
        {
            ObservableCollection<string> retVal = new ObservableCollection<string>();
            foreach (string s in data)
            {
                retVal.Add(s.ToUpper());
            }
            return retVal;
        }
        /// <summary>
        /// Reads the whole file named by the row's sound_path column and returns its bytes. A
        /// missing file returns null, and so does any failure while reading, because the empty
        /// catch swallows it; callers must check for null.
        /// </summary>
        public byte[] GetPlayFileData(DataRow dr)
        {
            byte[] filedata = null;
            try
            {
                string sourcefile = dr["sound_path"].ToString();
                if (File.Exists(sourcefile))
                {
                    filedata = File.ReadAllBytes(sourcefile);
                }
            }
            catch { }
            return filedata;
        }

    }
}
