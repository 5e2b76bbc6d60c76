/*
 * Shows a kick dialog for one player, labelled with name and GUID; the kick button asks the given
 * server to kick that GUID with the typed reason.
 */
using System;
using System.Windows.Forms;

namespace ChivalryRCON
{
    public partial class frmKick : Form
    {
        private Server server;
        private ulong GUID;

        public frmKick(Server server, ulong GUID, string name)
        {
            InitializeComponent();
            this.server = server;
            this.GUID = GUID;
            lblName.Text = "Kick " + name + " (" + GUID + ")";
        }

        private void btnKick_Click(object sender, EventArgs e)
        {
            server.kickPlayer(GUID, txtReason.Text);
        }
    }
}
