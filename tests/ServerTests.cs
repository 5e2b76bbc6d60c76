extern alias stub;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using StandIn = stub::GameServer.GameServer;

namespace ChivalryRCON.Tests
{
    /// <summary>
    /// The program's Server, joined as frmMain joins it, against the stand-in game server on free
    /// loopback ports.
    /// </summary>
    public class ServerTests : IDisposable
    {
        private StringWriter output = new StringWriter();
        private StandIn game;
        private Server server;
        private RecordingPlugin plugin = new RecordingPlugin();
        private int port, queryPort;
        const ulong Alice = 76561197960265733, Bob = 76561197960265734;

        public ServerTests()
        {
            TcpListener tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                queryPort = ((IPEndPoint)udp.Client.LocalEndPoint).Port;
            game = new StandIn(port, "secret", queryPort, "AOCTD-Start", TextWriter.Synchronized(output));
            game.Start();
        }

        public void Dispose()
        {
            if (server != null)
                server.Dispose();
            game.Stop();
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                open.Close();
        }

        private Server Connect(string password = "secret")
        {
            // The line includes the query port. plugins is set before initAsync so the plug-in
            // receives the first ServerConnected.
            server = Server.Parse("srv;127.0.0.1;" + port + ";" + password + ";" + queryPort);
            server.plugins = new[] { plugin }.ToList<ChivalryRcon.Extensibility.IRCONPlugin>();
            server.initAsync();
            return server;
        }

        private bool Received(string line)
        {
            // Only whole lines match, so a longer line that merely contains the text does not
            // count.
            return Wait.For(() => output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.None).Contains(line));
        }

        private void Join()
        {
            // Waiting for all three maps ensures login and the map list have arrived before any
            // player joins.
            Assert.True(Wait.For(() => server.Connected && server.Maps.Count == 3));
            game.Send("connect " + Alice + " Alice");
            game.Send("connect " + Bob + " Bob");
            Assert.True(Wait.For(() => server.Players.Count == 2));
        }

        /// <summary>
        /// Single throws if the GUID is missing or listed twice.
        /// </summary>
        private Player Player(ulong GUID)
        {
            return server.Players.Single(p => p.GUID == GUID);
        }

        [Fact]
        public void TheRightPasswordLogsIn()
        {
            Connect();
            Assert.True(Wait.For(() => server.Connected));
            Assert.True(plugin.Has("ServerConnected|srv"));
        }

        [Fact]
        public void AWrongPasswordDoesNotConnect()
        {
            // The two-second wait shows only that no connection followed within that time.
            Connect("wrong");
            Assert.True(Received("Login refused"));
            Assert.False(Wait.For(() => server.Connected, 2000));
            Assert.False(plugin.Has("ServerConnected|srv"));
        }

        [Fact]
        public void PlayerEventsReachPlayersAndPlugins()
        {
            Connect();
            Join();
            Assert.Equal("Alice", Player(Alice).Name);
            Assert.True(plugin.Has("PlayerConnected|srv|" + Alice + "|Alice"));

            game.Send("team " + Alice + " 0");
            game.Send("team " + Bob + " 1");
            game.Send("name " + Bob + " Robert");
            game.Send("kill " + Alice + " " + Bob + " sword");
            game.Send("ping " + Bob + " 120");
            // The ping is sent last, so once it shows, the earlier commands on the same connection
            // are expected to be handled. Alice on team 0 killing Bob on team 1 counts as a kill
            // for her and a death for him, not a team kill.
            Assert.True(Wait.For(() => Player(Bob).Ping == 120));
            Assert.Equal(new object[] { 0U, 1U, "Robert", 1, 0, 1 }, new object[] { Player(Alice).Team, Player(Bob).Team, Player(Bob).Name, Player(Alice).Kills, Player(Alice).TKs, Player(Bob).Deaths });
            Assert.True(plugin.Has("PlayerTeamChanged|srv|" + Bob + "|1"));
            Assert.True(plugin.Has("PlayerNameChanged|srv|" + Bob + "|Robert"));
            Assert.True(plugin.Has("PlayerKill|srv|" + Alice + "|" + Bob + "|sword"));
            Assert.True(plugin.Has("PlayerPing|srv|" + Bob + "|120"));

            // With Bob on Alice's team, the axe kill counts as a team kill. Kills stays 1, TKs
            // becomes 1 and Bob's deaths reach 2. The suicide gives Alice her first death.
            game.Send("team " + Bob + " 0");
            game.Send("kill " + Alice + " " + Bob + " axe");
            game.Send("suicide " + Alice);
            Assert.True(Wait.For(() => Player(Alice).Deaths == 1));
            Assert.Equal(new[] { 1, 1, 2 }, new[] { Player(Alice).Kills, Player(Alice).TKs, Player(Bob).Deaths });
            Assert.True(plugin.Has("PlayerSuicide|srv|" + Alice));

            game.Send("disconnect " + Bob);
            Assert.True(Wait.For(() => server.Players.Count == 1));
            Assert.True(plugin.Has("PlayerDisconnected|srv|" + Bob));

            // More packets than one read tick takes are read over the next ticks.
            for (ulong guid = 1; guid <= 250; guid++)
                game.Send("connect " + guid + " Player" + guid);
            // The one remaining player plus 250 gives 251. The absence of ServerRemoved shows the
            // backlog did not drop the connection.
            Assert.True(Wait.For(() => server.Players.Count == 251));
            Assert.False(plugin.Has("ServerRemoved|srv"));
        }

