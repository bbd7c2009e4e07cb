/*
 * Builds plain-text sections of a device configuration, as CRLF-terminated key=value lines read
 * from the DB tables for the current SystemName. GetPaging writes one block per paging number up
 * to a cap set by the system's digit count. Each block lists the outputs that the equipment chosen
 * by ex_id contributes to that paging number, then the equipment numbers of every unit that takes
 * part in it. The private methods write the [function], [contact_out], [contact_in] and
 * [station_attribute] sections for one equipment row. Each method queries DB on its own and
 * returns its own string, so they can be called in any order. Every path ends its section with a
 * blank line except GetPaging's not-found exit, which returns an empty string.
 */
using System;
using System.Linq;
using System.Data;

namespace ConfigurationSoft
{
    public partial class DBDataConverter
    {
        /// <summary>
        /// Returns the paging section text for the equipment whose ex_id matches. If no such
        /// equipment exists, the result is "" with no blank line. If the system has no SystemInfo
        /// row, the result is just "\r\n".
        /// </summary>
        public string GetPaging(int exid)
        {
            string result = "";

            DataRow entry = null;
            // Matches rows on both the current system name and the numeric ex_id. When several
            // rows match, only the first after sorting by ex_id is used.
            string select = "system_name = '" + this.SystemName + "' and ex_id = " + exid.ToString();
            DataRow[] drEquipment = DB.Equipment.Select(select, "ex_id");
            if (drEquipment.Count() > 0)
            {
                entry = drEquipment.ElementAt(0);
            }
            else
            {
                // Leaves early with an empty string, so this exit adds none of the trailing blank
                // line the other paths append.
                return result;
            }

            DataRow[] drSysteminfo = DB.SystemInfo.Select("system_name = '" + SystemName + "'");
            if (drSysteminfo.Count() != 0)
            {
                // pag_no_digits caps which paging numbers are written: 1 digit gives 9, 2 digits
                // give 99, 3 use MaxPagingSize. Any other value leaves the cap at 0, so only
                // rows with pag_no <= 0 are selected.
                Int16 paginoMax = 0;
                // Unboxing to byte needs the column to hold a byte value; any other stored type
                // throws InvalidCastException.
                switch ((byte)drSysteminfo.ElementAt(0)["pag_no_digits"])
                {
                    case 1:
                        paginoMax = 9;
                        break;

                    case 2:
                        paginoMax = 99;
                        break;

                    case 3:
                        paginoMax = MaxPagingSize;
                        break;
                }

                // The filter has an upper bound only, and rows come back sorted by pag_no. Blocks
                // are therefore written in ascending paging-number order.
                DataRow[] drPaging = DB.Paging.Select("system_name = '" + SystemName + "' and pag_no <= " + paginoMax.ToString(), "pag_no");
                if (drPaging.Count() != 0)
                {
                    // Counts the blocks written so far. The separator check at the end of each
                    // block compares this count with paginoMax.
                    Int16 pagingNoCount = 0;
                    foreach (DataRow drpag in drPaging)
                    {
                        string tag;

                        pagingNoCount++;
                        // Every paging row starts a block with pag_id and pag_name, whether or not
                        // any outputs follow.
                        result += "pag_id=" + drpag["pag_no"].ToString() + "\r\n";
                        result += "pag_name=" + drpag["pag_name"].ToString() + "\r\n";

                        // Limits the settings to the equipment chosen by exid, via its internal
                        // id, for the current paging number. Settings of other equipment are
                        // handled in the pag_x pass further down.
                        DataRow[] ownPagSettings = DB.EquipmentPagSetting.Select("system_name = '" + SystemName + "' and id = " + entry["id"].ToString() + " and pag_no = " + drpag["pag_no"].ToString());
                        if (ownPagSettings.Count() != 0)
                        {
                            // Chooses which output columns to emit by model. MI and AF units emit
                            // pa and contact outputs only when they are in paging mode. Every
                            // other model also emits line outputs, and some skip contacts.
                            switch (entry["ex_type"].ToString())
                            {
                                case "N-8000MI":
                                    bool isPagingMI = false;
                                    // An MI counts as paging-capable if any of its AudioMI rows
                                    // has audio_out_mode equal to PA_PAG, ignoring case. If it has
                                    // no AudioMI rows, nothing is written for it.
                                    DataRow[] drAudioMi = DB.AudioMI.Select("system_name = '" + SystemName + "' and id = " + entry["id"].ToString());
                                    foreach (DataRow dr in drAudioMi)
                                    {
                                        if (dr["audio_out_mode"].ToString().ToUpper() == "PA_PAG")
                                        {
                                            isPagingMI = true;
                                            break;
                                        }
                                    }
                                    if (isPagingMI)
                                    {
                                        foreach (DataRow dr in ownPagSettings)
                                        {
                                            // Columns pa1 and pa2 are read as booleans, and each
                                            // true one adds an entry. For example, ex_id 3 with
                                            // pa2 true gives "pag_pa=3:2".
                                            for (int i = 0; i < 2; i++)
                                            {
                                                tag = "pa" + (i + 1).ToString();
                                                if ((bool)dr[tag])
                                                {
                                                    result += "pag_pa=" + entry["ex_id"].ToString() + ":" + (i + 1).ToString() + "\r\n";
                                                }
                                            }
                                            // Columns contact1 to contact16 each give one pag_eout
                                            // line when true. For example, ex_id 3 with contact5
                                            // true gives "pag_eout=3:5".
                                            for (int i = 0; i < 16; i++)
                                            {
                                                tag = "contact" + (i + 1).ToString();
                                                if ((bool)dr[tag])
                                                {
                                                    result += "pag_eout=" + entry["ex_id"].ToString() + ":" + (i + 1).ToString() + "\r\n";
                                                }
                                            }
                                        }
                                    }
                                    break;

                                case "N-8000AF":
                                    // Needs at least one AF row for this id, because ElementAt(0)
                                    // throws on an empty array. Only the first row's af_mode is
                                    // checked, ignoring case.
                                    DataRow[] drAFmode = DB.AF.Select("system_name = '" + SystemName + "' and id = " + entry["id"].ToString());
                                    if (drAFmode.ElementAt(0)["af_mode"].ToString().ToUpper() == "AUX_INPUT_PAG") // AF
                                    {
                                        foreach (DataRow dr in ownPagSettings)
                                        {
                                            for (int i = 0; i < 2; i++)
                                            {
                                                tag = "pa" + (i + 1).ToString();
                                                if ((bool)dr[tag])
                                                {
                                                    result += "pag_pa=" + entry["ex_id"].ToString() + ":" + (i + 1).ToString() + "\r\n";
                                                }
                                            }
                                            for (int i = 0; i < 16; i++)
                                            {
                                                tag = "contact" + (i + 1).ToString();
                                                if ((bool)dr[tag])
                                                {
                                                    result += "pag_eout=" + entry["ex_id"].ToString() + ":" + (i + 1).ToString() + "\r\n";
                                                }
                                            }
                                        }
                                    }
                                    break;

                                default:
                                    foreach (DataRow dr in ownPagSettings)
                                    {
                                        // Columns line1 up to MaxLineSize are each turned into
                                        // pag_sta=ex_id:n when true. The table must have that many
                                        // line columns, or the indexer throws.
                                        for (int i = 0; i < MaxLineSize; i++)
                                        {
                                            tag = "line" + (i + 1).ToString();
                                            if ((bool)dr[tag])
                                            {
                                                result += "pag_sta=" + entry["ex_id"].ToString() + ":" + (i + 1).ToString() + "\r\n";
                                            }
                                        }
                                        for (int i = 0; i < 2; i++)
                                        {
                                            tag = "pa" + (i + 1).ToString();
                                            if ((bool)dr[tag])
                                            {
                                                result += "pag_pa=" + entry["ex_id"].ToString() + ":" + (i + 1).ToString() + "\r\n";
                                            }
                                        }
                                        // The model comparison is exact and case-sensitive, unlike
                                        // the mode checks above, which upper-case the value first.
                                        if ((entry["ex_type"].ToString() != "N-8000EX") && (entry["ex_type"].ToString() != "N-8010EX"))
                                        {
                                            //N-8000EX 及 N-8010EX 不支援 Contact 輸出 因為會把電力打回去
                                            for (int i = 0; i < 16; i++)
                                            {
                                                tag = "contact" + (i + 1).ToString();
                                                if ((bool)dr[tag])
                                                {
                                                    result += "pag_eout=" + entry["ex_id"].ToString() + ":" + (i + 1).ToString() + "\r\n";
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }
                        }

                        // Second pass over the settings of all equipment in the system for this
                        // paging number. It decides which equipment numbers are listed as pag_x.
                        DataRow[] drEquipmentPagingSetting = DB.EquipmentPagSetting.Select("system_name = '" + SystemName + "' and pag_no = " + drpag["pag_no"]);
                        if (drEquipmentPagingSetting.Count() != 0)
                        {
                            // Flags are indexed by equipment number minus one. A unit seen twice
                            // sets the same flag, and the later loop lists the numbers in
                            // ascending order.
                            bool[] includeEquipmentNos = new bool[MaxEquipmentSize];
                            string configItemName;
                            bool includeEquipment;
                            foreach (DataRow dr in drEquipmentPagingSetting)
                            {
                                includeEquipment = false;
                                DataRow[] drEquipment1 = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + dr["id"].ToString());

                                bool found;
                                // Needs an Equipment row for each setting's id, because
                                // ElementAt(0) throws otherwise. MI and AF units that pass their
                                // mode check leave includeEquipment false, so they are judged on
                                // pa and contact columns only.
                                switch (drEquipment1.ElementAt(0)["ex_type"].ToString())
                                {
                                    case "N-8000MI":
                                        found = false;
                                        DataRow[] dracmi1 = DB.AudioMI.Select("system_name = '" + SystemName + "' and id = " + dr["id"].ToString());
                                        foreach (DataRow dra in dracmi1)
                                        {
                                            if (dra["audio_out_mode"].ToString().ToUpper() == "PA_PAG")
                                            {
                                                found = true;
                                                break;
                                            }
                                        }
                                        if (!found)
                                        {
                                            // This continue applies to the enclosing foreach, so
                                            // the setting is skipped entirely and its pa and
                                            // contact flags are never checked.
                                            continue; //非 PAG 的 8000MI, 排除
                                        }
                                        break;

                                    case "N-8000AF":
                                        DataRow[] draf1 = DB.AF.Select("system_name = '" + SystemName + "' and id = " + dr["id"].ToString());
                                        if (draf1.ElementAt(0)["af_mode"].ToString().ToUpper() != "AUX_INPUT_PAG")
                                        {
                                            continue; //非 PAG 的 8000AF, 排除
                                        }
                                        break;

                                    default:
                                        // Any true line column is enough to include the unit, and
                                        // the scan stops at the first one.
                                        for (int i = 0; i < MaxLineSize; i++)
                                        {
                                            configItemName = "line" + (i + 1);
                                            if ((bool)dr[configItemName])
                                            {
                                                includeEquipment = true;
                                                break;
                                            }
                                        }
                                        break;
                                }



                                // pa columns are checked only when no line column matched, and
                                // contacts only when neither did. One true column of any kind
                                // includes the unit.
                                if (!includeEquipment)
                                {
                                    for (int i = 0; i < 2; i++)
                                    {
                                        configItemName = "pa" + (i + 1);
                                        if ((bool)dr[configItemName])
                                        {
                                            includeEquipment = true;
                                            break;
                                        }
                                    }

                                }

                                if (!includeEquipment)
                                {
                                    for (int i = 0; i < 16; i++)
                                    {
                                        configItemName = "contact" + (i + 1);
                                        if ((bool)dr[configItemName])
                                        {
                                            includeEquipment = true;
                                            break;
                                        }
                                    }
                                }
                                if (includeEquipment)
                                {
                                    CommonFunctions commonObj = new CommonFunctions();
                                    // Turns the internal row id into a 1-based equipment number.
                                    // Results of 0 or less are ignored, and a number above
                                    // MaxEquipmentSize would index past the flag array.
                                    Int16 equipmentNo = commonObj.IDtoEquipmentNoConverter((Int16)dr["id"], DB.Equipment, SystemName);
                                    if (equipmentNo > 0)
                                    {
                                        includeEquipmentNos[equipmentNo - 1] = true;
                                    }
                                }
                            }

                            // Emits the flagged numbers in order. For example, if units 2 and 5
                            // were flagged, this writes "pag_x=2" and then "pag_x=5".
                            for (Int16 i = 0; i < MaxEquipmentSize; i++)
                            {
                                if (includeEquipmentNos[i])
                                {
                                    //比對每一筆放送局設定，
                                    //如有 line 或 pa 輸出，則要寫入 Pageid 檔
                                    result += "pag_x=" + (i + 1) + "\r\n";
                                }
                            }
                        }

                        // A block is followed by "--" unless the running count has reached the
                        // cap. With a cap of 9 and 9 rows, the ninth block gets no separator. With
                        // only 4 rows, all four blocks end with "--".
                        if (pagingNoCount < paginoMax)
                        {
                            result += "--\r\n";
                        }
                    }
                }
            }
            // A blank line ends the section, including when no paging rows matched.
            result += "\r\n";
            return result;
        }

        /// <summary>
        /// Writes the [function] section from Station rows whose id equals the equipment's id,
        /// which is quoted as a string in the filter. Each matching row appends a full group of
        /// keys. If no row matches, the section holds only its header and a blank line.
        /// </summary>
        private string GetFunction(DataRow equipment)
        {
            string result = "";

            result += "[function]\r\n";
            DataRow[] stationRows = DB.Station.Select("id = '" + equipment["id"].ToString() + "'");
            if (stationRows.Count() != 0)
            {
                bool hasDest;
                foreach (DataRow dr in stationRows)
                {
                    // A priority of 1 maps to HIGH, and every other value, including 0, maps to
                    // LOW.
                    if ((byte)dr["priority"] == 1)
                    {
                        result += "play_sound_file_priority=HIGH\r\n";
                    }
                    else
                    {
                        result += "play_sound_file_priority=LOW\r\n";
                    }


                    // Each destination flag adds its own pag_dest line, so a station can list up
                    // to three. NONE is written only when all three flags are false.
                    hasDest = false;
                    if ((bool)dr["paging_isspeaker"])
                    {
                        result += "pag_dest=SPEAKER\r\n";
                        hasDest = true;
                    }
                    if ((bool)dr["paging_isip200_1"])
                    {
                        result += "pag_dest=IP-200TP-1\r\n";
                        hasDest = true;
                    }
                    if ((bool)dr["paging_isip200_2"])
                    {
                        result += "pag_dest=IP-200TP-2\r\n";
                        hasDest = true;
                    }
                    if (!hasDest)
                    {
                        result += "pag_dest=NONE\r\n";
                    }

                    // Only the value 2 selects the second IP-200TP; every other value, including
                    // 0, falls back to IP-200TP-1.
                    if ((byte)dr["ip200_no"] == 2)
                    {
                        result += "cnv_dest=IP-200TP-2\r\n";
                    }
                    else
                    {
                        result += "cnv_dest=IP-200TP-1\r\n";
                    }

                    // The volume is clamped to the range -127 to 0 and written with a dB suffix.
                    // For example, -200 becomes "-127dB", 5 becomes "0dB" and -20 stays "-20dB".
                    int nValue = (int)dr["mp3_volume"];
                    if (nValue < -127)
                    {
                        nValue = -127;
                    }
                    else if (nValue > 0)
                    {
                        nValue = 0;
                    }
                    result += "play_sound_file_volume=" + nValue.ToString() + "dB\r\n";

                    // A play mode of 0 means RANDOM; any other value means ORDER.
                    if ((int)dr["mp3_playmode"] == 0)
                    {
                        result += "play_sound_file_mode=RANDOM\r\n";
                    }
                    else
                    {
                        result += "play_sound_file_mode=ORDER\r\n";
                    }

                    // Play times are clamped to the range 1 to 255. For example, 0 is written as 1
                    // and 300 as 255.
                    nValue = (int)dr["mp3_playtimes"];
                    if (nValue < 1)
                    {
                        nValue = 1;
                    }
                    else if (nValue > 255)
                    {
                        nValue = 255;
                    }
                    result += "play_sound_file_times=" + nValue.ToString() + "\r\n";
                }
            }
            result += "\r\n";
            return result;
        }

        /// <summary>
        /// Maps an output-mode code: 1 gives BUSY, and every other value, including 0, gives
        /// ONESHOT.
        /// </summary>
        private string GetOutMode(byte val)
        {
            if (val == 1)
            {
                return "BUSY";
            }
            else
            {
                return "ONESHOT";
            }
        }

        /// <summary>
        /// Writes the [contact_out] section for channels 1 and 2 from StationIP2015ST. A channel
        /// with no row is skipped, and only the first row per channel is used.
        /// </summary>
        private string GetContactout(DataRow equipment)
        {
            string result = "";

            result += "[contact_out]\r\n";
            Int16 outnum = 0;
            for (int i = 1; i <= 2; i++)
            {
                DataRow[] dr = DB.StationIP2015ST.Select("system_name = '" + SystemName + "' and id = " + equipment["id"].ToString()
                                + " and ch_no = " + i);
                if (dr.Count() > 0)
                {
                    DataRow stItem = dr.ElementAt(0);
                    // The "--" goes before every block after the first one written. If only
                    // channel 2 exists, its block has no leading separator.
                    if (outnum > 0)
                    {
                        result += "--\r\n";
                    }
                    result += "ch=" + i.ToString() + "\r\n";

                    // Codes 0 to 6 each write one event line, and code 6 also adds error_type. Any
                    // other code writes no event line, but the six mode lines below still follow.
                    switch ((byte)stItem["ch_out_sel"])
                    {
                        case 0:
                            result += "event=NOTHING\r\n";
                            break;
                        case 1:
                            result += "event=DS_CALLING\r\n";
                            break;
                        case 2:
                            result += "event=DS_CONVERS\r\n";
                            break;
                        case 3:
                            result += "event=DS_BUSY\r\n";
                            break;
                        case 4:
                            result += "event=PLAY_INTERNAL_SOUND_FILE\r\n";
                            break;
                        case 5:
                            result += "event=PAGING\r\n";
                            break;
                        case 6:
                            result += "event=ERROR\r\n";
                            result += "error_type=SD-CARD\r\n";
                            break;
                    }
                    // Each of the six mode columns goes through GetOutMode, so any code other than
                    // 1 is written as ONESHOT.
                    result += "during_call=" + GetOutMode((byte)stItem["ch_out_mod_call"]) + "\r\n";
                    result += "during_talk=" + GetOutMode((byte)stItem["ch_out_mod_talk"]) + "\r\n";
                    result += "during_call_talk=" + GetOutMode((byte)stItem["ch_out_mod_calltalk"]) + "\r\n";
                    result += "play_internal_sound_file=" + GetOutMode((byte)stItem["ch_out_mod_play"]) + "\r\n";
                    result += "paging=" + GetOutMode((byte)stItem["ch_out_mod_paging"]) + "\r\n";
                    result += "error=" + GetOutMode((byte)stItem["ch_out_mod_error"]) + "\r\n";

                    //抓到就++
                    outnum++;
                }
            }

            result += "\r\n";
            return result;
        }

        /// <summary>
        /// Writes the [contact_in] section from the same StationIP2015ST rows, with one block per
        /// existing channel (1 and 2) and "--" between blocks.
        /// </summary>
        private string GetContactin(DataRow equipment)
        {
            string result = "";

            result += "[contact_in]\r\n";
            Int16 innum = 0;
            for (int i = 1; i <= 2; i++)
            {
                DataRow[] dr = DB.StationIP2015ST.Select("system_name = '" + SystemName + "' and id = " + equipment["id"].ToString()
                                + " and ch_no = " + i);


                if (dr.Count() > 0)
                {
                    if (innum > 0)
                    {
                        result += "--\r\n";
                    }

                    DataRow stItem = dr.ElementAt(0);
                    result += "ch=" + i.ToString() + "\r\n";
                    byte inSel = (byte)stItem["ch_in_sel"];
                    // Codes 0 to 4 map to a proc value; any other code writes no proc line, but
                    // all the following keys are still written.
                    switch (inSel)
                    {
                        case 0:
                            result += "proc=NOTHING\r\n";
                            break;
                        case 1:
                            result += "proc=CONVERSATION\r\n";
                            break;
                        case 2:
                            result += "proc=INPUT_INTERLOCK\r\n";
                            break;
                        case 3:
                            result += "proc=IS_EMERG_PAG\r\n";
                            break;
                        case 4:
                            result += "proc=PLAY_INTERNAL_SOUND_FILE\r\n";
                            break;
                    }

                    // The conversation target station number is always written. The sub-station is
                    // IP-200TP-1 when ch_insel1_isIP1 is true and IP-200TP-2 otherwise.
                    result += "conversation_sta_no=" + (int)stItem["ch_insel1_stano"] + "\r\n";

                    if ((bool)stItem["ch_insel1_isIP1"])
                    {
                        result += "conversation_sub_no=IP-200TP-1\r\n";
                    }
                    else
                    {
                        result += "conversation_sub_no=IP-200TP-2\r\n";
                    }

                    // ds_enable and mi_enable both follow ch_insel3_isDS in opposite directions,
                    // so exactly one of them is ENABLE. Both number pairs are written either way.
                    if ((bool)stItem["ch_insel3_isDS"])
                    {
                        result += "ds_enable=ENABLE\r\n";
                    }
                    else
                    {
                        result += "ds_enable=DISABLE\r\n";
                    }
                    result += "ds_ex_no=" + (int)stItem["ch_insel3_DSno"] + "\r\n";
                    result += "ds_ch_no=" + (int)stItem["ch_insel3_DScno"] + "\r\n";

                    if (!(bool)stItem["ch_insel3_isDS"])
                    {
                        result += "mi_enable=ENABLE\r\n";
                    }
                    else
                    {
                        result += "mi_enable=DISABLE\r\n";
                    }
                    result += "mi_ex_no=" + (int)stItem["ch_insel3_MIno"] + "\r\n";
                    result += "mi_ch_no=" + (int)stItem["ch_insel3_MIcno"] + "\r\n";

                    // The interlock trigger and the sound-file trigger come from separate flags,
                    // each giving LEVEL when true and EDGE when false.
                    if ((bool)stItem["ch_insel3_islevel"])
                    {
                        result += "input_interlock_trigger=LEVEL\r\n";
                    }
                    else
                    {
                        result += "input_interlock_trigger=EDGE\r\n";
                    }

                    if ((bool)stItem["ch_insel2_islevel"])
                    {
                        result += "play_sound_file_trigger=LEVEL\r\n";
                    }
                    else
                    {
                        result += "play_sound_file_trigger=EDGE\r\n";
                    }

                    result += "playlist_no=" + (int)stItem["ch_insel2_selplaylist"] + "\r\n";

                    // play_sound_file_repeat is written only in ORDER mode. A repeat count of 0 is
                    // written as 255, and other counts as they are; for example, 3 gives
                    // "play_sound_file_repeat=3".
                    if ((bool)stItem["ch_insel2_isplayrandom"])
                    {
                        result += "play_sound_file_mode=RANDOM\r\n";
                    }
                    else
                    {
                        result += "play_sound_file_mode=ORDER\r\n";
                        byte repeatTimes = (byte)stItem["ch_insel2_repeattimes"];
                        switch (repeatTimes)
                        {
                            case 0:
                                result += "play_sound_file_repeat=255\r\n";
                                break;
                            default:
                                result += "play_sound_file_repeat=" + repeatTimes + "\r\n";
                                break;
                        }
                    }

                    // SPEAKER and N-8000 can both be listed as destinations; NONE appears only
                    // when both flags are false.
                    bool hasDest = false;
                    if ((bool)stItem["ch_insel2_isspeaker"])
                    {
                        result += "play_sound_file_dest=SPEAKER\r\n";
                        hasDest = true;
                    }

                    if ((bool)stItem["ch_insel2_isN8000"])
                    {
                        result += "play_sound_file_dest=N-8000\r\n";
                        hasDest = true;
                    }


                    if (!hasDest)
                    {
                        result += "play_sound_file_dest=NONE\r\n";
                    }

                    // The paging number is written as its raw byte value. A paging type of 0
                    // disables emergency paging, and any other value enables it.
                    result += "play_sound_file_pag_no=" + (byte)stItem["ch_insel2_pagingno"] + "\r\n";

                    if ((byte)stItem["ch_insel2_pagingtype"] == 0)
                    {
                        result += "play_sound_file_is_emerg_pag=DISABLE\r\n";
                    }
                    else
                    {
                        result += "play_sound_file_is_emerg_pag=ENABLE\r\n";
                    }

                    if ((bool)stItem["ch_insel2_issyncmode"])
                    {
                        result += "sync_ctrl_enable=ENABLE\r\n";
                    }
                    else
                    {
                        result += "sync_ctrl_enable=DISABLE\r\n";
                    }

                    // When true, this flag gives DURING, and otherwise ONESHOT. It is written
                    // whether or not sync control is enabled.
                    if ((bool)stItem["ch_insel2_isactiviation"])
                    {
                        result += "sync_ctrl_mode=DURING\r\n";
                    }
                    else
                    {
                        result += "sync_ctrl_mode=ONESHOT\r\n";
                    }

                    // This trigger flag is separate from the interlock and sound-file trigger
                    // flags above.
                    if ((bool)stItem["ch_insel4_islevel"])
                    {
                        result += "is_emerg_pag=LEVEL\r\n";
                    }
                    else
                    {
                        result += "is_emerg_pag=EDGE\r\n";
                    }

                    //抓到就++
                    innum++;
                }
            }
            // A blank line ends the section; if neither channel has a row, only the header is
            // written.
            result += "\r\n";
            return result;
        }

        /// <summary>
        /// Writes the same keys, in the same order and under the same rules as GetContactin; only
        /// the section header, [station_attribute], differs. A change to one body does not carry
        /// over to the other.
        /// </summary>
        private string GetContactinStationAttribute(DataRow equipment)
        {
            string result = "";

            result += "[station_attribute]\r\n";
            Int16 innum = 0;
            for (int i = 1; i <= 2; i++)
            {
                DataRow[] dr = DB.StationIP2015ST.Select("system_name = '" + SystemName + "' and id = " + equipment["id"].ToString()
                                + " and ch_no = " + i);


                if (dr.Count() > 0)
                {
                    if (innum > 0)
                    {
                        result += "--\r\n";
                    }

                    DataRow stItem = dr.ElementAt(0);
                    result += "ch=" + i.ToString() + "\r\n";
                    byte inSel = (byte)stItem["ch_in_sel"];
                    // Same proc mapping as in GetContactin: codes 0 to 4 are mapped, and any other
                    // code writes no proc line.
                    switch (inSel)
                    {
                        case 0:
                            result += "proc=NOTHING\r\n";
                            break;
                        case 1:
                            result += "proc=CONVERSATION\r\n";
                            break;
                        case 2:
                            result += "proc=INPUT_INTERLOCK\r\n";
                            break;
                        case 3:
                            result += "proc=IS_EMERG_PAG\r\n";
                            break;
                        case 4:
                            result += "proc=PLAY_INTERNAL_SOUND_FILE\r\n";
                            break;
                    }

                    result += "conversation_sta_no=" + (int)stItem["ch_insel1_stano"] + "\r\n";

                    if ((bool)stItem["ch_insel1_isIP1"])
                    {
                        result += "conversation_sub_no=IP-200TP-1\r\n";
                    }
                    else
                    {
                        result += "conversation_sub_no=IP-200TP-2\r\n";
                    }

                    // Same rule as in GetContactin: ch_insel3_isDS enables either DS or MI, never
                    // both, and both number pairs are always written.
                    if ((bool)stItem["ch_insel3_isDS"])
                    {
                        result += "ds_enable=ENABLE\r\n";
                    }
                    else
                    {
                        result += "ds_enable=DISABLE\r\n";
                    }
                    result += "ds_ex_no=" + (int)stItem["ch_insel3_DSno"] + "\r\n";
                    result += "ds_ch_no=" + (int)stItem["ch_insel3_DScno"] + "\r\n";

                    if (!(bool)stItem["ch_insel3_isDS"])
                    {
                        result += "mi_enable=ENABLE\r\n";
                    }
                    else
                    {
                        result += "mi_enable=DISABLE\r\n";
                    }
                    result += "mi_ex_no=" + (int)stItem["ch_insel3_MIno"] + "\r\n";
                    result += "mi_ch_no=" + (int)stItem["ch_insel3_MIcno"] + "\r\n";

                    if ((bool)stItem["ch_insel3_islevel"])
                    {
                        result += "input_interlock_trigger=LEVEL\r\n";
                    }
                    else
                    {
                        result += "input_interlock_trigger=EDGE\r\n";
                    }

                    if ((bool)stItem["ch_insel2_islevel"])
                    {
                        result += "play_sound_file_trigger=LEVEL\r\n";
                    }
                    else
                    {
                        result += "play_sound_file_trigger=EDGE\r\n";
                    }

                    result += "playlist_no=" + (int)stItem["ch_insel2_selplaylist"] + "\r\n";

                    if ((bool)stItem["ch_insel2_isplayrandom"])
                    {
                        result += "play_sound_file_mode=RANDOM\r\n";
                    }
                    else
                    {
                        result += "play_sound_file_mode=ORDER\r\n";
                        // In ORDER mode, a repeat count of 0 is written as 255, and any other
                        // count is written as it is.
                        byte repeatTimes = (byte)stItem["ch_insel2_repeattimes"];
                        switch (repeatTimes)
                        {
                            case 0:
                                result += "play_sound_file_repeat=255\r\n";
                                break;
                            default:
                                result += "play_sound_file_repeat=" + repeatTimes + "\r\n";
                                break;
                        }
                    }

                    bool hasDest = false;
                    if ((bool)stItem["ch_insel2_isspeaker"])
                    {
                        result += "play_sound_file_dest=SPEAKER\r\n";
                        hasDest = true;
                    }

                    if ((bool)stItem["ch_insel2_isN8000"])
                    {
                        result += "play_sound_file_dest=N-8000\r\n";
                        hasDest = true;
                    }


                    if (!hasDest)
                    {
                        result += "play_sound_file_dest=NONE\r\n";
                    }

                    // The paging number is written as its raw byte value, and the next check maps
                    // paging type 0 to DISABLE and any other value to ENABLE.
                    result += "play_sound_file_pag_no=" + (byte)stItem["ch_insel2_pagingno"] + "\r\n";

                    if ((byte)stItem["ch_insel2_pagingtype"] == 0)
                    {
                        result += "play_sound_file_is_emerg_pag=DISABLE\r\n";
                    }
                    else
                    {
                        result += "play_sound_file_is_emerg_pag=ENABLE\r\n";
                    }

                    if ((bool)stItem["ch_insel2_issyncmode"])
                    {
                        result += "sync_ctrl_enable=ENABLE\r\n";
                    }
                    else
                    {
                        result += "sync_ctrl_enable=DISABLE\r\n";
                    }

                    if ((bool)stItem["ch_insel2_isactiviation"])
                    {
                        result += "sync_ctrl_mode=DURING\r\n";
                    }
                    else
                    {
                        result += "sync_ctrl_mode=ONESHOT\r\n";
                    }

                    if ((bool)stItem["ch_insel4_islevel"])
                    {
                        result += "is_emerg_pag=LEVEL\r\n";
                    }
                    else
                    {
                        result += "is_emerg_pag=EDGE\r\n";
                    }



                    //抓到就++
                    innum++;
                }
            }
            // Ends the section with a blank line, matching the other section builders.
            result += "\r\n";
            return result;
        }
    }
}
