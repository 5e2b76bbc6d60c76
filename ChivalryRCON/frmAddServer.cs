using System;
using System.Windows.Forms;

namespace ChivalryRCON
{
    public partial class frmAddServer : Form
    {
        /// <summary>
        /// The server made from the fields when OK is clicked.
        /// </summary>
        public Server returnValue;
        /// <summary>
        /// Whether the server should be written to servers.cfg.
        /// </summary>
        public bool save;

        public frmAddServer()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            returnValue = new Server();
            returnValue.ID = txtName.Text;
            returnValue.IP = txtIP.Text;
            returnValue.PORT = Convert.ToInt32(numPort.Value);
            returnValue.Pass = txtPassword.Text;
            // 0 turns off the UDP map query.
            returnValue.QueryPort = Convert.ToInt32(numQueryPort.Value);
            save = chkSave.Checked;
        }
    }
}
