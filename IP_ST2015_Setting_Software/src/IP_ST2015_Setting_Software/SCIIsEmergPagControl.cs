/*
 * Maps the boolean column ch_insel4_islevel of a DataRow to the Level and Edge radio buttons and
 * back. True checks Level and false checks Edge. Conversion errors are logged and leave the
 * buttons as they were.
 */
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

        // Scales its size with its location, as EquipmentNumberControl does (Mono).
        protected override void ScaleControl(System.Drawing.SizeF factor, BoundsSpecified specified)
        {
            // Adds Size so that width and height scale along with location.
            base.ScaleControl(factor, specified | BoundsSpecified.Size);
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
                // If neither button is checked, because Set never ran or failed, this stores
                // false, the same as Edge.
                row["ch_insel4_islevel"] = rdolevel.Checked;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
    }
}
