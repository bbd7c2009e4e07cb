/*
 * Lists IP station records in a drop-down of their ids; choosing an entry fills the read-only name
 * and address boxes from the record at the same position and raises SIPStationChanged.
 * InitIpStationInfo loads the list and selects the first entry, and GetIPStationNo reads the
 * chosen id back as a number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace IP_ST2015_Setting_Software
{
	public class SIPStationControl : UserControl
	{
		public delegate void sIPStationChangedHandle(object sender, EventArgs e);
		/// <summary>
		/// Held by reference as passed in; combo position n is read as element n, so the list and
		/// the items must keep the same order.
		/// </summary>
		private List<IP2015Info> _ip2015List;
		private IContainer components;
		private Label labelType;
		private TextBox txtStationName;
		private Label label1;
		private Label label2;
		private ComboBox cboIPstation;
		private TextBox txtIPAddr;
		public event SIPStationControl.sIPStationChangedHandle SIPStationChanged;
		public SIPStationControl()
		{
			this.InitializeComponent();
		}

		// Scales its size with its location, as EquipmentNumberControl does (Mono).
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			base.ScaleControl(factor, specified | BoundsSpecified.Size);
		}

		/// <summary>
		/// Each call clears the combo and both text boxes. The first id is then selected, which
		/// fills name and address and raises SIPStationChanged. An empty list leaves everything
		/// blank.
		/// </summary>
		public void InitIpStationInfo(List<IP2015Info> ip2015List)
		{
			try
			{
				this.cboIPstation.Items.Clear();
				this.txtIPAddr.Text = string.Empty;
				this.txtStationName.Text = string.Empty;
				this._ip2015List = ip2015List;
				// A null list throws here after the boxes are already cleared, and the error is
				// only logged.
				foreach (IP2015Info current in this._ip2015List)
				{
					this.cboIPstation.Items.Add(current.id);
				}
				if (this.cboIPstation.Items.Count > 0)
				{
					// Items.Clear leaves the index at -1, so selecting 0 always counts as a change
					// and runs the handler.
					this.cboIPstation.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{
				Program.logInfo.Error(ex);
			}
		}
		private void cboIPstation_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				int selectedIndex = this.cboIPstation.SelectedIndex;
				// Guards against no selection and against a list that is shorter than the combo
				// items.
				if (selectedIndex < 0 || this._ip2015List == null || this._ip2015List.Count <= selectedIndex)
				{
					return;
				}
				this.txtStationName.Text = this._ip2015List[selectedIndex].name;
				this.txtIPAddr.Text = this._ip2015List[selectedIndex].ipaddr;
				if (this.SIPStationChanged != null)
				{
					// The sender passed on is the combo box, not this control.
					this.SIPStationChanged(sender, new EventArgs());
				}
			}
			catch (Exception ex)
			{
				Program.logInfo.Error(ex);
			}
		}
		/// <summary>
		/// Returns -1 when nothing is selected or the text is not an integer; a conversion failure
		/// is only logged.
		/// </summary>
		public int GetIPStationNo()
		{
			int result = -1;
			try
			{
				string text = this.cboIPstation.Text;
				if (!string.IsNullOrEmpty(text))
				{
					// An id of "12" gives 12; text that is not a whole number throws and keeps the
					// -1.
					result = Convert.ToInt32(text);
				}
			}
			catch (Exception ex)
			{
				Program.logInfo.Error(ex);
			}
			return result;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.labelType = new Label();
			this.txtStationName = new TextBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.cboIPstation = new ComboBox();
			this.txtIPAddr = new TextBox();
			base.SuspendLayout();
			this.labelType.BackColor = Color.DarkGray;
			this.labelType.Location = new Point(3, 5);
			this.labelType.Name = "labelType";
			this.labelType.Size = new Size(93, 19);
			this.labelType.TabIndex = 2;
			this.labelType.Text = "IP station No.";
			this.labelType.TextAlign = ContentAlignment.MiddleLeft;
			this.txtStationName.BackColor = Color.FromArgb(224, 224, 224);
			this.txtStationName.Location = new Point(265, 5);
			this.txtStationName.MaxLength = 10;
			this.txtStationName.Name = "txtStationName";
			this.txtStationName.ReadOnly = true;
			this.txtStationName.Size = new Size(65, 21);
			this.txtStationName.TabIndex = 1;
			this.label1.BackColor = Color.DarkGray;
			this.label1.Location = new Point(179, 5);
			this.label1.Name = "label1";
			this.label1.Size = new Size(80, 19);
			this.label1.TabIndex = 4;
			this.label1.Text = "Station name";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			this.label2.BackColor = Color.DarkGray;
			this.label2.Location = new Point(336, 5);
			this.label2.Name = "label2";
			this.label2.Size = new Size(80, 19);
			this.label2.TabIndex = 6;
			this.label2.Text = "IP address";
			this.label2.TextAlign = ContentAlignment.MiddleLeft;
			this.cboIPstation.BackColor = Color.FromArgb(224, 224, 224);
			this.cboIPstation.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboIPstation.FormattingEnabled = true;
			this.cboIPstation.Location = new Point(102, 5);
			this.cboIPstation.Name = "cboIPstation";
			this.cboIPstation.Size = new Size(73, 20);
			this.cboIPstation.TabIndex = 0;
			this.cboIPstation.SelectedIndexChanged += new EventHandler(this.cboIPstation_SelectedIndexChanged);
			this.txtIPAddr.BackColor = Color.FromArgb(224, 224, 224);
			this.txtIPAddr.Location = new Point(422, 5);
			this.txtIPAddr.Name = "txtIPAddr";
			this.txtIPAddr.ReadOnly = true;
			this.txtIPAddr.Size = new Size(110, 21);
			this.txtIPAddr.TabIndex = 8;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.txtIPAddr);
			base.Controls.Add(this.cboIPstation);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.txtStationName);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.labelType);
			base.Name = "SIPStationControl";
			base.Size = new Size(536, 28);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