        [Fact]
        public void ChatReachesChatAndPluginsBothWays()
        {
            Connect();
            Join();
            game.Send("team " + Alice + " 1");
            game.Send("chat " + Alice + " 1 to my team");
            game.Send("chat " + Alice + " 0 to all");
            // The number after the GUID is the team flag, and 1 yields "(TEAM)". Chat keeps
            // arrival order, so entries 2 to 4 are the admin messages below.
            Assert.True(Wait.For(() => server.Chat.Count == 2));
            Assert.EndsWith("Alice(TEAM): to my team", server.Chat[0]);
            Assert.StartsWith("1\t1\t", server.Chat[0]);
            Assert.EndsWith("] Alice: to all", server.Chat[1]);
            Assert.True(plugin.Has("PlayerChat|srv|to all|" + Alice + "|0"));

            // chatSay and privateSay add the ADMIN or ADMIN(PRIVATE) prefix, and the private Chat
            // entry names the target GUID in brackets. chatSayBIG sends the text bare and logs it
            // as CONSOLE(BIG).
            server.chatSay("hello");
            server.privateSay(Bob, "psst");
            server.chatSayBIG("big news");
            Assert.True(Received("SAY_ALL ADMIN: hello"));
            Assert.True(Received("SAY " + Bob + " ADMIN(PRIVATE): psst"));
            Assert.True(Received("SAY_ALL_BIG big news"));
            Assert.EndsWith("ADMIN: hello", server.Chat[2]);
            Assert.EndsWith("ADMIN(PRIVATE): [" + Bob + "] psst", server.Chat[3]);
            Assert.StartsWith("3\t3\t", server.Chat[4]);
            Assert.EndsWith("CONSOLE(BIG): big news", server.Chat[4]);
        }

        [Fact]
        public void MapsFollowTheServer()
        {
            Connect();
            Assert.True(Wait.For(() => server.Maps.Count == 3));
            Assert.Equal(new[] { "AOCTD-Start", "AOCFFA-Arena", "AOCTO-Keep" }, server.Maps);
            Assert.Equal("AOCTD-Start", server.MAP);

            // After CHANGE_MAP is sent, MAP and the ServerMapChange event are expected to follow.
            server.changeMap("AOCTO-Keep");
            Assert.True(Received("CHANGE_MAP AOCTO-Keep"));
            Assert.True(Wait.For(() => server.MAP == "AOCTO-Keep"));
            Assert.True(plugin.Has("ServerMapChange|srv|AOCTO-Keep"));

            // Only the query port tells of this one.
            game.Map = "AOCFFA-Arena";
            Assert.True(Wait.For(() => server.MAP == "AOCFFA-Arena"));
        }

        [Fact]
        public void ModerationReachesTheServer()
        {
            Connect();
            Join();
            // A kick removes Bob from Players and raises PlayerDisconnected, as a disconnect
            // would. The temp ban and unban for Bob are still sent after he is gone. The permanent
            // ban removes Alice, leaving no players.
            server.kickPlayer(Bob, "spamming");
            Assert.True(Received("KICK_PLAYER " + Bob + " spamming"));
            Assert.True(Wait.For(() => server.Players.Count == 1));
            Assert.True(plugin.Has("PlayerDisconnected|srv|" + Bob));

            server.banPlayerPerm(Alice, "cheating");
            server.banPlayerTemp(Bob, "rude", 3600);
            server.unBanPlayer(Bob);
            Assert.True(Received("BAN_PLAYER " + Alice + " cheating"));
            Assert.True(Received("TEMP_BAN_PLAYER " + Bob + " rude 3600"));
            Assert.True(Received("UNBAN_PLAYER " + Bob));
            Assert.True(Wait.For(() => server.Players.Count == 0));
        }

        [Fact]
        public void ADroppedConnectionLogsInAgain()
        {
            Connect();
            Join();
            // Calling the handler directly acts as a lost socket. Players must be cleared and
            // ServerRemoved raised at once, then the Server logs in again by itself, giving a
            // second ServerConnected.
            server.asyncClient_ConnectionLost(null);
            Assert.True(plugin.Has("ServerRemoved|srv"));
            Assert.Empty(server.Players);
            Assert.True(Wait.For(() => server.Connected && plugin.Count("ServerConnected|srv") == 2));
        }

