/*
 * The main window keeps a list of game servers read from servers.cfg, shows the selected server's
 * players, chat and map list, and passes user actions such as chat, kick, ban and map change to
 * the selected Server or to every server. Plugins are found through MEF in a Plugins folder, get
 * this form as their IHost, and each Server receives a copy of the plugin list. Servers report
 * changes through PropertyChanged, which the form acts on only for the selected row, while a timer
 * polls that server's player list. The sync helpers diff a server's List into a BindingList bound
 * to a grid or combo box, moving the work onto the UI thread when called from another thread. The
 * IHost methods find a server by ID and return false or null if the lookup or the call throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Reflection;
using ChivalryRcon.Extensibility;
using System.ComponentModel.Composition;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
namespace ChivalryRCON
{
	public class frmMain : Form, IHost
	{
		/// <summary>
		/// Bound to gridServidores, so each row's DataBoundItem is a Server from this list.
		/// Startup, shutdown, ban-all and every IHost lookup walk it.
		/// </summary>
		private BindingList<Server> _servers = new BindingList<Server>();//Used to store all the servers that will be syncronized.
		/// <summary>
		/// The one list the player grid is bound to. syncPlayers edits it in place and never
		/// replaces it, so the grid binding stays on the same object when the selected server
		/// changes.
		/// </summary>
		private BindingList<Player> _players = new BindingList<Player>();//Store the players present in the list
		/// <summary>
		/// Bound to cmbMaps and refilled by syncStrings from the selected server's Maps.
		/// </summary>
		private BindingList<string> _maps = new BindingList<string>();
		/// <summary>
		/// Load overwrites this with the chat box's own font, so the name and the message parts use
		/// the same face as the box.
		/// </summary>
		private Font regularFont = new Font("Consolas", 9.75f, FontStyle.Regular);
		private Font boldFont = new Font("Consolas", 9.75f, FontStyle.Bold);
		/// <summary>
		/// The constructor also opens a debug window next to the main form.
		/// </summary>
		public frmMain()
		{
			this.InitializeComponent();
			frmDebug debugForm = new frmDebug();
			debugForm.Show();
		}

		/// <summary>
		/// Steps run in order: read the config, load plugins, bind the lists, then start the
		/// servers. initAllServers reads bs.Plugins, so LoadPlugins must run first.
		/// </summary>
		private void Form1_Load(object sender, EventArgs e)
		{
			try
			{
				// One Server per config line. A missing file or a failed read leaves the list
				// empty, and the form still opens.
				if (File.Exists("servers.cfg"))//Check if our configuration file exists
				{
					string[] servers = File.ReadAllLines("servers.cfg");
					foreach (string s in servers)
						try { _servers.Add(Server.Parse(s)); } //Parse the servers and add them to the main list
						catch { } //A malformed line is skipped, the rest still load
				}
			}
			catch { }//Do nothing :) 
			regularFont = richTextBox1.Font;
			// Sets bs, which initAllServers and addServerToolStripMenuItem_Click read.
			LoadPlugins();
			gridServidores.DataSource = _servers;//Link the datasource of servidores to the grid
			gridPlayers.DataSource = _players;//Link the datasource of players to the grid
			cmbMaps.DataSource = _maps;
			if (_servers.Count > 0)//If we have atleast one server
			{
				initAllServers();
				// Assumes the grid has a selected row once its data source is set.
				syncPlayers(((Server)gridServidores.SelectedRows[0].DataBoundItem).Players, ref _players);//Update the players list
			}
		}
		/// <summary>
		/// Holds the plugins MEF imports. It is set only in LoadPlugins and read by the server
		/// setup and btnConfig_Click.
		/// </summary>
		Bootstrapper bs;//Ugly bootstrapper
		private void LoadPlugins()
		{
			bs = new Bootstrapper();

			var catalog = new AggregateCatalog();//Use System.ComponentModel.Composition to load our plugins.
			var pluginpath = Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(frmMain)).Location),
											"Plugins");
			// Falls back to the current working directory when no Plugins folder sits next to the
			// assembly.
			var path = Directory.Exists(pluginpath) ? pluginpath : "./"; //By default we load from application directory, Plugins folder
			catalog.Catalogs.Add(new DirectoryCatalog(path)); //By using DirectoryCatalog, new ones are loaded on startup

			var container = new CompositionContainer(catalog); //Create the container

			try
			{
				// Fills the imports declared on bs. A composition error is shown in a message box
				// and loading goes on.
				container.ComposeParts(bs); //And place all the plugins inside.
			}
			catch (CompositionException cex)
			{
				MessageBox.Show(cex.Message); //If something goes wrong, that will be throw up there.
			}
			// Names go into cmbPlugins in the order of bs.Plugins. host is set before init so a
			// plugin can call IHost during init.
			foreach (IRCONPlugin plugin in bs.Plugins) //Now lets iterate through all the plugins, we will load a couple properies here.
			{
				cmbPlugins.Items.Add(plugin.PluginName); //The plugin name, so the user can select it for configuration.
				plugin.host = this; //We set ourselfs, so the plugin can control us.
				plugin.init(); //And initialize the plugin.
			}
			// Preselects the first plugin so btnConfig_Click has a SelectedItem to match.
			if (cmbPlugins.Items.Count > 0)
				cmbPlugins.SelectedIndex = 0;
		}

		/// <summary>
		/// Runs on the UI thread during Load. The 250 ms sleep between starts blocks the form, so
		/// four servers delay the first paint by about one second.
		/// </summary>
		private void initAllServers() //Initialize all our servers.
		{
			foreach (Server s in _servers)
			{//Hand every server the loaded plugins.
                // ToList gives each server its own list of the shared plugin instances.
                s.plugins = bs.Plugins.ToList();
                s.initAsync();//Initialize the server async.
				System.Threading.Thread.Sleep(250);
			}
		}
		/// <summary>
		/// Filters events down to the selected server. refreshChat and syncStrings check
		/// InvokeRequired, so this handler can be raised from any thread.
		/// </summary>
		private void Form1_PropertyChanged(Object from, PropertyChangedEventArgs e)  //When something changes, this will be called first.
		{
			if (gridServidores.SelectedRows.Count != 1)//If we dont have any servers
				return; //Oh well.
			// Compares object references, because from is typed as object.
			if (from != gridServidores.SelectedRows[0].DataBoundItem)//If the server that observation changed doesnt match the one that's showed
				return; //Dont use any cpu doing weird stuff...
			switch (e.PropertyName) //Remap the event into a seperate function
			{
				case "Chat":
					refreshChat((Server)from); //Refresh the chat.
					break;
				// These property names are accepted without action. Their values reach the screen
				// when timer1_Tick calls Refresh on the grids.
				case ("playersCount"):
				case ("servers"):
				case ("Ping"):
					break;
				case ("mapList"): //When we recieve maps, we get the method to sync it.
					syncStrings(((Server)gridServidores.SelectedRows[0].DataBoundItem).Maps, ref _maps);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Splits the players using Player's equality: Intersect keeps the players that are in both
		/// lists, taking the objects from reference, and Except finds the ones to add and to
		/// remove. Example: reference {A,B,C} and toSync {B,C,D} give maintain {B,C}, add {A} and
		/// remove {D}. Off the UI thread, a loop that has items posts the whole call with
		/// BeginInvoke and stops instead of editing the list.
		/// </summary>
		private void syncPlayers(List<Player> reference, ref BindingList<Player> toSync) //This will get more attention, but it will work the same for as syncStrings.
		{//Methods with a while (true) are bad :O while (true) can ruin your day, better use callbacks.
			List<Player> toMaintain = reference.Intersect(toSync.ToList()).ToList(); //Get a list of players we just need to update, no need to destroy the reference.
			List<Player> toAdd = reference.Except(toMaintain).ToList(); //Get a list of the players we need to add to our list
			List<Player> toRemove = toSync.ToList().Except(toMaintain).ToList(); //Get a list of the players we need to remove
			foreach (Player s in toRemove) //first time here? this will only affect ref _players, which strings are bounded to it.
			{
				if (this.InvokeRequired)
				{
					syncPlayerCallback d = new syncPlayerCallback(syncPlayers); //If we detect we need to invoke this, we will.
					// BeginInvoke queues the call and returns at once. The ref argument goes
					// through the object array.
					this.BeginInvoke(d, new object[] { reference, toSync }); //Use #BeginInvoke, to prevent unneeded growth on the thread stack.
					break;
				}
				toSync.Remove(s);
			}
			foreach (Player s in toAdd) 
			{
				if (this.InvokeRequired)
				{
					syncPlayerCallback d = new syncPlayerCallback(syncPlayers);
					this.BeginInvoke(d, new object[] { reference, toSync });
					break;
				}
				toSync.Add(s);
			}
			// Players that are kept are updated field by field, so the grid row objects, and with
			// them the selection, survive each poll.
			foreach (Player s in toMaintain)
			{
				if (this.InvokeRequired)
				{
					syncPlayerCallback d = new syncPlayerCallback(syncPlayers);
					this.BeginInvoke(d, new object[] { reference, toSync });
					break;
				}
				// Matches by GUID, not by equality. This relies on every maintained player having
				// an entry with the same GUID in toSync, because otherwise the index is -1 and the
				// indexer throws.
				int theplayer = toSync.IndexOf(toSync.FirstOrDefault(w => w.GUID == s.GUID));
				toSync[theplayer].Kills = s.Kills;
				toSync[theplayer].TKs = s.TKs;
				toSync[theplayer].Deaths = s.Deaths;
				toSync[theplayer].Name = s.Name;
				toSync[theplayer].Ping = s.Ping;
				toSync[theplayer].Team = s.Team;
			}
		}
		/// <summary>
		/// Same diff as syncPlayers with no update step. It uses Invoke, which blocks the caller
		/// until the UI thread has run it. Removals come first and new names are appended, so
		/// reference {a,b,c} against toSync {b,x} gives {b,a,c}. Intersect and Except return each
		/// value only once, so a duplicated name is added once.
		/// </summary>
		private void syncStrings(List<string> reference, ref BindingList<string> toSync) // Used to sync normal strings, for maps tho...
		{//Its basicly the same as SyncPlayers
			List<string> toMaintain = reference.Intersect(toSync.ToList()).ToList();
			List<string> toRemove = toSync.ToList().Except(toMaintain).ToList();
			List<string> toAdd = reference.Except(toMaintain).ToList();
			foreach (string s in toRemove)
			{
				if (this.InvokeRequired)
				{
					syncStringCallback d = new syncStringCallback(syncStrings);
					this.Invoke(d, new object[] { reference, toSync });
					break;
				}
				toSync.Remove(s);
			}
			foreach (string s in toAdd)
			{
				if (this.InvokeRequired)
				{
					syncStringCallback d = new syncStringCallback(syncStrings);
					this.Invoke(d, new object[] { reference, toSync });
					break;
				}
				toSync.Add(s);
			}
		}

		/// <summary>
		/// Splitting into at most linesToRemove+1 pieces leaves the rest of the text in the last
		/// piece. Example: "a\nb\nc\nd" with 2 splits into "a", "b", "c\nd" and returns "c\nd".
		/// Returns null when there are no more lines than linesToRemove.
		/// </summary>
		public static string DeleteLines(string s, int linesToRemove) //Useless method
		{
			return s.Split(new char[] { '\n' }, linesToRemove + 1, StringSplitOptions.RemoveEmptyEntries).Skip(linesToRemove).FirstOrDefault();
		}

		/// <summary>
		/// Each chat entry is tab separated. Field 2 is the shown text in the form "name: message",
		/// field 0 selects the name colour, and fields 0 and 1 being equal makes the name bold in
		/// some cases. The whole box is rebuilt on every call.
		/// </summary>
		private void refreshChat(Server server) //Refresh the chat for a particular server.
		{
			if (richTextBox1.InvokeRequired) //Need to invoke, if we are running in another thread.
			{
				refreshChatCallback g = new refreshChatCallback(refreshChat);
				// Invoke blocks the calling thread until the UI thread has redrawn the chat.
				this.Invoke(g, new object[] { server });
				return;
			}
			// Replaces all text first. The loop below then colours it by walking character offsets
			// that must match these lines exactly.
			richTextBox1.Lines = server.Chat.Select(chatLine => chatLine.Split('\t')[2]).ToArray(); //Show the message text of every chat line.
			int lastsize = 0; //Position to care about
			if (richTextBox1.Text.Length > 0) //Add colors!
			{
				foreach (string chatLine in server.Chat.ToArray()) //Laod em up
				{
					string[] chats = chatLine.Split('\t'); //Position 0 = Color into team right?
					richTextBox1.SelectionStart = lastsize; //start position for our selection
					// Selects the name part, up to ": ". Every line's text must contain ": ",
					// because a -1 length would throw here.
					richTextBox1.SelectionLength = chats[2].IndexOf(": "); //this gets the player name color !!! :D
					lastsize += chats[2].IndexOf(": ");
					richTextBox1.SelectionFont = regularFont;
					//All the color possibilities.
					switch (chats[0])
					{
						case "0":
							richTextBox1.SelectionColor = System.Drawing.ColorTranslator.FromHtml("#3333FF");
							if (chats[0] == chats[1])
								richTextBox1.SelectionFont = boldFont;
							break;
						case "1":
							richTextBox1.SelectionColor = System.Drawing.ColorTranslator.FromHtml("#FF3300");
							if (chats[0] == chats[1])
								richTextBox1.SelectionFont = boldFont;
							break;
						case "2":
							richTextBox1.SelectionColor = System.Drawing.ColorTranslator.FromHtml("#000000");
							break;
						case "3":
							richTextBox1.SelectionColor = System.Drawing.ColorTranslator.FromHtml("#009933");
							break;
						case "4":
							richTextBox1.SelectionColor = System.Drawing.ColorTranslator.FromHtml("#009933");
							if (chats[0] == chats[1])
								richTextBox1.SelectionFont = boldFont;
							break;
					}
					//Done
					richTextBox1.SelectionStart = lastsize; //Update the other line now :D
					// Covers ": message" plus one break character, so the next line starts where
					// it should. Example: "Bob: hi" has length 7 and ": " at 3, so the name covers
					// 0–3, this part gets 7-3+1=5, and the next line starts at offset 8.
					richTextBox1.SelectionLength = chats[2].Length - (chats[2].IndexOf(": ")) + 1;
					richTextBox1.SelectionColor = System.Drawing.ColorTranslator.FromHtml("#000000");
					richTextBox1.SelectionFont = regularFont;
					lastsize += richTextBox1.SelectionLength; //Update and go again
				}
				// Puts the caret on the last character so ScrollToCaret shows the newest message.
				richTextBox1.SelectionStart = richTextBox1.Text.Length - 1; //Move the caret to the end of the textbox
				richTextBox1.ScrollToCaret(); //Scroll to the bottom
			}
		}

		private void gridPlayers_CellErrorTextNeeded(object sender, DataGridViewCellErrorTextNeededEventArgs e)
		{
			// An empty error text keeps error icons off the player grid.
			e.ErrorText = ""; //These erros just occur if you dont select the players by the grid data, they can be ignored
		}

		private void nameToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (gridPlayers.SelectedRows.Count == 1) //are we on?
				Clipboard.SetText(((Player)gridPlayers.SelectedRows[0].DataBoundItem).Name.ToString()); //copy to the clipboard
		}

		/// <summary>
		/// The false is passed on as the hideAdmin argument, like SayToAll does. The chat is
		/// redrawn right away instead of waiting for a Chat property event.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			if (gridServidores.SelectedRows.Count == 1)
			{
				((Server)gridServidores.SelectedRows[0].DataBoundItem).chatSay(textBox1.Text, false); //Post a message now :D
				refreshChat((Server)gridServidores.SelectedRows[0].DataBoundItem); //Refresh the chat
			}
		}

		private void gridPlayers_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Handling DataError at all keeps the grid from showing its default error dialog.
			e.Cancel = false; //Boring errors, useless they just do.
		}

		private void btnSayBig_Click(object sender, EventArgs e)
		{//Same as above, this is just an case for sayBig
			if (gridServidores.SelectedRows.Count == 1)
			{
				((Server)gridServidores.SelectedRows[0].DataBoundItem).chatSayBIG(textBox1.Text);
				refreshChat((Server)gridServidores.SelectedRows[0].DataBoundItem);
			}
		}

		private void btnChangeMap_Click(object sender, EventArgs e)
		{
			if (gridServidores.SelectedRows.Count == 1 && cmbMaps.SelectedValue != null)
			{
				((Server)gridServidores.SelectedRows[0].DataBoundItem).changeMap(cmbMaps.SelectedValue.ToString()); //Get a map to select!
			}
		}

		private void gUIDToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (gridPlayers.SelectedRows.Count == 1)
				Clipboard.SetText(((Player)gridPlayers.SelectedRows[0].DataBoundItem).GUID.ToString()); //Copy the GUID to our clipboard.
		}

		private void kickToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// With no selected server or player the [0] index throws, and the catch makes the
				// menu do nothing.
				frmKick kickform = new frmKick(((Server)gridServidores.SelectedRows[0].DataBoundItem),
					((Player)gridPlayers.SelectedRows[0].DataBoundItem).GUID, ((Player)gridPlayers.SelectedRows[0].DataBoundItem).Name);
				kickform.ShowDialog(); //This prompts the user for a reason on why he is being kicked :D
			}
			catch { }
		}

		/// <summary>
		/// Contains uses Server's equality, so a server already in the list is neither added nor
		/// started again, but it can still be saved.
		/// </summary>
		private void addServerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (frmAddServer f = new frmAddServer())
			{ //Add a server to the list.
				f.ShowDialog();
				if (f.DialogResult == DialogResult.OK)
				{
                    if (!_servers.Contains(f.returnValue))
                    {
                        //Add the server
                        _servers.Add(f.returnValue);
                        //Initialize it
                        _servers.Last().initAsync();
                        //Get the events when the values change
                        _servers.Last().PropertyChanged += new PropertyChangedEventHandler(Form1_PropertyChanged);
                        //Add the plugins
                        f.returnValue.plugins = bs.Plugins.ToList();
                    }
                    //If we chosed to save it, we add it to the server as well.
					if (f.save)
						addServertoSave(f.returnValue);
				}
			}
		}

		/// <summary>
		/// The config holds one Server.ToString() per line, the format Server.Parse reads back in
		/// Form1_Load.
		/// </summary>
		private void addServertoSave(Server toAdd)
		{
			if (!File.Exists("servers.cfg")) //If the file doesnt exist
				File.Create("servers.cfg").Close(); //Create it
			string fileCheck = File.ReadAllText("servers.cfg");
			// A substring check on the whole file, so text already found anywhere, even inside a
			// longer line, counts as saved.
			if (!fileCheck.Contains(toAdd.ToString()))
				File.AppendAllText("servers.cfg", toAdd.ToString() + Environment.NewLine); //Append the text into our server.cfg
		}

		/// <summary>
		/// Moves the whole view to the new server: chat, players and maps. It also detaches the
		/// handler from every server and attaches it only to the selected one, so only that
		/// server's events call Form1_PropertyChanged.
		/// </summary>
		private void gridServidores_SelectionChanged(object sender, EventArgs e)
		{
			// Forces a full garbage collection on every selection change.
			GC.Collect(); //Clean the stuff from before
			if (gridServidores.SelectedRows.Count == 1)
			{
				richTextBox1.Clear(); //Clear the chat
				refreshChat((Server)gridServidores.SelectedRows[0].DataBoundItem); //Refresh it with the new stuff
				syncPlayers(((Server)gridServidores.SelectedRows[0].DataBoundItem).Players, ref _players); //Sync the players
				gridPlayers.Refresh(); //Refresh the player grid view
				gridPlayers.ResetBindings(); //Reset the bindings, just in case it forgets who it is.
				foreach (Server s in _servers)
				{
					try
					{
						s.PropertyChanged -= Form1_PropertyChanged; //Remove the old handler
					}
					catch (Exception) { } //Its not binded? OMG!
				}
				((Server)gridServidores.SelectedRows[0].DataBoundItem).PropertyChanged += Form1_PropertyChanged; //Bind it again to the code
				syncStrings(((Server)gridServidores.SelectedRows[0].DataBoundItem).Maps, ref _maps); //Final step, get maps.
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
			// SelectionChanged then sees zero rows and does nothing, so the panels keep the last
			// server's data.
			gridServidores.ClearSelection(); //Clear the selection, to avoid weird stuff
		}


		/// <summary>
		/// A period of 0 means a permanent ban, any other value a timed ban for that period. banAll
		/// sends the ban to every server in the list. Errors, such as having no selected row, are
		/// swallowed.
		/// </summary>
		private void banToolStripMenuItem_Click(object sender, EventArgs e) //Ban someone from accessing the server list.
		{
			try
			{
				using (frmBanPlayer banform = new frmBanPlayer(((Player)gridPlayers.SelectedRows[0].DataBoundItem))) //banform, prompts a menu
				{
					banform.ShowDialog(); //Show it
					if (banform.DialogResult == DialogResult.OK) //Done?
					{
						if (banform.banAll) //Ban on all servers?
						{
							foreach (Server s in _servers)
							{
								if (banform.period == 0) //Is this a permban?
									s.banPlayerPerm(banform.GUID, banform.reason); //Ban the player
								else
									s.banPlayerTemp(banform.GUID, banform.reason, banform.period); //Temp ban the player
							}
						}
						else
						{
							Server chosed = ((Server)gridServidores.SelectedRows[0].DataBoundItem);
							if (banform.period == 0) //See above, just a unique server.
								chosed.banPlayerPerm(banform.GUID, banform.reason);
							else
								chosed.banPlayerTemp(banform.GUID, banform.reason, banform.period);
						}
					}
				}
			}
			catch { }
		}

		/// <summary>
		/// Calls Config on the first plugin whose name matches the selected combo item. It needs a
		/// selection, which LoadPlugins sets only when at least one plugin was loaded.
		/// </summary>
		private void btnConfig_Click(object sender, EventArgs e)
		{ //Simple plugin configuration, should not prompt a error like this...
			foreach (IRCONPlugin plugin in bs.Plugins)
			{
				if (plugin.PluginName == cmbPlugins.SelectedItem.ToString())
				{//Show its config panel
					plugin.Config();
					break;
				}
			}
		}

		/// <summary>
		/// The designer starts the timer at 5000 ms. The first tick drops it to 1000 ms, so polling
		/// starts about 5 s after launch and then runs every second. The interval check is true
		/// only on that first tick.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			if (timer1.Interval == 5000) //Have we done the initial batch of work?
				timer1.Interval = 1000; //Speed up the process.
			if (_servers.Count > 0 && gridServidores.SelectedRows.Count > 0) //We have servers and running
				syncPlayers(((Server)gridServidores.SelectedRows[0].DataBoundItem).Players, ref _players); //Get the players for new actions
			// Repaints so changed Player and Server fields show up, since those changes don't add
			// or remove list items.
			gridPlayers.Refresh(); 
			gridServidores.Refresh();
		}

		/// <summary>
		/// Each click opens another debug window.
		/// </summary>
		private void showDebugWindowToolStripMenuItem_Click(object sender, EventArgs e) //Enable debug window ;)
		{
			frmDebug _debug = new frmDebug();
			_debug.Show();
		}

		private void frmMain_FormClosing(object sender, FormClosingEventArgs e) //A little cleanup
		{
			foreach (Server s in _servers)
			{
				// Stops the background work of each server before the form closes.
				s.killAsync(); //Clean up the servers
			}
		}

		private void button2_Click_1(object sender, EventArgs e)
		{
			((Server)gridServidores.SelectedRows[0].DataBoundItem).asyncClient_ConnectionLost(null);
			syncPlayers(((Server)gridServidores.SelectedRows[0].DataBoundItem).Players, ref _players);
		}

		private void openSteamProfileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (gridPlayers.SelectedRows.Count == 1)
				Process.Start("http://steamcommunity.com/profiles/" + ((Player)gridPlayers.SelectedRows[0].DataBoundItem).GUID);
			//Handy shortcut.
		}

		private void banIDToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//Same as above
			try
			{
				// Passing null gives the dialog no player, so the GUID comes from what the user
				// types in. Otherwise it works like banToolStripMenuItem_Click.
				using (frmBanPlayer banform = new frmBanPlayer(null))
				{
					banform.ShowDialog();
					if (banform.DialogResult == DialogResult.OK)
					{
						if (banform.banAll)
						{
							foreach (Server s in _servers)
							{
								if (banform.period == 0)
									s.banPlayerPerm(banform.GUID, banform.reason);
								else
									s.banPlayerTemp(banform.GUID, banform.reason, banform.period);
							}
						}
						else
						{
							Server chosed = ((Server)gridServidores.SelectedRows[0].DataBoundItem);
							if (banform.period == 0)
								chosed.banPlayerPerm(banform.GUID, banform.reason);
							else
								chosed.banPlayerTemp(banform.GUID, banform.reason, banform.period);
						}
					}
				}
			}
			catch { }
		}

		private void resetConnectionToolStripMenuItem_Click(object sender, EventArgs e)
		{ //Cause a "reconnect"
			((Server)gridServidores.SelectedRows[0].DataBoundItem).asyncClient_ConnectionLost(null);
			syncPlayers(((Server)gridServidores.SelectedRows[0].DataBoundItem).Players, ref _players);
		}

		private void frmMain_Resize(object sender, EventArgs e) //Whatever, this detects to avoid squats on the taskbar.
		{
			// Minimising hides the window. The tray icon's double-click brings it back.
			if (FormWindowState.Minimized == this.WindowState)
				this.Hide();
		}

		private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Show must come before restoring the state, or the window stays hidden.
			this.Show(); //Maximize
			WindowState = FormWindowState.Normal;
		}

		private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter sends through button1_Click, so it has the same one-selected-server check. The
			// box is cleared even when nothing was sent.
			if (e.KeyChar == '\r') //If we got a enter, send the message... It was worth adding this :D
			{
				button1_Click(null, null);
				textBox1.Text = "";
				e.Handled = true; //We dont need more stuff happenning, we took care of this event
			}
		}

		private void sendMessageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{ //Send a message privatly.
				frmPrivateMessage f = new frmPrivateMessage((Server)gridServidores.SelectedRows[0].DataBoundItem,
					((Player)gridPlayers.SelectedRows[0].DataBoundItem).GUID, ((Player)gridPlayers.SelectedRows[0].DataBoundItem).Name);
				f.ShowDialog();
				refreshChat((Server)gridServidores.SelectedRows[0].DataBoundItem);
			}
			catch { }
		}

		private void grpServerControl_Enter(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Any cell whose text is "mason" or "agatha", in any case, gets a team background. A null
		/// cell Value throws in ToString, and the catch marks the cell as not formatted.
		/// </summary>
		private void gridPlayers_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{ //Change the background color of the nameplates to match the team.
			try
			{
				if (e.Value.ToString().ToLower() == "mason")
				{
					e.CellStyle.BackColor = ColorTranslator.FromHtml("#FF7A7A"); //Red color
				}
				if (e.Value.ToString().ToLower() == "agatha")
				{
					e.CellStyle.BackColor = ColorTranslator.FromHtml("#7A95FF"); //Blue color
				}
			}
			catch { e.FormattingApplied = false; } //Not a streing to work with
		}

		/// <summary>
		/// Keeps every config line whose first ';' field is not the server's ID, then rewrites the
		/// file. If there was no file, an empty one is created. It needs a selected row and throws
		/// without one.
		/// </summary>
		private void removeServerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			List<string> toWrite = new List<string>();
			if(MessageBox.Show("Do you want to completely remove: " + ((Server)gridServidores.SelectedRows[0].DataBoundItem).ID, 
				"Remove Server", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
			{
				if (File.Exists("servers.cfg"))
				{
					toWrite.AddRange(File.ReadAllLines("servers.cfg").Where(s => s.Split(';')[0] != ((Server)gridServidores.SelectedRows[0].DataBoundItem).ID));
				}
				((Server)gridServidores.SelectedRows[0].DataBoundItem).Dispose();
				this._servers.Remove(((Server)gridServidores.SelectedRows[0].DataBoundItem));
				File.WriteAllLines("servers.cfg", toWrite);
			}
		}
		#region IHost Members

		/// <summary>
		/// SingleOrDefault throws if two servers share the ID and returns null if none matches,
		/// which makes the call throw. Either way the catch returns false. The same lookup is used
		/// by every IHost method below.
		/// </summary>
		public bool SayToAll(string server, string message, bool hideAdmin)
		{
			try
			{
				_servers.SingleOrDefault(w => w.ID == server).chatSay(message, hideAdmin);
				return true;

			}
			catch { return false; }
		}

		public bool SayToPlayer(string server, string message, ulong GUID, bool hideAdmin)
		{
			try
			{
				_servers.SingleOrDefault(w => w.ID == server).privateSay(GUID, message, hideAdmin);
				return true;

			}
			catch { return false; }
		}

		public bool KickPlayer(string server, string reason, ulong GUID)
		{
			try
			{
				_servers.SingleOrDefault(w => w.ID == server).kickPlayer(GUID, reason);
				return true;

			}
			catch { return false; }
		}

		public bool BanPlayerTemp(string server, string reason, ulong GUID, int Seconds)
		{
			try
			{
				// Convert.ToUInt32 throws for negative Seconds, so the method returns false.
				_servers.SingleOrDefault(w => w.ID == server).banPlayerTemp(GUID, reason, Convert.ToUInt32(Seconds));
				return true;

			}
			catch { return false; }
		}

		public bool BanPlayerPerm(string server, string reason, ulong GUID)
		{
			try
			{
				_servers.SingleOrDefault(w => w.ID == server).banPlayerPerm(GUID, reason);
				return true;

			}
			catch { return false; }
		}

		public bool UnBanPlayer(string server, ulong GUID)
		{
			try
			{
				_servers.SingleOrDefault(w => w.ID == server).unBanPlayer(GUID);
				return true;

			}
			catch { return false; }
		}

		public string[] GetMapList(string server)
		{
			try
			{
				// Returns a new array of the map names, or null if the lookup fails.
				return _servers.SingleOrDefault(w => w.ID == server).Maps.ToArray();
			}
			catch { return null; }
		}

		public void ShowNotification(string Title, string Message)
		{
			// Shows the balloon on the tray icon with a 3000 ms timeout.
			this.notifyIcon1.ShowBalloonTip(3000, Title, Message, ToolTipIcon.None);
		}

		#endregion
		/// <summary>
		/// These delegates match the methods' signatures so Invoke and BeginInvoke can call them
		/// again on the UI thread.
		/// </summary>
		delegate void syncPlayerCallback(List<Player> reference, ref BindingList<Player> toSync);
		delegate void syncStringCallback(List<string> reference, ref BindingList<string> toSync);
		delegate void refreshChatCallback(Server server);

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ContextMenuStrip contextPlayer;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gUIDToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem nameToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sendMessageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem banToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem kickToolStripMenuItem;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button btnSayBig;
		private System.Windows.Forms.DataGridView gridServidores;
		private System.Windows.Forms.DataGridView gridPlayers;
		private System.Windows.Forms.GroupBox grpChat;
		private System.Windows.Forms.SplitContainer splitContainerMain;
		private System.Windows.Forms.SplitContainer splitContainerServerChat;
		private System.Windows.Forms.SplitContainer splitPlayersServerCommand;
		private System.Windows.Forms.GroupBox grpServerControl;
		private System.Windows.Forms.Button btnChangeMap;
		private System.Windows.Forms.ComboBox cmbMaps;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem addServerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem banIDToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showDebugWindowToolStripMenuItem;
		private System.Windows.Forms.Button btnConfig;
		private System.Windows.Forms.ComboBox cmbPlugins;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ToolStripMenuItem openSteamProfileToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextServer;
		private System.Windows.Forms.ToolStripMenuItem resetConnectionToolStripMenuItem;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.ToolStripMenuItem removeServerToolStripMenuItem;

		/// <summary>
		/// components owns the timer, the tray icon and the two context menus, so they are disposed
		/// with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: server grid above chat on the left, controls above the player grid on
		/// the right. It wires every event handler and starts timer1 at 5000 ms.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.addServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.banIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showDebugWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextPlayer = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gUIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.nameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sendMessageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.banToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.kickToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openSteamProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.btnSayBig = new System.Windows.Forms.Button();
			this.gridServidores = new System.Windows.Forms.DataGridView();
			this.contextServer = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.resetConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gridPlayers = new System.Windows.Forms.DataGridView();
			this.grpChat = new System.Windows.Forms.GroupBox();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.splitContainerMain = new System.Windows.Forms.SplitContainer();
			this.splitContainerServerChat = new System.Windows.Forms.SplitContainer();
			this.splitPlayersServerCommand = new System.Windows.Forms.SplitContainer();
			this.grpServerControl = new System.Windows.Forms.GroupBox();
			this.btnConfig = new System.Windows.Forms.Button();
			this.cmbPlugins = new System.Windows.Forms.ComboBox();
			this.cmbMaps = new System.Windows.Forms.ComboBox();
			this.btnChangeMap = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.removeServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1.SuspendLayout();
			this.contextPlayer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridServidores)).BeginInit();
			this.contextServer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridPlayers)).BeginInit();
			this.grpChat.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
			this.splitContainerMain.Panel1.SuspendLayout();
			this.splitContainerMain.Panel2.SuspendLayout();
			this.splitContainerMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerServerChat)).BeginInit();
			this.splitContainerServerChat.Panel1.SuspendLayout();
			this.splitContainerServerChat.Panel2.SuspendLayout();
			this.splitContainerServerChat.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitPlayersServerCommand)).BeginInit();
			this.splitPlayersServerCommand.Panel1.SuspendLayout();
			this.splitPlayersServerCommand.Panel2.SuspendLayout();
			this.splitPlayersServerCommand.SuspendLayout();
			this.grpServerControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1668, 24);
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.addServerToolStripMenuItem,
			this.banIDToolStripMenuItem,
			this.showDebugWindowToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
			this.fileToolStripMenuItem.Text = "Server";
			// 
			// addServerToolStripMenuItem
			// 
			this.addServerToolStripMenuItem.Name = "addServerToolStripMenuItem";
			this.addServerToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
			this.addServerToolStripMenuItem.Text = "Add Server";
			this.addServerToolStripMenuItem.Click += new System.EventHandler(this.addServerToolStripMenuItem_Click);
			// 
			// banIDToolStripMenuItem
			// 
			this.banIDToolStripMenuItem.Name = "banIDToolStripMenuItem";
			this.banIDToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
			this.banIDToolStripMenuItem.Text = "Ban ID";
			this.banIDToolStripMenuItem.Click += new System.EventHandler(this.banIDToolStripMenuItem_Click);
			// 
			// showDebugWindowToolStripMenuItem
			// 
			this.showDebugWindowToolStripMenuItem.Name = "showDebugWindowToolStripMenuItem";
			this.showDebugWindowToolStripMenuItem.Size = new System.Drawing.Size(182, 22);
			this.showDebugWindowToolStripMenuItem.Text = "Show Debug Window";
			this.showDebugWindowToolStripMenuItem.Click += new System.EventHandler(this.showDebugWindowToolStripMenuItem_Click);
			// 
			// contextPlayer
			// 
			this.contextPlayer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.copyToolStripMenuItem,
			this.sendMessageToolStripMenuItem,
			this.banToolStripMenuItem,
			this.kickToolStripMenuItem,
			this.openSteamProfileToolStripMenuItem});
			this.contextPlayer.Name = "contextMenuStrip1";
			this.contextPlayer.Size = new System.Drawing.Size(177, 114);
			// 
			// copyToolStripMenuItem
			// 
			this.copyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.gUIDToolStripMenuItem,
			this.nameToolStripMenuItem});
			this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
			this.copyToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
			this.copyToolStripMenuItem.Text = "Copy ";
			// 
			// gUIDToolStripMenuItem
			// 
			this.gUIDToolStripMenuItem.Name = "gUIDToolStripMenuItem";
			this.gUIDToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
			this.gUIDToolStripMenuItem.Text = "GUID";
			this.gUIDToolStripMenuItem.Click += new System.EventHandler(this.gUIDToolStripMenuItem_Click);
			// 
			// nameToolStripMenuItem
			// 
			this.nameToolStripMenuItem.Name = "nameToolStripMenuItem";
			this.nameToolStripMenuItem.Size = new System.Drawing.Size(106, 22);
			this.nameToolStripMenuItem.Text = "Name";
			this.nameToolStripMenuItem.Click += new System.EventHandler(this.nameToolStripMenuItem_Click);
			// 
			// sendMessageToolStripMenuItem
			// 
			this.sendMessageToolStripMenuItem.Name = "sendMessageToolStripMenuItem";
			this.sendMessageToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
			this.sendMessageToolStripMenuItem.Text = "Send Message";
			this.sendMessageToolStripMenuItem.Click += new System.EventHandler(this.sendMessageToolStripMenuItem_Click);
			// 
			// banToolStripMenuItem
			// 
			this.banToolStripMenuItem.Name = "banToolStripMenuItem";
			this.banToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
			this.banToolStripMenuItem.Text = "Ban";
			this.banToolStripMenuItem.Click += new System.EventHandler(this.banToolStripMenuItem_Click);
			// 
			// kickToolStripMenuItem
			// 
			this.kickToolStripMenuItem.Name = "kickToolStripMenuItem";
			this.kickToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
			this.kickToolStripMenuItem.Text = "Kick";
			this.kickToolStripMenuItem.Click += new System.EventHandler(this.kickToolStripMenuItem_Click);
			// 
			// openSteamProfileToolStripMenuItem
			// 
			this.openSteamProfileToolStripMenuItem.Name = "openSteamProfileToolStripMenuItem";
			this.openSteamProfileToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
			this.openSteamProfileToolStripMenuItem.Text = "Open Steam Profile";
			this.openSteamProfileToolStripMenuItem.Click += new System.EventHandler(this.openSteamProfileToolStripMenuItem_Click);
			// 
			// textBox1
			// 
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox1.Location = new System.Drawing.Point(11, 459);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(385, 20);
			this.textBox1.TabIndex = 4;
			this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Location = new System.Drawing.Point(397, 458);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 5;
			this.button1.Text = "Say";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// btnSayBig
			// 
			this.btnSayBig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSayBig.Location = new System.Drawing.Point(483, 458);
			this.btnSayBig.Name = "btnSayBig";
			this.btnSayBig.Size = new System.Drawing.Size(75, 23);
			this.btnSayBig.TabIndex = 6;
			this.btnSayBig.Text = "Say (BIG)";
			this.btnSayBig.UseVisualStyleBackColor = true;
			this.btnSayBig.Click += new System.EventHandler(this.btnSayBig_Click);
			// 
			// gridServidores
			// 
			this.gridServidores.AllowUserToAddRows = false;
			this.gridServidores.AllowUserToDeleteRows = false;
			this.gridServidores.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.gridServidores.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.gridServidores.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridServidores.ContextMenuStrip = this.contextServer;
			this.gridServidores.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridServidores.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.gridServidores.GridColor = System.Drawing.SystemColors.ButtonFace;
			this.gridServidores.Location = new System.Drawing.Point(0, 0);
			this.gridServidores.MultiSelect = false;
			this.gridServidores.Name = "gridServidores";
			this.gridServidores.ReadOnly = true;
			this.gridServidores.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.gridServidores.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridServidores.ShowCellErrors = false;
			this.gridServidores.Size = new System.Drawing.Size(564, 165);
			this.gridServidores.TabIndex = 0;
			this.gridServidores.SelectionChanged += new System.EventHandler(this.gridServidores_SelectionChanged);
			// 
			// contextServer
			// 
			this.contextServer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.resetConnectionToolStripMenuItem,
			this.removeServerToolStripMenuItem});
			this.contextServer.Name = "contextServer";
			this.contextServer.Size = new System.Drawing.Size(168, 70);
			// 
			// resetConnectionToolStripMenuItem
			// 
			this.resetConnectionToolStripMenuItem.Name = "resetConnectionToolStripMenuItem";
			this.resetConnectionToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
			this.resetConnectionToolStripMenuItem.Text = "Reset Connection";
			this.resetConnectionToolStripMenuItem.Click += new System.EventHandler(this.resetConnectionToolStripMenuItem_Click);
			// 
			// gridPlayers
			// 
			this.gridPlayers.AllowUserToAddRows = false;
			this.gridPlayers.AllowUserToDeleteRows = false;
			this.gridPlayers.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.gridPlayers.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
			this.gridPlayers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridPlayers.ContextMenuStrip = this.contextPlayer;
			this.gridPlayers.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridPlayers.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.gridPlayers.Location = new System.Drawing.Point(0, 0);
			this.gridPlayers.MultiSelect = false;
			this.gridPlayers.Name = "gridPlayers";
			this.gridPlayers.ReadOnly = true;
			this.gridPlayers.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridPlayers.Size = new System.Drawing.Size(1094, 602);
			this.gridPlayers.TabIndex = 2;
			this.gridPlayers.CellErrorTextNeeded += new System.Windows.Forms.DataGridViewCellErrorTextNeededEventHandler(this.gridPlayers_CellErrorTextNeeded);
			this.gridPlayers.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridPlayers_CellFormatting);
			this.gridPlayers.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridPlayers_DataError);
			// 
			// grpChat
			// 
			this.grpChat.Controls.Add(this.richTextBox1);
			this.grpChat.Controls.Add(this.textBox1);
			this.grpChat.Controls.Add(this.btnSayBig);
			this.grpChat.Controls.Add(this.button1);
			this.grpChat.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpChat.Location = new System.Drawing.Point(0, 0);
			this.grpChat.Name = "grpChat";
			this.grpChat.Size = new System.Drawing.Size(564, 485);
			this.grpChat.TabIndex = 3;
			this.grpChat.TabStop = false;
			this.grpChat.Text = "Chat";
			// 
			// richTextBox1
			// 
			this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBox1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.richTextBox1.Font = new System.Drawing.Font("Consolas", 9.75F);
			this.richTextBox1.Location = new System.Drawing.Point(12, 19);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new System.Drawing.Size(546, 433);
			this.richTextBox1.TabIndex = 7;
			this.richTextBox1.Text = "";
			// 
			// splitContainerMain
			// 
			this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerMain.Location = new System.Drawing.Point(0, 24);
			this.splitContainerMain.Name = "splitContainerMain";
			// 
			// splitContainerMain.Panel1
			// 
			this.splitContainerMain.Panel1.Controls.Add(this.splitContainerServerChat);
			// 
			// splitContainerMain.Panel2
			// 
			this.splitContainerMain.Panel2.Controls.Add(this.splitPlayersServerCommand);
			this.splitContainerMain.Size = new System.Drawing.Size(1668, 660);
			this.splitContainerMain.SplitterDistance = 564;
			this.splitContainerMain.SplitterWidth = 10;
			this.splitContainerMain.TabIndex = 4;
			// 
			// splitContainerServerChat
			// 
			this.splitContainerServerChat.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerServerChat.Location = new System.Drawing.Point(0, 0);
			this.splitContainerServerChat.Name = "splitContainerServerChat";
			this.splitContainerServerChat.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerServerChat.Panel1
			// 
			this.splitContainerServerChat.Panel1.Controls.Add(this.gridServidores);
			// 
			// splitContainerServerChat.Panel2
			// 
			this.splitContainerServerChat.Panel2.Controls.Add(this.grpChat);
			this.splitContainerServerChat.Size = new System.Drawing.Size(564, 660);
			this.splitContainerServerChat.SplitterDistance = 165;
			this.splitContainerServerChat.SplitterWidth = 10;
			this.splitContainerServerChat.TabIndex = 0;
			// 
			// splitPlayersServerCommand
			// 
			this.splitPlayersServerCommand.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitPlayersServerCommand.Location = new System.Drawing.Point(0, 0);
			this.splitPlayersServerCommand.Name = "splitPlayersServerCommand";
			this.splitPlayersServerCommand.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitPlayersServerCommand.Panel1
			// 
			this.splitPlayersServerCommand.Panel1.Controls.Add(this.grpServerControl);
			// 
			// splitPlayersServerCommand.Panel2
			// 
			this.splitPlayersServerCommand.Panel2.Controls.Add(this.gridPlayers);
			this.splitPlayersServerCommand.Size = new System.Drawing.Size(1094, 660);
			this.splitPlayersServerCommand.SplitterDistance = 48;
			this.splitPlayersServerCommand.SplitterWidth = 10;
			this.splitPlayersServerCommand.TabIndex = 3;
			// 
			// grpServerControl
			// 
			this.grpServerControl.Controls.Add(this.btnConfig);
			this.grpServerControl.Controls.Add(this.cmbPlugins);
			this.grpServerControl.Controls.Add(this.cmbMaps);
			this.grpServerControl.Controls.Add(this.btnChangeMap);
			this.grpServerControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpServerControl.Location = new System.Drawing.Point(0, 0);
			this.grpServerControl.Name = "grpServerControl";
			this.grpServerControl.Size = new System.Drawing.Size(1094, 48);
			this.grpServerControl.TabIndex = 0;
			this.grpServerControl.TabStop = false;
			this.grpServerControl.Text = "Server Control";
			this.grpServerControl.Enter += new System.EventHandler(this.grpServerControl_Enter);
			// 
			// btnConfig
			// 
			this.btnConfig.Location = new System.Drawing.Point(322, 17);
			this.btnConfig.Name = "btnConfig";
			this.btnConfig.Size = new System.Drawing.Size(95, 23);
			this.btnConfig.TabIndex = 3;
			this.btnConfig.Text = "Configure Plugin";
			this.btnConfig.UseVisualStyleBackColor = true;
			this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
			// 
			// cmbPlugins
			// 
			this.cmbPlugins.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPlugins.FormattingEnabled = true;
			this.cmbPlugins.Location = new System.Drawing.Point(424, 19);
			this.cmbPlugins.Name = "cmbPlugins";
			this.cmbPlugins.Size = new System.Drawing.Size(208, 21);
			this.cmbPlugins.TabIndex = 2;
			// 
			// cmbMaps
			// 
			this.cmbMaps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbMaps.FormattingEnabled = true;
			this.cmbMaps.Location = new System.Drawing.Point(108, 19);
			this.cmbMaps.Name = "cmbMaps";
			this.cmbMaps.Size = new System.Drawing.Size(208, 21);
			this.cmbMaps.TabIndex = 1;
			// 
			// btnChangeMap
			// 
			this.btnChangeMap.Location = new System.Drawing.Point(6, 19);
			this.btnChangeMap.Name = "btnChangeMap";
			this.btnChangeMap.Size = new System.Drawing.Size(96, 23);
			this.btnChangeMap.TabIndex = 0;
			this.btnChangeMap.Text = "Change Level";
			this.btnChangeMap.UseVisualStyleBackColor = true;
			this.btnChangeMap.Click += new System.EventHandler(this.btnChangeMap_Click);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 5000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
			this.notifyIcon1.Text = "Chivalry RCON";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
			// 
			// removeServerToolStripMenuItem
			// 
			this.removeServerToolStripMenuItem.Name = "removeServerToolStripMenuItem";
			this.removeServerToolStripMenuItem.Size = new System.Drawing.Size(167, 22);
			this.removeServerToolStripMenuItem.Text = "Remove Server";
			this.removeServerToolStripMenuItem.Click += new System.EventHandler(this.removeServerToolStripMenuItem_Click);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1668, 684);
			this.Controls.Add(this.splitContainerMain);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "frmMain";
			this.Text = "Chivalry RCON";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Resize += new System.EventHandler(this.frmMain_Resize);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.contextPlayer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridServidores)).EndInit();
			this.contextServer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridPlayers)).EndInit();
			this.grpChat.ResumeLayout(false);
			this.grpChat.PerformLayout();
			this.splitContainerMain.Panel1.ResumeLayout(false);
			this.splitContainerMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
			this.splitContainerMain.ResumeLayout(false);
			this.splitContainerServerChat.Panel1.ResumeLayout(false);
			this.splitContainerServerChat.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerServerChat)).EndInit();
			this.splitContainerServerChat.ResumeLayout(false);
			this.splitPlayersServerCommand.Panel1.ResumeLayout(false);
			this.splitPlayersServerCommand.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitPlayersServerCommand)).EndInit();
			this.splitPlayersServerCommand.ResumeLayout(false);
			this.grpServerControl.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
