/*
 * Provides a dialog that edits each server's announcer settings in place. Choosing a server
 * enables the editing panel. The Timer and On Connect radio buttons switch between browsing timed
 * messages by the index in numMessage and editing the welcome message. Every handler finds the
 * selected ServerConfig again by matching its ID to cmbServer's item. When a read fails, for
 * example on an empty list, the fields fall back to empty text and 30 seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Announcer
{
	public partial class frmConfig : Form
	{
		public HashSet<ServerConfig> result = new HashSet<ServerConfig>();

		public frmConfig(Announcer caller)
		{
			InitializeComponent();

			// Assigns the plugin's own set without copying it, so edits reach the live configs.
			result = caller.servers;

			foreach(ServerConfig sc in result)
				cmbServer.Items.Add(sc.ID);
		}

		/// <summary>
		/// Setting numMessage to 0 may also raise numMessage_ValueChanged. Message 0 is then
		/// loaded, and the catch covers an empty list or no selection.
		/// </summary>
		private void radMessageTypeTimer_CheckedChanged(object sender, EventArgs e)
		{
			pnlTimerMessage.Enabled = radMessageTypeTimer.Checked;
			pnlOnConnect.Enabled = !radMessageTypeTimer.Checked;

			numMessage.Value = 0;

			try
			{
				txtMessage.Text = result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages[Convert.ToInt32(numMessage.Value)].message;
				numInterval.Value = result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages[Convert.ToInt32(numMessage.Value)].interval;
			}
			catch { 
				txtMessage.Text = "";
				numInterval.Value = 30;
			}
		}

		/// <summary>
		/// Has no try block and depends on a selected server, which holds once
		/// cmbServer_SelectedIndexChanged has enabled pnlGeral.
		/// </summary>
		private void radMessageTypeOnConnect_CheckedChanged(object sender, EventArgs e)
		{
			pnlTimerMessage.Enabled = !radMessageTypeOnConnect.Checked;
			pnlOnConnect.Enabled = radMessageTypeOnConnect.Checked;

			if (result.First(w => w.ID == cmbServer.SelectedItem.ToString()).onConnect != null)
			{
				txtMessage.Text = result.First(w => w.ID == cmbServer.SelectedItem.ToString()).onConnect.message;
				chkPrivate.Checked = result.First(w => w.ID == cmbServer.SelectedItem.ToString()).onConnect.isPrivate;
			}
			else
			{
				txtMessage.Text = "";
				chkPrivate.Checked = false;
			}

			chkEnable.Checked = result.First(w => w.ID == cmbServer.SelectedItem.ToString()).enableOnConnect;
		}

		/// <summary>
		/// Shows the timed message at the new index. Any failure, such as an empty list, leaves the
		/// fields unchanged.
		/// </summary>
		private void numMessage_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				txtMessage.Text = result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages[Convert.ToInt32(numMessage.Value)].message;
				numInterval.Value = result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages[Convert.ToInt32(numMessage.Value)].interval;
			}
			catch {  }
		}

		private void cmbServer_SelectedIndexChanged(object sender, EventArgs e)
		{
			// pnlGeral starts disabled in the designer, so choosing a server is what unlocks
			// editing.
			pnlGeral.Enabled = true;
			pnlTimerMessage.Enabled = radMessageTypeTimer.Checked;
			pnlOnConnect.Enabled = !radMessageTypeTimer.Checked;

			try
			{
				numMessage.Value = 0;
				// With an empty list Maximum stays 0, and the failed read below clears the fields.
				numMessage.Maximum = Math.Max(0, result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages.Count - 1);
				txtMessage.Text = result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages[Convert.ToInt32(numMessage.Value)].message;
				numInterval.Value = result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages[Convert.ToInt32(numMessage.Value)].interval;
			}
			catch
			{
				txtMessage.Text = "";
				numInterval.Value = 30;
			}
		}

		/// <summary>
		/// Appends a non-private message built from the current fields, then points numMessage at
		/// it. Example: with two messages, Count becomes 3, and Maximum and Value both become 2.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			AnnouncerMessage add = new AnnouncerMessage();
			add.message = txtMessage.Text;
			add.interval = Convert.ToInt32(numInterval.Value);

			result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages.Add(add);

            numMessage.Maximum = result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages.Count - 1;
            numMessage.Value = numMessage.Maximum;
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			try
			{

				// With an empty list, RemoveAt throws and the catch resets the fields.
				result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages.RemoveAt(Convert.ToInt32(numMessage.Value));

				// Lowering Maximum also pulls Value down to it, so the shown index stays within
				// the list.
				numMessage.Maximum = result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages.Count - 1;

				// Removing the last message leaves Count - 1 at -1, so the range is set back to
				// 0..0. The read of index 0 below then throws, and the catch clears the fields.
				if (numMessage.Maximum < 0)
				{
					numMessage.Maximum = 0;
					numMessage.Minimum = 0;
				}

				txtMessage.Text = result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages[Convert.ToInt32(numMessage.Value)].message;
				numInterval.Value = result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages[Convert.ToInt32(numMessage.Value)].interval;
			}
			catch
			{
				txtMessage.Text = "";
				numInterval.Value = 30;
				numMessage.Value = 0;
			}
		}

		/// <summary>
		/// In On Connect mode, chkEnable is stored both as enableOnConnect and as an interval of 1
		/// or 0 on the welcome message.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			if (!radMessageTypeTimer.Checked)
			{
				AnnouncerMessage welcome = new AnnouncerMessage();
				welcome.message = txtMessage.Text;
				welcome.interval = (chkEnable.Checked ? 1 : 0);
				welcome.isPrivate = chkPrivate.Checked;

				result.First(w => w.ID == cmbServer.SelectedItem.ToString()).onConnect = welcome;
				result.First(w => w.ID == cmbServer.SelectedItem.ToString()).enableOnConnect = chkEnable.Checked;

				return;
			}

			AnnouncerMessage timedMessage = new AnnouncerMessage();
			timedMessage.message = txtMessage.Text;
			timedMessage.interval = Convert.ToInt32(numInterval.Value);

			// Replaces the message at the shown index with one whose counter starts at 0. With an
			// empty list, the message is added as the first entry and the range is held at 0..0.
			if (result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages.Count != 0) 
				result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages[Convert.ToInt32(numMessage.Value)] = timedMessage;
			else
			{
				result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages.Add(timedMessage);
				numMessage.Maximum = result.First(w => w.ID == cmbServer.SelectedItem.ToString()).publicMessages.Count - 1;
				numMessage.Maximum = 0;
				numMessage.Minimum = 0;
			}
		}
	}
}
