/*
 * Unit tests for the parts of the RCON client that run without a game server. They cover the
 * Packet wire format, the socket client against a loopback listener, and the ban and add-server
 * dialogs driven through their named controls. They also cover Server and Player formatting and
 * plug-in loading by reflection. The dialog tests find controls through the Control helper, and
 * the socket test polls with Wait.For.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace ChivalryRCON.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void PacketReadsBackWhatWasWrittenInOrder()
        {
            // The header is two bytes of message type, high byte first, followed by a four-byte
            // big-endian payload length. Here that length is 8 for the GUID, 4 for the string's
            // length prefix, 4 for the UTF-8 bytes of "é;x" (é takes two) and 4 for the int,
            // giving 20.
            Packet packet = new Packet();
            packet.msgType = Packet.MessageType.TEMP_BAN_PLAYER;
            packet.addGUID(76561197960265733);
            packet.addString("é;x");
            packet.addInt(-5);
            byte[] data = packet.encode();

            Assert.Equal(new byte[] { 0, (byte)Packet.MessageType.TEMP_BAN_PLAYER, 0, 0, 0, 8 + 4 + 4 + 4 }, data.Take(6));
            // Offset 14 is just past the six-byte header and the eight-byte GUID. The string's
            // prefix counts UTF-8 bytes rather than characters, so it is 4 for three characters.
            Assert.Equal(new byte[] { 0, 0, 0, 4, 0xC3, 0xA9, (byte)';', (byte)'x' }, data.Skip(14).Take(8));

            // The payload carries no field tags, so values must be read back in the order they
            // were added.
            Packet read = new Packet();
            read.decode(data, 0);
            Assert.Equal(Packet.MessageType.TEMP_BAN_PLAYER, read.msgType);
            Assert.Equal(76561197960265733UL, read.getGUID());
            Assert.Equal("é;x", read.getString());
            Assert.Equal(-5, read.getInt());
        }

        [Fact]
        public void PacketSizeIsThatOfTheFirstPacketInABuffer()
        {
            // The first packet is 6 header bytes plus a 4-byte length prefix plus the 10 bytes of
            // "AOCTO-Keep", which is 20. The second packet therefore starts at offset 20 and is 6
            // header bytes plus an 8-byte GUID, which is 14. getPacketSize must measure only the
            // packet at the given offset.
            Packet first = new Packet();
            first.msgType = Packet.MessageType.MAP_LIST;
            first.addString("AOCTO-Keep");
            Packet second = new Packet();
            second.msgType = Packet.MessageType.SUICIDE;
            second.addGUID(1);
            byte[] buffer = first.encode().Concat(second.encode()).ToArray();

            Assert.Equal(6 + 4 + 10, Packet.getPacketSize(buffer, 0));
            Assert.Equal(6 + 8, Packet.getPacketSize(buffer, 20));
            Packet read = new Packet();
            read.decode(buffer, 20);
            Assert.Equal(Packet.MessageType.SUICIDE, read.msgType);
            Assert.Equal(1UL, read.getGUID());
        }

        [Fact]
        public void AsyncTCPClientReceivesSendsAndReportsALostConnection()
        {
            // Port 0 lets the system pick a free port, which is then read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                AsyncTCPClient client = new AsyncTCPClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                StringBuilder received = new StringBuilder();
                bool lost = false;
                // DataReceived is raised off the test thread, so the builder is touched only under
                // a lock.
                client.DataReceived += (sender, data, length) => { lock (received) received.Append(Encoding.ASCII.GetString(data, 0, length)); };
                client.ConnectionLost += sender => lost = true;
                client.StartClient();
                // AcceptTcpClient blocks until StartClient's connection arrives. Disposing the far
                // end when the using block ends closes the connection that the final assertions
                // wait on.
                using (TcpClient far = listener.AcceptTcpClient())
                {
                    Assert.True(Wait.For(() => client.connected));
                    far.GetStream().Write(Encoding.ASCII.GetBytes("hello"), 0, 5);
                    Assert.True(Wait.For(() => { lock (received) return received.ToString() == "hello"; }));

                    client.Send(Encoding.ASCII.GetBytes("back"));
                    byte[] buffer = new byte[4];
                    // The timeout makes a Send that never arrives fail the test instead of hanging
                    // it.
                    far.GetStream().ReadTimeout = 5000;
                    Assert.Equal(4, far.GetStream().Read(buffer, 0, 4));
                    Assert.Equal("back", Encoding.ASCII.GetString(buffer));
                    Assert.False(lost);
                }
                Assert.True(Wait.For(() => lost));
                Assert.False(client.connected);
            }
            finally
            {
                listener.Stop();
            }
        }

        /// <summary>
        /// The search includes nested containers. Single throws unless exactly one control has the
        /// name, so a renamed or duplicated control fails loudly.
        /// </summary>
        internal static T Control<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void BanPlayerGivesThePlayersGUIDReasonPeriodAndScope()
        {
            // The form is shown so its controls behave as in use. Clicking OK must copy the
            // player's GUID and the entered reason, period and ban-all flag onto the form's
            // fields.
            using (frmBanPlayer form = new frmBanPlayer(new Player { GUID = 76561197960265733, Name = "Alice" }))
            {
                form.Show();
                Control<TextBox>(form, "txtReason").Text = "cheating";
                Control<NumericUpDown>(form, "numPeriod").Value = 3600;
                Control<CheckBox>(form, "chkBanAll").Checked = true;
                Control<Button>(form, "btnOk").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(76561197960265733UL, form.GUID);
                Assert.Equal("cheating", form.reason);
                Assert.Equal(3600U, form.period);
                Assert.True(form.banAll);
            }
        }

        [Fact]
        public void BanIDNeedsAGUIDThatParses()
        {
            // With no player, the GUID comes from txtGUID. Text that does not parse must withhold
            // the OK result. Untouched period and ban-all controls give 0 and false.
            using (frmBanPlayer form = new frmBanPlayer(null))
            {
                form.Show();
                TextBox guid = Control<TextBox>(form, "txtGUID");
                guid.Text = "not a number";
                Control<Button>(form, "btnOk").PerformClick();
                Assert.NotEqual(DialogResult.OK, form.DialogResult);

                guid.Text = "76561197960265734";
                Control<Button>(form, "btnOk").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(76561197960265734UL, form.GUID);
                Assert.Equal(0U, form.period);
                Assert.False(form.banAll);
            }
        }

        [Fact]
        public void AddServerGivesTheServerAndWhetherToSaveIt()
        {
            // returnValue is expected to format as name;ip;port;password;query-port, the same line
            // that Server.Parse reads.
            using (frmAddServer form = new frmAddServer())
            {
                form.Show();
                Control<TextBox>(form, "txtName").Text = "EU 1";
                Control<TextBox>(form, "txtIP").Text = "127.0.0.1";
                Control<NumericUpDown>(form, "numPort").Value = 27960;
                Control<TextBox>(form, "txtPassword").Text = "secret";
                Control<NumericUpDown>(form, "numQueryPort").Value = 27961;
                Control<CheckBox>(form, "chkSave").Checked = true;
                Control<Button>(form, "btnOk").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.True(form.save);
                Assert.Equal("EU 1;127.0.0.1;27960;secret;27961", form.returnValue.ToString());
            }
        }

        [Fact]
        public void ServerParsesItsLineWithAndWithoutAQueryPort()
        {
            // A four-field line leaves QueryPort at 0. ToString still writes all five fields.
            Server server = Server.Parse("EU 1;127.0.0.1;27960;secret");
            Assert.Equal(new object[] { "EU 1", "127.0.0.1", 27960, "secret", 0 }, new object[] { server.ID, server.IP, server.PORT, server.Pass, server.QueryPort });
            Assert.Equal("EU 1;127.0.0.1;27960;secret;0", server.ToString());
            Assert.Equal(27961, Server.Parse("EU 1;127.0.0.1;27960;secret;27961").QueryPort);
            Assert.Equal("EU 1;127.0.0.1;27960;secret;27961", Server.Parse("EU 1;127.0.0.1;27960;secret;27961").ToString());
        }

        [Fact]
        public void PlayerShowsItsSteamId()
        {
            // 76561197960265733 is 5 above the usual 64-bit Steam ID base of 76561197960265728.
            // Since 5 = 2×2+1, the result is STEAM_0:1:2; likewise 6 = 3×2+0 gives STEAM_0:0:3.
            Assert.Equal("STEAM_0:1:2", new Player { GUID = 76561197960265733 }.SteamId);
            Assert.Equal("STEAM_0:0:3", new Player { GUID = 76561197960265734 }.SteamId);
        }

        [Fact]
        public void TheFivePluginsLoadFromThePluginsFolder()
        {
            using (frmMain form = new frmMain())
            {
                // LoadPlugins and bs are private, so reflection reaches them. Names are sorted so
                // that load order does not matter, and each plug-in's host must be the form.
                typeof(frmMain).GetMethod("LoadPlugins", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                Bootstrapper bs = (Bootstrapper)typeof(frmMain).GetField("bs", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal(new[] { "Announcer 1.1", "Chat Logger 1.0", "Ping Auto Kick 1.0", "Report 1.0", "Reserverd Slots 1.0" },
                    bs.Plugins.Select(p => p.PluginName).OrderBy(n => n));
                Assert.All(bs.Plugins, p => Assert.Same(form, p.host));
            }
            // Without a Plugins folder the program still starts.
            string plugins = Path.Combine(Path.GetDirectoryName(typeof(frmMain).Assembly.Location), "Plugins");
            // The Plugins folder is moved aside and restored in finally, so a failure cannot leave
            // it missing for other tests.
            Directory.Move(plugins, plugins + ".away");
            try
            {
                using (frmMain form = new frmMain())
                    typeof(frmMain).GetMethod("LoadPlugins", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            }
            finally
            {
                Directory.Move(plugins + ".away", plugins);
            }
            // Any form still open is closed so none carries over into later tests.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                open.Close();
        }
    }
}
