/*
 * Shows a private-message dialog for one player, labelled with name and GUID; Send passes the
 * typed text to the server's privateSay for that GUID, and the designer gives Send and Cancel OK
 * and Cancel dialog results.
 */
using System;
using System.Windows.Forms;

namespace ChivalryRCON
{
    public partial class frmPrivateMessage : Form
    {
        private Server server;
        private ulong GUID;

        public frmPrivateMessage(Server server, ulong GUID, string name)
        {
            InitializeComponent();
            this.server = server;
            this.GUID = GUID;
            lblName.Text = "To " + name + " (" + GUID + ")";
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            server.privateSay(GUID, txtMessage.Text);
        }
    }
}
