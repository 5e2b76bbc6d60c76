using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ChivalryRcon.Extensibility;
using System.ComponentModel.Composition;
using System.Windows.Forms;


namespace Report
{
    [Export(typeof(IRCONPlugin))]
    public class ReportPlugin : IRCONPlugin
    {
        public IHost host
        {
            get;
            set;
        }

        /// <summary>
        /// Reports go to a "Reports" folder beside this plugin's assembly; init creates it.
        /// </summary>
        private String path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetAssembly(typeof(ReportPlugin)).Location), "Reports");

        private List<PlayerInfoReport> players = new List<PlayerInfoReport>();
        public void init()
        {
            // If the path doesn't exist.
            if (!System.IO.Directory.Exists(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetAssembly(typeof(ReportPlugin)).Location), "Reports")))
            {
                //Creates directory where all reports will go
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetAssembly(typeof(ReportPlugin)).Location), "Reports"));
            }
        }

        public String PluginName
        {
            get { return "Report 1.0"; } // Listed in the plugins.
        }

        public void ServerConnected(String server)
        {
        }

        public void ServerRemoved(String server) // This is called when the connection to a server is lost.
        {
        }

        public void PlayerConnected(string server, ulong GUID, string Name)
        {
            // Passed along information of Player name, GUID and server on which they joined.
            // Find the player by GUID and update the Player Name     
            try
            {
                // Find returns null for an unknown GUID, so the assignment throws and the catch
                // adds the player instead.
                players.Find((w) => w.GUID == GUID).Name = Name;
            }
            // If the player isn't found by the GUID, then add a new player entry.
            catch
            {
                // If the GUID is not 0.
                if (GUID != 0)
                {
                    players.Add(new PlayerInfoReport { GUID = GUID, Name = Name, Kills = 0, Deaths = 0, Ping = 0, Team = 0, TKs = 0, serverID = server });
                }
            }
        }

        public void PlayerDisconnected(string server, ulong GUID)
        {
            // Nothing happens for an unknown GUID, since Remove of null finds no entry.
            players.Remove(players.Find((w) => w.GUID == GUID));
        }

        public void PlayerPing(string server, ulong GUID, uint Ping)
        {
        }

        public void PlayerChat(string server, string message, ulong GUID, uint team)
        {
            StringBuilder sbuilderOutput = new StringBuilder();
            try
            {
                // Matching ignores case and surrounding spaces, so " !REPORT now" also counts.
                if (message.ToLower().Trim().StartsWith("!report"))  // Checks to see if a player said "!report"
                {
                    // Checks that if the file doesn't exist based on the server id and the current timestamp
                    if (!System.IO.File.Exists(System.IO.Path.Combine(path, server + " - Report - " + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".log")))
                    {
                        // Creates a new file with the server Id and the timestamp
                        System.IO.File.Create(System.IO.Path.Combine(path, server + " - Report - " + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".log")).Close();
                    }
                    // The file name is rebuilt from the clock each time, so a second boundary
                    // between these steps can write to a different file than the one just created.
                    sbuilderOutput.AppendFormat("{0} ({1}) {2}{3}: {4} " + Environment.NewLine,
                        DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"),
                        GUID, // The id of the player who reported.
                        players.Find(w => w.GUID == GUID)?.Name, // Finds the player's name based on the id.
                        players.Find(w => w.GUID == GUID)?.Team == team ? "(Team)" : "", // Marks the message when the player's team matches the chat team.
                        message);

                    // Only players whose serverID matches are listed, because the list holds
                    // players from every connected server.
                    foreach (var p in players.Where(w => w.serverID == server))
                    {
                        sbuilderOutput.AppendFormat("GUID:{0} - Name: {1} " + Environment.NewLine, p.GUID, p.Name);
                    }
                    // AppendAllText creates the file if absent, and two reports in the same second
                    // share one file.
                    System.IO.File.AppendAllText(System.IO.Path.Combine(path, server + " - Report - " + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".log"), sbuilderOutput.ToString());
                    host.ShowNotification("NEW REPORT!" + server, string.Format("{0} ({1}) {2}{3}: {4} ",
                        DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"),
                        GUID,
                        players.Find(w => w.GUID == GUID)?.Name,
                        players.Find(w => w.GUID == GUID)?.Team == team ? "(Team)" : "",
                        message));
                }
                // This is not an else, so a message starting with "!report" never also matches
                // here and only gets the report path.
                if (message.ToLower().Trim().StartsWith("!admin"))
                {
                    host.ShowNotification("Admin notification!" + server, string.Format("{0} ({1}) {2}{3}: {4} ",
                        DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"),
                        GUID,
                        players.Find(w => w.GUID == GUID)?.Name,
                        players.Find(w => w.GUID == GUID)?.Team == team ? "(Team)" : "",
                        message));
                }
            }
            catch { }
        }

        public void PlayerTeamChanged(string server, ulong GUID, uint team)
        {
            try
            {
                // Same lookup-or-add pattern as PlayerConnected; a player first seen here is added
                // without a name.
                players.Find((w) => w.GUID == GUID).Team = team;
            }
            catch // If the player doesn't exist, add new player
            {
                if (GUID != 0)
                {
                    players.Add(new PlayerInfoReport { GUID = GUID, Kills = 0, Deaths = 0, Ping = 0, Team = team, TKs = 0, serverID = server });
                }
            }
        }

        public void PlayerNameChanged(string server, ulong GUID, string Name)
        {
            try
            {
                players.Find((w) => w.GUID == GUID).Name = Name;
            }
            catch
            {
                if (GUID != 0)
                {
                    players.Add(new PlayerInfoReport { GUID = GUID, Name = Name, Kills = 0, Deaths = 0, Ping = 0, Team = 0, TKs = 0, serverID = server });
                }
            }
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
            MessageBox.Show("No Config Necessary"); // Just notifies the user that there isn't a config.
        }
    }
}
