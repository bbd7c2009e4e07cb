using System;
using System.Data;
using System.Windows.Forms;

namespace IP_ST2015_Setting_Software
{
    /// <summary>
    /// 播放声音文件优先级设定控件
    /// </summary>
    public partial class SPriorityControl : UserControl
    {
        #region Public Methods

        /// <summary>
        /// 构造函数
        /// </summary>
        public SPriorityControl()
        {
            InitializeComponent();
        }

        // Scales its size with its location, as EquipmentNumberControl does (Mono).
        protected override void ScaleControl(System.Drawing.SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified | BoundsSpecified.Size);
        }

        /// <summary>
        /// 设置优先级
        /// </summary>
        /// <param name="priority">1 or 3 is HIGH, 2 or 4 is LOW (3 and 4 come in PAGING mode)</param>
        public void SetPriorityInfo(byte priority)
        {
            try
            {
                if (priority == 2 || priority == 4)
                {
                    rdoLow.Checked = true;
                }
                else
                {
                    rdoHigh.Checked = true;
                }
            }
            catch (Exception e)
            {
                Program.logInfo.Error(e);
            }
        }

        /// <summary>
        /// 获取优先级: Station.priority 1 (HIGH) or 2 (LOW)
        /// </summary>
        /// <param name="row"></param>
        public void GetPriorityInfo(DataRow row)
        {
            try
            {
                byte priority = 1;
                if (rdoLow.Checked)
                {
                    priority = 2;
                }
                row["priority"] = priority;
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
