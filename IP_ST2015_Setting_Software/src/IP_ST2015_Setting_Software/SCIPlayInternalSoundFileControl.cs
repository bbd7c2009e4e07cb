/*
 * Edits the internal sound file playback settings for one channel row, covering random or ordered
 * play, repeat count, playlist, level or edge trigger, speaker and N-8000 paging output. Callers
 * fill the list combos with InitPagingNoList and SetPlaylistInfo, load a row with
 * SetPlaySoundFileInfo, and later write edits back to a row with GetPlaySoundFileInfo. The chosen
 * playlist number is kept in a field rather than read from the combo, so it survives rebinding of
 * the combo. UpdateStatus and the check and radio handlers keep dependent controls enabled or
 * disabled to match the boxes that govern them.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Data;

namespace IP_ST2015_Setting_Software
{
    /// <summary>
    /// 通用背景音樂
    /// </summary>
    public partial class SCIPlayInternalSoundFileControl : UserControl
    {
        /// <summary>
        /// Number of the chosen playlist, with 0 meaning none; it changes only when a row is loaded
        /// or the user commits a choice in the playlist combo, and it is the value that gets saved.
        /// </summary>
        private int playlist_no;

        public SCIPlayInternalSoundFileControl()
        {
            InitializeComponent();
        }

        // Scales its size with its location, as EquipmentNumberControl does (Mono).
        protected override void ScaleControl(System.Drawing.SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified | BoundsSpecified.Size);
        }

        public void InitPagingNoList(List<string> list)
        {
            try
            {
                // Replaces the designer's default items; the saved paging number is the position
                // in this list, so the order of the given strings decides which index each one
                // stands for.
                cboPagingNo.Items.Clear();
                foreach (string str in list)
                {
                    cboPagingNo.Items.Add(str);

                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        public void SetPlaylistInfo(System.Data.DataRow[] drsPlaylist)
        {
            try
            {
                // Each row becomes a PlayListInfo, so the combo can show the name and bind the
                // number as its value.
                ArrayList list = new ArrayList();
                string listno;
                string listname;
                foreach (DataRow dr in drsPlaylist)
                {
                    // Both columns are turned into strings, so ListNo values are strings and must
                    // be matched as strings.
                    listno = dr["no"].ToString();
                    listname = dr["name"].ToString();
                    list.Add(new PlayListInfo(listno, listname));
                }

                // With no rows the combo keeps its earlier data source and items.
                if (list.Count > 0)
                {
                    cboPlaylist.DataSource = list;
                    cboPlaylist.DisplayMember = "ListName";
                    cboPlaylist.ValueMember = "ListNo";
                }
                // Reapplies the stored playlist number so that the new items show the current
                // choice.
                UpdatePlaylistStatus();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        public void SetPlaySoundFileInfo(DataRow row)
        {
            try
            {
                // Every column is converted before any control is touched, so a missing or
                // unconvertible value throws here, is logged, and leaves all controls as they
                // were.
                playlist_no = Convert.ToInt32(row["ch_insel2_selplaylist"]);
                bool islevel = Convert.ToBoolean(row["ch_insel2_islevel"]);
                byte repeattimes = Convert.ToByte(row["ch_insel2_repeattimes"]);
                bool isRandom = Convert.ToBoolean(row["ch_insel2_isplayrandom"]);               
                bool isspeaker = Convert.ToBoolean(row["ch_insel2_isspeaker"]);               
                bool isN8000 = Convert.ToBoolean(row["ch_insel2_isN8000"]);
                byte pagingno = Convert.ToByte(row["ch_insel2_pagingno"]);

                byte pagingtype = Convert.ToByte(row["ch_insel2_pagingtype"]);
                bool issyncmode = Convert.ToBoolean(row["ch_insel2_issyncmode"]);
                bool isactiviation = Convert.ToBoolean(row["ch_insel2_isactiviation"]);

                // Checking a radio fires its CheckedChanged handler, which disables the repeat
                // combo for Random and enables it for Order; in Random mode the stored repeat
                // count is not shown.
                if (isRandom)
                {
                    rdoRandom.Checked = true;
                }
                else
                {
                    rdoOrder.Checked = true;
                    // Item 0 is the repeat-during-activation entry and items 1 to 10 are counts,
                    // so the stored value is used as the index; for example 3 selects "3", while
                    // 11 or more is out of range and leaves the selection unchanged.
                    if (cboRepeattimes.Items.Count > repeattimes)
                    {
                        cboRepeattimes.SelectedIndex = repeattimes;
                    }
                }
                  
                chkSpeaker.Checked = isspeaker;
               
                // Changing this box runs UpdateStatus through its handler, which enables or
                // disables the paging combos.
                chkN8000.Checked = isN8000;

                // Paging values are indexes into their combos; an out-of-range value leaves the
                // current selection.
                if (cboPagingNo.Items.Count > pagingno)
                {
                    cboPagingNo.SelectedIndex = pagingno;
                }

                if (cboPagingtype.Items.Count > pagingtype)
                {
                    cboPagingtype.SelectedIndex = pagingtype;
                }

                chkSyncmode.Checked = issyncmode;
                

                if (isactiviation)
                {
                    rdoActriviation.Checked = true;
                }
                else
                {
                    rdoOneshot.Checked = true;
                }

                if (islevel)
                {
                    rdolevel.Checked = true;
                }
                else
                {
                    rdoedge.Checked = true;
                }

                // Sync mode and both activation radios are cleared whatever the row says, in line
                // with GetPlaySoundFileInfo always writing false for those columns.
                chkSyncmode.Checked = false;
                rdoActriviation.Checked = false;
                rdoOneshot.Checked = false;
                // Handlers fire only on actual changes, so both updates run here to make selection
                // and enabled states match the loaded values even when nothing changed.
                UpdatePlaylistStatus();
                UpdateStatus();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }

        }

        private void UpdatePlaylistStatus()
        {
            // ValueMember yields strings, so the number is turned into text to match; 0 is sent as
            // an empty string rather than "0".
            string strSelectedValue = "";
            if (playlist_no != 0)
            {
                strSelectedValue = playlist_no.ToString();
            }
            cboPlaylist.SelectedValue = strSelectedValue;
            
        }

        public void GetPlaySoundFileInfo(DataRow row)
        {
            try
            {
                row["ch_insel2_islevel"] = rdolevel.Checked;
                // A combo with nothing selected (SelectedIndex -1) leaves its column as it is.
                // Repeat times is saved even in Random mode.
                if (cboRepeattimes.SelectedIndex != -1) row["ch_insel2_repeattimes"] = cboRepeattimes.SelectedIndex;
                row["ch_insel2_isplayrandom"] = rdoRandom.Checked;
                // The playlist is taken from the field, not the combo, so only a committed user
                // choice or the loaded value is saved.
                row["ch_insel2_selplaylist"] = playlist_no;
                row["ch_insel2_isspeaker"] = chkSpeaker.Checked;
                
                row["ch_insel2_isN8000"] = chkN8000.Checked;
                if (cboPagingNo.SelectedIndex != -1) row["ch_insel2_pagingno"] = cboPagingNo.SelectedIndex;
                row["ch_insel2_pagingtype"] = cboPagingtype.SelectedIndex;

                row["ch_insel2_issyncmode"] = false;
                row["ch_insel2_isactiviation"] = false;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }


        }

        /// <summary>
        /// IP-200TP enables the two IP radios; N-8000 enables the paging type and, only while Zone
        /// paging (index 0) is picked, the zone number; sync mode enables the two activation
        /// radios. An unchecked box disables all of its dependents.
        /// </summary>
        public void UpdateStatus()
        {
            try
            {
                if (chkIP200.Checked)
                {
                    rdoIP1.Enabled = true;
                    rdoIP2.Enabled = true;
                }
                else
                {
                    rdoIP1.Enabled = false;
                    rdoIP2.Enabled = false;
                }

                if (chkN8000.Checked)
                {
                    cboPagingtype.Enabled = true;
                    if (cboPagingtype.SelectedIndex == 0)
                    {
                        cboPagingNo.Enabled = true;
                    }
                    else
                    {
                        cboPagingNo.Enabled = false;
                    }
                }
                else
                {
                    cboPagingNo.Enabled = false;
                    cboPagingtype.Enabled = false;
                }

                if (chkSyncmode.Checked)
                {
                    rdoActriviation.Enabled = true;
                    rdoOneshot.Enabled = true;
                }
                else
                {
                    rdoActriviation.Enabled = false;
                    rdoOneshot.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void chkIP200_CheckedChanged(object sender, EventArgs e)
        {
            UpdateStatus();

        }

        private void chkN8000_CheckedChanged(object sender, EventArgs e)
        {
            UpdateStatus();

        }

        private void chkSyncmode_CheckedChanged(object sender, EventArgs e)
        {
            UpdateStatus();

        }

        #region PlaybackList

        private void cboPlaylist_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cboPlaylist_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                int no = 0;
                // Only user-committed choices reach here; a null SelectedValue makes ToString
                // throw and the empty catch leaves playlist_no unchanged, while an empty value
                // sets it to 0.
                if (!string.IsNullOrEmpty(cboPlaylist.SelectedValue.ToString()))
                {
                    no = Convert.ToInt32(cboPlaylist.SelectedValue);
                }
                playlist_no = no;

            }
            catch
            {
            }
        }
        #endregion

        private void cboPagingtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Acts only while N-8000 is checked; when it is unchecked, UpdateStatus has already
            // disabled both paging combos through the N-8000 handler.
            if (chkN8000.Checked)
            {               
                if (cboPagingtype.SelectedIndex == 0)
                {
                    cboPagingNo.Enabled = true;
                }
                else
                {
                    cboPagingNo.Enabled = false;
                }
            }
        }
        
        /// <summary>
        /// CheckedChanged fires on both buttons when the choice moves, so each handler acts only
        /// for the button that became checked.
        /// </summary>
        private void rdoRandom_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoRandom.Checked == true)
                cboRepeattimes.Enabled = false;
        }

        private void rdoOrder_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoOrder.Checked == true)
                cboRepeattimes.Enabled = true;
        }
    }

    /// <summary>
    /// Item type bound to the playlist combo; DisplayMember and ValueMember name its ListName and
    /// ListNo properties, which binding finds by name, so renaming them breaks the combo.
    /// </summary>
    public class PlayListInfo
    {
        private string listno;
        private string listname;
        public PlayListInfo(string no, string name)
        {
            listno = no;
            listname = name;
        }

        public string ListName
        {
            get
            {
                return listname;
            }
        }

        public string ListNo
        {
            get
            {
                return listno;
            }
        }
    }
}
