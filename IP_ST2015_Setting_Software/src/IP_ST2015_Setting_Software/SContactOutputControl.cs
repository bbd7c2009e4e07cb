/*
 * A user control that edits one contact output: a selection of what drives the output and, for
 * each selection, a Busy or One-shot mode. SetContactOutputInfo loads a DataRow into the controls
 * and the out_mode cache. The combo and radio handlers keep that cache in step as the user edits,
 * and GetContactOutputInfo writes everything back to a row. Leaving the control raises
 * SContactOutputChanged, and errors are logged rather than rethrown.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace IP_ST2015_Setting_Software
{
	public class SContactOutputControl : UserControl
	{
		public delegate void scOutputChangedHandle(object sender, EventArgs e);
		private int _outputSel;
		private byte _outputMode;

		/// <summary>
		/// Mode for each selection, kept at slot selection minus 1: combo index 5 (Paging) uses
		/// out_mode[4]. A slot holds 1 for Busy and 0 for One-shot.
		/// </summary>
		private byte[] out_mode = new byte[7];

		private IContainer components;

		private RadioButton rdoMode2;

		private RadioButton rdoMode1;

		private ComboBox cboSel;

		private CheckBox chkAMP;

		private CheckBox chkSpeaker;

		private CheckBox chkSDCard;
		public event SContactOutputControl.scOutputChangedHandle SContactOutputChanged;
		[System.ComponentModel.Category("User properties"), System.ComponentModel.Description("Output Sel")]
		public int OutputSel
		{
			get
			{
				// Reads the combo live, so the value is -1 while nothing is selected.
				this._outputSel = this.cboSel.SelectedIndex;
				return this._outputSel;
			}
			set
			{
				this._outputSel = value;
				this.cboSel.SelectedIndex = this._outputSel;
			}
		}
		[System.ComponentModel.Description("Output Mode"), System.ComponentModel.Category("User properties")]
		public byte OutputMode
		{
			get
			{
				// Yields 1 when Busy is checked and 0 otherwise, including when neither radio is
				// checked.
				this._outputMode = Convert.ToByte(this.rdoMode1.Checked);
				return this._outputMode;
			}
			set
			{
				this._outputMode = value;
				if (this._outputMode == 1)
				{
					this.rdoMode1.Checked = true;
				}
				else
				{
					this.rdoMode2.Checked = true;
				}
			}
		}
		public SContactOutputControl()
		{
			this.InitializeComponent();
		}

		// Scales its size with its location, as EquipmentNumberControl does (Mono).
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			base.ScaleControl(factor, specified | BoundsSpecified.Size);
		}

		public void SetContactOutputInfo(DataRow row)
		{
			try
			{
				byte outputSel = Convert.ToByte(row["ch_out_sel"]);
				this.out_mode[0] = Convert.ToByte(row["ch_out_mod_call"]);
				this.out_mode[1] = Convert.ToByte(row["ch_out_mod_talk"]);
				this.out_mode[2] = Convert.ToByte(row["ch_out_mod_calltalk"]);
				this.out_mode[3] = Convert.ToByte(row["ch_out_mod_play"]);
				this.out_mode[4] = Convert.ToByte(row["ch_out_mod_paging"]);
				this.out_mode[5] = Convert.ToByte(row["ch_out_mod_error"]);
				bool isAmp = Convert.ToBoolean(row["ch_out_isAMP"]);
				bool isSpeaker = Convert.ToBoolean(row["ch_out_isspeaker"]);
				bool isSdCard = Convert.ToBoolean(row["ch_out_issdcard"]);
				// out_mode is filled first because selecting an index runs UpdateOutputSel, which
				// reads out_mode for selections 4 and 5.
				this.OutputSel = outputSel;
				// Called explicitly as well, because SelectedIndexChanged does not fire when the
				// stored index equals the current one.
				this.UpdateOutputSel(this.OutputSel);
				this.chkAMP.Checked = isAmp;
				this.chkSpeaker.Checked = isSpeaker;
				this.chkSDCard.Checked = isSdCard;
				// Example: ch_out_sel 5 with ch_out_mod_paging 0 ends with One-shot checked, while
				// ch_out_sel 0 leaves both radios clear.
				if (outputSel == 0)
				{
					this.rdoMode1.Checked = false;
					this.rdoMode2.Checked = false;
				}
				else
				{
					// A stored ch_out_sel above 6 causes SelectedIndex to throw before this point,
					// and the error is only logged.
					this.OutputMode = this.out_mode[outputSel - 1];
				}
			}
			catch (Exception ex)
			{
				Program.logInfo.Error(ex);
			}
		}
		public void GetContactOutputInfo(DataRow row)
		{
			try
			{
				row["ch_out_sel"] = this.OutputSel;
				row["ch_out_mod_call"] = this.out_mode[0];
				row["ch_out_mod_talk"] = this.out_mode[1];
				row["ch_out_mod_calltalk"] = this.out_mode[2];
				row["ch_out_mod_play"] = this.out_mode[3];
				row["ch_out_mod_paging"] = this.out_mode[4];
				row["ch_out_mod_error"] = this.out_mode[5];
				// The hidden check boxes are written back exactly as they were loaded, since no
				// code in this control changes them.
				row["ch_out_isAMP"] = this.chkAMP.Checked;
				row["ch_out_isspeaker"] = this.chkSpeaker.Checked;
				row["ch_out_issdcard"] = this.chkSDCard.Checked;
			}
			catch (Exception ex)
			{
				Program.logInfo.Error(ex);
			}
		}
		private void cboSel_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.UpdateOutputSel(this.cboSel.SelectedIndex);
		}
		private void UpdateOutputSel(int index)
		{
			try
			{
				// Index -1, or any value past 6, matches no case and leaves the radios as they
				// are.
				switch (index)
				{
				case 0:
					this.rdoMode1.Enabled = false;
					this.rdoMode2.Enabled = false;
					this.rdoMode1.Checked = false;
					this.rdoMode2.Checked = false;
					break;
				case 1:
				case 2:
				case 3:
				// These selections are fixed to Busy: 1 is stored into out_mode for that selection
				// also when Busy is already checked and setting the check fires no UpdateMode.
				case 6:
					this.rdoMode1.Enabled = false;
					this.rdoMode2.Enabled = false;
					this.rdoMode1.Checked = true;
					this.out_mode[index - 1] = 1;
					break;
				// Only these selections let the user pick the mode; setting OutputMode restores
				// the mode cached for that selection.
				case 4:
				case 5:
					this.rdoMode1.Enabled = true;
					this.rdoMode2.Enabled = true;
					this.OutputMode = this.out_mode[index - 1];
					break;
				}
			}
			catch (Exception ex)
			{
				Program.logInfo.Error(ex);
			}
		}
		private void SContactOutputControl_Leave(object sender, EventArgs e)
		{
			try
			{
				// Raised each time focus leaves the control, whether or not anything changed.
				if (this.SContactOutputChanged != null)
				{
					this.SContactOutputChanged(sender, new EventArgs());
				}
			}
			catch (Exception ex)
			{
				Program.logInfo.Error(ex);
			}
		}
		private void rdoMode1_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateMode();
		}
		private void rdoMode2_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateMode();
		}
		private void UpdateMode()
		{
			try
			{
				// Both radios fire CheckedChanged on a switch, and each call stores the current
				// Busy state, so the result is the same. Selection 0 stores nothing, so clearing
				// both radios never touches out_mode.
				if (this.cboSel.SelectedIndex > 0)
				{
					this.out_mode[this.cboSel.SelectedIndex - 1] = this.OutputMode;
				}
			}
			catch (Exception ex)
			{
				Program.logInfo.Error(ex);
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The order of the combo items defines the ch_out_sel values 0 to 6, and through them the
		/// out_mode slots.
		/// </summary>
		private void InitializeComponent()
		{
			this.rdoMode2 = new RadioButton();
			this.rdoMode1 = new RadioButton();
			this.cboSel = new ComboBox();
			this.chkAMP = new CheckBox();
			this.chkSpeaker = new CheckBox();
			this.chkSDCard = new CheckBox();
			base.SuspendLayout();
			this.rdoMode2.AutoSize = true;
			this.rdoMode2.Location = new Point(237, 4);
			this.rdoMode2.Name = "rdoMode2";
			this.rdoMode2.Size = new Size(101, 16);
			this.rdoMode2.TabIndex = 3;
			this.rdoMode2.TabStop = true;
			this.rdoMode2.Text = "One-shot make";
			this.rdoMode2.UseVisualStyleBackColor = true;
			this.rdoMode2.CheckedChanged += new EventHandler(this.rdoMode2_CheckedChanged);
			this.rdoMode1.AutoSize = true;
			this.rdoMode1.Location = new Point(184, 4);
			this.rdoMode1.Name = "rdoMode1";
			this.rdoMode1.Size = new Size(47, 16);
			this.rdoMode1.TabIndex = 2;
			this.rdoMode1.TabStop = true;
			this.rdoMode1.Text = "Busy";
			this.rdoMode1.UseVisualStyleBackColor = true;
			this.rdoMode1.CheckedChanged += new EventHandler(this.rdoMode1_CheckedChanged);
			this.cboSel.BackColor = Color.FromArgb(224, 224, 224);
			this.cboSel.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboSel.FormattingEnabled = true;
			this.cboSel.Items.AddRange(new object[]
			{
				"",
				"During call",
				"During talk",
				"During call and talk",
				"Play internal sound file",
				"Paging",
				"SD Error"
			});
			this.cboSel.Location = new Point(3, 3);
			this.cboSel.Name = "cboSel";
			this.cboSel.Size = new Size(169, 20);
			this.cboSel.TabIndex = 1;
			this.cboSel.SelectedIndexChanged += new EventHandler(this.cboSel_SelectedIndexChanged);
			this.chkAMP.AutoSize = true;
			this.chkAMP.Enabled = false;
			this.chkAMP.Location = new Point(3, 29);
			this.chkAMP.Name = "chkAMP";
			this.chkAMP.Size = new Size(42, 16);
			this.chkAMP.TabIndex = 4;
			this.chkAMP.Text = "AMP";
			this.chkAMP.UseVisualStyleBackColor = true;
			this.chkAMP.Visible = false;
			this.chkSpeaker.AutoSize = true;
			this.chkSpeaker.Enabled = false;
			this.chkSpeaker.Location = new Point(3, 29);
			this.chkSpeaker.Name = "chkSpeaker";
			this.chkSpeaker.Size = new Size(66, 16);
			this.chkSpeaker.TabIndex = 5;
			this.chkSpeaker.Text = "Speaker";
			this.chkSpeaker.UseVisualStyleBackColor = true;
			this.chkSpeaker.Visible = false;
			this.chkSDCard.AutoSize = true;
			this.chkSDCard.Location = new Point(3, 29);
			this.chkSDCard.Name = "chkSDCard";
			this.chkSDCard.Size = new Size(66, 16);
			this.chkSDCard.TabIndex = 6;
			this.chkSDCard.Text = "SD card";
			this.chkSDCard.UseVisualStyleBackColor = true;
			this.chkSDCard.Visible = false;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.chkSDCard);
			base.Controls.Add(this.chkSpeaker);
			base.Controls.Add(this.chkAMP);
			base.Controls.Add(this.rdoMode2);
			base.Controls.Add(this.rdoMode1);
			base.Controls.Add(this.cboSel);
			base.Name = "SContactOutputControl";
			base.Size = new Size(341, 100);
			base.Leave += new EventHandler(this.SContactOutputControl_Leave);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
