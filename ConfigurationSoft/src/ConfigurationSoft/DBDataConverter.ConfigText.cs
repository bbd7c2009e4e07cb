/*
 * Builds the text of an INI-style configuration file from the DB tables, always filtered by the
 * current SystemName. Each section is a bracketed name followed by key=value lines, with records
 * inside a section separated by "--" lines and a blank line at the end. MakeMP3File first checks
 * that the requested ex_id exists and maps it to a table id, then joins the file header with the
 * playlist and file list parts. The public Get methods return section bodies without the bracketed
 * name, while the private variants whose names end in 2 add that name and delegate to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;

namespace ConfigurationSoft
{
    public partial class DBDataConverter
    {
        //make an MP3 file by an equipment ext_id 
        public string MakeMP3File(Int16 eqID)
        {
            // systemData holds every Equipment row of the current system, sorted by ex_id; here it
            // is only used to check that eqID is one of those ex_ids.
            DataRow[] systemData;

            //get system infomation
            //系統情報取得
            systemData = DB.Equipment.Select("system_name = '" + SystemName + "'", "ex_id");

            // A system with no equipment returns "" before any ID conversion is attempted.
            if (systemData.Count() != 0)
            {
                string mp3data;
                
                
                CommonFunctions cFunction = new CommonFunctions();
                List<Int16> exIDList = new List<short>();
                Int16 convertedID;
                // eqID is an ex_id, but the Equipment and SamplingAdjust lookups below use the id
                // column, so it is converted first; a converted value of zero or less ends the
                // call with "".
                convertedID = cFunction.EquipmentNotoIDConverter(eqID, DB.Equipment, SystemName);
                if (convertedID <= 0)
                {
                    return "";
                }
                // Unboxing to Int16 requires the ex_id column to hold Int16 values; any other
                // stored type throws InvalidCastException.
                foreach (DataRow dr in systemData)
                    exIDList.Add((Int16)dr["ex_id"]);
                // Both checks must pass: the conversion must give a positive id, and eqID must be
                // an ex_id of this system.
                if (exIDList.Contains(eqID))
                {
                    DataRow[] equipments;
                    DataRow[] samplingAdjust;
                    DataRow equipment = null;
                    DataRow adjust;

                    //get equipment or sampling
                    //機器情報、サンプリング情報取得
                    equipments = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + convertedID.ToString());
                    samplingAdjust = DB.SamplingAdjust.Select("system_name = '" + SystemName + "' and id = " + convertedID.ToString());
                    // Both an Equipment row and a SamplingAdjust row with the converted id must
                    // exist; if several rows match, only the first of each is used.
                    if (equipments.Count() != 0 && samplingAdjust.Count() != 0)
                    {
                        equipment = equipments.ElementAt(0);
                        adjust = samplingAdjust.ElementAt(0);

                        // The parts are joined in a fixed order, header first, so the file always
                        // opens with the title lines and the [header] section.
                        mp3data = GetFileHeader(); //Make a Header of a file
                        mp3data += GetPlaylist(equipment); //Make a Playlist data
                        mp3data += GetFilelist(equipment); //Make a Filelist data
                        return mp3data;
                    }
                    else
                    {
                        return ""; //Retuen ""  if couldnot find equipment or sampling
                    }
                }
                else
                {
                    return ""; //Return "" if ext_id was not found in DataBase
                }
            }
            else
            {
                return ""; //Return "" if there are not any ext_ids in DataBase
            }
        }

        //Make a file header
        private string GetFileHeader()
        {
            // Two fixed title lines and an empty line come before the first section.
            string mp3Data = "IP Intercom Configuration File" + "\r\n" + "MELDARIA Corporation.\r\n\r\n";
            mp3Data += "[header]\r\n";
            DateTime dTime = DateTime.Now;
            // Concatenating DateTime.Now formats it with the current culture's default pattern, so
            // the exact text depends on machine settings as well as the time of the call.
            mp3Data += "update=" + dTime + "\r\n";
            mp3Data += "ver=3.00\r\n";
            mp3Data += "\r\n";
            return mp3Data;
        }

        //Make a data of [other_ex] section
        private string GetOtherEx(DataRow equipment)
        {
            int index;
            // Both flag arrays are indexed by ex_id - 1, with one slot for each possible equipment
            // number up to MaxEquipmentSize.
            bool[] is_connectable = new bool[MaxEquipmentSize];
            bool[] is_receive_multicast = new bool[MaxEquipmentSize];

            for (index = 0; index < MaxEquipmentSize; index++)
            {
                is_connectable[index] = false;
                is_receive_multicast[index] = false;
            }

            //要定義の配列に変換 
            string str = equipment["is_connectable"].ToString();
            // The column holds a comma-separated list of ex_ids; for example, "1,3" sets slots 0
            // and 2. Tokens that do not parse as Int16, such as the single "" that an empty column
            // gives, are skipped. Each parsed number must lie between 1 and MaxEquipmentSize, or
            // the index is out of range.
            string[] stringArray = str.Split(',');
            foreach (string word in stringArray)
            {
                Int16 num;
                if (Int16.TryParse(word, out num))
                {
                    is_connectable[num - 1] = true;
                }
            }

            //要定義の配列に変換 
            str = equipment["is_receive_multicast"].ToString();
            stringArray = str.Split(',');
            foreach (string word in stringArray)
            {
                Int16 num;
                if (Int16.TryParse(word, out num))
                {
                    is_receive_multicast[num - 1] = true;
                }
            }
            string data = "[other_ex]\r\n";
            index = 0;

            // One record is written for every equipment in the system, including the one this file
            // is for, in ex_id order.
            DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "'", "ex_id");
            foreach (DataRow r in dr)
            {
                if (index > 0)
                {
                    data += "--\r\n";
                }
                data = data + "ex_id=" + r["ex_id"].ToString() + "\r\n";
                data = data + "network_id=" + r["network_id"].ToString() + "\r\n";
                // Equipment on the same network_id as the target is listed with its ip_address,
                // and all others with wan_ip_addr. Both network_id values must be stored as Int16
                // for the unboxing casts.
                if ((Int16)r["network_id"] == (Int16)equipment["network_id"])
                {
                    data = data + "ip_address=" + r["ip_address"].ToString() + "\r\n";
                }
                else
                {
                    data = data + "ip_address=" + r["wan_ip_addr"].ToString() + "\r\n";
                }
                data = data + "tcp_port=" + r["tcp_port"].ToString() + "\r\n";
                data = data + "udp_port=" + r["udp_port"].ToString() + "\r\n";
                data = data + "fs=" + r["fs"].ToString() + "\r\n";
                data = data + "len=" + r["len"].ToString() + "\r\n";
                // Each record's ex_id is looked up in the flag arrays parsed above, so every ex_id
                // in the system must also lie within 1..MaxEquipmentSize.
                if (is_receive_multicast[(Int16)r["ex_id"] - 1])
                {
                    data += "is_receive_multicast=ENABLE\r\n";
                }
                else
                {
                    data += "is_receive_multicast=DISABLE\r\n";
                }
                if (is_connectable[(Int16)r["ex_id"] - 1])
                {
                    data += "is_connectable=ENABLE\r\n";
                }
                else
                {
                    data += "is_connectable=DISABLE\r\n";
                }
                index++;
            }
            data += "\r\n";
            return data;
        }

        //Make a data of [other_ex] section
        public string GetOtherEx()
        {
            // Unlike the overload that takes a DataRow, this writes no section name, always uses
            // ip_address and writes both flags as ENABLE for every equipment.
            string data = "";
            int index = 0;
            DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "'", "ex_id");
            foreach (DataRow r in dr)
            {
                if (index > 0)
                {
                    data += "--\r\n";
                }
                data = data + "ex_id=" + r["ex_id"].ToString() + "\r\n";
                data = data + "network_id=" + r["network_id"].ToString() + "\r\n";
                data = data + "ip_address=" + r["ip_address"].ToString() + "\r\n";
                data = data + "tcp_port=" + r["tcp_port"].ToString() + "\r\n";
                data = data + "udp_port=" + r["udp_port"].ToString() + "\r\n";
                data = data + "fs=" + r["fs"].ToString() + "\r\n";
                data = data + "len=" + r["len"].ToString() + "\r\n";
                data += "is_receive_multicast=ENABLE\r\n";
                data += "is_connectable=ENABLE\r\n";
                index++;
            }
            data += "\r\n";
            return data;
        }


        //Make a data of [system] section
        private string GetSystem(DataRow equipment, List<Int16> eqNoList)
        {
            // If the system has no SystemInfo row, only the section name and a blank line are
            // returned.
            string data = "[system]\r\n";
            DataRow[] dr = DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");
            if (dr.Count() != 0)
            {
                DataRow system = dr.ElementAt(0);

                data = data + "ex_id=" + equipment["ex_id"].ToString() + "\r\n";
                data = data + "ex_name=" + equipment["ex_name"].ToString() + "\r\n";

                //放送器の台数
                data = data + "ex_no=" + eqNoList.Count().ToString() + "\r\n";

                // The digit-count keys are copied unformatted from the SystemInfo row of the
                // system.
                data = data + "sta_no_digits=" + system["sta_no_digits"].ToString() + "\r\n";
                data = data + "pag_no_digits=" + system["pag_no_digits"].ToString() + "\r\n";
                data = data + "ctrl_no_digits=" + system["ctrl_no_digits"].ToString() + "\r\n";

                //遠隔制御盤のタイプをSMLVersionに変換する
                if (equipment["ex_type"].ToString() == "N-8510/5MS")
                {
                    // One stored ex_type value is written under a different name; every other
                    // value is copied unchanged. GetSystem(int) applies the same mapping.
                    data += "ex_type=N-8510MS\r\n";
                }
                else
                {
                    data = data + "ex_type=" + equipment["ex_type"].ToString() + "\r\n";
                }

                data = data + "system_name=" + SystemName + "\r\n";

                data = data + "passwd=" + system["passwd"].ToString() + "\r\n";
                // Both passwords are padded to four digits with leading zeros; for example, 42 is
                // written as 0042. The columns must hold Int16 values for the casts.
                data = data + "sta_passwd=" + ((Int16)system["sta_passwd"]).ToString("0000") + "\r\n";
                data = data + "language=" + system["language"].ToString() + "\r\n";
                data = data + "co_passwd=" + ((Int16)system["co_passwd"]).ToString("0000") + "\r\n";
                // Only 0 gives SEQUENTIAL; every other byte value gives SELECTIVE.
                if ((Byte)system["response_mode"] == 0)
                {
                    data += "response_mode=SEQUENTIAL\r\n";
                }
                else
                {
                    data += "response_mode=SELECTIVE\r\n";
                }


                data = data + "master_clock_id=" + system["master_clock_id"].ToString() + "\r\n";
                data = data + "clock_sync_time=" + system["clock_sync_time"].ToString() + "\r\n";




                // The DST flag picks ENABLE or DISABLE, but the start and end times are written in
                // both cases.
                if ((Boolean)system["DST_enable"] == false)
                {
                    data += "is_enable_dst=DISABLE\r\n";
                }
                else
                {
                    data += "is_enable_dst=ENABLE\r\n";
                }
                data = data + "dst_start_time=" + system["dst_start_time"].ToString() + "\r\n";
                data = data + "dst_end_time=" + system["dst_end_time"].ToString() + "\r\n";
            }

            data += "\r\n";
            return data;
        }

        //Make a data of [system] section
        public string GetSystem(int exid)
        {
            // Looks up one equipment by ex_id and writes only its ex_id, ex_name and ex_type
            // lines; with no match, the result is just the blank line.
            string data = "";
            DataRow[] dr = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_id = " + exid.ToString());
            if (dr.Count() > 0)
            {
                DataRow equipment = dr.ElementAt(0);

                data = data + "ex_id=" + equipment["ex_id"].ToString() + "\r\n";
                data = data + "ex_name=" + equipment["ex_name"].ToString() + "\r\n";
                if (equipment["ex_type"].ToString() == "N-8510/5MS")
                {
                    data += "ex_type=N-8510MS\r\n";
                }
                else
                {
                    data = data + "ex_type=" + equipment["ex_type"].ToString() + "\r\n";
                }
            }

            data += "\r\n";
            return data;
        }
        

        private string GetStation2()
        {
            string data = "[station]\r\n";
            data += GetStation();
            return data;
        }

        //表示用 Stationの情報
        public string GetStation()
        {
            // Station records are keyed as ex_id:line_no. Equipment number 1 must always own
            // MaxLineSize lines, so placeholder records with sta_no=NONE fill the lines it does
            // not use.
            string data = "";
            DataRow[] dr = DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");
            if (dr.Count() != 0)
            {
                DataRow system = dr.ElementAt(0);

                string staNo = "";
                // Builds a custom numeric format of sta_no_digits zeros; with 3 digits the format
                // is "000", so sta_no 7 is written as 007.
                for (int i = 0; i < (Byte)system["sta_no_digits"]; i++)
                {
                    staNo = staNo + "0";
                }
                // isReserved records that the block for equipment 1 has been completed, and
                // preLine holds the last line number written for it.
                bool isReserved = false;
                Byte preLine = 0;
                int index = 0;
                DataRow[] eqRow = DB.Equipment.Select("system_name = '" + SystemName + "'", "ex_id");
                foreach (DataRow equipment in eqRow)
                {
                    //1番ではない機器から設定なし16行プリントを作成
                    if (isReserved == false && (short)equipment["ex_id"] != 1)
                    {
                        // If the first equipment in ex_id order is not number 1, a full block of
                        // MaxLineSize placeholders, from 1:1 through 1:MaxLineSize, is written
                        // before its stations.
                        for (preLine = 1; preLine <= MaxLineSize; preLine++)
                        {
                            if (index > 0)
                            {
                                data += "--\r\n";
                            }
                            data = data + "sta_id=1:" + preLine.ToString() + "\r\n";
                            data += "sta_no=NONE\r\n";
                            data += "sta_name=\r\n";
                            data += "block_gr_no=0\r\n";
                            index++;
                        }
                        isReserved = true;
                    }

                    // Stations are read in line_no order so that preLine ends at the highest
                    // written line of this equipment.
                    DataRow[] staRow = DB.Station.Select("system_name = '" + SystemName + "' and id = " + equipment["id"].ToString(), "line_no");
                    foreach (DataRow station in staRow)
                    {
                        //CO回線は無視する 
                        if (station["sta_type"].ToString() != "N-8000CO")
                        {
                            if (index > 0)
                            {
                                data += "--\r\n";
                            }
                            data = data + "sta_id=" + equipment["ex_id"].ToString() + ":" + station["line_no"].ToString() + "\r\n";
                            // A negative sta_no marks a line with no number and is written as NONE
                            // instead of being formatted.
                            if ((int)station["sta_no"] < 0)
                            {
                                data += "sta_no=NONE\r\n";
                            }
                            else
                            {
                                data = data + "sta_no=" + ((int)station["sta_no"]).ToString(staNo) + "\r\n";
                            }
                            data = data + "sta_name=" + station["sta_name"].ToString() + "\r\n";
                            data = data + "block_gr_no=" + station["block_gr_no"].ToString() + "\r\n";
                            index++;
                            // Skipped station types do not update preLine, so their lines count as
                            // free when padding.
                            preLine = (Byte)station["line_no"];
                        }
                    }

                    //先頭機器が16行に足らなかったら16行目までを設定なしで付け足し
                    if (isReserved == false && preLine < MaxLineSize)
                    {
                        for (Byte line = (Byte)(preLine + 1); line <= MaxLineSize; line++)
                        {
                            if (index > 0)
                            {
                                data += "--\r\n";
                            }
                            data = data + "sta_id=1:" + line.ToString() + "\r\n";
                            data += "sta_no=NONE\r\n";
                            data += "sta_name=\r\n";
                            data += "block_gr_no=0\r\n";
                            index++;
                        }
                    }
                    // Set after the first equipment in any case, so the reserved block or the
                    // padding is written at most once.
                    isReserved = true;
                }
            }
            data += "\r\n";
            return data;
        }

        /// <summary>
        /// Adds the [audio_in] section name and appends the body from GetAudioIn.
        /// </summary>
        private string GetAudioIn2()
        {
            string data = "[audio_in]\r\n";
            data += GetAudioIn();
            return data;
        }

        public string GetAudioIn()
        {
            string data = "";

            int index = 0;
            // Only three ex_type values add entries; equipment of any other type is skipped by the
            // switch.
            DataRow[] eqRow = DB.Equipment.Select("system_name = '" + SystemName + "'", "ex_id");
            foreach (DataRow equipment in eqRow)
            {
                switch (equipment["ex_type"].ToString())
                {
                    case "N-8000MI":
                        DataRow[] miRow = DB.AudioMI.Select("system_name = '" + SystemName + "' and id = " + equipment["id"].ToString(), "ch");
                        if (miRow.Count() != 0)
                        {
                            foreach (DataRow audioMiRow in miRow)
                            {
                                if (index > 0)
                                {
                                    data += "--\r\n";
                                }
                                // Each channel row becomes one entry keyed as ex_id:ch, in ch
                                // order.
                                data = data + "audio_in_id=" + equipment["ex_id"].ToString() + ":" + audioMiRow["ch"].ToString() + "\r\n";
                                data = data + "audio_in_mode=" + audioMiRow["audio_in_mode"].ToString() + "\r\n";
                                switch (audioMiRow["audio_in_mode"].ToString())
                                {
                                    case "TIE_LINE":
                                    case "PBX":
                                        // Only the two listed modes carry an access value: a
                                        // negative value gives NONE, values below 100 are written
                                        // as stored, and 100 or more are reduced by 100 and padded
                                        // to two digits. For example, 42 gives 42 and 105 gives
                                        // 05.
                                        if ((Int16)audioMiRow["access"] < 0)
                                        {
                                            data += "access=NONE\r\n";
                                        }
                                        else if ((Int16)audioMiRow["access"] < 100)
                                        {
                                            data = data + "access=" + audioMiRow["access"].ToString() + "\r\n";
                                        }
                                        else
                                        {
                                            data = data + "access=" + ((Int16)audioMiRow["access"] - 100).ToString("00") + "\r\n";
                                        }
                                        if ((Byte)audioMiRow["block_gr_no"] < 0)
                                        {
                                            data += "block_gr_no=0\r\n";
                                        }
                                        else
                                        {
                                            data = data + "block_gr_no=" + audioMiRow["block_gr_no"].ToString() + "\r\n";
                                        }
                                        break;
                                    // Every other mode gets an empty access value and block_gr_no
                                    // 0.
                                    default:
                                        data += "access=\r\n";
                                        data += "block_gr_no=0\r\n";
                                        break;
                                }
                                index++;
                            }
                        }
                        break;
                    case "N-8000CO":
                        DataRow[] coRow = DB.CO.Select("system_name = '" + SystemName + "' and id = " + equipment["id"].ToString());
                        if (coRow.Count() != 0)
                        {
                            if (index > 0)
                            {
                                data += "--\r\n";
                            }
                            // This type has a single input, always written as channel 1 with mode
                            // CO_LINE, and only the first matching CO row is read.
                            data = data + "audio_in_id=" + equipment["ex_id"].ToString() + ":1\r\n";
                            data += "audio_in_mode=CO_LINE\r\n";
                            // Here a negative access gives an empty value rather than NONE; values
                            // of 100 and above are reduced by 100 as in the channel case.
                            if ((Int16)coRow.ElementAt(0)["co_access"] < 0)
                            {
                                data += "access=\r\n";
                            }
                            else if ((Int16)coRow.ElementAt(0)["co_access"] < 100)
                            {
                                data = data + "access=" + coRow.ElementAt(0)["co_access"].ToString() + "\r\n";
                            }
                            else
                            {
                                data = data + "access=" + ((Int16)coRow.ElementAt(0)["co_access"] - 100).ToString("00") + "\r\n";
                            }
                            // ElementAt(0) requires at least one Station row with this equipment's
                            // id; with none, it throws.
                            DataRow[] staRow = DB.Station.Select("system_name = '" + SystemName + "' and id =" + equipment["id"].ToString());
                            data = data + "block_gr_no=" + staRow.ElementAt(0)["block_gr_no"].ToString() + "\r\n";
                            index++;
                        }
                        break;

                    case "N-8000AF":
                        DataRow[] afRow = DB.AF.Select("system_name = '" + SystemName + "' and id = " + equipment["id"].ToString());
                        if (afRow.Count() != 0)
                        {
                            if (index > 0)
                            {
                                data += "--\r\n";
                            }

                            data = data + "audio_in_id=" + equipment["ex_id"].ToString() + ":1\r\n";
                            // Only the two listed af_mode values pass through as the input mode;
                            // any other value is written as NONE.
                            if (afRow.ElementAt(0)["af_mode"].ToString() == "AUX_INPUT_PAG" || afRow.ElementAt(0)["af_mode"].ToString() == "TIME_SIGNAL")
                            {
                                data = data + "audio_in_mode=" + afRow.ElementAt(0)["af_mode"].ToString() + "\r\n";
                            }
                            else
                            {
                                data += "audio_in_mode=NONE\r\n";
                            }

                            data += "access=\r\n";
                            data += "block_gr_no=0\r\n";
                            index++;
                        }
                        break;
                }
            }
            data += "\r\n";
            return data;
        }



        /// <summary>
        /// Converts the row's ex_id to int, adds the [paging] section name and appends the result
        /// of GetPaging for that ex_id.
        /// </summary>
        private string GetPaging2(DataRow equipment)
        {
            string data = "[paging]\r\n";
            int eqID = Convert.ToInt32(equipment["ex_id"]);
            data += GetPaging(eqID);
            return data;
        }
        

    }
}
