/*
 * Runs an MEF-exported announcer plugin. Each connected server gets a ServerConfig, loaded from or
 * created as a "<server> - MOTD.cfg" file in an Announcer folder next to the plugin assembly. A
 * one-second Windows Forms timer walks the loaded configs and sends each server's timed messages
 * in turn through host.SayToAll. Player events keep a list of PlayerInfoAnnouncer records keyed by
 * GUID. Config opens frmConfig on the same server set and rewrites every config file when the
 * dialog is confirmed.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using ChivalryRcon.Extensibility;
using System;

namespace Announcer
{
    [Export(typeof(IRCONPlugin))]
    public partial class Announcer : IRCONPlugin
    {
        /// <summary>
        /// Interval is set to 1000 ms in init, so each tick counts as one second of a message's
        /// interval.
        /// </summary>
        private Timer tmrMensagens = new Timer();

        private string path = Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(Announcer)).Location), "Announcer");
        private List<PlayerInfoAnnouncer> players = new List<PlayerInfoAnnouncer>();

        /// <summary>
        /// ServerConfig does not override Equals, so this set compares references, and lookups for
        /// a server go through ID.
        /// </summary>
        public HashSet<ServerConfig> servers = new HashSet<ServerConfig>();
        
        public IHost host { get; set; }

        /// <summary>
        /// Must run before ServerConnected, because the config files are written into the folder
        /// created here.
        /// </summary>
        public void init()
        {
            if (!Directory.Exists(Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(Announcer)).Location), "Announcer")))
            {
                Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(Announcer)).Location), "Announcer"));
            }

            tmrMensagens.Interval = 1000;
            tmrMensagens.Tick += new EventHandler(tmrMensagens_Tick);
            tmrMensagens.Enabled = true;
            tmrMensagens.Start();
        }

        /// <summary>
        /// For each server, only the message at messageIndex advances its counter. When the counter
        /// reaches that message's interval, the message is sent and the index moves on, wrapping to
        /// 0 after the last one. Example: with intervals 30 and 60, the first message goes out at
        /// 30 s, the second at 90 s, and the first again at 120 s.
        /// </summary>
        void tmrMensagens_Tick(object sender, EventArgs e)
        {
            // Iterates a snapshot array of the set as it stood when the tick began.
            ServerConfig[] arrayservers = servers.ToArray();
            foreach(ServerConfig config in arrayservers)
            {
                if (config.publicMessages.Count > 0)
                {
                    if (config.publicMessages[config.messageIndex].changeCount(1))
                    {
                        host.SayToAll(config.ID, config.publicMessages[config.messageIndex].message, true);
                        if (config.messageIndex == config.publicMessages.Count - 1)
                            config.messageIndex = 0;
                        else
                            config.messageIndex += 1;
                    }
                }
            }
        }

        public string PluginName
        {
            get { return "Announcer 1.1"; }
        }

        public void ServerConnected(string server)
        {
            // A missing file gets a default config with the welcome message turned off, and that
            // config is written out so later runs load it.
            if (!File.Exists(Path.Combine(path, server + " - MOTD.cfg")))
            {
                // Close releases the handle from File.Create before WriteAllText opens the file
                // again.
                File.Create(Path.Combine(path, server + " - MOTD.cfg")).Close();
                ServerConfig config = new ServerConfig();
                config.ID = server;
                config.enableOnConnect = false;
                servers.Add(config);
                File.WriteAllText(Path.Combine(path, server + " - MOTD.cfg"), config.ToString());
            }
            else
                servers.Add(ServerConfig.Parse(File.ReadAllText(Path.Combine(path , server + " - MOTD.cfg"))));
        }

        public void ServerRemoved(string server)
        {
            servers.RemoveWhere(w => w.ID == server);
        }

        /// <summary>
        /// List.Find returns null for an unknown GUID, so the assignment throws and the catch adds
        /// a new record instead. The team and name handlers use the same pattern.
        /// </summary>
        public void PlayerConnected(string server, ulong GUID, string Name)
        {
            try { players.Find(w => w.GUID == GUID).Name = Name; }
            catch { players.Add(new PlayerInfoAnnouncer() { GUID = GUID, Name = Name, Kills = 0, Deaths = 0, Ping = 0, Team = 0, TKs = 0 }); }
            OnConnectionEstablished(server, GUID);
        }

        public void PlayerDisconnected(string server, ulong GUID)
        {
            // For an unknown GUID, Find yields null and Remove then removes nothing.
            players.Remove(players.Find(w => w.GUID == GUID));
        }

        public void PlayerPing(string server, ulong GUID, uint Ping)
        {
        }

        public void PlayerChat(string server, string message, ulong GUID, uint team)
        {
        }

        public void PlayerTeamChanged(string server, ulong GUID, uint team)
        {
            // A player first seen here is added without a name.
            try { players.Find(w => w.GUID == GUID).Team = team; }
            catch { players.Add(new PlayerInfoAnnouncer() { GUID = GUID, Kills = 0, Deaths = 0, Ping = 0, Team = team, TKs = 0 }); }
        }

        public void PlayerNameChanged(string server, ulong GUID, string Name)
        {
            try { players.Find(w => w.GUID == GUID).Name = Name; }
            catch { players.Add(new PlayerInfoAnnouncer() { GUID = GUID, Name = Name, Kills = 0, Deaths = 0, Ping = 0, Team = 0, TKs = 0 }); }
        }

        public void PlayerSuicide(string server, ulong GUID)
        {
        }

        public void PlayerKill(string server, ulong GUIDAttacker, ulong GUIDVictim, string Weapon)
        {
        }

        public void ServerMapChange(string server, string map)
        {
        }

        public void RoundEnd(string server, int team)
        {
        }

        public void Config()
        {
            // frmConfig works on the very set that servers refers to, so its edits change these
            // ServerConfig objects directly. On OK, each config is saved to its own file.
            using (frmConfig frm = new frmConfig(this))
            {
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    servers = frm.result;
                    foreach (ServerConfig config in servers)
                    {
                        File.WriteAllText(Path.Combine(path, config.ID + " - MOTD.cfg"), config.ToString());
                    }
                }
            }
        }
    }
}
