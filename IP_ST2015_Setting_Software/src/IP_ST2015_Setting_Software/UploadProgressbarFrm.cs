/*
 * Shows the progress and log of an upload, with each public method callable from a worker thread.
 * When called off the UI thread, a method wraps itself in its matching delegate and runs again
 * through Invoke, which waits until the UI thread has done the update. SetProgressBarMaximum
 * resets the bar and should come before the SetProgressBarStep calls. The Cancel button sets a
 * public flag and closes the form, leaving the uploading code to read the flag.
 */
using System;
using System.Windows.Forms;

namespace IP_ST2015_Setting_Software
{
    public partial class UploadProgressbarFrm : Form
    {
        /// <summary>
        /// Set true only by the Cancel button; it starts false for each new form.
        /// </summary>
        public bool g_IsCancelUpload { get; set; }

        /// <summary>
        /// Each delegate matches the signature of the method that re-enters through it.
        /// </summary>
        public delegate void SetProgressBarMaximumCallback(int val);        
        public delegate void SetProgressBarStepCallback();
        public delegate void SetLogCallback(string log);
        public delegate void ClearLogCallback();
        
        public UploadProgressbarFrm()
        {
            g_IsCancelUpload = false;
            InitializeComponent();
        }

        public void SetProgressBarMaximum(int val)
        {
            try
            {
                if (prgProgressBar.InvokeRequired)
                {
                    SetProgressBarMaximumCallback d = new SetProgressBarMaximumCallback(SetProgressBarMaximum);
                    this.Invoke(d, new object[] { val });
                }
                else
                {
                    // Value is reset first; for example with a maximum of 5, five steps fill the
                    // bar and further steps stay at the maximum.
                    prgProgressBar.Value = 0;
                    prgProgressBar.Step = 1;
                    prgProgressBar.Minimum = 0;
                    prgProgressBar.Maximum = val;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one from Invoke, is logged and not passed to the caller.
                Program.logInfo.Error(ex);
            }
        }


        public void SetProgressBarStep()
        {
            try
            {
                if (prgProgressBar.InvokeRequired)
                {
                    SetProgressBarStepCallback d = new SetProgressBarStepCallback(SetProgressBarStep);
                    this.Invoke(d, new object[] { });
                }
                else
                {
                    prgProgressBar.PerformStep();
                    // Update and Refresh repaint at once, so the bar is redrawn before control
                    // returns to the caller.
                    prgProgressBar.Update();
                    prgProgressBar.Refresh();
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        public void SetLog(string log)
        {
            try
            {
                // The test uses the progress bar, which was created on the same thread as the list
                // box, so one check serves both.
                if (prgProgressBar.InvokeRequired)
                {
                    SetLogCallback d = new SetLogCallback(SetLog);
                    this.Invoke(d, new object[] { log });
                }
                else
                {
                    lstLog.Items.Add(log);
                    lstLog.Update();
                    lstLog.Refresh();
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        public void ClearLog()
        {
            try
            {
                if (prgProgressBar.InvokeRequired)
                {
                    ClearLogCallback d = new ClearLogCallback(ClearLog);
                    this.Invoke(d, new object[] { });
                }
                else
                {
                    lstLog.Items.Clear();
                }
            }
            catch (Exception ex)
            {
                Program.logInfo.Error(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            g_IsCancelUpload = true;
            Close();
        }
    }
}
