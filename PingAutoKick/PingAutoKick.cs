/*
 * Kicks players whose ping stays high, using limits set separately for each server. The host must
 * call init before ServerConnected, because ServerConnected loads or creates a "<server> -
 * PAK.cfg" file in a folder beside the plugin assembly, and init creates that folder. Player
 * events keep one PlayerInfoPing per GUID and add an entry the first time a GUID is seen.
 * PlayerPing counts readings at or above the server's maxPing and asks the host to kick the player
 * once the count exceeds maxCount. Config opens frmConfig on the same servers list and writes
 * every entry back to its file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using ChivalryRcon.Extensibility;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace PingAutoKick
{
    /// <summary>
    /// Player record that adds a tally of high-ping readings and the ID of the server it was first
    /// seen on.
    /// </summary>
    internal class PlayerInfoPing : PlayerInfo
    {

        /// <summary>
        /// Only PlayerPing increments this, and only while the server is enabled. Readings below
        /// maxPing leave it unchanged, so it counts high readings in total rather than in a row.
        /// </summary>
        public int PingCount { get; set; }
        public string serverID { get; set; }

    }//playerinfoping

    /// <summary>
    /// Settings for one server, stored as a single line of text in that server's config file.
    /// </summary>
    public class ServerConfig
    {
        public string ID { get; set; }
        public int maxPing { get; set; }
        public int maxCount { get; set; }
        public bool enabled { get; set; }

        public override string ToString()
        {
            // For example, ID "srv", maxPing 250, maxCount 10 and disabled gives "srv;250;10;0".
            return ID + ";" + maxPing + ";" + maxCount + ";" + (enabled ? "1" : "0");
        }
        public static ServerConfig Parse(string s)
        {
            ServerConfig config = new ServerConfig();

            // This is the inverse of ToString. Fewer than four fields throws
            // IndexOutOfRangeException and a non-numeric limit throws FormatException. Any fourth
            // field other than "1" reads as disabled, and extra fields are ignored.
            string[] p = s.Split(';');
            config.ID = p[0];
            config.maxPing = Int32.Parse(p[1]);
            config.maxCount = Int32.Parse(p[2]);
            config.enabled = p[3] == "1";

            return config;
        }
    }

    /// <summary>
    /// The export lets a MEF host find this class as an IRCONPlugin.
    /// </summary>
    [Export(typeof(IRCONPlugin))]

    public class PingAutoKick : IRCONPlugin
    {
        #region RCON Plugin Items/Methods

        public void init()
        {
            if (!Directory.Exists(Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(PingAutoKick)).Location), "PingAutoKick")))
            {
                Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(PingAutoKick)).Location), "PingAutoKick"));
            }
        }

        public string PluginName
        {
            get { return "Ping Auto Kick 1.0"; }
        }

        public IHost host
        {
            get;
            set;
        }

        #endregion

        #region Variables/objects/servers/players/properties

        /// <summary>
        /// Holds players from every server and is searched by GUID alone.
        /// </summary>
        List<PlayerInfoPing> players = new List<PlayerInfoPing>();

        /// <summary>
        /// Public so that frmConfig can read and edit the same list.
        /// </summary>
        public List<ServerConfig> servers = new List<ServerConfig>();

        string path = Path.Combine(Path.GetDirectoryName(Assembly.GetAssembly(typeof(PingAutoKick)).Location), "PingAutoKick");

        #endregion

        #region Close, Open, Config/Chat commands

        public void ServerConnected(string server)
        {
            // A server's first connection gets default settings: disabled, a ping limit of 250 and
            // a count limit of 10. Later connections read the saved file.
            if (!File.Exists(Path.Combine(path, server + " - PAK.cfg")))
            {
                // The handle is closed here so that WriteAllText can open the file again.
                File.Create(Path.Combine(path, server + " - PAK.cfg")).Close();

                ServerConfig tempConfig = new ServerConfig();
                tempConfig.ID = server;
                tempConfig.enabled = false;
                tempConfig.maxCount = 10;
                tempConfig.maxPing = 250;
                servers.Add(tempConfig);
                File.WriteAllText(Path.Combine(path, server + " - PAK.cfg"),tempConfig.ToString());
            }
            else
            {
                servers.Add(ServerConfig.Parse(File.ReadAllText(Path.Combine(path, server + " - PAK.cfg"))));
            }
        }

        public void ServerRemoved(string server)
        {
            //Remove the server's config and its players
            servers.Remove(servers.Find(w => w.ID == server));
            // If no config matches, Find returns null and List.Remove(null) just returns false.
            players.RemoveAll(w => w.serverID == server);
        }
        #endregion

        #region Player Connection/Ping/Chat

        public void PlayerConnected(string server, ulong GUID, string Name)
        {
            //player just connected, add it to the list
            try
            {
                // Find returns null for an unknown GUID. Using that null throws
                // NullReferenceException, and the catch block adds the player instead. GUID 0 is
                // never added.
                players.Find(w => w.GUID == GUID).Name = Name;
            }
            catch
            {
                if (GUID != 0)
                    players.Add(new PlayerInfoPing() { GUID = GUID, Name = Name, Kills = 0, Deaths = 0, Ping = 0, Team = 0, TKs = 0, serverID = server });
            }
        }

        public void PlayerDisconnected(string server, ulong GUID)
        {
            // If the GUID is unknown, Remove gets null and nothing changes.
            players.Remove(players.Find(w => w.GUID == GUID));
        }

        public void PlayerPing(string server, ulong GUID, uint ping)
        {
            try
            {
                // Same lookup-or-add pattern as PlayerConnected, but a new entry starts with this
                // reading as its Ping.
                players.Find(w => w.GUID == GUID).Ping = ping;
            }
            catch
            {
                if (GUID != 0)
                    players.Add(new PlayerInfoPing() { GUID = GUID, Kills = 0, Deaths = 0, Ping = ping, Team = 0, TKs = 0, serverID = server });
            }


            try
            {
                // A server with no config makes Find return null. The resulting exception is
                // swallowed by the empty catch, so no counting or kicking happens. The same
                // applies to GUID 0, which never gets a player entry.
                if (servers.Find(w => w.ID == server).enabled)
                {
                    // The test is >=, so with maxPing 250 a reading of 250 counts and 249 does
                    // not.
                    if (players.Find(w => w.GUID == GUID).Ping >= servers.Find(w => w.ID == server).maxPing)
                    {
                        players.Find(w => w.GUID == GUID).PingCount += 1;
                    }

                    // Only while enabled. With maxCount 10 the kick comes on the 11th high reading,
                    // since the test is strictly greater.
                    if (players.Find(w => w.GUID == GUID).PingCount > servers.Find(w => w.ID == server).maxCount)
                    {
                        // The kick message includes the server's ping limit.
                        host.KickPlayer(server, "Your ping is too High MAX:" + servers.Find(w => w.ID == server).maxPing, GUID);
                    }
                }
            }
            catch { }
        }

        public void PlayerChat(string server, string message, ulong GUID, uint team)
        {

        }
        #endregion

        #region Player Events
        public void PlayerTeamChanged(string server, ulong GUID, uint team)
        {
            try
            {
                // Same lookup-or-add pattern. A new entry records only the team.
                players.Find(w => w.GUID == GUID).Team = team;
            }
            catch
            {
                if (GUID != 0)
                    players.Add(new PlayerInfoPing() { GUID = GUID, Kills = 0, Deaths = 0, Ping = 0, Team = team, TKs = 0, serverID = server });
            }
        }

        public void PlayerNameChanged(string server, ulong GUID, string Name)
        {
            try
            {
                // Same as PlayerConnected: rename the player if known, otherwise add them.
                players.Find(w => w.GUID == GUID).Name = Name;
            }
            catch
            {
                if (GUID != 0)
                    players.Add(new PlayerInfoPing() { GUID = GUID, Name = Name, Kills = 0, Deaths = 0, Ping = 0, Team = 0, TKs = 0, serverID = server });
            }
        }

        public void PlayerSuicide(string server, ulong GUID)
        {

        }

        public void PlayerKill(string server, ulong GUIDAttacker, ulong GUIDVictim, string Weapon)
        {

        }
        #endregion
        #region Server Events
        public void ServerMapChange(string server, string map)
        {
            
        }

        public void RoundEnd(string server, int team)
        {

        }

        #endregion

        #region Config

        public void Config()
        {
            // The using block disposes the form after the modal dialog closes.
            using(frmConfig configWindow = new frmConfig(this))
            {
                configWindow.ShowDialog();
                // Only btnOk sets OK. Closing the dialog any other way skips saving.
                if(configWindow.DialogResult == DialogResult.OK)
                {
                    // tempConfig is the same list object, so the form's edits already applied as
                    // they were made. This step writes each entry to its file so that
                    // ServerConnected reloads it next time.
                    servers = configWindow.tempConfig;
                    //Write out the config files for auto start
                    foreach(ServerConfig config in servers)
                    {
                        File.WriteAllText(Path.Combine(path, config.ID + " - PAK.cfg"), config.ToString());
                    }
                }
            }
        }

        #endregion

    }
}
