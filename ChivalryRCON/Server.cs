/*
 * Keeps one remote-console session with a game server. It connects through an AsyncTCPClient and
 * answers the server's first packet with a SHA1Util hash of the password joined to that packet's
 * string. It counts as logged in only after a SERVER_CONNECT_SUCCESS reply. From then on, received
 * bytes are appended to a shared byte list that a 500 ms timer drains, decoding whole packets into
 * player, chat, map and ping updates that are stored here and passed to every registered plugin.
 * Command methods send packets only while logged in, a 15 s timer restarts a session that has
 * dropped back to not-logged, and a 5 s timer polls an optional UDP query port for the map name.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Timers;
using System.Collections.Generic;
using ChivalryRcon.Extensibility;
using System.Threading;
using System.Collections.ObjectModel;
using Timer = System.Timers.Timer;

namespace ChivalryRCON
{
    public class Server : IDisposable,INotifyPropertyChanged
    {
        /// <summary>
        /// Set for the length of a decodeBuffer pass. readBuffer_Elapsed skips any tick that finds
        /// it true, and killAsync and the decode error paths clear it.
        /// </summary>
        private bool isDecoding;
        /// <summary>
        /// Holds only the connection opened by HandleTCPComms. The timer-driven path talks to the
        /// server through asyncClient instead.
        /// </summary>
        private TcpClient client;
        /// <summary>
        /// Replaced by every initAsync. killAsync first unhooks this object's handlers from the old
        /// client, so only the newest client delivers data and connection-lost events here.
        /// </summary>
        private AsyncTCPClient asyncClient;
        /// <summary>
        /// Upper bound on Chat. Each add is followed by one removal from the front when the count
        /// goes past it, so an add at 100 lines goes to 101 and is cut back to 100.
        /// </summary>
        private int _chatBuffer = 100;
        /// <summary>
        /// Keyed by GUID. The decode handlers never add GUID 0, so lookups of 0 always miss.
        /// </summary>
        private Dictionary<ulong, Player> _players = new Dictionary<ulong, Player>();
        /// <summary>
        /// Moves NotLogged -&gt; Loggin when the password packet is sent, then Loggin -&gt; Logged
        /// on a success reply. killAsync or a failed reply puts it back to NotLogged.
        /// </summary>
        private enum LogState { NotLogged, Loggin, Logged }
        private LogState loggedState = LogState.NotLogged;
        /// <summary>
        /// Filled by MAP_LIST and ROUND_END packets and emptied by killAsync, so it starts empty
        /// after each reconnect.
        /// </summary>
        public List<string> Maps = new List<string>();
        //VALUES
        public bool Connected{get{return loggedState == LogState.Logged;}}
        /// <summary>
        /// Returns a new list on every read, so callers can't add or remove players through it. The
        /// Player objects in it are the same ones the decoder keeps changing.
        /// </summary>
        public List<Player> Players
        {
            get
            {
                return _players.Values.ToList();
            }
        }
        /// <summary>
        /// Zero means no query port. The 5 s map poll is then never started, and MAP_CHANGED keeps
        /// the name carried in the packet.
        /// </summary>
        public int QueryPort;
        /// <summary>
        /// Prepended to the server's challenge string before hashing at login. It is also the
        /// fourth field written by ToString.
        /// </summary>
        public string Pass;
        /// <summary>
        /// Passed as the server argument to every plugin callback.
        /// </summary>
        public string ID
        {
            get;
            set;
        }
        public string IP
        {
            get;
            set;
        }
        public int PORT
        {
            get;
            set;
        }
        /// <summary>
        /// Set by MAP_CHANGED packets and the query poll. The KILL handler reads it to tell
        /// free-for-all maps apart.
        /// </summary>
        public string MAP
        {
            get;
            set;
        }
        public event PropertyChangedEventHandler PropertyChanged;
        public  int playersCount { get { return Players.Count; } }
        /// <summary>
        /// Any exception thrown by a handler is caught and dropped here. That way a failing
        /// listener can't break the decode loop or a timer callback that raised the event.
        /// </summary>
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                try
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
                }
                catch
                {

                }
            }
        }

        //Plugin mangement
        private bool initiated = false;
        /// <summary>
        /// Plugins are called in list order on the calling thread, so a slow plugin holds up the
        /// command, decode pass or timer tick that raised the call.
        /// </summary>
        public List<IRCONPlugin> plugins = new List<IRCONPlugin>();
        private Timer readBuffer;
        private Timer mapChangeTimer;
        private Timer reconnectTimer;

        /// <summary>
        /// Runs its body only until initAsync has set initiated, so reconnects keep the first pair
        /// of timers. The map poll starts only if QueryPort is already non-zero on that first call.
        /// </summary>
        private void initTimers()
        {
            if (!initiated)
            {
                mapChangeTimer = new Timer();
                mapChangeTimer.AutoReset = true;
                mapChangeTimer.Interval = 5000;
                mapChangeTimer.Elapsed += mapChangeTimer_Elapsed;
                if (QueryPort != 0)
                    mapChangeTimer.Start();

                reconnectTimer = new Timer();
                reconnectTimer.AutoReset = true;
                reconnectTimer.Interval = 15000;
                reconnectTimer.Elapsed += reconnectTimer_Elapsed;
                reconnectTimer.Start();
            }
        }

        /// <summary>
        /// Each call creates a fresh 500 ms read timer. The reconnect paths call killAsync first,
        /// which stops the previous one. The timer ticks from the start, but readBuffer_Elapsed
        /// does nothing until the state reaches Logged.
        /// </summary>
        public void initAsync()
        {
            readBuffer = new Timer();
            readBuffer.AutoReset = true;
            readBuffer.Enabled = true;
            readBuffer.Interval = 500;
            readBuffer.Elapsed += readBuffer_Elapsed;
            readBuffer.Start();
            initTimers();
            initiated = true;
            // IP and PORT are read here, so changes to them take effect on the next reconnect.
            asyncClient = new AsyncTCPClient(this.IP, this.PORT);
            asyncClient.DataReceived += asyncClient_DataReceived;
            asyncClient.ConnectionLost += asyncClient_ConnectionLost;
            asyncClient.StartClient();
        }
        //Reconnector
        private void reconnectTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // A session left in NotLogged at a 15 s tick is torn down and rebuilt. That covers a
            // rejected login and a client that never got an answer. A session sitting in Loggin is
            // left as it is.
            if (loggedState == LogState.NotLogged)
            {
                killAsync();
                // The one-second pause runs on the timer thread between teardown and restart.
                Thread.Sleep(1000);
                initAsync();
            }
        }

        /// <summary>
        /// Polls the query port every 5 s while logged in. The map property event and plugin
        /// ServerMapChange calls fire only when the name read under this key differs from MAP, so
        /// an unchanged map produces no callbacks.
        /// </summary>
        private void mapChangeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (this.QueryPort != 0 && this.loggedState == LogState.Logged)
            {
                Dictionary<string, string> data = UDPQueryInfo.getServerFullInfo(this.IP, this.QueryPort);
                if (data != null)
                {
                    if (data.ContainsKey("p1342177280"))
                    {
                        String mapname = data["p1342177280"];
                        if (this.MAP != mapname)
                        {
                            this.MAP = mapname;
                            NotifyPropertyChanged("map");
                            foreach(IRCONPlugin plugin in plugins)
                            {
                                plugin.ServerMapChange(this.ID, this.MAP);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stopping the timer during decoding keeps System.Timers from running overlapping passes.
        /// The isDecoding test also covers a tick that was already queued. If a pass takes 2 s, the
        /// next tick comes 500 ms after Start, not during the pass.
        /// </summary>
        private void readBuffer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!isDecoding && loggedState == LogState.Logged)
            {
                readBuffer.Stop();
                decodeBuffer();
                readBuffer.Start();
            }
        }

        /// <summary>
        /// Also called by decodeBuffer on bad data or a handler exception. The reconnect timer is
        /// paused for the rebuild so its own tick can't tear down the new client halfway through.
        /// </summary>
        public void asyncClient_ConnectionLost(object sender)
        {
            reconnectTimer.Stop();
            killAsync();

            Thread.Sleep(1000);
            initAsync();

            reconnectTimer.Start();
        }

        /// <summary>
        /// Besides closing the client, this drops all session data: players, map list and pending
        /// bytes. Every plugin gets ServerRemoved. With the state back at NotLogged, the first data
        /// from the next client is read as the server-info packet that starts login.
        /// </summary>
        public void killAsync()
        {
            asyncClient.DataReceived -= asyncClient_DataReceived;
            asyncClient.ConnectionLost -= asyncClient_ConnectionLost;
            if (asyncClient.connected)
            {
                asyncClient.Close();
            }
            foreach (IRCONPlugin plugin in plugins)
            {
                plugin.ServerRemoved(this.ID);
            }
            this.loggedState = LogState.NotLogged;
            readBuffer.Stop();
            isDecoding = false;
            _players.Clear();
            Maps.Clear();
            buffer.Clear();
        }

        /// <summary>
        /// Stops the two long-lived timers after teardown. killAsync uses asyncClient and
        /// readBuffer, so this needs initAsync to have run at least once.
        /// </summary>
        public void Dispose()
        {
            killAsync();
            mapChangeTimer.Stop();
            reconnectTimer.Stop();
        }

        //RCON COMMANDS
        //PRIVATE
        public void privateSay(ulong GUID, string toSay,bool hideAdmin = false)
        {
            // Sends a SAY packet holding the GUID and then the text. Unless hideAdmin is set, the
            // text gets an admin prefix and a Chat line starting "4\t4\t" is added. With hideAdmin
            // the packet carries toSay unchanged and nothing is added to Chat.
            if (this.loggedState == LogState.Logged)
            {
                Packet packet = new Packet();
                packet.msgType = Packet.MessageType.SAY;
                packet.addGUID(GUID);
                packet.addString((hideAdmin ? "" : "ADMIN(PRIVATE): ") + toSay);
                if (!hideAdmin)
                    Chat.Add("4\t4\t"+DateTime.Now.ToString("[HH:mm:ss] ") + (hideAdmin ? "" : "ADMIN(PRIVATE): [" + GUID + "] ") + toSay.Trim());
                // Runs even when no line was added, which is harmless because the count can't
                // exceed the bound then.
                if (Chat.Count > _chatBuffer)
                {
                    Chat.RemoveAt(0);
                }
                asyncClient.Send(packet.encode());

                foreach (IRCONPlugin plugin in plugins)
                {
                    // Plugins get sender GUID 0 and team 0 for this message, the same values the
                    // other admin chat methods pass.
                    plugin.PlayerChat(this.ID, (hideAdmin ? "" : "ADMIN (Private) [" + GUID + "]: ") + toSay, 0,0);
                }
            }
        }

        //ALL
        public void chatSay(string toSay,bool hideAdmin = false)
        {
            // Same flow as privateSay with a SAY_ALL packet that has no GUID. The Chat line starts
            // with "3\t3\t". Plugins always get the message, with the admin prefix unless
            // hideAdmin is set.
            if (this.loggedState == LogState.Logged)
            {
                Packet packet = new Packet();
                packet.msgType = Packet.MessageType.SAY_ALL;
                packet.addString((hideAdmin ? "" : "ADMIN: ") + toSay);
                if (!hideAdmin)
                    Chat.Add("3\t3\t"+DateTime.Now.ToString("[HH:mm:ss] ") + (hideAdmin ? "" : "ADMIN: ") + toSay.Trim());
                if (Chat.Count > _chatBuffer)
                {
                    Chat.RemoveAt(0);
                }
                asyncClient.Send(packet.encode());
                foreach (IRCONPlugin plugin in plugins)
                {
                    plugin.PlayerChat(this.ID, (hideAdmin ? "" : "ADMIN: ") + toSay, 0,0);
                }
            }
        }

        //BROADCAST
        public void chatSayBIG(string toSay)
        {
            // The big broadcast is always logged. The Chat line is tagged CONSOLE(BIG) and keeps
            // toSay untrimmed, while plugins get it with an "ADMIN: " prefix.
            if (this.loggedState == LogState.Logged)
            {
                Packet packet = new Packet();
                packet.msgType = Packet.MessageType.SAY_ALL_BIG;
                packet.addString(toSay);
                Chat.Add("3\t3\t" + DateTime.Now.ToString("[HH:mm:ss] ") + "CONSOLE(BIG): " + toSay);
                if (Chat.Count > _chatBuffer)
                {
                    Chat.RemoveAt(0);
                }
                asyncClient.Send(packet.encode());
                foreach (IRCONPlugin plugin in plugins)
                {
                    plugin.PlayerChat(this.ID, "ADMIN: " + toSay, 0,0);
                }
            }
        }

        //Change map
        public void changeMap(string mapTo)
        {
            // Plugins hear of the map change as soon as the request is sent, before the server
            // confirms it. MAP isn't changed here; it updates when MAP_CHANGED arrives or the poll
            // sees the new name, which tells plugins again.
            if (this.loggedState == LogState.Logged)
            {
                Packet packet = new Packet();
                packet.msgType = Packet.MessageType.CHANGE_MAP;
                packet.addString(mapTo);
                asyncClient.Send(packet.encode());
                foreach (IRCONPlugin plugin in plugins)
                {
                    plugin.ServerMapChange(this.ID, mapTo);
                }
            }
        }

        //Moderation 

        //Boot player
        public void kickPlayer(ulong GUID, string reason)
        {
            // Plugins get PlayerDisconnected as soon as the kick is sent. The _players entry stays
            // until the server's PLAYER_DISCONNECT packet removes it.
            if(this.loggedState == LogState.Logged)
            {
                Packet packet = new Packet();
                packet.msgType = Packet.MessageType.KICK_PLAYER;
                packet.addGUID(GUID);
                packet.addString(reason);
                asyncClient.Send(packet.encode());
                foreach (IRCONPlugin plugin in plugins)
                {
                    plugin.PlayerDisconnected(this.ID, GUID);

                }
            }
        }

        //Permban player
        public void banPlayerPerm(ulong GUID, string reason)
        {
            // Same flow as kickPlayer with a BAN_PLAYER packet: GUID, then reason, then an
            // immediate PlayerDisconnected to plugins.
            if (this.loggedState == LogState.Logged)
            {
                Packet packet = new Packet();
                packet.msgType = Packet.MessageType.BAN_PLAYER;
                packet.addGUID(GUID);
                packet.addString(reason);
                asyncClient.Send(packet.encode());
                foreach (IRCONPlugin plugin in plugins)
                {
                    plugin.PlayerDisconnected(this.ID, GUID);

                }
            }
        }

        //Unbanplayer
        public void unBanPlayer(ulong GUID)
        {
            // Sends only the GUID, and no plugin callback is made for an unban.
            if (this.loggedState == LogState.Logged)
            {
                Packet packet = new Packet();
                packet.msgType = Packet.MessageType.UNBAN_PLAYER;
                packet.addGUID(GUID);
                asyncClient.Send(packet.encode());
            }
        }

        //Temp ban
        public void banPlayerTemp(ulong GUID, string reason, uint period)
        {
            // The packet carries GUID, reason and then the period as a signed 32-bit int.
            // Convert.ToInt32 throws OverflowException for any period above 2,147,483,647, before
            // anything is sent.
            if (this.loggedState == LogState.Logged)
            {
                Packet packet = new Packet();
                packet.msgType = Packet.MessageType.TEMP_BAN_PLAYER;
                packet.addGUID(GUID);
                packet.addString(reason);
                packet.addInt(Convert.ToInt32(period));
                asyncClient.Send(packet.encode());
                foreach (IRCONPlugin plugin in plugins)
                {
                    plugin.PlayerDisconnected(this.ID, GUID);

                }
            }
        }
        //Base Client Functions
        private void HandleTCPComms()
        {
            // Synchronous form of the login. It reads the server-info packet, writes the hashed
            // password and sets Logged without waiting for a success reply. It then polls the
            // stream and hands each chunk to asyncClient_DataReceived, which appends it to buffer
            // because the state is already Logged.
            IPEndPoint serverEnd = new IPEndPoint(IPAddress.Parse(IP), PORT); ;
            client = new TcpClient();
            client.Connect(serverEnd);
            NetworkStream serverStream = client.GetStream();
            byte[] buffer = new byte[8192];
            serverStream.Read(buffer, 0, 8192);
            Packet packet = new Packet();
            packet.decode(buffer, 0);
            Packet passPacket = new Packet();
            passPacket.msgType = Packet.MessageType.PASSWORD;
            passPacket.addString(SHA1Util.SHA1HashStringForUTF8String(Pass + packet.getString()));
            // encode is called twice, once for the bytes and once for the length.
            serverStream.Write(passPacket.encode(), 0, passPacket.encode().Length);
            serverStream.Flush();
            this.loggedState = LogState.Logged;
            while (true)
            {
                if (serverStream.DataAvailable)
                {
                    buffer = new byte[8192];
                    int count = serverStream.Read(buffer, 0, 8192);
                    asyncClient_DataReceived(null, buffer, count);
                }
            }
        }

        //Buffer things
        private volatile List<byte> buffer = new List<byte>(8192);

        /// <summary>
        /// Each line is "team\tteam\t[HH:mm:ss] text". ObservableCollection raises its change
        /// events on the thread that edits it, which here is usually a timer thread, so bound
        /// listeners must handle calls off the UI thread.
        /// </summary>
        public ObservableCollection<string> Chat = new ObservableCollection<string>();

        /// <summary>
        /// Before login, each received chunk is decoded on its own from offset 0 and nothing is
        /// buffered. Only after the state reaches Logged are bytes kept for decodeBuffer.
        /// </summary>
        private void asyncClient_DataReceived(object sender, byte[] Data, int dataLength)
        {
            //Decode serverinfo packet and send password.
            switch (loggedState)
            {
                case (LogState.NotLogged):
                    {
                        // The state moves to Loggin before the password is sent, so the server's
                        // reply is handled by the Loggin branch.
                        Packet serverInfoPacket = new Packet();
                        serverInfoPacket.decode(Data, 0);
                        Packet passPacket = new Packet();
                        passPacket.msgType = Packet.MessageType.PASSWORD;
                        passPacket.addString(SHA1Util.SHA1HashStringForUTF8String(Pass + serverInfoPacket.getString()));
                        this.loggedState = LogState.Loggin;
                        asyncClient.Send(passPacket.encode());
                    }
                    break;
                case (LogState.Loggin):
                    {
                        Packet loginPacket = new Packet();
                        loginPacket.decode(Data,0);
                        // Any reply other than SERVER_CONNECT_SUCCESS goes back to NotLogged, so
                        // the reconnect timer tries again, and plugins are not told of it.
                        if (loginPacket.msgType == Packet.MessageType.SERVER_CONNECT_SUCCESS)
                        {
                            this.loggedState = LogState.Logged;
                            foreach (IRCONPlugin plugin in plugins)
                            {
                                plugin.ServerConnected(this.ID);
                            }
                        }
                        else
                            this.loggedState = LogState.NotLogged;
                    }
                    break;
                case (LogState.Logged):
                    {
                        // The lock is shared with decodeBuffer. Take(dataLength) keeps only the
                        // bytes actually read: a 8192-byte array holding 300 received bytes adds
                        // 300.
                        lock (buffer)
                        {
                            buffer.AddRange(Data.Take(dataLength));
                        }
                    }
                    break;
                default:
                    return;
            }
        }


        //Decode and process the buffer.
        private void decodeBuffer()
        {
            // The whole pass holds the buffer lock, so incoming data waits until decoding ends.
            // Packets are always taken from the front of the list.
            lock (buffer)
            {
                // Stays 0: each handled packet is removed from the front, so the next one always
                // starts at offset 0.
                int index = 0;
                isDecoding = true;
                int packetCount = 0;
                try
                {
                while (buffer.Count >= Packet.headerSize && isDecoding)
                {
                    packetCount++;
                    // After 100 packets in one call the rest waits for the next tick, which caps
                    // how much work one timer tick can do.
                    if (packetCount > 100)
                    {
                        break;
                    }
                    // The size comes from the header at the front. If it says 40 bytes and only 25
                    // have arrived, the else branch below ends the pass and the bytes wait for the
                    // next tick.
                    int packetSize = Packet.getPacketSize(buffer.ToArray(),0);
                    if (buffer.Count >= packetSize)
                    {
                        Packet newPacket = new Packet();
                        newPacket.decode(buffer.ToArray(), index);
                        // A message type outside 3..22 means the stream is out of step. The
                        // connection is dropped instead of trying to find the next packet
                        // boundary. Since the count is already capped at 100, the "> 200" test
                        // never decides anything here.
                        if ((int)newPacket.msgType > 22 || (int)newPacket.msgType < 3 || packetCount > 200)
                        {
                            asyncClient_ConnectionLost(null);
                            break;
                        }
                        // The packet is removed before its handler runs, so a handler that fails
                        // still consumes it.
                        buffer.RemoveRange(0, Packet.getPacketSize((buffer.ToArray()), 0));
                        switch (newPacket.msgType)
                        {
                            
                            //Handle Connects
                            case (Packet.MessageType.PLAYER_CONNECT):
                                {
                                    //Decode Steam ID as Long-Long value
                                    Player player = new Player();
                                    player.GUID =  newPacket.getGUID();
                                    player.Name = newPacket.getString(); 
                                    player.Kills = 0;
                                    player.TKs = 0;
                                    // New players start on team 2. The KILL handler doesn't count
                                    // a kill between two team-2 players as a team kill.
                                    player.Team = 2;
                                    // A connect with GUID 0 is dropped before the dictionary, the
                                    // plugins or the count event see it.
                                    if (player.GUID == 0)
                                        break;
                                    try
                                    {
                                        if (_players.ContainsKey(player.GUID))
                                        {
                                            // A second connect for a known GUID replaces the
                                            // record, so kills, team kills and team reset to the
                                            // starting values.
                                            _players[player.GUID] = player;
                                        }
                                        else if (player.GUID != 0)
                                        {
                                            _players.Add(player.GUID, player);
                                        }

                                        foreach (IRCONPlugin plugin in plugins)
                                        {
                                            plugin.PlayerConnected(this.ID, player.GUID, player.Name);
                                        }
                                        NotifyPropertyChanged("playersCount");
                                    }
                                    catch
                                    {
                                        //Dictionary 'get_item' bug workaround
                                    }
                                }
                                break;
                            //Handle Team changes
                            case (Packet.MessageType.TEAM_CHANGED):
                                {
                                    //Decode Steam ID as Long-Long value
                                    ulong GUID = newPacket.getGUID();
                                    // A team change for an unknown GUID creates an entry with no
                                    // name set. A known player keeps their stats and only the team
                                    // changes.
                                    uint team = (uint)newPacket.getInt(); 
                                    Player player = new Player();
                                    player.GUID = GUID;
                                    player.Team = team;
                                    player.Kills = 0;
                                    player.TKs = 0;
                                    if (_players.ContainsKey(player.GUID))
                                    {
                                        _players[player.GUID].Team = team;
                                    }
                                    else if (player.GUID != 0)
                                    {
                                        _players.Add(player.GUID, player);
                                    }
                                    foreach (IRCONPlugin plugin in plugins)
                                    {
                                        plugin.PlayerTeamChanged(this.ID, GUID, team);
                                    }
                                    NotifyPropertyChanged("playersCount");
                                }
                                break;
                            //Handle Name changes
                            case (Packet.MessageType.NAME_CHANGED):
                                {
                                    //Decode Steam ID as Long-Long value
                                    ulong GUID = newPacket.getGUID();
                                    // A name change for an unknown GUID likewise creates an entry.
                                    // A known player keeps stats and team.
                                    String newName = newPacket.getString();
                                    Player player = new Player();
                                    player.GUID = GUID;
                                    player.Name = newName;
                                    player.Kills = 0;
                                    player.TKs = 0;
                                    if (_players.ContainsKey(player.GUID))
                                    {
                                        _players[player.GUID].Name = player.Name;
                                    }
                                    else if (player.GUID != 0)
                                    {
                                        _players.Add(player.GUID, player);
                                    }
                                    foreach (IRCONPlugin plugin in plugins)
                                    {
                                        plugin.PlayerNameChanged(this.ID, GUID, newName);
                                    }
                                    NotifyPropertyChanged("playersCount");
                                }
                                break;
                            //Handle Player Kills
                            case (Packet.MessageType.KILL):
                                {
                                    try
                                    {
                                        //Decode Steam ID as Long-Long value
                                        ulong attackerGUID = newPacket.getGUID();
                                        ulong targetGUID = newPacket.getGUID();
                                        String weapon = newPacket.getString();
                                       
                                        // A kill counts as a team kill only when both players
                                        // share a team, MAP doesn't contain "aocffa" in any case,
                                        // and they aren't both on team 2. For example, two team-1
                                        // players count a TK, two team-2 players count a kill, and
                                        // an unknown GUID throws KeyNotFoundException, which is
                                        // caught so nothing is counted and no plugin hears of it.
                                        if (_players[attackerGUID].Team == _players[targetGUID].Team && !((MAP ?? "").ToLower().Contains("aocffa")) && !(_players[attackerGUID].Team == 2 && _players[targetGUID].Team == 2))
                                        {
                                            _players[attackerGUID].TKs = _players[attackerGUID].TKs + 1;
                                        }
                                        else
                                        {
                                            _players[attackerGUID].Kills = _players[attackerGUID].Kills + 1;
                                        }
                                        _players[targetGUID].Deaths = _players[targetGUID].Deaths + 1;
                                        
                                        foreach (IRCONPlugin plugin in plugins)
                                        {
                                            plugin.PlayerKill(this.ID, attackerGUID, targetGUID, weapon);
                                        }
                                        NotifyPropertyChanged("playersKill");
                                    }
                                    catch
                                    {
                                        //Dictionary 'get_item' bug workaround
                                    }
                                }
                                break;
                            //Handle Player Suicides
                            case (Packet.MessageType.SUICIDE):
                                {
                                    //Decode Steam ID as Long-Long value
                                    ulong GUID = newPacket.getGUID();
                                    // Deaths go up only for a known player, but plugins are told
                                    // of every suicide.
                                    if (_players.ContainsKey(GUID))
                                    {
                                        _players[GUID].Deaths = _players[GUID].Deaths + 1;
                                    }
                                    foreach (IRCONPlugin plugin in plugins)
                                    {
                                        plugin.PlayerSuicide(this.ID, GUID);
                                    }
                                    NotifyPropertyChanged("playersCount");
                                }
                                break;
                            //Handle Ping packets
                            case (Packet.MessageType.PING):
                                {
                                    // An unknown GUID updates nothing but is still passed to
                                    // plugins with its ping.
                                    ulong GUID = newPacket.getGUID();
                                    uint ping = (uint)newPacket.getInt();
                                    try
                                    {
                                        if (_players.ContainsKey(GUID))
                                            _players[GUID].Ping = ping;
                                    }
                                    catch{}

                                    foreach (IRCONPlugin plugin in plugins)
                                    {
                                        plugin.PlayerPing(this.ID,GUID,ping);
                                    }
                                    NotifyPropertyChanged("Ping");
                                }
                              break;
                            //Handle Player Disconnects
                            case (Packet.MessageType.PLAYER_DISCONNECT):
                                {
                                    //Decode Steam ID as Long-Long value
                                    ulong GUID = newPacket.getGUID();
                                    try
                                    {
                                        // Remove returns false for an absent GUID, so plugins are
                                        // told of the disconnect either way.
                                        _players.Remove(GUID);
                                        NotifyPropertyChanged("playersCount");
                                    }
                                    catch { }
                                    foreach (IRCONPlugin plugin in plugins)
                                    {
                                        plugin.PlayerDisconnected(this.ID,GUID);
                                    }
                                }
                                break;
                            //Handle Player Say Event
                            case (Packet.MessageType.PLAYER_CHAT):
                                {
                                    //Decode Steam ID as Long-Long value
                                    ulong GUID = newPacket.getGUID();
                                    try
                                    {
                                        // An unknown sender throws KeyNotFoundException here. The
                                        // catch below then skips the Chat line and plugin calls,
                                        // while the Chat property event still fires.
                                        Player player = _players[GUID];
                                        //Decode players' message.
                                        String message = newPacket.getString();
                                        uint team = (uint)newPacket.getInt();
                                        // When the packet's team equals the sender's stored team,
                                        // the line is tagged (TEAM). For example, a stored team 1
                                        // with packet team 1 gives "Name(TEAM): text", and any
                                        // other packet team gives "Name: text".
                                        if (player.Team == team)
                                        {
                                            Chat.Add(player.Team + "\t" + team + "\t" + DateTime.Now.ToString("[HH:mm:ss] ") + player.Name + "(TEAM): " + message.Trim());
                                        }
                                        else
                                        {
                                            Chat.Add(player.Team + "\t" + team + "\t" + DateTime.Now.ToString("[HH:mm:ss] ") + player.Name + ": " + message.Trim());
                                        }
                                        if (Chat.Count > _chatBuffer)
                                        {
                                            Chat.RemoveAt(0);
                                        }
                                        foreach (IRCONPlugin plugin in plugins)
                                        {
                                            plugin.PlayerChat(this.ID, message, GUID, team);
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    NotifyPropertyChanged("Chat");
                                }
                                break;
                            //Handle MapChanges, 'RoundEnds' as server side map changes send it.
                            case (Packet.MessageType.MAP_CHANGED):
                                {
                                    // The leading int of this packet is read and discarded to
                                    // reach the map name.
                                    newPacket.getInt();
                                    MAP = newPacket.getString();
                                    if (QueryPort != 0)
                                    { //Most servers sends the mapname with prefix
                                        // A blocking UDP query made while the buffer lock is held.
                                        // When it answers with this key, its value replaces the
                                        // name from the packet.
                                        Dictionary<string, string> data = UDPQueryInfo.getServerFullInfo(this.IP, this.QueryPort);
                                        if (data != null)
                                        {
                                            if (data.ContainsKey("p1342177280"))
                                            { 
                                                String mapname = data["p1342177280"];
                                                this.MAP = mapname;
                                            }
                                        }
                                    }
                                    NotifyPropertyChanged("map");
                                    //Publish
                                    foreach (IRCONPlugin plugin in plugins)
                                    {
                                        plugin.ServerMapChange(this.ID, MAP);
                                    }
                                }
                              break;
                            //Handle map list entries
                            case (Packet.MessageType.MAP_LIST):
                                {
                                    // Each MAP_LIST packet appends one name, and duplicates are
                                    // kept.
                                    String map = newPacket.getString();
                                    this.Maps.Add(map);
                                    NotifyPropertyChanged("mapList");
                                }
                                break;
                            case (Packet.MessageType.ROUND_END):
                                {
                                    // ROUND_END packets also append their string to Maps.
                                    String map = newPacket.getString();
                                    this.Maps.Add(map);
                                    NotifyPropertyChanged("mapList");
                                }
                                break;   
                        }
                    }
                    else
                        break;
                }
                }
                catch (Exception)
                {
                    // Any exception in the pass, including one thrown by a plugin, rebuilds the
                    // connection. killAsync empties buffer there, so the check below finds nothing
                    // left.
                    asyncClient_ConnectionLost(null);
                    isDecoding = false;
                }
                // Bytes still left are a packet that has not fully arrived, or packets past the
                // cap, and wait for the next tick. Only a first header with a message type outside
                // 3..22 is treated as a broken stream and causes a reconnect.
                if (buffer.Count >= Packet.headerSize)
                {
                    Packet leftover = new Packet();
                    leftover.decode(buffer.ToArray(), 0);
                    if ((int)leftover.msgType > 22 || (int)leftover.msgType < 3)
                    {
                        asyncClient_ConnectionLost(null);
                        isDecoding = false;
                    }
                }
            }
            // Cleared again after the lock is released, which covers a pass that ended normally.
            isDecoding = false;
        }

        //Parser
        public override string ToString()
        {
            // Writes five semicolon-separated fields, password included, in the order Parse reads
            // them. A QueryPort of 0 is written as "0".
            return String.Format("{0};{1};{2};{3};{4}", ID, IP, PORT, Pass, QueryPort);
        }
        /// <summary>
        /// Builds an unconnected Server; initAsync must still be called. Fewer than four fields
        /// throws IndexOutOfRangeException, and a non-numeric port throws FormatException. Exactly
        /// four fields leave QueryPort at 0. A ';' inside any field shifts the split, so with six
        /// parts QueryPort is never read.
        /// </summary>
        public static Server Parse(string s)
        {
            Server server = new Server();
            string[] serData = s.Split(';');
            server.ID = serData[0];
            server.IP = serData[1];
            server.PORT = Int32.Parse(serData[2]);
            server.Pass = serData[3];
            if (serData.Count() == 5)
            {
                server.QueryPort = Int32.Parse(serData[4]);
            }
            return server;
        }
    }
}
