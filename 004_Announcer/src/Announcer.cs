using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using ChivalryRcon.Extensibility;
using System.Windows.Forms;
using System.Linq;

namespace Announcer
{
	/// <summary>
	/// Discovered by the host through MEF as an IExtendChivalryRcon export.
	/// </summary>
	[Export(typeof(IExtendChivalryRcon))]
	public class Announcer : ExtensionBase
	{
		[ImportingConstructor]
		public Announcer()
		{
			this.Name = "Announcer Extension";
			this.Version = "1.0";
			this.Author = "Sample Author";
		}

		public HashSet<ServerConfig> servers = new HashSet<ServerConfig>();

		/// <summary>
		/// Relative path, so it resolves against the process working directory.
		/// </summary>
		public string configPath = @"extensions\AnnouncerExtension";

		public override void OnApplicationStart()
		{
            System.IO.Directory.CreateDirectory(configPath);

			OnLoadConfiguration();
		}

		public override void OnRequestExtensionSetting(RequestExtensionSettingEventArgs e)
		{
			// The dialog edits the servers set directly, so changes survive Cancel as well; the
			// save below runs either way.
			var form = new frmConfig(this);
			if (form.ShowDialog() == DialogResult.OK)
				servers = form.result;

			SaveExtensionSetting();
		}

		public override void OnLoadConfiguration()
		{
			// One file per server, named announcer.config. plus the server ID with its colons
			// removed, as OnSaveExtensionSetting writes it.
			string[] futuraKey = System.IO.Directory.GetFiles(configPath, "announcer.config.*");

			foreach (string x in futuraKey)
			{
				// Parse returns null for a malformed file, so the set can hold a null entry.
				servers.Add(ServerConfig.Parse(System.IO.File.ReadAllText(x)));
				Console.WriteLine("Announcer - Extension Loaded Successfully.");
			}
		}

		public override void OnConnectionEstablished(ConnectionEstablishedEventArgs e)
		{
			// Servers are keyed by "host:port"; the welcome runs only when that server is
			// configured and its welcome is enabled.
			if (servers.Count(w => w.ID == string.Format("{0}:{1}", e.Host, e.Port)) != 0 && servers.First(w => w.ID == string.Format("{0}:{1}", e.Host, e.Port)).enableOnConnect )
			{
                var exist = from k in _players
                            where k.Key == e.PlayerId
                            select k;
                if (exist.Count() == 0)
                {
                    lock (_players)
                        _players.Add(e.PlayerId, new PlayerInfoAnnouncer());
                }

				var server = servers.First(w => w.ID == string.Format("{0}:{1}", e.Host, e.Port));
				var message = server.onConnect;

				// A public welcome greets every tracked player not yet welcomed, not only the one
				// joining.
				if (!message.isPrivate)
					foreach (var k in _players)
					{
						PlayerInfoAnnouncer room = (PlayerInfoAnnouncer)k.Value;
						if (room != null && !room.hasBeenWelcomed)
						{
							string msg;
							msg = message.message.Replace("{username}", k.Value.Name);

							// Rcon is locked so welcomes and timed messages never interleave on
							// the connection.
							lock (Rcon)
							{
								Rcon.Say(msg);
							}
							room.hasBeenWelcomed = true;
						}
					}
				else
				{
                    PlayerInfoAnnouncer room = (PlayerInfoAnnouncer)_players[e.PlayerId];
					if (room != null && !room.hasBeenWelcomed)
					{
						string msg;
                        msg = message.message.Replace("{username}", _players[e.PlayerId].Name);

						lock (Rcon)
						{
							Rcon.Sayto(e.PlayerId, msg);
						}
						room.hasBeenWelcomed = true;
					}

				}
			}
		}

		/// <summary>
		/// Each call counts one tick for the current message; at the count set as its interval it
		/// is broadcast and the rotation advances.
		/// </summary>
		public override void OnConnectionClosed(EventArgs e)
		{
			if (servers.Count(w => w.ID == string.Format("{0}:{1}", Rcon.Host, Rcon.Port)) != 0 && servers.First(w => w.ID == string.Format("{0}:{1}", Rcon.Host, Rcon.Port)).publicMessages.Count >0 )
			{
				servers.First(w => w.ID == string.Format("{0}:{1}", Rcon.Host, Rcon.Port)).publicMessages[servers.First(w => w.ID == string.Format("{0}:{1}", Rcon.Host, Rcon.Port)).messageIndex].changeCount(1);

				// changeCount resets the counter to 0 when it reaches interval, so a 0 here means
				// the interval was just reached; with interval 3 every third call broadcasts.
				if (servers.First(w => w.ID == string.Format("{0}:{1}", Rcon.Host, Rcon.Port)).publicMessages[servers.First(w => w.ID == string.Format("{0}:{1}", Rcon.Host, Rcon.Port)).messageIndex].count == 0)
				{
					lock (Rcon)
					{
                        string message = servers.First(w => w.ID == string.Format("{0}:{1}", Rcon.Host, Rcon.Port)).publicMessages[servers.First(w => w.ID == string.Format("{0}:{1}", Rcon.Host, Rcon.Port)).messageIndex].message;

						Rcon.Say(message);

						servers.First(w => w.ID == string.Format("{0}:{1}", Rcon.Host, Rcon.Port)).messageIndex += 1;
					}

				}
				// Wraps the rotation back to the first message after the last one, e.g. index 3 of
				// a 3-message list becomes 0.
				if (servers.First(w => w.ID == string.Format("{0}:{1}", Rcon.Host, Rcon.Port)).messageIndex == servers.First(w => w.ID == string.Format("{0}:{1}", Rcon.Host, Rcon.Port)).publicMessages.Count)
					servers.First(w => w.ID == string.Format("{0}:{1}", Rcon.Host, Rcon.Port)).messageIndex = 0;
			}
		}

		/// <summary>
		/// Clearing the flag lets this player be welcomed again on the next connection event.
		/// </summary>
		public override void OnResetPlayer(ResetPlayerEventArgs e)
		{
            PlayerInfoAnnouncer room = (PlayerInfoAnnouncer)_players[e.PlayerId];
            if (room != null)
                room.hasBeenWelcomed = false;
		}

		public override void OnSaveExtensionSetting(SaveExtensionSettingEventArgs e)
		{

			try
			{
				if (servers != null)
				{
					foreach (ServerConfig sc in servers)
					{
						// Colons are stripped from the ID so "host:port" makes a valid file name;
						// any write failure is swallowed by the catch below.
						System.IO.File.WriteAllText(configPath + @"\announcer.config." + sc.ID.Replace(":", ""), sc.ToString().Trim());
						Console.WriteLine("Announcer - Config File Saved");
					}


				}
			}
			catch
			{ }
		}
	}
}
