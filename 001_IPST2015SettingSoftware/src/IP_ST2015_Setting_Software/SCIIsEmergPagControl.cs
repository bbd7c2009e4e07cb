using System;
using System.Data;
using System.Windows.Forms;

namespace IP_ST2015_Setting_Software
{
    /// <summary>
    /// 紧急输入优先设定控件
    /// </summary>
    public partial class SCIIsEmergPagControl : UserControl
    {
        public SCIIsEmergPagControl()
        {
            InitializeComponent();
        }

        public void SetIsEmeryPagInfo(DataRow row)
        {
            try
            {
                bool islevel = Convert.ToBoolean(row["ch_insel4_islevel"]);
                if (islevel)
                {
                    rdolevel.Checked = true;
                }
                else
                {
                    rdoedge.Checked = true;
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        public void GetIsEmeryPagInfo(DataRow row)
        {
            try
            {
                row["ch_insel4_islevel"] = rdolevel.Checked;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
    }
}
