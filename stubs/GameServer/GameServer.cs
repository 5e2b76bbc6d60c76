// A STAND-IN for a game server, not the game server: it speaks the RCON protocol that the
// program's Server and Packet classes use, and answers the UDP query for the current map, so that
// the program can be run and tested here. Events are typed on its standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ChivalryRCON;

namespace GameServer
{
    public class GameServer
    {
        private string password;
        private TextWriter output;
        private TcpListener listener;
        private UdpClient query;
        private List<NetworkStream> clients = new List<NetworkStream>();
        private byte[] queryChallenge = BitConverter.GetBytes(new Random().Next());
        public string Map;
        public List<string> Maps;

        public GameServer(int rconPort, string password, int queryPort, string map, TextWriter output)
        {
            this.password = password;
            this.output = output;
            Map = map;
            Maps = new List<string> { map, "AOCFFA-Arena", "AOCTO-Keep" };
            listener = new TcpListener(IPAddress.Loopback, rconPort);
            query = new UdpClient(new IPEndPoint(IPAddress.Loopback, queryPort));
        }

        public static void Main(string[] args)
        {
            GameServer server = new GameServer(Int32.Parse(args[0]), args[1], Int32.Parse(args[2]), args[3], Console.Out);
            server.Start();
            Console.WriteLine("Stand-in game server: RCON on 127.0.0.1:" + args[0] + ", query on port " + args[2]);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    server.Send(line);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Not an event: " + ex.Message);
                }
            }
            server.Stop();
        }

        public void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
            new Thread(AnswerQueries) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            query.Close();
            lock (clients)
            {
                foreach (NetworkStream client in clients)
                    client.Close();
                clients.Clear();
            }
        }

        /// <summary>
        /// One event line, as typed on standard input: connect GUID name, team GUID n, name GUID name,
        /// chat GUID team text, ping GUID ms, kill GUID GUID weapon, suicide GUID, disconnect GUID,
        /// map name, roundend text.
        /// </summary>
        public void Send(string line)
        {
            string[] p = line.Trim().Split(new char[] { ' ' }, 2);
            string rest = p.Length > 1 ? p[1] : "";
            Packet packet = new Packet();
            switch (p[0])
            {
                case "connect":
                    packet.msgType = Packet.MessageType.PLAYER_CONNECT;
                    packet.addGUID(UInt64.Parse(Word(ref rest)));
                    packet.addString(rest);
                    break;
                case "team":
                    packet.msgType = Packet.MessageType.TEAM_CHANGED;
                    packet.addGUID(UInt64.Parse(Word(ref rest)));
                    packet.addInt(Int32.Parse(rest));
                    break;
                case "name":
                    packet.msgType = Packet.MessageType.NAME_CHANGED;
                    packet.addGUID(UInt64.Parse(Word(ref rest)));
                    packet.addString(rest);
                    break;
                case "chat":
                    packet.msgType = Packet.MessageType.PLAYER_CHAT;
                    packet.addGUID(UInt64.Parse(Word(ref rest)));
                    int team = Int32.Parse(Word(ref rest));
                    packet.addString(rest);
                    packet.addInt(team);
                    break;
                case "ping":
                    packet.msgType = Packet.MessageType.PING;
                    packet.addGUID(UInt64.Parse(Word(ref rest)));
                    packet.addInt(Int32.Parse(rest));
                    break;
                case "kill":
                    packet.msgType = Packet.MessageType.KILL;
                    packet.addGUID(UInt64.Parse(Word(ref rest)));
                    packet.addGUID(UInt64.Parse(Word(ref rest)));
                    packet.addString(rest);
                    break;
                case "suicide":
                    packet.msgType = Packet.MessageType.SUICIDE;
                    packet.addGUID(UInt64.Parse(rest));
                    break;
                case "disconnect":
                    packet = Disconnect(UInt64.Parse(rest));
                    break;
                case "map":
                    packet = MapChanged(rest);
                    break;
                case "roundend":
                    packet.msgType = Packet.MessageType.ROUND_END;
                    packet.addString(rest);
                    break;
                default:
                    throw new ArgumentException("unknown event '" + p[0] + "'");
            }
            Broadcast(packet);
        }

        private static string Word(ref string rest)
        {
            string[] p = rest.Split(new char[] { ' ' }, 2);
            rest = p.Length > 1 ? p[1] : "";
            return p[0];
        }

        private Packet Disconnect(ulong GUID)
        {
            Packet packet = new Packet();
            packet.msgType = Packet.MessageType.PLAYER_DISCONNECT;
            packet.addGUID(GUID);
            return packet;
        }

        private Packet MapChanged(string map)
        {
            Map = map;
            Packet packet = new Packet();
            packet.msgType = Packet.MessageType.MAP_CHANGED;
            packet.addInt(Maps.IndexOf(map));
            packet.addString(map);
            return packet;
        }

        private void Broadcast(Packet packet)
        {
            byte[] data = packet.encode();
            lock (clients)
            {
                foreach (NetworkStream client in clients.ToArray())
                {
                    try
                    {
                        client.Write(data, 0, data.Length);
                    }
                    catch (IOException)
                    {
                        clients.Remove(client);
                    }
                }
            }
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                //Stopped
            }
        }

        private void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            try
            {
                string challenge = Guid.NewGuid().ToString("N");
                Packet hello = new Packet();
                hello.msgType = Packet.MessageType.SERVER_CONNECT;
                hello.addString(challenge);
                Write(stream, hello);

                Packet login = Read(stream);
                if (login == null || login.msgType != Packet.MessageType.PASSWORD
                    || login.getString() != SHA1Util.SHA1HashStringForUTF8String(password + challenge))
                {
                    output.WriteLine("Login refused");
                    client.Close();
                    return;
                }
                Packet success = new Packet();
                success.msgType = Packet.MessageType.SERVER_CONNECT_SUCCESS;
                Write(stream, success);
                output.WriteLine("Logged in");
                // The program reads only the first packet of the reply to its password.
                Thread.Sleep(500);
                Write(stream, MapChanged(Map));
                foreach (string map in Maps)
                {
                    Packet entry = new Packet();
                    entry.msgType = Packet.MessageType.MAP_LIST;
                    entry.addString(map);
                    Write(stream, entry);
                }
                lock (clients)
                    clients.Add(stream);

                Packet command;
                while ((command = Read(stream)) != null)
                    Execute(command);
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            lock (clients)
                clients.Remove(stream);
            client.Close();
        }

        private void Execute(Packet command)
        {
            string line = command.msgType.ToString();
            switch (command.msgType)
            {
                case Packet.MessageType.SAY_ALL:
                case Packet.MessageType.SAY_ALL_BIG:
                    line += " " + command.getString();
                    break;
                case Packet.MessageType.SAY:
                    line += " " + command.getGUID() + " " + command.getString();
                    break;
                case Packet.MessageType.CHANGE_MAP:
                    string map = command.getString();
                    line += " " + map;
                    Broadcast(MapChanged(map));
                    break;
                case Packet.MessageType.KICK_PLAYER:
                case Packet.MessageType.BAN_PLAYER:
                case Packet.MessageType.TEMP_BAN_PLAYER:
                    ulong GUID = command.getGUID();
                    line += " " + GUID + " " + command.getString();
                    if (command.msgType == Packet.MessageType.TEMP_BAN_PLAYER)
                        line += " " + command.getInt();
                    Broadcast(Disconnect(GUID));
                    break;
                case Packet.MessageType.UNBAN_PLAYER:
                    line += " " + command.getGUID();
                    break;
            }
            output.WriteLine(line);
        }

        private static void Write(NetworkStream stream, Packet packet)
        {
            byte[] data = packet.encode();
            stream.Write(data, 0, data.Length);
        }

        //One whole packet, or null when the connection is closed.
        private static Packet Read(NetworkStream stream)
        {
            byte[] header = ReadBytes(stream, Packet.headerSize);
            if (header == null)
                return null;
            byte[] body = ReadBytes(stream, Packet.getPacketSize(header, 0) - Packet.headerSize);
            if (body == null)
                return null;
            Packet packet = new Packet();
            packet.decode(header.Concat(body).ToArray(), 0);
            return packet;
        }

        private static byte[] ReadBytes(NetworkStream stream, int count)
        {
            byte[] data = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(data, read, count - read);
                if (n == 0)
                    return null;
                read += n;
            }
            return data;
        }

        /// <summary>
        /// The query port: 0x55 gets a challenge, and 0x56 with that challenge gets the rules, among
        /// them p1342177280 with the current map.
        /// </summary>
        private void AnswerQueries()
        {
            byte[] header = { 0xFF, 0xFF, 0xFF, 0xFF };
            try
            {
                while (true)
                {
                    IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
                    byte[] request = query.Receive(ref remote);
                    if (request.Length < 5)
                        continue;
                    List<byte> reply = new List<byte>(header);
                    if (request[4] == 0x56 && request.Skip(5).SequenceEqual(queryChallenge))
                    {
                        reply.Add(0x45);
                        reply.AddRange(BitConverter.GetBytes((short)1));
                        reply.AddRange(System.Text.Encoding.UTF8.GetBytes("p1342177280\0" + Map + "\0"));
                    }
                    else
                    {
                        reply.Add(0x41);
                        reply.AddRange(queryChallenge);
                    }
                    query.Send(reply.ToArray(), reply.Count, remote);
                }
            }
            catch (SocketException)
            {
                //Stopped
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }
}
