using System.Windows.Forms;

namespace IP_ST2015_Setting_Software
{
    /// <summary>
    /// Asks for the user name and password of a device that refused the stored ones. OK and
    /// Cancel close it with their DialogResult; the caller reads SystemName and Password after OK.
    /// </summary>
    public partial class ConnectionUnauthorizedFrm : Form
    {
        public ConnectionUnauthorizedFrm()
        {
            InitializeComponent();
        }

        public string IPAddress
        {
            get { return lblIPAddressValue.Text; }
            set { lblIPAddressValue.Text = value; }
        }

        public string SystemName
        {
            get { return txtSystemName.Text; }
        }

        public string Password
        {
            get { return txtPassword.Text; }
        }
    }
}
