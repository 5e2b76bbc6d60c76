/*
 * Writes in-game chat to one log file per server, kept in a ChatLogger folder beside the plugin
 * assembly, and is exported through MEF as an IRCONPlugin. Connect, name-change and team-change
 * events keep an in-memory player list keyed by GUID. PlayerChat reads that list to add the
 * sender's name and a team marker to each line, and disconnects remove the entry. init must run
 * before the first chat so that the folder exists for File.Create.
 */
namespace ChatLogger
{
    using ChivalryRcon.Extensibility;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;

    [Export(typeof(IRCONPlugin))]
    public class ChatLogger : IRCONPlugin
    {
        private string path;
        /// <summary>
        /// A single list is shared by all servers, because the server argument is ignored when
        /// players are added, looked up or removed.
        /// </summary>
        private List<PlayerInfo> players;

        public ChatLogger()
        {
            // The log folder is resolved once here, and init resolves the same folder again to
            // create it.
            this.path = Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(ChatLogger)).Location), @"ChatLogger");
            this.players = new List<PlayerInfo>();
        }

        public void Config()
        {
            MessageBox.Show("No Config Necessary");
        }

        public void init()
        {
            if (!Directory.Exists(Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(ChatLogger)).Location), @"ChatLogger")))
            {
                Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(ChatLogger)).Location), @"ChatLogger"));
            }
        }

        public void PlayerChat(string server, string message, ulong GUID, uint team)
        {
            if (!File.Exists(Path.Combine(path, server + " - Chat.log")))
            {
                File.Create(Path.Combine(path, server + " - Chat.log")).Close();
            }

            StringBuilder log = new StringBuilder();

            try
            {
                // Find returns null for an unknown GUID, so reading Name throws and the catch
                // writes " - " in place of the name. For a known sender whose stored team equals
                // the team argument, the line reads "dd/MM/yyyy HH:mm:ss (GUID) Name(Team):
                // message" with a trailing space before the newline.
                log.AppendFormat("{0} ({1}) {2}{3}: {4} " + Environment.NewLine, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), GUID, players.Find(w => w.GUID == GUID).Name, (players.Find(w => w.GUID == GUID).Team == team ? "(Team)" : ""), message);
            }
            catch
            {
                log.AppendFormat("{0} ({1}) {2}{3}: {4} " + Environment.NewLine, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), GUID, " - ", "", message);
            }

            File.AppendAllText(Path.Combine(path, server + " - Chat.log"), log.ToString());
        }

        public void PlayerConnected(string server, ulong GUID, string Name)
        {
            try
            {
                // When no entry has this GUID, Find returns null and the assignment throws, which
                // routes the call to the catch. The catch adds a new entry unless the GUID is 0.
                players.Find(w => w.GUID == GUID).Name = Name;
            }
            catch
            {
                if (GUID != 0)
                {
                    players.Add(new PlayerInfo
                    {
                        GUID = GUID,
                        Name = Name,
                        Kills = 0,
                        Deaths = 0,
                        Ping = 0,
                        Team = 0,
                        TKs = 0
                    });
                }
            }
        }

        public void PlayerDisconnected(string server, ulong GUID)
        {
            // For an unknown GUID, Find returns null and Remove gets null, so nothing is removed.
            players.Remove(players.Find(w => w.GUID == GUID));
        }

        public void PlayerKill(string server, ulong GUIDAttacker, ulong GUIDVictim, string Weapon)
        {
        }

        public void PlayerNameChanged(string server, ulong GUID, string Name)
        {
            try
            {
                // Works the same way as PlayerConnected: an existing entry is renamed, and an
                // unknown non-zero GUID is added.
                players.Find(w => w.GUID == GUID).Name = Name;
            }
            catch
            {
                if (GUID != 0)
                {
                    players.Add(new PlayerInfo
                    {
                        GUID = GUID,
                        Name = Name,
                        Kills = 0,
                        Deaths = 0,
                        Ping = 0,
                        Team = 0,
                        TKs = 0
                    });
                }
            }
        }

        public void PlayerPing(string server, ulong GUID, uint Ping)
        {
        }

        public void PlayerSuicide(string server, ulong GUID)
        {
        }

        public void PlayerTeamChanged(string server, ulong GUID, uint team)
        {
            try
            {
                players.Find(w => w.GUID == GUID).Team = team;
            }
            catch
            {
                if (GUID != 0)
                {
                    // Entries created here have no Name set. Chat lines from such a player show an
                    // empty name until a connect or name-change event fills it in.
                    players.Add(new PlayerInfo
                    {
                        GUID = GUID,
                        Kills = 0,
                        Deaths = 0,
                        Ping = 0,
                        Team = team,
                        TKs = 0
                    });
                }
            }
        }

        public string PluginName
        {
            get
            {
                return @"Chat Logger 1.0";
            }
        }

        public void RoundEnd(string server, int team)
        {
        }

        public void ServerConnected(string server)
        {
        }

        public void ServerMapChange(string server, string map)
        {
        }

        public void ServerRemoved(string server)
        {
        }

        public IHost host { get; set; }
    }
}
