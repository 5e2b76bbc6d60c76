/*
 * Dialog for editing each server's ping limit, count limit and enabled flag. The constructor keeps
 * the plugin's own servers list and lists its IDs. Choosing a server loads its values into the
 * controls, and each control's change handler writes back into the matching ServerConfig.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PingAutoKick
{
    public partial class frmConfig : Form
    {
        public List<ServerConfig> tempConfig;

        public frmConfig(PingAutoKick caller)
        {
            InitializeComponent();

                tempConfig = caller.servers;
               
                foreach (ServerConfig server in tempConfig)
                {
                    this.cmbServer.Items.Add(server.ID);
                }
        }
        /// <summary>
        /// Setting each control's value here fires its change handler, which writes the same value
        /// back.
        /// </summary>
        private void cmbServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            //when the selected server changes show its settings
            
                numMaxPing.Value = tempConfig.Find(w => w.ID == cmbServer.SelectedItem.ToString()).maxPing;
                numMaxCount.Value = tempConfig.Find(w => w.ID == cmbServer.SelectedItem.ToString()).maxCount;
                chkEnable.Checked = tempConfig.Find(w => w.ID == cmbServer.SelectedItem.ToString()).enabled;

        }

        private void numMaxPing_ValueChanged(object sender, EventArgs e)
        {
            // Until a server is chosen, any change to the controls is ignored.
            if (cmbServer.SelectedItem == null)
                return;
            //when the number up down has changed save it
            tempConfig.Find(w => w.ID == cmbServer.SelectedItem.ToString()).maxPing = Convert.ToInt16(numMaxPing.Value);
        }

        private void numMaxCount_ValueChanged(object sender, EventArgs e)
        {
            if (cmbServer.SelectedItem == null)
                return;
            // Convert.ToInt16 cannot overflow here because the designer caps the controls at 1000
            // and 500.
            tempConfig.Find(w => w.ID == cmbServer.SelectedItem.ToString()).maxCount = Convert.ToInt16(numMaxCount.Value);
        }

        private void chkEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (cmbServer.SelectedItem == null)
                return;
            tempConfig.Find(w => w.ID == cmbServer.SelectedItem.ToString()).enabled = chkEnable.Checked;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }



    }
}
