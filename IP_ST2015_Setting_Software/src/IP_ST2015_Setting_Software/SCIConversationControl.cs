/*
 * Edits two columns of a DataRow, ch_insel1_stano and ch_insel1_isIP1, through a station-number
 * combo box and two radio buttons. InitConversationStaNoList must fill the combo box first,
 * because SetConverstaionInfo selects by looking up the number's text among the items. Index 0
 * holds an empty string that stands for -1 in both directions. Any conversion or lookup error goes
 * to Program.logInfo, and the method returns without rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace IP_ST2015_Setting_Software
{
    /// <summary>
    /// 接点输入通话设定控件
    /// </summary>
    public partial class SCIConversationControl : UserControl
    {
        /// <summary>
        /// True when the conversation goes to IP-200TP 1, false for IP-200TP 2.
        /// </summary>
        [Category("User properties")]
        [Description("Sel1 IsIP1")]
        public bool Sel1IsIP1
        {
            // Only rdoIP1 is read, so if neither button has been checked yet the property reports
            // false, meaning IP-200TP 2.
            get { return rdoIP1.Checked; }
            set
            {
                // Checking one radio button unchecks the other, because both sit in the same
                // container, so only one assignment is needed per branch.
                if (value)
                {
                    rdoIP1.Checked = true;
                }
                else
                {
                    rdoIP2.Checked = true;
                }
            }
        }

        public SCIConversationControl()
        {
            InitializeComponent();
        }

        // Scales its size with its location, as EquipmentNumberControl does (Mono).
        protected override void ScaleControl(System.Drawing.SizeF factor, BoundsSpecified specified)
        {
            // ORing in Size makes the base class scale width and height even when the caller asked
            // only for location.
            base.ScaleControl(factor, specified | BoundsSpecified.Size);
        }

        /// <summary>
        /// Call this before SetConverstaionInfo. Item 0 is the empty choice that stands for -1.
        /// </summary>
        public void InitConversationStaNoList(List<string> staNoList)
        {
            try
            {
                cboStaNo.Items.Clear();
                // Added first so that the empty choice is always index 0, before any station
                // number.
                cboStaNo.Items.Add("");
                foreach (string staNo in staNoList)
                {
                    cboStaNo.Items.Add(staNo);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// A -1 station number is shown as the empty choice.
        /// </summary>
        public void SetConverstaionInfo(DataRow row)
        {
            try
            {
                // A value that cannot be converted throws here, and the catch then leaves both the
                // combo box and the radio buttons unchanged.
                int stano = Convert.ToInt32(row["ch_insel1_stano"]);
                bool isIP1 = Convert.ToBoolean(row["ch_insel1_isIP1"]);
                if (stano == -1)
                {
                    cboStaNo.SelectedIndex = cboStaNo.Items.IndexOf("");
                }
                else
                {
                    // IndexOf returns -1 for a number not in the list, which clears the selection.
                    // For example, 7 missing from the list shows blank, and GetConverstaionInfo
                    // would then store -1.
                    cboStaNo.SelectedIndex = cboStaNo.Items.IndexOf(stano.ToString());
                }
                Sel1IsIP1 = isIP1;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Empty text is stored as -1.
        /// </summary>
        public void GetConverstaionInfo(DataRow row)
        {
            try
            {
                // With DropDownList style this is the selected item's text: "" for index 0 or for
                // no selection.
                string str = cboStaNo.Text;
                if (string.IsNullOrEmpty(str))
                {
                    row["ch_insel1_stano"] = -1;
                }
                else
                {
                    // A list entry that is not an integer throws here, and the catch then skips
                    // writing ch_insel1_isIP1 too.
                    row["ch_insel1_stano"] = Convert.ToInt32(str);
                }
                row["ch_insel1_isIP1"] = Sel1IsIP1;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
    }
}
