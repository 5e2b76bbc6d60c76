/*
 * Test doubles and a polling helper shared by the suites. RecordingHost takes the place of the
 * program's IHost and logs each call. RecordingPlugin takes the place of a plug-in and logs each
 * event. Wait.For lets a test wait on state changed by other threads or by window messages. Each
 * log entry is the name and arguments joined with "|", and tests match these exactly, e.g.
 * "PlayerKill|srv|1|2|sword".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ChivalryRcon.Extensibility;
using Xunit;

// Plug-ins share files beside their assemblies, the program's forms and the current folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChivalryRCON.Tests
{
    /// <summary>
    /// An IHost that records what the plug-ins ask of it, one line a call.
    /// </summary>
    public class RecordingHost : IHost
    {
        /// <summary>
        /// Record adds to this list under a lock, so read it under the same lock or after the
        /// plug-ins have stopped calling.
        /// </summary>
        public List<string> Calls = new List<string>();

        public bool SayToAll(string server, string message, bool hideAdmin) { return Record("SayToAll", server, message, hideAdmin); }
        public bool SayToPlayer(string server, string message, ulong GUID, bool hideAdmin) { return Record("SayToPlayer", server, message, GUID, hideAdmin); }
        public bool KickPlayer(string server, string reason, ulong GUID) { return Record("KickPlayer", server, reason, GUID); }
        public bool BanPlayerTemp(string server, string reason, ulong GUID, int Seconds) { return Record("BanPlayerTemp", server, reason, GUID, Seconds); }
        public bool BanPlayerPerm(string server, string reason, ulong GUID) { return Record("BanPlayerPerm", server, reason, GUID); }
        public bool UnBanPlayer(string server, ulong GUID) { return Record("UnBanPlayer", server, GUID); }
        public string[] GetMapList(string server) { Record("GetMapList", server); return new string[0]; }
        public void ShowNotification(string Title, string Message) { Record("ShowNotification", Title, Message); }

        /// <summary>
        /// Every recorded action returns true, as if the server had accepted it. GetMapList always
        /// gives an empty array.
        /// </summary>
        private bool Record(params object[] call)
        {
            lock (Calls)
                Calls.Add(string.Join("|", call));
            return true;
        }
    }

    /// <summary>
    /// A plug-in that records every event the program hands it, one line an event.
    /// </summary>
    public class RecordingPlugin : IRCONPlugin
    {
        /// <summary>
        /// Events are written from whichever thread raises them, so Record, Has and Count all lock
        /// the list.
        /// </summary>
        public List<string> Events = new List<string>();
        public IHost host { get; set; }
        public string PluginName { get { return "Recorder"; } }

        /// <summary>
        /// init and Config do nothing, so the recorder needs no start-up or settings.
        /// </summary>
        public void init() { }
        public void Config() { }
        public void ServerConnected(string server) { Record("ServerConnected", server); }
        public void ServerRemoved(string server) { Record("ServerRemoved", server); }
        public void PlayerConnected(string server, ulong GUID, string name) { Record("PlayerConnected", server, GUID, name); }
        public void PlayerDisconnected(string server, ulong GUID) { Record("PlayerDisconnected", server, GUID); }
        public void PlayerSuicide(string server, ulong GUID) { Record("PlayerSuicide", server, GUID); }
        public void PlayerPing(string server, ulong GUID, uint Ping) { Record("PlayerPing", server, GUID, Ping); }
        public void PlayerChat(string server, string message, ulong GUID, uint team) { Record("PlayerChat", server, message, GUID, team); }
        public void PlayerTeamChanged(string server, ulong GUID, uint team) { Record("PlayerTeamChanged", server, GUID, team); }
        public void PlayerNameChanged(string server, ulong GUID, string Name) { Record("PlayerNameChanged", server, GUID, Name); }
        public void PlayerKill(string server, ulong GUIDAttacker, ulong GUIDVictim, string Weapon) { Record("PlayerKill", server, GUIDAttacker, GUIDVictim, Weapon); }
        public void ServerMapChange(string server, string map) { Record("ServerMapChange", server, map); }
        public void RoundEnd(string server, int team) { Record("RoundEnd", server, team); }

        public bool Has(string line)
        {
            lock (Events)
                return Events.Contains(line);
        }

        public int Count(string line)
        {
            lock (Events)
                return Events.Count(e => e == line);
        }

        private void Record(params object[] e)
        {
            lock (Events)
                Events.Add(string.Join("|", e));
        }
    }

    public static class Wait
    {
        /// <summary>
        /// Waits up to ten seconds for the condition, handling the window messages of this thread
        /// meanwhile (the program's forms invoke onto it).
        /// </summary>
        public static bool For(Func<bool> condition, int milliseconds = 10000)
        {
            // The condition is checked before the deadline, so an already true condition returns
            // at once; after that it is rechecked every 20 ms. DoEvents runs the Control.Invoke
            // calls queued onto this thread. Without it, an update bound to a form would never
            // happen and the wait would time out.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
