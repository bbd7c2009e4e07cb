/*
 * Edits one conversation destination, which is one of two IP-200TP units picked with radio
 * buttons, and three paging destination flags shown as check boxes. SetPagingConversationInfo
 * loads them from a row's ip200_no and paging_* columns. GetPagingConversationInfo writes the
 * current state back into those same columns.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace IP_ST2015_Setting_Software
{
    /// <summary>
    /// 通话及寻呼目标设定控件
    /// </summary>
    public partial class SPagingCvstDestinationCtrl : UserControl
    {
        #region Public Methods

        /// <summary>
        /// 构造函数
        /// </summary>
        public SPagingCvstDestinationCtrl()
        {
            InitializeComponent();
        }

        // Scales its size with its location, as EquipmentNumberControl does (Mono).
        protected override void ScaleControl(System.Drawing.SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified | BoundsSpecified.Size);
        }

        /// <summary>
        /// 设置通话及寻呼目标
        /// </summary>
        /// <param name="row"></param>
        public void SetPagingConversationInfo(DataRow row)
        {
            // These are the fallbacks: unit 1 and all paging flags off. The columns are read in
            // order, so a failure keeps the values already read and defaults the rest. For
            // example, if paging_isip200_1 is DBNull, the unit number and the speaker flag are
            // kept and both IP flags stay false.
            byte ip200No = 1;
            bool isSpeaker = false;
            bool isIp200TP1 = false;
            bool isIp200TP2 = false;
            try
            {
                ip200No = Convert.ToByte(row["ip200_no"]);
                isSpeaker = Convert.ToBoolean(row["paging_isspeaker"]);
                isIp200TP1 = Convert.ToBoolean(row["paging_isip200_1"]);
                isIp200TP2 = Convert.ToBoolean(row["paging_isip200_2"]);
            }
            catch
            {
                //异常处理
            }
            // Any value other than 2, such as 0 or 3, selects unit 1. The two radio buttons share
            // a group box, so checking one clears the other.
            if (ip200No == 2)
            {
                rdoIP2.Checked = true;
            }
            else
            {
                rdoIP1.Checked = true;
            }
            chkSpeaker.Checked = isSpeaker;
            chkIP1.Checked = isIp200TP1;
            chkIP2.Checked = isIp200TP2;
        }

        /// <summary>
        /// 获取通话及寻呼目标
        /// </summary>
        /// <param name="row"></param>
        public void GetPagingConversationInfo(DataRow row)
        {
            try
            {
                // Unit 2 is written only when its radio button is checked. A state with neither
                // button checked is saved as 1.
                byte ip200No = 1;
                if (rdoIP2.Checked)
                {
                    ip200No = 2;
                }
                row["ip200_no"] = ip200No;
                row["paging_isspeaker"] = chkSpeaker.Checked;
                row["paging_isip200_1"] = chkIP1.Checked;
                row["paging_isip200_2"] = chkIP2.Checked;
            }
            catch (Exception e)
            {
                //参数设定画面参数取得失败的场合：提示错误信息行,写入LOG。
                Program.logInfo.Error(e);
            }
        }

        #endregion

        #region Protect Methods

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
