using System.Collections.Generic;
using System.Windows.Forms;

namespace IP_ST2015_Setting_Software
{
    /// <summary>
    /// Read-only panel beside the play list grid: the chosen list's name and its files in play
    /// order.
    /// </summary>
    public partial class PlayFileListCtrl : UserControl
    {
        public PlayFileListCtrl()
        {
            InitializeComponent();
        }

        // Scales its size with its location, as EquipmentNumberControl does (Mono).
        protected override void ScaleControl(System.Drawing.SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified | BoundsSpecified.Size);
        }

        /// <summary>
        /// Shown in the label above the files.
        /// </summary>
        public string PlayListName
        {
            get { return lblListName.Text; }
            set { lblListName.Text = value; }
        }

        /// <summary>
        /// The pk of the list shown; only kept, never shown.
        /// </summary>
        public string PlayListPK { get; set; }

        /// <summary>
        /// Replaces the shown files; the list's order is the play order.
        /// </summary>
        public void SetPlayFiles(List<string> files)
        {
            lstPlayFiles.Items.Clear();
            foreach (string name in files)
            {
                lstPlayFiles.Items.Add(name);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
