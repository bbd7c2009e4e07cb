using System.Windows.Forms;

namespace IP_ST2015_Setting_Software
{
    /// <summary>
    /// The modal "processing" window shown while a device job runs; it has no buttons and is
    /// closed by the code when the job ends.
    /// </summary>
    public partial class ProcessingFrm : Form
    {
        public ProcessingFrm()
        {
            InitializeComponent();
        }
    }
}
