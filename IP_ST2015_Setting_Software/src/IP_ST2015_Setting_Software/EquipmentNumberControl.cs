using System;
using System.ComponentModel;
using System.Windows.Forms;
using N8000;
using System.Drawing;

namespace IP_ST2015_Setting_Software
{
    public partial class EquipmentNumberControl : UserControl
    {
        private string _equipmentType = string.Empty;


        private int _equipmentNumber;

        [Category("User properties")]
        [Description("Equipment type")]
        public string EquipmentType
        {
            // Reads the label on every call, so text set on lblType directly is returned. The
            // field only holds the last value read or set.
            get
            {
                _equipmentType = lblType.Text;
                return _equipmentType;
            }
            set
            {
                _equipmentType = value;
                lblType.Text = _equipmentType;
            }
        }



        [Category("User properties")]
        [Description("Equipment number")]
        public int EquipmentNumber
        {
            // Parses the read-only text box on every read, so empty or non-numeric text throws
            // FormatException. The text can also come from the box's data binding.
            get
            {
                _equipmentNumber = Convert.ToInt32(txtNumber.Text);
                return _equipmentNumber;
            }
            set
            {
                _equipmentNumber = value;
                txtNumber.Text = Convert.ToString(_equipmentNumber);
            }
        }


        
        /// <summary>
        /// Starts as DarkGray to match the label's designer colour. Setting it recolours only the
        /// type label.
        /// </summary>
        private Color _equipmentlblBackColor = Color.DarkGray;

        [Category("User properties")]
        [Description("Equipment number")]
        public Color EquipmentlblBackColor
        {
            get
            {
                return _equipmentlblBackColor;
            }
            set
            {
                _equipmentlblBackColor = value;
                lblType.BackColor = _equipmentlblBackColor;
            }
        }

        public EquipmentNumberControl()
        {
            InitializeComponent();
        }

        // Mono scales a user control's size with its children when it is built, before the parent's
        // designer code sets the designed size, and later scales only its location with the parent.
        // The size is scaled with the location here, so the control keeps room for its children.
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified | BoundsSpecified.Size);
        }
    }
}
