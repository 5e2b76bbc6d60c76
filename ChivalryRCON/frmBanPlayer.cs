using System;
using System.Windows.Forms;

namespace ChivalryRCON
{
    /// <summary>
    /// Bans the given player, or with null (Ban ID) the GUID typed in.
    /// </summary>
    public partial class frmBanPlayer : Form
    {
        public ulong GUID;
        public string reason;
        /// <summary>
        /// In seconds; 0 is a permanent ban.
        /// </summary>
        public uint period;
        /// <summary>
        /// Ban on every server rather than the selected one.
        /// </summary>
        public bool banAll;

        public frmBanPlayer(Player player)
        {
            InitializeComponent();
            if (player != null)
            {
                lblName.Text = "Ban " + player.Name;
                txtGUID.Text = player.GUID.ToString();
                txtGUID.ReadOnly = true;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!UInt64.TryParse(txtGUID.Text, out GUID))
            {
                txtGUID.Focus();
                return;
            }
            reason = txtReason.Text;
            period = Convert.ToUInt32(numPeriod.Value);
            banAll = chkBanAll.Checked;
            this.DialogResult = DialogResult.OK;
        }
    }
}
