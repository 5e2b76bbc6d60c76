/*
 * Calls the event methods of the PingAutoKick, Report, Announcer, ChatLogger and ReservedSlots
 * plug-ins directly, with a RecordingHost as their host. The tests then check the host calls it
 * recorded and the files each plug-in reads or writes beside its assembly. Every plug-in goes
 * through Start before any event, so its host is set and init has run. Config files are written
 * before ServerConnected, which is when the tests expect them to be loaded.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ChivalryRcon.Extensibility;
using Xunit;

namespace ChivalryRCON.Tests
{
    /// <summary>
    /// The five plug-ins, called as the program calls them; each test takes a server name of its
    /// own and removes the files that the plug-ins wrote for it.
    /// </summary>
    public class PluginTests : IDisposable
    {
        /// <summary>
        /// Every config, report and log name in these tests begins with this value, including
        /// derived names such as server + "-private", so one prefix search in Dispose finds them
        /// all.
        /// </summary>
        private string server = "test-" + Guid.NewGuid().ToString("N");
        private RecordingHost host = new RecordingHost();

        /// <summary>
        /// Sets host before init so the plug-in has it from its first call, and returns the plug-in
        /// as its own type so tests can reach members such as servers.
        /// </summary>
        private T Start<T>(T plugin) where T : IRCONPlugin
        {
            plugin.host = host;
            plugin.init();
            return plugin;
        }

        private static string Folder(IRCONPlugin plugin, string name)
        {
            return Path.Combine(Path.GetDirectoryName(plugin.GetType().Assembly.Location), name);
        }

        public void Dispose()
        {
            // Deletes every file whose name starts with this test's server name, in the
            // PingAutoKick assembly's folder and in all folders below it.
            string bin = Path.GetDirectoryName(typeof(PingAutoKick.PingAutoKick).Assembly.Location);
            foreach (string file in Directory.GetFiles(bin, server + "*", SearchOption.AllDirectories))
                File.Delete(file);
        }

        [Fact]
        public void PingAutoKickKicksAPlayerWhosePingStaysHighOnAnEnabledServer()
        {
            var plugin = Start(new PingAutoKick.PingAutoKick());
            File.WriteAllText(Path.Combine(Folder(plugin, "PingAutoKick"), server + " - PAK.cfg"),
                new PingAutoKick.ServerConfig { ID = server, maxPing = 200, maxCount = 2, enabled = true }.ToString());
            plugin.ServerConnected(server);
            plugin.PlayerConnected(server, 1, "Laggy");
            plugin.PlayerConnected(server, 2, "Fine");

            // Player 1 reports 200 and then 300 against maxPing 200 and maxCount 2, and player 2
            // reports 199; the next assert requires that none of this kicks anyone yet.
            plugin.PlayerPing(server, 1, 200);
            plugin.PlayerPing(server, 1, 300);
            plugin.PlayerPing(server, 2, 199);
            Assert.Empty(host.Calls);
            // Player 1's third report, 250, must bring the kick, while player 2 stays one under
            // the limit for six reports and is never kicked.
            plugin.PlayerPing(server, 1, 250);
            for (int i = 0; i < 5; i++)
                plugin.PlayerPing(server, 2, 199);

            Assert.Equal(new[] { "KickPlayer|" + server + "|Your ping is too High MAX:200|1" }, host.Calls);
        }

        [Fact]
        public void PingAutoKickLeavesADisabledServerAlone()
        {
            var plugin = Start(new PingAutoKick.PingAutoKick());
            // No config file is written, so ServerConnected takes the default, which the next test
            // shows is saved disabled; twenty pings of 999 then kick nobody.
            plugin.ServerConnected(server);
            plugin.PlayerConnected(server, 1, "Laggy");
            for (int i = 0; i < 20; i++)
                plugin.PlayerPing(server, 1, 999);
            Assert.Empty(host.Calls);
        }

        [Fact]
        public void PingAutoKickWritesTheDefaultConfigAndReadsItBack()
        {
            var first = Start(new PingAutoKick.PingAutoKick());
            first.ServerConnected(server);
            string file = Path.Combine(Folder(first, "PingAutoKick"), server + " - PAK.cfg");
            // The default is saved as ID;maxPing;maxCount;enabled, with the values 250, 10 and 0
            // for disabled.
            Assert.Equal(server + ";250;10;0", File.ReadAllText(file));

            // After the file is edited to 120, 3 and 1, a fresh instance must read these back on
            // its own ServerConnected, with 1 parsed as true.
            File.WriteAllText(file, server + ";120;3;1");
            var second = Start(new PingAutoKick.PingAutoKick());
            second.ServerConnected(server);
            var config = second.servers.Single();
            Assert.Equal(new object[] { server, 120, 3, true }, new object[] { config.ID, config.maxPing, config.maxCount, config.enabled });
        }

        [Fact]
        public void ReportWritesTheReportWithThatServersPlayersAndNotifies()
        {
            var plugin = Start(new Report.ReportPlugin());
            plugin.PlayerConnected(server, 1, "Reporter");
            // Reporter is put on team 0, Cheater's team is never set, and Stranger joins another
            // server, so the report must list only this server's two players.
            plugin.PlayerTeamChanged(server, 1, 0);
            plugin.PlayerConnected(server, 2, "Cheater");
            plugin.PlayerConnected("elsewhere", 3, "Stranger");

            plugin.PlayerChat(server, "hello", 1, 0);
            Assert.Empty(host.Calls);
            plugin.PlayerChat(server, "!report Cheater flies", 1, 0);

            string report = Directory.GetFiles(Folder(plugin, "Reports"), server + " - Report - *.log").Single();
            string text = File.ReadAllText(report);
            // The test expects the (Team) mark for this chat, which has team argument 0 and comes
            // from a player set to team 0.
            Assert.Contains("(1) Reporter(Team): !report Cheater flies", text);
            Assert.Contains("GUID:1 - Name: Reporter", text);
            Assert.Contains("GUID:2 - Name: Cheater", text);
            Assert.DoesNotContain("Stranger", text);
            // Exactly one notification so far, and its title joins "NEW REPORT!" and the server
            // name with no space between them.
            Assert.StartsWith("ShowNotification|NEW REPORT!" + server + "|", host.Calls.Single());

            // An !admin line from Cheater with team argument 1 makes a second notification, whose
            // text ends with the name, the message and a trailing space.
            plugin.PlayerChat(server, "!admin help", 2, 1);
            Assert.StartsWith("ShowNotification|Admin notification!" + server + "|", host.Calls.Last());
            Assert.EndsWith("Cheater: !admin help ", host.Calls.Last());

            // A player it has not heard of yet is reported too.
            plugin.PlayerChat(server, "!report lost", 9, 0);
            // Any report file may match; GUID 9 never connected, so its line has an empty name,
            // giving "(9) : ".
            Assert.Contains(Directory.GetFiles(Folder(plugin, "Reports"), server + " - Report - *.log"), f => File.ReadAllText(f).Contains("(9) : !report lost"));
        }

        private void WriteMotd(IRCONPlugin plugin, bool isPrivate)
        {
            // The welcome uses {username}, and the first timed message holds a semicolon even
            // though the saved fields are separated by semicolons, so the round trip must keep it.
            var config = new Announcer.ServerConfig { ID = server, enableOnConnect = true };
            config.onConnect = new Announcer.AnnouncerMessage { interval = 1, isPrivate = isPrivate, message = "Welcome {username}!" };
            config.publicMessages.Add(new Announcer.AnnouncerMessage { interval = 1, message = "first; with a semicolon" });
            config.publicMessages.Add(new Announcer.AnnouncerMessage { interval = 2, message = "second" });
            File.WriteAllText(Path.Combine(Folder(plugin, "Announcer"), server + " - MOTD.cfg"), config.ToString());
        }

        [Fact]
        public void AnnouncerSendsTimedMessagesInRotationAtTheirIntervals()
        {
            var plugin = Start(new Announcer.Announcer());
            WriteMotd(plugin, false);
            plugin.ServerConnected(server);

            // Five ticks of its one-second timer: first at 1, second at 3, first at 4.
            Wait.For(() => host.Calls.Count >= 3, 4600);
            // Split on '|', a call gives method, server, message and flag; only SayToAll calls for
            // this server with flag True are kept, and their texts must come in the order first,
            // second, first.
            Assert.Equal(new[] { "first; with a semicolon", "second", "first; with a semicolon" },
                host.Calls.Select(c => c.Split('|')).Where(c => c[0] == "SayToAll" && c[1] == server && c[3] == "True").Select(c => c[2]));
        }

        [Fact]
        public void AnnouncerWelcomesEachPlayerOnce()
        {
            var plugin = Start(new Announcer.Announcer());
            WriteMotd(plugin, false);
            plugin.ServerConnected(server);
            plugin.PlayerConnected(server, 1, "Alice");
            // The same GUID connecting twice gets only one welcome, so these three connects must
            // yield two calls.
            plugin.PlayerConnected(server, 1, "Alice");
            plugin.PlayerConnected(server, 2, "Bob");
            Assert.Equal(new[] { "SayToAll|" + server + "|Welcome Alice!|True", "SayToAll|" + server + "|Welcome Bob!|True" }, host.Calls);

            string other = server + "-private";
            // Copies the saved config and puts the new name in place of the ID before its ";1",
            // then turns the welcome's interval;private pair "1;0" into "1;1" so the welcome
            // becomes private.
            File.WriteAllText(Path.Combine(Folder(plugin, "Announcer"), other + " - MOTD.cfg"),
                File.ReadAllText(Path.Combine(Folder(plugin, "Announcer"), server + " - MOTD.cfg")).Replace(server + ";1", other + ";1").Replace("1;0;Welcome", "1;1;Welcome"));
            plugin.ServerConnected(other);
            plugin.PlayerConnected(other, 3, "Carol");
            plugin.PlayerConnected(other, 3, "Carol");
            // Skip(2) passes over the welcomes to Alice and Bob; Carol's two connects must give
            // one private SayToPlayer with her GUID 3 placed before the flag.
            Assert.Equal("SayToPlayer|" + other + "|Welcome Carol!|3|True", host.Calls.Skip(2).Single());
        }

        [Fact]
        public void AnnouncerConfigParsesBackAndARemovedServerWithoutConfigIsNoFault()
        {
            var plugin = Start(new Announcer.Announcer());
            WriteMotd(plugin, true);
            plugin.ServerConnected(server);
            var config = plugin.servers.Single();
            Assert.True(config.enableOnConnect && config.onConnect.isPrivate);
            Assert.Equal("Welcome {username}!", config.onConnect.message);
            Assert.Equal(new[] { "1;0;first; with a semicolon", "2;0;second" }, config.publicMessages.Select(m => m.ToString()));

            plugin.ServerRemoved(server);
            // Removing a server a second time, once it is no longer listed, must not throw, and
            // the list must stay empty.
            plugin.ServerRemoved(server);
            Assert.Empty(plugin.servers);
        }

        [Fact]
        public void AnnouncerConfigShowsAServerWithoutMessagesInBothModes()
        {
            var plugin = Start(new Announcer.Announcer());
            plugin.ServerConnected(server);
            using (var form = new Announcer.frmConfig(plugin))
            {
                form.Show();
                ProgramTests.Control<ComboBox>(form, "cmbServer").SelectedItem = server;
                // After the server is picked, switching between both message modes must not throw,
                // and the message box must end up empty.
                ProgramTests.Control<RadioButton>(form, "radMessageTypeOnConnect").Checked = true;
                ProgramTests.Control<RadioButton>(form, "radMessageTypeTimer").Checked = true;
                Assert.Equal("", ProgramTests.Control<TextBox>(form, "txtMessage").Text);
            }
        }

        [Fact]
        public void ChatLoggerAppendsLinesWithNameAndTeamMark()
        {
            var plugin = Start(new ChatLogger.ChatLogger());
            plugin.PlayerConnected(server, 1, "Alice");
            plugin.PlayerTeamChanged(server, 1, 1);
            plugin.PlayerChat(server, "to my team", 1, 1);
            plugin.PlayerChat(server, "to all", 1, 0);
            plugin.PlayerChat(server, "who am I", 9, 0);

            string[] lines = File.ReadAllLines(Path.Combine(Folder(plugin, "ChatLogger"), server + " - Chat.log"));
            Assert.Equal(3, lines.Length);
            // Lines carry text before the GUID, so only their ends are compared: team argument 1
            // adds (Team), 0 adds nothing, and every line ends with a space.
            Assert.EndsWith("(1) Alice(Team): to my team ", lines[0]);
            Assert.EndsWith("(1) Alice: to all ", lines[1]);
            // GUID 9 never connected, so its line shows an empty name followed by " - ".
            Assert.EndsWith("(9)  - : who am I ", lines[2]);
        }

        private ReservedSlots.ReservedSlots StartReservedSlots(bool enabled)
        {
            var plugin = Start(new ReservedSlots.ReservedSlots());
            // Three slots in all, one of them reserved for GUIDs 7 and 8; players 1 and 2 then
            // take the 3 − 1 = 2 unreserved slots.
            var config = new ReservedSlots.ServerConfig { ID = server, enabled = enabled, totalSlots = 3, reservedSlots = 1 };
            config.reservedGuids.AddRange(new ulong[] { 7, 8 });
            File.WriteAllText(Path.Combine(Folder(plugin, "ReservedSlots"), server + " - RS.cfg"), config.ToString());
            plugin.ServerConnected(server);
            plugin.PlayerConnected(server, 1, "One");
            plugin.PlayerConnected(server, 2, "Two");
            return plugin;
        }

        [Fact]
        public void ReservedSlotsKicksAnUnlistedJoinerOfAFullServer()
        {
            var plugin = StartReservedSlots(true);
            Assert.Equal(new ulong[] { 7, 8 }, plugin.servers.Single().reservedGuids);
            Assert.Empty(host.Calls);
            // GUID 3 is not listed and both unreserved slots are taken, so the test expects a kick
            // with the reason "Slot Reservation".
            plugin.PlayerConnected(server, 3, "Three");
            Assert.Equal(new[] { "KickPlayer|" + server + "|Slot Reservation|3" }, host.Calls);
        }

        [Fact]
        public void ReservedSlotsLetsAReservedJoinerIn()
        {
            var plugin = StartReservedSlots(true);
            plugin.PlayerConnected(server, 8, "Reserved");
            Assert.DoesNotContain("KickPlayer|" + server + "|Slot Reservation|8", host.Calls);
        }

        [Fact]
        public void ReservedSlotsConfigChangesOnlyThePickedServer()
        {
            var plugin = StartReservedSlots(false);
            using (var form = new ReservedSlots.frmConfig(plugin))
            {
                form.Show();
                ProgramTests.Control<CheckBox>(form, "chkEnable").Checked = true;
                ProgramTests.Control<NumericUpDown>(form, "numTotalSlots").Value = 10;
                ProgramTests.Control<ComboBox>(form, "cmbServer").SelectedItem = server;
                ProgramTests.Control<NumericUpDown>(form, "numReservedSlots").Value = 2;
                var config = form.tempConfig.Single();
                // The enable and total-slots edits were made before a server was picked and must
                // not reach its config, while the reserved-slots edit made afterwards does, giving
                // false, 3 and 2.
                Assert.Equal(new object[] { false, 3, 2 }, new object[] { config.enabled, config.totalSlots, config.reservedSlots });
            }
        }

        [Fact]
        public void ReservedSlotsDisabledKicksNobody()
        {
            var plugin = StartReservedSlots(false);
            // GUIDs 3 to 9 are seven joiners, reserved 7 and 8 among them, all joining a full
            // server whose plug-in is disabled.
            for (ulong guid = 3; guid < 10; guid++)
                plugin.PlayerConnected(server, guid, "Player" + guid);
            Assert.Empty(host.Calls);
        }
    }
}
