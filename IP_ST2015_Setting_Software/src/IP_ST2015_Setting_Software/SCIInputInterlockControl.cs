/*
 * Edits one interlock input setting held in a DataRow: a level or edge choice, and either a DS/IP
 * or an MI/DI source, each given as an equipment number and a contact number. Callers fill the
 * equipment lists with InitMiEqNoList and InitDsIpNoList, load a row with SetInterlockInfo, and
 * write edits back with GetInterlockInfo. Picking an equipment number refills its contact combo
 * from the stored list, and the source radio buttons decide which pair of combos is enabled. The
 * list and row methods log exceptions through Program.logInfo instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using IP2DB;

namespace IP_ST2015_Setting_Software
{
    public partial class SCIInputInterlockControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Kept so the contact combo can be rebuilt whenever the equipment selection changes; null
        /// until InitMiEqNoList runs, and UpdateMiConNoList does nothing while it is null.
        /// </summary>
        private List<MiDiEqConNo> _midiEqConNoList;
        private List<DsIpEqConNo> _dsipEqConNoList;

        public SCIInputInterlockControl()
        {
            InitializeComponent();
        }

        // Scales its size with its location, as EquipmentNumberControl does (Mono).
        protected override void ScaleControl(System.Drawing.SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified | BoundsSpecified.Size);
        }

        /// <summary>
        /// The list is kept by reference, and only each entry's id goes into the equipment combo. A
        /// null list is stored first, then the loop throws and the error is logged.
        /// </summary>
        public void InitMiEqNoList(List<MiDiEqConNo> list)
        {
            try
            {
                _midiEqConNoList = list;
                cboMIeno.Items.Clear();
                foreach (MiDiEqConNo MiDi in list)
                {
                    cboMIeno.Items.Add(MiDi.id);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Mirrors InitMiEqNoList for the DS/IP equipment combo and its stored list.
        /// </summary>
        public void InitDsIpNoList(List<DsIpEqConNo> list)
        {
            try
            {
                _dsipEqConNoList = list;
                cboDSno.Items.Clear();
                foreach (DsIpEqConNo DsIp in list)
                {
                    cboDSno.Items.Add(DsIp.id);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// The contact combo is cleared before the empty-selection check, so an empty equipment
        /// choice leaves it empty. Only the first entry whose id equals the combo text is used. For
        /// example, equipment "3" with contacts {"1","2"} gives items 1 and 2, with "1" selected.
        /// </summary>
        public void UpdateMiConNoList()
        { 
            try
            {
                if(_midiEqConNoList == null)
                {
                    return;
                }
                cboMIcno.Items.Clear();
                string selectedEqNo = cboMIeno.Text;
                if(string.IsNullOrEmpty(selectedEqNo))
                {
                    return;
                }
                foreach(MiDiEqConNo MiDi in _midiEqConNoList)
                {
                    if(MiDi.id == selectedEqNo)
                    {
                        foreach(string conNo in MiDi.conNoList)
                        {
                            cboMIcno.Items.Add(conNo);
                        }
                        break;
                    }
                }
                // Selecting the first contact replaces any contact chosen before the list was
                // rebuilt.
                if(cboMIcno.Items.Count > 0)
                {
                    cboMIcno.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Mirrors UpdateMiConNoList for the DS/IP equipment and contact combos.
        /// </summary>
        public void UpdateDsConNoList()
        {
            try
            {
                if (_dsipEqConNoList == null)
                {
                    return;
                }
                cboDScno.Items.Clear();
                string selectedEqNo = cboDSno.Text;
                if (string.IsNullOrEmpty(selectedEqNo))
                {
                    return;
                }
                foreach (DsIpEqConNo DsIp in _dsipEqConNoList)
                {
                    if (DsIp.id == selectedEqNo)
                    {
                        foreach (string conNo in DsIp.conNoList)
                        {
                            cboDScno.Items.Add(conNo);
                        }
                        break;
                    }
                }
                if (cboDScno.Items.Count > 0)
                {
                    cboDScno.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// All six columns are converted before any control changes, so a missing or unconvertible
        /// value leaves the control as it was and is only logged. A value of -1 means no selection
        /// and is shown as empty text.
        /// </summary>
        public void SetInterlockInfo(DataRow row)
        {
            try
            {
                bool islevel = Convert.ToBoolean(row["ch_insel3_islevel"]);
                bool isdIp = Convert.ToBoolean(row["ch_insel3_isDS"]);
                int dsno = Convert.ToInt32(row["ch_insel3_DSno"]);
                int dscno = Convert.ToInt32(row["ch_insel3_DScno"]);
                int mino = Convert.ToInt32(row["ch_insel3_MIno"]);
                int micno = Convert.ToInt32(row["ch_insel3_MIcno"]);
                if(islevel)
                {
                    rdolevel.Checked = true;
                }
                else
                {
                    rdoedge.Checked = true;
                }
                if(isdIp)
                {
                    rdoDSIP.Checked = true;
                }
                else
                {
                    rdoMIDI.Checked = true;
                }
                // Each equipment number is set before its contact number, because selecting an
                // equipment item refills and reselects the contact combo, which would overwrite a
                // contact set earlier.
                if(dsno == -1)
                {
                    cboDSno.Text = "";
                }
                else
                {
                    cboDSno.Text = dsno.ToString();
                }
                if(dscno == -1)
                {
                    cboDScno.Text = "";
                }
                else
                {
                    cboDScno.Text = dscno.ToString();
                }
                if(mino == -1)
                {
                    cboMIeno.Text = "";
                }
                else
                {
                    cboMIeno.Text = mino.ToString();
                }
                if(micno == -1)
                {
                    cboMIcno.Text = "";
                }
                else
                {
                    cboMIcno.Text = micno.ToString();
                }
                // Called directly because CheckedChanged fires only when a radio's state actually
                // changes; if the row keeps the same source, no event would update the enabled
                // combos.
                UpdateStatus();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Empty combo text is stored as -1, the same marker SetInterlockInfo reads back. Both
        /// source pairs are written even though only one is enabled. Text that is not an integer
        /// makes Convert.ToInt32 throw; columns assigned before that point keep their new values.
        /// </summary>
        public void GetInterlockInfo(DataRow row)
        {
            try
            {
                row["ch_insel3_islevel"] = rdolevel.Checked;
                row["ch_insel3_isDS"] = rdoDSIP.Checked;
                string dsNoText = cboDSno.Text;
                string dsConNoText = cboDScno.Text;
                string miNoText = cboMIeno.Text;
                string miConNoText = cboMIcno.Text;
                if(string.IsNullOrEmpty(dsNoText))
                {
                    row["ch_insel3_DSno"] = -1;
                }
                else
                {
                    row["ch_insel3_DSno"] = Convert.ToInt32(dsNoText);
                }
                if (string.IsNullOrEmpty(dsConNoText))
                {
                    row["ch_insel3_DScno"] = -1;
                }
                else
                {
                    row["ch_insel3_DScno"] = Convert.ToInt32(dsConNoText);
                }
                if (string.IsNullOrEmpty(miNoText))
                {
                    row["ch_insel3_MIno"] = -1;
                }
                else
                {
                    row["ch_insel3_MIno"] = Convert.ToInt32(miNoText);
                }
                if (string.IsNullOrEmpty(miConNoText))
                {
                    row["ch_insel3_MIcno"] = -1;
                }
                else
                {
                    row["ch_insel3_MIcno"] = Convert.ToInt32(miConNoText);
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void rdoDSIP_CheckedChanged(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        private void rdoMIDI_CheckedChanged(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        /// <summary>
        /// When neither source radio is checked, as right after construction, the enabled state of
        /// the combos is left unchanged.
        /// </summary>
        private void UpdateStatus()
        {
            try
            {
                if(rdoDSIP.Checked)
                {
                    cboDSno.Enabled = true;
                    cboDScno.Enabled = true;
                    cboMIeno.Enabled = false;
                    cboMIcno.Enabled = false;
                }
                else if(rdoMIDI.Checked)
                {
                    cboDSno.Enabled = false;
                    cboDScno.Enabled = false;
                    cboMIeno.Enabled = true;
                    cboMIcno.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        /// <summary>
        /// Every new equipment selection rebuilds the contact list for that equipment.
        /// </summary>
        private void cboMIeno_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateMiConNoList();
        }

        private void cboDSno_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDsConNoList();
        }
    }
}