        [Fact]
        public void APacketThatArrivesInTwoPartsIsReadWhole()
        {
            // A bare listener plays the game server so bytes can be written in chosen pieces. The
            // line has no query port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                server = Server.Parse("raw;127.0.0.1;" + ((IPEndPoint)listener.LocalEndpoint).Port + ";secret");
                server.plugins = new[] { plugin }.ToList<ChivalryRcon.Extensibility.IRCONPlugin>();
                server.initAsync();
                using (TcpClient far = listener.AcceptTcpClient())
                {
                    NetworkStream stream = far.GetStream();
                    // The greeting is a SERVER_CONNECT with a challenge string. The client's login
                    // reply is read and ignored. A header-only, 6-byte SERVER_CONNECT_SUCCESS then
                    // completes the login.
                    Packet hello = new Packet { msgType = Packet.MessageType.SERVER_CONNECT };
                    hello.addString("challenge");
                    byte[] greeting = hello.encode();
                    stream.Write(greeting, 0, greeting.Length);
                    stream.Read(new byte[64], 0, 64);
                    stream.Write(new Packet { msgType = Packet.MessageType.SERVER_CONNECT_SUCCESS }.encode(), 0, 6);
                    Assert.True(Wait.For(() => server.Connected));

                    Packet connect = new Packet { msgType = Packet.MessageType.PLAYER_CONNECT };
                    connect.addGUID(Alice);
                    connect.addString("Alice");
                    byte[] data = connect.encode();
                    // The first 10 bytes are the 6-byte header and half the GUID. The sleep lets a
                    // read tick see only this part, which must be held until the rest arrives
                    // rather than misread or treated as a lost connection.
                    stream.Write(data, 0, 10);
                    Thread.Sleep(1200);
                    stream.Write(data, 10, data.Length - 10);
                    Assert.True(Wait.For(() => server.Players.Count == 1));
                    Assert.False(plugin.Has("ServerRemoved|raw"));
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void TheMainWindowServesThePluginsAsHost()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string before = Directory.GetCurrentDirectory();
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "servers.cfg"), "srv;127.0.0.1;" + port + ";secret;" + queryPort + Environment.NewLine);
            Directory.SetCurrentDirectory(folder);
            try
            {
                frmMain form = new frmMain();
                form.Show();
                // With no map chosen and no player row, Change Level and Copy do nothing.
                ProgramTests.Control<Button>(form, "btnChangeMap").PerformClick();
                // The Copy menu items are private fields, so they are reached by reflection.
                foreach (string item in new[] { "nameToolStripMenuItem", "gUIDToolStripMenuItem" })
                    ((ToolStripMenuItem)typeof(frmMain).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
                // GetMapList can give null before the connection is ready, so null falls back to
                // an empty array.
                Assert.True(Wait.For(() => (form.GetMapList("srv") ?? new string[0]).Length == 3));
                Assert.Equal(new[] { "AOCTD-Start", "AOCFFA-Arena", "AOCTO-Keep" }, form.GetMapList("srv"));

                // No player joined, so the kick and bans are sent for GUIDs the server does not
                // list. SayToPlayer with hideAdmin true sends no ADMIN prefix.
                Assert.True(form.SayToAll("srv", "hello", false));
                Assert.True(form.SayToPlayer("srv", "psst", Alice, true));
                Assert.True(form.KickPlayer("srv", "spamming", Bob));
                Assert.True(form.BanPlayerTemp("srv", "rude", Bob, 60));
                Assert.True(form.BanPlayerPerm("srv", "cheating", Alice));
                Assert.True(form.UnBanPlayer("srv", Alice));
                foreach (string line in new[] { "SAY_ALL ADMIN: hello", "SAY " + Alice + " psst", "KICK_PLAYER " + Bob + " spamming",
                    "TEMP_BAN_PLAYER " + Bob + " rude 60", "BAN_PLAYER " + Alice + " cheating", "UNBAN_PLAYER " + Alice })
                    Assert.True(Received(line), line);

                // A name that matches no server gives false from the actions and null from
                // GetMapList.
                Assert.False(form.SayToAll("nowhere", "hello", false));
                Assert.False(form.KickPlayer("nowhere", "spamming", Bob));
                Assert.Null(form.GetMapList("nowhere"));
            }
            finally
            {
                // The form is not in a using block, so closing every open form ends it before its
                // folder is deleted.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    open.Close();
                Directory.SetCurrentDirectory(before);
                Directory.Delete(folder, true);
            }
        }
    }
}
