/*
 * Lets the user edit reserved GUIDs, slot counts and the enabled flag for each connected server,
 * working on copies of the plugin's configs. Picking a server in the combo fills the left list
 * from the plugin's live players on that server and the right list from the copied config. Add,
 * Add to all and Remove change both the right list and the copies, and the checkbox and number
 * handlers write straight into the selected copy. The plugin reads tempConfig back after the
 * dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ChivalryRcon.Extensibility;

namespace ReservedSlots {
    public partial class frmConfig : Form {
        /// <summary>
        /// Deep copies of the caller's configs; the GUID lists are copied too, so edits here never
        /// reach caller.servers unless the caller adopts this list.
        /// </summary>
        public List<ServerConfig> tempConfig;
        private ReservedSlots _caller;
        /// <summary>
        /// Lists start empty until a server is picked; the value and checkbox handlers change the
        /// selected server's config, and nothing while none is selected.
        /// </summary>
        public frmConfig(ReservedSlots caller) {
            InitializeComponent();

            // Clone configs
            tempConfig = caller.servers.Select(s => new ServerConfig() {
                ID = s.ID, totalSlots = s.totalSlots, reservedSlots = s.reservedSlots, enabled = s.enabled,
                reservedGuids = new List<ulong>(s.reservedGuids)
            }).ToList();

            // Set caller
            _caller = caller;

            // Add list of servers
            foreach (ServerConfig server in caller.servers) {
                // Combo items are server ID strings; every handler finds its config in tempConfig
                // by matching this string.
                cmbServer.Items.Add(server.ID);
            }
        }

        private void cmbServer_SelectedIndexChanged(object sender, EventArgs e) {
            // Clear listboxes
            lstPresent.Items.Clear();
            lstReserved.Items.Clear();

            // Fill Listbox Presents
            foreach (PlayerInfoReserverd player in _caller.players.FindAll(w => w.serverID == cmbServer.SelectedItem.ToString())) {
                // Items are boxed GUID numbers, not names; the Add handlers cast them back to
                // ulong.
                lstPresent.Items.Add(player.GUID);
            }

            // Fill Listbox Reserved
            foreach (ulong guid in tempConfig.Find(w => w.ID == cmbServer.SelectedItem.ToString()).reservedGuids) {
                lstReserved.Items.Add(guid);
            }

            // Set num
            numTotalSlots.Value = tempConfig.Find(w => w.ID == cmbServer.SelectedItem.ToString()).totalSlots;
            // Setting each Value fires its ValueChanged handler, which writes the same number back
            // into the selected copy; a stored count above 64, the controls' maximum, would throw
            // here.
            numReservedSlots.Value = tempConfig.Find(w => w.ID == cmbServer.SelectedItem.ToString()).reservedSlots;

            // Set enabled
            chkEnable.Checked = tempConfig.Find(w => w.ID == cmbServer.SelectedItem.ToString()).enabled;
        }

        private void btnAdd_Click(object sender, EventArgs e) {
            try {
                foreach (ulong guid in lstPresent.SelectedItems) {
                    // Checking the list box keeps the reserved list and the copy free of
                    // duplicates; only the selected server's copy is changed.
                    if (!lstReserved.Items.Contains(guid)) {
                        // Add to Listbox
                        lstReserved.Items.Add(guid);

                        // Add to serverconfig
                        tempConfig.Find(w => w.ID == cmbServer.SelectedItem.ToString()).reservedGuids.Add(guid);
                    }
                }
            } catch {
                // Do nothing
            }

        }

        private void btnAddAll_Click(object sender, EventArgs e) {
            try {
                foreach (ulong guid in lstPresent.SelectedItems) {
                    if (!lstReserved.Items.Contains(guid)) {
                        // Add to Listbox
                        lstReserved.Items.Add(guid);
                    }
                }
            } catch {
                // Do nothing
            }
            // Adds the selected GUIDs to every server's copy, not only the one shown, checking
            // each copy's own list for duplicates.
            try {
                foreach (ServerConfig config in tempConfig) {
                    foreach (ulong guid in lstPresent.SelectedItems) {
                        if (!config.reservedGuids.Contains(guid)) {
                            config.reservedGuids.Add(guid);
                        }
                    }
                }
            } catch {
                // Do nothing
            }
        }

        private void btnRem_Click(object sender, EventArgs e) {
            // Copy the selection to a list first
            List<ulong> outlist = new List<ulong>();
            // SelectedItems follows the list box items, so removing while enumerating it would
            // change the collection being looped over.
            foreach (ulong guid in lstReserved.SelectedItems) {
                outlist.Add(guid);
            }
            // Remove from both
            foreach (ulong guid in outlist) {
                tempConfig.Find(w => w.ID == cmbServer.SelectedItem.ToString()).reservedGuids.Remove(guid);
                lstReserved.Items.Remove(guid);
            }
        }

        private void chkEnable_CheckedChanged(object sender, EventArgs e) {
            if (cmbServer.SelectedItem != null)
                tempConfig.Find(w => w.ID == cmbServer.SelectedItem.ToString()).enabled = chkEnable.Checked;
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e) {
            if (cmbServer.SelectedItem != null)
                tempConfig.Find(w => w.ID == cmbServer.SelectedItem.ToString()).totalSlots = Convert.ToInt32(numTotalSlots.Value);
        }

        private void numericUpDown2_ValueChanged(object sender, EventArgs e) {
            if (cmbServer.SelectedItem != null)
                tempConfig.Find(w => w.ID == cmbServer.SelectedItem.ToString()).reservedSlots = Convert.ToInt32(numReservedSlots.Value);
        }
    }
}
