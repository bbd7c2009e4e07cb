/*
 * Declares the numbering of configuration tables and their columns, a fixed-size header block for
 * sound files, and helpers that package a sound file named in a PlayFile row. GetPlayFileHeader
 * and GetAllPlayFileData both read the file at the row's sound_path, convert its name with
 * ChnToHex and fill an Mp3FileHeader. The first returns the header alone; the second returns the
 * 288-byte header followed by the file bytes. HexToChn reverses ChnToHex. Every helper catches its
 * own exceptions and returns a fallback value instead of throwing.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace ConfigurationSoft
{
    public partial class DBDataConverter
    {
        /// <summary>
        /// 288 bytes = 16 tag + 4 ver + 4 size + 256 name + 4 block_no + 4 block_size. This is the
        /// layout Mp3FileHeader writes and reads, so changing this value without moving those
        /// offsets breaks both.
        /// </summary>
        public static readonly uint MP3HeaderSize = 288;

        #region PI8类
        /// <summary>
        /// Values follow declaration order from 1, so SystemInfo is 1 and AudioTrigger is 18. The
        /// explicit 201 restarts the count, making NewStation 202 and PlayFileRelation 205.
        /// Inserting a member mid-list shifts every later value.
        /// </summary>
        private enum DBTable : int
        {
            SystemInfo = 1,
            Paging,
            BlockingGroup,
            BlockingPaging,
            Equipment,
            Func,
            SamplingAdjust,
            EquipmentPagSetting,
            Station,
            AF,
            AFExternalCtrl,
            TimeEvent,
            AudioMI,
            CO,
            Contact,
            Transfer,
            ScanMonitorGroup,
            AudioTrigger,
            /*IP200系列增加 begin*/
            StationIP2015ST=201,
            NewStation,
            PlayFile,
            PlayFileList,
            PlayFileRelation,
        }

        /// <summary>
        /// In this and every DBObj_ enum, system_name is pinned to 1 and the rest count up by
        /// position, so siren_no is 17. Reordering or inserting members changes the numbers of all
        /// members after them.
        /// </summary>
        private enum DBObj_SystemInfo : int
        {
            system_name = 1,
            sta_no_digits,
            pag_no_digits,
            ctrl_no_digits,
            co_passwd,
            response_mode,
            master_clock_id,
            time_signal_id,
            DST_enable,
            dst_start_time,
            dst_end_time,
            passwd,
            sta_passwd,
            language,
            clock_sync,
            multicast_addr,
            siren_no,
        }
        /// <summary>
        /// The ch_insel2 members run from 19 (ch_insel2_islevel) to 28 (ch_insel2_mode).
        /// ch_insel2_isplayrandom sits after ch_insel4_islevel, so it is 36, not the next ch_insel2
        /// number.
        /// </summary>
        private enum DBObj_StationIP2015ST : int
        {
            system_name = 1,
            id,
            ch_no,
            ch_out_sel,
            ch_out_mod_door,
            ch_out_mod_call,
            ch_out_mod_talk,
            ch_out_mod_calltalk,
            ch_out_mod_play,
            ch_out_mod_paging,
            ch_out_mod_amp,
            ch_out_mod_error,
            ch_out_isAMP,
            ch_out_isspeaker,
            ch_out_issdcard,
            ch_in_sel,
            ch_insel1_stano,
            ch_insel1_isIP1,
            ch_insel2_islevel,
            ch_insel2_repeattimes,
            ch_insel2_selplaylist,
            ch_insel2_isspeaker,
            ch_insel2_isN8000,
            ch_insel2_pagingno,
            ch_insel2_pagingtype,
            ch_insel2_issyncmode,
            ch_insel2_isactiviation,
            ch_insel2_mode,
            ch_insel3_islevel,
            ch_insel3_isDS,
            ch_insel3_DSno,
            ch_insel3_DScno,
            ch_insel3_MIno,
            ch_insel3_MIcno,
            ch_insel4_islevel,
            ch_insel2_isplayrandom,
        }
        /// <summary>
        /// Counts from system_name 1 to mp3_playtimes 11. The member mp3_playmode here is simply
        /// the number 10 of this enum and is separate from the mp3_playmode enum declared next.
        /// </summary>
        private enum DBObj_NewStation : int
        {
            system_name = 1,
            id,
            priority,
            isIP2015,
            ip200_no,
            paging_isspeaker,
            paging_isip200_1,
            paging_isip200_2,
            mp3_volume,
            mp3_playmode,
            mp3_playtimes
        }
        /// <summary>
        /// Unlike the column enums, both values are explicit and start at 0: Random is 0 and Order
        /// is 1.
        /// </summary>
        private enum mp3_playmode : int
        {
            Random = 0,
            Order = 1,
        }
        private enum DBObj_Paging : int
        {
            system_name = 1,
            pk,
            pag_no,
            pag_name,
        }

        /// <summary>
        /// pk is 2 and no is 3, so grp1 through grp31 take 4 through 34. DBObj_BlockingPaging has
        /// the same shape, with pag_no at 3.
        /// </summary>
        private enum DBObj_BlockingGroup : int
        {
            system_name = 1,
            pk,
            no,
            grp1,
            grp2,
            grp3,
            grp4,
            grp5,
            grp6,
            grp7,
            grp8,
            grp9,
            grp10,
            grp11,
            grp12,
            grp13,
            grp14,
            grp15,
            grp16,
            grp17,
            grp18,
            grp19,
            grp20,
            grp21,
            grp22,
            grp23,
            grp24,
            grp25,
            grp26,
            grp27,
            grp28,
            grp29,
            grp30,
            grp31,
        }
        private enum DBObj_BlockingPaging : int
        {
            system_name = 1,
            pk,
            pag_no,
            grp1,
            grp2,
            grp3,
            grp4,
            grp5,
            grp6,
            grp7,
            grp8,
            grp9,
            grp10,
            grp11,
            grp12,
            grp13,
            grp14,
            grp15,
            grp16,
            grp17,
            grp18,
            grp19,
            grp20,
            grp21,
            grp22,
            grp23,
            grp24,
            grp25,
            grp26,
            grp27,
            grp28,
            grp29,
            grp30,
            grp31,
        }
        /// <summary>
        /// The members after wan_udp_port (17) continue the count: network_id is 18, bgm_input_no1
        /// to bgm_input_no8 are 22 to 29, and is_connectable is last at 31.
        /// </summary>
        private enum DBObj_Equipment : int
        {
            system_name = 1,
            pk,
            id,
            ex_id,
            ex_name,
            ex_type,
            ip_address,
            subnet,
            gateway,
            webs_port,
            tcp_port,
            udp_port,
            multicast_port,
            wan_ip_addr,
            wan_webs_port,
            wan_tcp_port,
            wan_udp_port,
            /* N8000-16修改 */
            network_id,
            fs,
            len,
            range,
            bgm_input_no1,
            bgm_input_no2,
            bgm_input_no3,
            bgm_input_no4,
            bgm_input_no5,
            bgm_input_no6,
            bgm_input_no7,
            bgm_input_no8,
            /* N8000-16修改終了 */
            /* ドアホン対応 begin */
            is_receive_multicast,
            is_connectable
            /* ドアホン対応 end */
        }
        private enum DBObj_Func : int
        {
            system_name = 1,
            pk,
            id,
            is_abs_xfer,
            is_time_xfer,
            abs_xfer_start_time,
            abs_xfer_end_time,
            is_busy_xfer,
            is_no_ans_xfer,
            no_ans_time,
            alert_time,
            cnv_time,
            pag_answer_mode,
            pag_priority_mode,
            is_pag_signal,
            pag_time,
            oneshot_time,
            calling_party_indication_mode,
            ds_out_mode,
            is_enable_time_trigger,
            trigger_start_time,
            trigger_end_time,
            trigger_mon_time,
            pag_delay,
            is_enable_input_pag_priority,
            /*拡張外部出力增加 begin*/
            ds_ext_out_mode2,
            ds_ext_out_mode3,
            ds_ext_out_mode4,
            ds_ext_out_mode5
            /*拡張外部出力增加 end*/
        }
        /// <summary>
        /// syn1_dest_ip to syn16_dest_ip are 7 to 22 and the matching ports are 23 to 38, so the
        /// port of destination n is always the ip of destination n plus 16.
        /// </summary>
        private enum DBObj_SamplingAdjust : int
        {
            system_name = 1,
            pk,
            id,
            syn_mode,
            syn_source,
            syn_multi,
            syn1_dest_ip,
            syn2_dest_ip,
            syn3_dest_ip,
            syn4_dest_ip,
            syn5_dest_ip,
            syn6_dest_ip,
            syn7_dest_ip,
            syn8_dest_ip,
            syn9_dest_ip,
            syn10_dest_ip,
            syn11_dest_ip,
            syn12_dest_ip,
            syn13_dest_ip,
            syn14_dest_ip,
            syn15_dest_ip,
            syn16_dest_ip,
            syn1_dest_port,
            syn2_dest_port,
            syn3_dest_port,
            syn4_dest_port,
            syn5_dest_port,
            syn6_dest_port,
            syn7_dest_port,
            syn8_dest_port,
            syn9_dest_port,
            syn10_dest_port,
            syn11_dest_port,
            syn12_dest_port,
            syn13_dest_port,
            syn14_dest_port,
            syn15_dest_port,
            syn16_dest_port,
        }
        /// <summary>
        /// line1 to line16 are 5 to 20, pa1 and pa2 are 21 and 22, and contact1 to contact16 are 23
        /// to 38; line n is n + 4 and contact n is n + 22.
        /// </summary>
        private enum DBObj_EquipmentPagSetting : int
        {
            system_name = 1,
            pk,
            id,
            pag_no,
            line1,
            line2,
            line3,
            line4,
            line5,
            line6,
            line7,
            line8,
            line9,
            line10,
            line11,
            line12,
            line13,
            line14,
            line15,
            line16,
            pa1,
            pa2,
            contact1,
            contact2,
            contact3,
            contact4,
            contact5,
            contact6,
            contact7,
            contact8,
            contact9,
            contact10,
            contact11,
            contact12,
            contact13,
            contact14,
            contact15,
            contact16
        }
        /// <summary>
        /// called_no1 to called_no8 are 23 to 30 and gr_member1 to gr_member15 are 31 to 45. The
        /// later additions run on to second_call_level at 77.
        /// </summary>
        private enum DBObj_Station : int
        {
            system_name = 1,
            pk,
            id,
            line_no,
            sta_type,
            sta_no,
            sta_name,
            block_gr_no,
            is_enable_pag,
            is_enable_emerg_pag,
            is_enable_ctrl,
            is_enable_monitor,
            door_sta_timer,
            is_enable_emerg_call,
            is_trigger_setting,
            receipt_mode,
            auto_callsig,
            manual_callsig,
            priority_call_level,
            rec_id,
            door_remote,
            calling_no,
            called_no1,
            called_no2,
            called_no3,
            called_no4,
            called_no5,
            called_no6,
            called_no7,
            called_no8,
            gr_member1,
            gr_member2,
            gr_member3,
            gr_member4,
            gr_member5,
            gr_member6,
            gr_member7,
            gr_member8,
            gr_member9,
            gr_member10,
            gr_member11,
            gr_member12,
            gr_member13,
            gr_member14,
            gr_member15,
            mic_level,
            sp_level,
            sig_level,
            priority_sta,
            priority_lim,
            mon_time,
            mon_alert,
            onetouch7,
            onetouch8,
            onetouch9,
            onetouch0,
            onetouch_oh,
            bgm_mode,
            remote,
            is_enable_msg_pag,
            start_mode,
            repeat_param,
            msg_pag_id,
            interlock_mode,
            interlock_contact,
            /* N8000-16变更 */
            rec_mode,
            is_enable_internal_eout,
            mpag_direction,
            internal_eout_mode,
            mpag_priority_order,
            is_enable_invalid_mpag,
            invalid_mpag_start_time,
            invalid_mpag_stop_time,
            /* N8000-20変更 */
            sp_talking,
            sp_paging,
            ein_dial,
            second_call_level
        }
        /// <summary>
        /// in1_pag_id to in8_pag_id are 7 to 14 and sig1_time to sig9_time are 19 to 27; mic_line
        /// is last at 30.
        /// </summary>
        private enum DBObj_AF : int
        {
            system_name = 1,
            pk,
            id,
            af_mode,
            input_level,
            output_level,
            in1_pag_id,
            in2_pag_id,
            in3_pag_id,
            in4_pag_id,
            in5_pag_id,
            in6_pag_id,
            in7_pag_id,
            in8_pag_id,
            schedule_id,
            is_enable_clock_adjust,
            clock_adjust_start,
            clock_adjust_stop,
            sig1_time,
            sig2_time,
            sig3_time,
            sig4_time,
            sig5_time,
            sig6_time,
            sig7_time,
            sig8_time,
            sig9_time,
            ext_ctrl_id,
            ext_ctrl_time,
            mic_line
        }
        private enum DBObj_AFExternalCtrl : int
        {
            system_name = 1,
            pk,
            id,
            ch,
            ext_timer_is_enable,
            ext_timer_sig_no,
            ext_timer_is_enable_ctrl,
            ext_timer_pag_id1,
            ext_timer_pag_id2,
            ext_timer_pag_id3,
            ext_timer_pag_id4,
            ext_timer_pag_id5,
            ext_timer_pag_id6,
            ext_timer_pag_id7,
            ext_timer_pag_id8,
            ext_timer_pag_id9,
            ext_timer_pag_id10,
        }
        /// <summary>
        /// event_pag_id1 to event_pag_id10 are 11 to 20, with schedule_name after them at 21.
        /// </summary>
        private enum DBObj_TimeEvent : int
        {
            system_name = 1,
            pk,
            id,
            event_no,
            schedule_id,
            event_time,
            day_of_week,
            day,
            event_sig_no,
            is_enable_ctrl,
            event_pag_id1,
            event_pag_id2,
            event_pag_id3,
            event_pag_id4,
            event_pag_id5,
            event_pag_id6,
            event_pag_id7,
            event_pag_id8,
            event_pag_id9,
            event_pag_id10,
            schedule_name,
        }
        private enum DBObj_AudioMI : int
        {
            system_name = 1,
            pk,
            id,
            ch,
            audio_in_mode,
            audio_out_mode,
            pag_id,
            line_attr,
            line_start,
            input_level,
            output_level,
            access,
            block_gr_no,
        }
        private enum DBObj_CO : int
        {
            system_name = 1,
            pk,
            id,
            audio_in_mode,
            audio_out_mode,
            co_name,
            co_line_time,
            co_line_mon_time,
            is_enable_co_call,
            co_access,
            xfer_telephone,
            is_enable_did,
            is_enable_dil,
            dil_representative_sta,
            dil_member_sta1,
            dil_member_sta2,
            dil_member_sta3,
            is_enable_co_passwd,
            calling_no
        }
        private enum DBObj_Contact : int
        {
            system_name = 1,
            pk,
            id,
            ch,
            ein_mode,
            operation_number,
            blick_gr_no,
            input_signal_no,
            pag_id,
            bridge_eout,
            remote_stn,
            remote_dial,
            direct_master,
            direct_stn,
            network_surveillance,
            line_surveillance,
            output_device
        }
        private enum DBObj_Transfer : int
        {
            system_name = 1,
            pk,
            id,
            line_no,
            xfer_abs,
            xfer_time,
            xfer_noans,
            xfer_busy
        }
        private enum DBObj_ScanMonitorGroup : int
        {
            system_name = 1,
            pk,
            id,
            line_no,
            group_no,
            mon_grp_sta1,
            mon_grp_sta2,
            mon_grp_sta3,
            mon_grp_sta4,
            mon_grp_sta5,
            mon_grp_sta6,
            mon_grp_sta7,
            mon_grp_sta8,
            mon_grp_sta9,
            mon_grp_sta10,
            mon_grp_sta11,
            mon_grp_sta12,
            mon_grp_sta13,
            mon_grp_sta14,
            mon_grp_sta15,
            mon_grp_sta16
        }
        private enum DBObj_AudioTrigger : int
        {
            system_name = 1,
            pk,
            id,
            line_no,
            is_enable_trigger,
            trigger_mode,
            trigger_eout_id,
            trigger_detect,
            trigger_duration,
            trigger_level
        }
        /// <summary>
        /// In the three play-file enums sta_id is 2 and pk is 3, the reverse of the enums above
        /// where pk is 2. Code that takes pk as column 2 picks sta_id here.
        /// </summary>
        private enum DBObj_PlayFile : int
        {
            system_name = 1,
            sta_id,
            pk,
            no,
            name,
            memo,
            sound_path
        }
        private enum DBObj_PlayFileList : int
        {
            system_name = 1,
            sta_id,
            pk,
            no,
            name,
            memo
        }
        /// <summary>
        /// list_pk (4) and file_pk (5) are the child columns that ConfigDataSet relates to
        /// PlayFileList.pk and PlayFile.pk.
        /// </summary>
        private enum DBObj_PlayFileRelation : int
        {
            system_name = 1,
            sta_id,
            pk,
            list_pk,
            file_pk,
            sort_order
        }
        #endregion

        /// <summary>
        /// A default-constructed header has version 0.0, a zero date text shaped like "yyyy/MM/dd
        /// HH:mm:ss", and zero-filled reserve arrays of 6 and 5 bytes.
        /// </summary>
        private class PI8Header
        {
            public byte MajorVersion { get; set; }
            public byte MinorVersion { get; set; }
            public string Date { get; set; }
            public byte[] Reserve1 { get; set; }
            public byte[] Reserve2 { get; set; }
            public PI8Header()
            {
                MajorVersion = 0;
                MinorVersion = 0;
                Date = "0000/00/00 00:00:00";
                Reserve1 = new byte[6];
                Reserve2 = new byte[5];
            }
        }

        /// <summary>
        /// Describes the whole file as block 0 of a single block, so size and block_size both equal
        /// the file length. The header object exists before anything can fail, so a missing file, a
        /// row without sound_path or a read error yields a blank header (size 0, name null) rather
        /// than null. The file is read in full only to learn its length.
        /// </summary>
        public Mp3FileHeader GetPlayFileHeader(DataRow dr)
        {
            Mp3FileHeader header = null;
            try
            {
                header = new Mp3FileHeader();
                string soundPath = dr["sound_path"].ToString();
                if(File.Exists(soundPath))
                {
                    string fileName = Path.GetFileName(soundPath);
                    byte[] dataAry = File.ReadAllBytes(soundPath);
                    header.size = (uint)dataAry.Length;
                    // The stored name is the hex form of the file name, e.g. "ab.mp3" becomes
                    // "6162.mp3" (8 bytes). It must fit the 256-byte name field, which leaves room
                    // for 126 GBK bytes of base name with a four-character extension.
                    header.name = System.Text.Encoding.Default.GetBytes(ChnToHex(fileName));
                    header.block_no = 0;
                    header.block_size = (uint)dataAry.Length;
                }
            }
            catch
            {
            }
            return header;
        }

        /// <summary>
        /// Returns the 288-byte header followed by the raw file bytes; e.g. a 1000-byte file gives
        /// a 1288-byte array with audio from offset 288. block_no and block_size stay 0 here,
        /// unlike in GetPlayFileHeader. Returns null when the file is missing or any step throws,
        /// including a hex name longer than the 256-byte field.
        /// </summary>
        public byte[] GetAllPlayFileData(DataRow dr)
        {
            byte[] dataBuffer = null;
            try
            {
                Mp3FileHeader header = new Mp3FileHeader();
                string soundPath = dr["sound_path"].ToString();
                if(File.Exists(soundPath))
                {
                    string fileName = Path.GetFileName(soundPath);
                    byte[] dataAry = File.ReadAllBytes(soundPath);
                    header.size = (uint)dataAry.Length;
                    header.name = System.Text.Encoding.Default.GetBytes(ChnToHex(fileName));
                    byte[] headerData = header.GetHeader();
                    // header.size is the file length, so the buffer holds exactly the header plus
                    // the data, with no padding.
                    dataBuffer = new byte[header.size + headerData.Length];
                    Array.Copy(headerData, 0, dataBuffer, 0, headerData.Length);
                    Array.Copy(dataAry, 0, dataBuffer, headerData.Length, header.size);
                }
            }
            catch
            {
            }
            return dataBuffer;
        }
        /// <summary>
        /// 中文转Hex
        /// </summary>
        public string ChnToHex(string val)
        {
            string result = string.Empty;
            try
            {
                string exName = Path.GetExtension(val);
                string name = Path.GetFileNameWithoutExtension(val);
                byte[] dataBytes = Encoding.GetEncoding("GBK").GetBytes(name);
                // BitConverter.ToString yields "61-62"; removing the dashes leaves the plain digit
                // pairs that HexToChn expects.
                result = BitConverter.ToString(dataBytes).Replace("-", "") + exName;
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// Hex转中文
        /// </summary>
        public string HexToChn(string val)
        {
            string result = string.Empty;
            try
            {
                string exName = Path.GetExtension(val);
                string name = Path.GetFileNameWithoutExtension(val);
                // The pair count is the length divided by 2, so an odd trailing character is
                // ignored; a non-hex pair makes byte.Parse throw and the result stays empty.
                string[] hexAry = new string[name.Length / 2];
                for(int ii = 0; ii < name.Length / 2; ii++)
                {
                    hexAry[ii] = name.Substring(ii * 2, 2);
                }
                byte[] dataAry = new byte[hexAry.Length];
                int jj = 0;
                foreach(string str in hexAry)
                {
                    dataAry[jj++] = byte.Parse(str, System.Globalization.NumberStyles.HexNumber);
                }
                result = Encoding.GetEncoding("GBK").GetString(dataAry) + exName;
            }
            catch
            {
            }
            return result;
        }
    }
}
