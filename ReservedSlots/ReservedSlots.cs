/*
 * Tracks players per server from host events and kicks non-reserved players to keep reserved slots
 * free. A server connect event loads or creates that server's config file in a folder beside the
 * plugin. The player events keep the players list current, and PlayerConnected compares its
 * per-server count with that config. Config opens frmConfig on copies of the configs and, on OK,
 * replaces servers and rewrites each file. frmConfig reads both lists directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.Composition;
using ChivalryRcon.Extensibility;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace ReservedSlots {
    /// <summary>
    /// MEF export so a host composing IRCONPlugin parts can find this class.
    /// </summary>
    [Export(typeof(IRCONPlugin))]
    public class ReservedSlots : IRCONPlugin {
        #region Properties
        public IHost host { get; set; }
        public List<PlayerInfoReserverd> players = new List<PlayerInfoReserverd>();
        public List<ServerConfig> servers = new List<ServerConfig>();
        /// <summary>
        /// Folder named ReservedSlots beside the plugin assembly; init creates the same folder, and
        /// each config file sits inside it as "&lt;server&gt; - RS.cfg".
        /// </summary>
        string path = Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(ReservedSlots)).Location), "ReservedSlots");
        #endregion

        public void init() {
            if (!Directory.Exists(Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(ReservedSlots)).Location), "ReservedSlots"))) {
                Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(ReservedSlots)).Location), "ReservedSlots"));
            }
        }

        public string PluginName { get { return "Reserverd Slots 1.0"; } }

        /// <summary>
        /// A new server gets an empty file, then a disabled config with zero slots written into it;
        /// a known one is parsed from its file, and a malformed file makes Parse throw out of this
        /// method.
        /// </summary>
        public void ServerConnected(string server) {
            if (!File.Exists(Path.Combine(path, String.Format("{0} - RS.cfg", server)))) {
                // Create file and Config
                File.Create(Path.Combine(path, String.Format("{0} - RS.cfg", server))).Close();

                // Config Server
                var sc = new ServerConfig() { ID = server, enabled = false, reservedSlots = 0, totalSlots = 0 };
                servers.Add(sc);

                // Write config
                File.WriteAllText(Path.Combine(path, String.Format("{0} - RS.cfg", server)), sc.ToString());
            } else {
                // Load config for serverid
                servers.Add(ServerConfig.Parse(File.ReadAllText(Path.Combine(path, String.Format("{0} - RS.cfg", server)))));
            }
        }

        public void ServerRemoved(string server) {
            // Only in-memory state is dropped; the config file stays on disk and is read again on
            // the next connect.
            servers.Remove(servers.Find(w => w.ID == server));
            // Remove all players in that server
            players.RemoveAll(w => w.serverID == server);
        }

        public void PlayerConnected(string server, ulong GUID, string Name) {
            // Find returns null for an unknown GUID, so the property set throws and the catch adds
            // a new entry for this server instead.
            try {
                players.Find(w => w.GUID == GUID).Name = Name;
            } catch {
                players.Add(new PlayerInfoReserverd() { GUID = GUID, Name = Name, Kills = 0, Deaths = 0, Ping = 0, Team = 0, TKs = 0 ,serverID = server});
            }

            // Check if GUID is present and if a reserved slot has to be kicked
            var serv = servers.Find(w => w.ID == server);
            if (serv.enabled) {
                // Triggers when the server's player count passes the public slots. Example:
                // totalSlots 32 and reservedSlots 4 leave 28 public slots, so the 29th tracked
                // player on that server starts the check.
                if (players.FindAll(w => w.serverID == server).Count() > serv.totalSlots - serv.reservedSlots) {
                    // He's not in the list... kick him
                    if (!serv.reservedGuids.Contains(GUID)) {
                        // The joining player was added above; once kicked he no longer counts below.
                        host.KickPlayer(server, "Slot Reservation", GUID);
                        PlayerDisconnected(server, GUID);
                    }

                    // When the server is full, as after a reserved player took a slot, the first
                    // non-reserved player in list order is kicked so a slot opens again; the break
                    // limits this to one kick.
                    if (serv.totalSlots == players.FindAll(w => w.serverID == server).Count()) {
                        try {
                            foreach (var p in players.FindAll(w => w.serverID == server)) {
                                if (!serv.reservedGuids.Contains(p.GUID)) {
                                    host.KickPlayer(server, "Slot Reservation", p.GUID);
                                    break;
                                }
                            }
                        } catch {
                            // Do nothing
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches by GUID alone, ignoring the server argument.
        /// </summary>
        public void PlayerDisconnected(string server, ulong GUID) {
            players.Remove(players.Find(w => w.GUID == GUID));
        }

        public void PlayerPing(string server, ulong GUID, uint ping) {
            // Same lookup-or-add pattern as PlayerConnected; a GUID of 0 is never added.
            try {
                players.Find(w => w.GUID == GUID).Ping = ping;
            } catch {
                if (GUID != 0) {
                    players.Add(new PlayerInfoReserverd() { GUID = GUID, Kills = 0, Deaths = 0, Ping = ping, Team = 0, TKs = 0, serverID = server });
                }
            }
        }

        public void PlayerChat(string server, string message, ulong GUID, uint team) {
        }

        public void PlayerTeamChanged(string server, ulong GUID, uint team) {
            try {
                players.Find(w => w.GUID == GUID).Team = team;
            } catch {
                if (GUID != 0) {
                    players.Add(new PlayerInfoReserverd() { GUID = GUID, Kills = 0, Deaths = 0, Ping = 0, Team = team, TKs = 0, serverID = server });
                }
            }
        }

        public void PlayerNameChanged(string server, ulong GUID, string Name) {
            try {
                players.Find(w => w.GUID == GUID).Name = Name;
            } catch {
                if (GUID != 0) {
                    players.Add(new PlayerInfoReserverd() { GUID = GUID, Name = Name, Kills = 0, Deaths = 0, Ping = 0, Team = 0, TKs = 0, serverID = server });
                }
            }
        }

        public void PlayerSuicide(string server, ulong GUID) {
        }

        public void PlayerKill(string server, ulong GUIDAttacker, ulong GUIDVictim, string Weapon) {
        }

        public void ServerMapChange(string server, string map) {
        }

        public void RoundEnd(string server, int team) {
        }

        /// <summary>
        /// The form edits copies, so Cancel leaves servers untouched; OK swaps in the edited list
        /// and rewrites the file of every server in it.
        /// </summary>
        public void Config() {
            using (frmConfig cfg = new frmConfig(this)) {
                cfg.ShowDialog();
                if (cfg.DialogResult == DialogResult.OK) {
                    servers = cfg.tempConfig;
                    // Save config
                    foreach (ServerConfig config in servers) {
                        File.WriteAllText(Path.Combine(path, String.Format("{0} - RS.cfg", config.ID)), config.ToString());
                    }
                }
            }
        }
    }
}
