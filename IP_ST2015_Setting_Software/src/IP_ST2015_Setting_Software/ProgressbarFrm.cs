using System;
using System.Windows.Forms;

namespace IP_ST2015_Setting_Software
{
    /// <summary>
    /// Progress window for work done on the owner's own thread, so every step repaints at once.
    /// </summary>
    public partial class ProgressbarFrm : Form
    {
        public ProgressbarFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Restarts the bar at 0 with a range of 0..val.
        /// </summary>
        public void SetMaximum(int val)
        {
            try
            {
                prgProgressBar.Value = 0;
                prgProgressBar.Step = 1;
                prgProgressBar.Minimum = 0;
                prgProgressBar.Maximum = val;
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        public void PerformStep()
        {
            try
            {
                // Update and Refresh repaint at once, since the message loop does not run until the
                // caller's work is done.
                prgProgressBar.PerformStep();
                prgProgressBar.Update();
                prgProgressBar.Refresh();
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }
    }
}
