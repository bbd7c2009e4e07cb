/*
 * Lets the user choose one contact-input function from a drop-down (blank, conversation, input
 * interlock, emergency in priority, play internal sound file) and shows the matching child editor
 * inside a group box. Loading works in two steps: the Init methods pass choice lists to the child
 * editors, then SetCttInputInfo sets the drop-down from the row's "ch_in_sel" and hands the same
 * row to all four editors. Saving goes the other way: each Get method asks one child editor to
 * write its values into the caller's row. When focus leaves a child editor, the matching public
 * event is raised. Errors while loading, switching or raising events are logged through
 * Program.logInfo and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace IP_ST2015_Setting_Software
{
    /// <summary>
    /// 接点输入设定控件
    /// </summary>
    public partial class SContactInputControl : UserControl
    {
        #region 类定义

        /// <summary>
        /// All four delegates have the EventHandler signature. Each event is raised from the Leave
        /// handler of one child editor, and its sender is that child control, not this one.
        /// </summary>
        public delegate void scInCoversationChangedHandle(object sender, EventArgs e);
        /// <summary>
        /// 接点文内容更改
        /// </summary>
        public event scInCoversationChangedHandle SCInCoversationChanged;

        public delegate void scInPlaySoundFileChangedHandle(object sender, EventArgs e);
        /// <summary>
        /// 接点播放声音文件更改
        /// </summary>
        public event scInPlaySoundFileChangedHandle SCInPlaySoundFileChanged;

        public delegate void scInInterlockChangedHandle(object sender, EventArgs e);
        /// <summary>
        /// 输入联锁更改
        /// </summary>
        public event scInInterlockChangedHandle SCInInterlockChanged;

        public delegate void scInIsEmergPagChangedHandle(object sender, EventArgs e);
        /// <summary>
        /// 紧急输入优先更改
        /// </summary>
        public event scInIsEmergPagChangedHandle SCInIsEmergPagChanged;

        #endregion

        #region Property

        /// <summary>
        /// 是否站1
        /// </summary>
        [Category("User properties")]
        [Description("Sel1 IsIP1")]
        public bool Sel1IsIP1
        {
            // The value is held only by the conversation editor, and the designer starts it at
            // false.
            get { return scCvstCtrl.Sel1IsIP1; }
            set { scCvstCtrl.Sel1IsIP1 = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// 构造函数
        /// </summary>
        public SContactInputControl()
        {
            InitializeComponent();
        }

        // Scales its size with its location, as EquipmentNumberControl does (Mono).
        protected override void ScaleControl(System.Drawing.SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified | BoundsSpecified.Size);
        }

        /// <summary>
        /// 寻呼列全创建
        /// </summary>
        /// <param name="list"></param>
        public void InitPagingNoList(List<string> list)
        {
            // Only the sound file editor receives this list.
            scPISFCtrl.InitPagingNoList(list);
        }

        /// <summary>
        /// 输入联锁播放源
        /// </summary>
        /// <param name="list"></param>
        public void InitMiEqNoList(List<MiDiEqConNo> list)
        {
            // Both interlock lists, this one and the next, go to the same interlock editor.
            scIilCtrl.InitMiEqNoList(list);
        }

        /// <summary>
        /// 输入联锁接续源
        /// </summary>
        /// <param name="list"></param>
        public void InitDsIpNoList(List<DsIpEqConNo> list)
        {
            scIilCtrl.InitDsIpNoList(list);
        }

        /// <summary>
        /// 文内输出
        /// </summary>
        /// <param name="staNoList"></param>
        public void InitConversationStaNoList(List<string> staNoList)
        {
            scCvstCtrl.InitConversationStaNoList(staNoList);
        }

        /// <summary>
        /// 获取前面板接触输入下拉列表的index
        /// </summary>
        /// <returns>index</returns>
        public int GetContactInputComboIndex()
        {
            // Returns -1 when nothing is selected, 0 for the blank entry, and 1 to 4 for the
            // functions in the order they were added to the drop-down.
            return cboContactInput.SelectedIndex;
        }

        /// <summary>
        /// 设置前板接点输入
        /// </summary>
        /// <param name="row"></param>
        public void SetCttInputInfo(DataRow row)
        {
            try
            {
                // A missing, DBNull or non-numeric value, or one above 255, throws here. A byte
                // above 4 throws when it is assigned as SelectedIndex. In both cases none of the
                // child editors is loaded for this row.
                byte chInSel = Convert.ToByte(row["ch_in_sel"]);
                // When the index changes, setting it raises SelectedIndexChanged at once, so
                // visibility and the group caption are updated before the editors get their data.
                cboContactInput.SelectedIndex = chInSel;
                // All four editors load from the same row whatever function is chosen, so
                // switching the drop-down later shows values that are already loaded. A throw in
                // one editor skips the editors after it.
                scCvstCtrl.SetConverstaionInfo(row);
                scPISFCtrl.SetPlaySoundFileInfo(row);
                scIilCtrl.SetInterlockInfo(row);
                sciIsEmergPagCtrl.SetIsEmeryPagInfo(row);
            }
            catch(Exception e)
            {
                //参数设定画面参数取得失败的场合：提示错误信息行,写入LOG。
                Program.logInfo.Error(e);
            }

        }

        /// <summary>
        /// 设置播放列表
        /// </summary>
        /// <param name="drsPlaylist"></param>
        public void SetPlaylistInfo(DataRow[] drsPlaylist)
        {
            try
            {
                // Only the sound file editor takes the playlist rows.
                scPISFCtrl.SetPlaylistInfo(drsPlaylist);
            }
            catch(Exception e)
            {
                //参数设定画面参数取得失败的场合：提示错误信息行,写入LOG。
                Program.logInfo.Error(e);
            }
        }

        /// <summary>
        /// 获取前面板通话设定
        /// </summary>
        /// <param name="row"></param>
        public void GetConverstaionInfo(DataRow row)
        {
            // Unlike the two setters, these Get methods have no catch here, so an exception from
            // the child call reaches the caller.
            scCvstCtrl.GetConverstaionInfo(row);
        }

        /// <summary>
        /// 获取输入联锁设定
        /// </summary>
        /// <param name="row"></param>
        public void GetInterlockInfo(DataRow row)
        {
            scIilCtrl.GetInterlockInfo(row);
        }

        /// <summary>
        /// 获取播放声音文件设定
        /// </summary>
        /// <param name="row"></param>
        public void GetPlaySoundFileInfo(DataRow row)
        {
            scPISFCtrl.GetPlaySoundFileInfo(row);
        }

        /// <summary>
        /// 获取紧急优先输入
        /// </summary>
        /// <param name="row"></param>
        public void GetIsEmeryPagInfo(DataRow row)
        {
            sciIsEmergPagCtrl.GetIsEmeryPagInfo(row);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// 前面板输入设定的下拉列表选择变换的场合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboContactInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Index 0 is the blank entry. Only the sound file editor is hidden explicitly; the
                // other editors keep their Visible flags but disappear with their parent group. An
                // index of -1 takes the else branch, which shows the group without matching any
                // case.
                if (cboContactInput.SelectedIndex == 0)
                {
                    grpContactInput.Visible = false;
                    grpContactInput.Text = string.Empty;
                    scPISFCtrl.Visible = false;
                }
                else
                {
                    grpContactInput.Visible = true;
                    // Each case shows one editor and hides the other three. This matters because
                    // the editors sit at overlapping positions in the group. The captions set here
                    // differ in letter case from the drop-down items.
                    switch (cboContactInput.SelectedIndex)
                    {
                        case 1:
                            scCvstCtrl.Visible = true;
                            scPISFCtrl.Visible = false;
                            scIilCtrl.Visible = false;
                            sciIsEmergPagCtrl.Visible = false;
                            grpContactInput.Text = "Conversation";
                            break;
                        case 2:
                            scIilCtrl.Visible = true;
                            scPISFCtrl.Visible = false;
                            scCvstCtrl.Visible = false;
                            sciIsEmergPagCtrl.Visible = false;
                            grpContactInput.Text = "Input Interlock";
                            break;
                        case 3:
                            sciIsEmergPagCtrl.Visible = true;
                            scCvstCtrl.Visible = false;
                            scPISFCtrl.Visible = false;
                            scIilCtrl.Visible = false;
                            grpContactInput.Text = "Emergency In Priority";
                            break;
                        case 4:
                            scPISFCtrl.Visible = true;
                            scCvstCtrl.Visible = false;
                            scIilCtrl.Visible = false;
                            sciIsEmergPagCtrl.Visible = false;
                            grpContactInput.Text = "Play Internal Sound File";
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// Fires when focus moves out of the conversation editor, not on each value change. The
        /// null check skips raising when no one has subscribed, and a fresh EventArgs is passed
        /// instead of the Leave arguments.
        /// </summary>
        private void scCvstCtrl_Leave(object sender, EventArgs e)
        {
            try
            {
                if (SCInCoversationChanged != null)
                {
                    SCInCoversationChanged(sender, new EventArgs());
                }
            }
            catch(Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Same pattern as the other Leave handlers, here for the sound file editor.
        /// </summary>
        private void scPISFCtrl_Leave(object sender, EventArgs e)
        {
            try
            {
                if (SCInPlaySoundFileChanged != null)
                {
                    SCInPlaySoundFileChanged(sender, new EventArgs());
                }
            }
            catch(Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Same pattern as the other Leave handlers, here for the interlock editor.
        /// </summary>
        private void scIilCtrl_Leave(object sender, EventArgs e)
        {
            try
            {
                if (SCInInterlockChanged != null)
                {
                    SCInInterlockChanged(sender, new EventArgs());
                }
            }
            catch(Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Same pattern as the other Leave handlers, here for the emergency-priority editor.
        /// </summary>
        private void sciIsEmergPagCtrl_Leave(object sender, EventArgs e)
        {
            try
            {
                if (SCInIsEmergPagChanged != null)
                {
                    SCInIsEmergPagChanged(sender, new EventArgs());
                }
            }
            catch(Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
    }
}
