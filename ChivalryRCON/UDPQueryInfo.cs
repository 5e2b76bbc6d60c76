using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ChivalryRCON
{
    class UDPQueryInfo
    {
        /// <summary>
        /// Sends a UDP packet to the server and gets a list of the players currently in the list that is being checked
        /// </summary>
        /// <param name="UDPPlayersToCheck">List of player usernames to check against what is on the server</param>
        /// <param name="server">Server IP</param>
        /// <param name="port">Querying port is usually the server port +1 (Default is 7781)</param>
        /// <returns></returns>
        static List<string> getUDPPlayersinList(string[] UDPPlayersToCheck, string server, int port)
        {
            using (UdpClient udp_client = new UdpClient(server, port))
            {
                // One second per Receive; a timeout throws out of this call.
                udp_client.Client.ReceiveTimeout = 1000;
                // Receive overwrites this endpoint with the actual sender, so the address and port
                // given here are only placeholders.
                IPEndPoint remote_ip_endpoint = new IPEndPoint(IPAddress.Any, 12345);

                byte[] wakeMsg = new byte[]
                {
                    0xff, 0xff, 0xff, 0xff, // Connectionless packets always begin with 0xFFFFFFFF
                    0x55,                   // Code for 'Query information about players'
                    0xff, 0xff, 0xff, 0xff  // Challenge code.  Empty for initial client request.
                };

                udp_client.Send(wakeMsg, wakeMsg.Length);

                byte[] rawData = udp_client.Receive(ref remote_ip_endpoint);
                // The first five bytes of the reply are the 0xFFFFFFFF header and a type byte;
                // everything after them is taken as the challenge and echoed back unchanged.
                byte[] challenge = rawData.Skip(5).ToArray();

                byte[] cmd = new byte[] { 0XFF, 0XFF, 0XFF, 0XFF, 0X55 };
                byte[] sendMsg = mergeChallenge(cmd, challenge);
                udp_client.Send(sendMsg, sendMsg.Length);


                byte[] receivedData = udp_client.Receive(ref remote_ip_endpoint);
                // Each player is added once per matching search term, so a name matching two terms
                // appears twice in the result.
                UDPPlayer[] retData = getUDPPlayer(receivedData);
                List<string> allReturnedData = new List<string>();
                foreach (UDPPlayer player in retData)
                {
                    foreach (string playerchecking in UDPPlayersToCheck)
                    {
                        // Matching is a case-insensitive substring test, so "bob" matches "Bobby" and
                        // an empty search term matches every player.
                        if (player.Name.ToLower().Contains(playerchecking.ToLower()))
                            allReturnedData.Add(player.Name);
                    }
                }
                return allReturnedData;
            }
        }


        /// <summary>
        /// Sends a UDP packet to the server and gets a list of the players currently in the server and also returns the players scores/kills
        /// </summary>
        /// <param name="server">Server IP</param>
        /// <param name="port">Querying port is usually the server port +1 (Default is 7781)</param>
        /// <returns></returns>
        public static UDPPlayer[] getUDPPlayerAndScores(string server, int port)
        {

            using (UdpClient udp_client = new UdpClient(server, port))
            {
                // One second per Receive; a timeout throws out of this call.
                udp_client.Client.ReceiveTimeout = 1000;
                IPEndPoint remote_ip_endpoint = new IPEndPoint(IPAddress.Any, 12345);

                byte[] wakeMsg = new byte[]
                {
                    0xff, 0xff, 0xff, 0xff, // Connectionless packets always begin with 0xFFFFFFFF
                    0x55,                   // Code for 'Query information about players'
                    0xff, 0xff, 0xff, 0xff  // Challenge code.  Empty for initial client request.
                };

                udp_client.Send(wakeMsg, wakeMsg.Length);
                byte[] rawData = udp_client.Receive(ref remote_ip_endpoint);
                // The reply must carry at least five bytes; with fewer, the challenge is empty and the
                // second request is just the bare command.
                byte[] challenge = rawData.Skip(5).ToArray();

                byte[] cmd = new byte[] { 0XFF, 0XFF, 0XFF, 0XFF, 0X55 };
                byte[] sendMsg = mergeChallenge(cmd, challenge);
                udp_client.Send(sendMsg, sendMsg.Length);


                byte[] receivedData = udp_client.Receive(ref remote_ip_endpoint);
                // This is the same two-step handshake as getUDPPlayersinList, without filtering.
                UDPPlayer[] retData = getUDPPlayer(receivedData);

                return retData;
            }
        }

        /// <summary>
        /// Merges the Challenge with the request for players to request the players list
        /// </summary>
        /// <param name="command">Required command to request players</param>
        /// <param name="challenge">The Challenge issued by the server</param>
        /// <returns></returns>
        static byte[] mergeChallenge(byte[] command, byte[] challenge)
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(command, 0, command.Length);
            ms.Write(challenge, 0, challenge.Length);
            return ms.ToArray();
        }

        /// <summary>
        /// Takes the returned data from the server and parses it ready for use
        /// </summary>
        /// <param name="sourceData">Data source returned from the server</param>
        /// <returns></returns>
        static UDPPlayer[] getUDPPlayer(byte[] sourceData)
        {
            List<UDPPlayer> UDPPlayers = new List<UDPPlayer>();
            // Byte 5 holds the player count, so anything shorter than six bytes yields an empty
            // array instead of throwing.
            if (sourceData == null || sourceData.Length < 6)
                return UDPPlayers.ToArray();
            // The count is a single byte, so at most 255 players are read.
            int numPlayers = sourceData[5];
            int ipos = 6;
            for (int i = 0; i < numPlayers; i++)
            {
                if (ipos >= sourceData.Length)
                    break;
                UDPPlayer current = new UDPPlayer();
                current.Index = sourceData[ipos];
                ipos++;
                int nameLength = findNextNull(sourceData, ipos);
                if (nameLength == -1)
                    break;
                current.Name = System.Text.Encoding.UTF8.GetString(sourceData, ipos, nameLength);
                ipos += nameLength + 1;
                // Kills and the connected time take four bytes each; a truncated record is dropped
                // and parsing stops.
                if (sourceData.Length - ipos < 8)
                    break;
                // BitConverter uses the machine's byte order, which is little-endian on Windows.
                current.Kills = BitConverter.ToInt32(sourceData, ipos);
                ipos += 4;
                current.SecondsConnected = BitConverter.ToSingle(sourceData, ipos);
                ipos += 4;
                UDPPlayers.Add(current);
            }
            return UDPPlayers.ToArray();
        }

        public static Dictionary<string, string> getServerFullInfo(string server, int port)
        {
            using (UdpClient udp_client = new UdpClient(server, port))
            {
                try
                {
                    // One second per Receive; a timeout throws, and the catch turns it into null.
                    udp_client.Client.ReceiveTimeout = 1000;
                    IPEndPoint remote_ip_endpoint = new IPEndPoint(IPAddress.Any, 12345);

                    byte[] wakeMsg = new byte[]
                    {
                        0xff, 0xff, 0xff, 0xff, // Connectionless packets always begin with 0xFFFFFFFF
                        0x55,                   // Code for 'Query information about players'
                        0xff, 0xff, 0xff, 0xff  // Challenge code.  Empty for initial client request.
                    };

                    udp_client.Send(wakeMsg, wakeMsg.Length);
                    byte[] rawData = udp_client.Receive(ref remote_ip_endpoint);
                    byte[] challenge = rawData.Skip(5).ToArray();

                    // 0x56 asks for the server rules as key/value pairs instead of the player
                    // list.
                    byte[] cmd = new byte[] { 0XFF, 0XFF, 0XFF, 0XFF, 0X56 };
                    byte[] sendMsg = mergeChallenge(cmd, challenge);
                    udp_client.Send(sendMsg, sendMsg.Length);


                    byte[] receivedData = udp_client.Receive(ref remote_ip_endpoint);
                    udp_client.Close();
                    return getInfo(receivedData);
                }
                catch
                {
                    udp_client.Close();
                    return null;
                }
            }
        }

        static Dictionary<string, string> getInfo(byte[] sourceData)
        {
            // Parsing starts at byte 7, skipping the header and the first two bytes after it.
            int ipos = 7;
            Dictionary<string, string> returnDict = new Dictionary<string, string>();
            // A null reply gives an empty dictionary.
            while (sourceData != null && ipos < sourceData.Length)
            {
                int keyLength = findNextNull(sourceData, ipos);
                if (keyLength == -1)
                    break;
                string key = Encoding.UTF8.GetString(sourceData, ipos, keyLength);
                ipos += keyLength + 1;
                int valueLength = findNextNull(sourceData, ipos);
                if (valueLength == -1)
                    break;
                string value = Encoding.UTF8.GetString(sourceData, ipos, valueLength);
                ipos += valueLength + 1;
                // Add throws on a repeated key; inside getServerFullInfo that exception makes the
                // whole call return null.
                returnDict.Add(key, value);

            }
            return returnDict;
        }



        /// <summary>
        /// Returns the number of bytes before the next zero byte, counting from startIndex, or -1
        /// if there is none. For example, bytes "ab\0" from index 0 give 2.
        /// </summary>
        static int findNextNull(byte[] sourceData, int startIndex)
        {
            int matchCount = 0;
            for (int i = startIndex; i < sourceData.Length; i++)
            {
                matchCount++;
                if (sourceData[i] == 0)
                    return matchCount - 1;
            }
            return -1;
        }
    }

    class UDPPlayer
    {
        public int Index;               // The playerindex of the client
        public string Name;             // The clients name
        /// <summary>
        /// Read from four bytes as an Int32, so it never goes past the int range even though it is
        /// stored as a long.
        /// </summary>
        public long Kills;              // Number of kills (maybe includes suicides?)
        public float SecondsConnected;  // How many seconds they've been connected (0 if not connected)
        public TimeSpan TimeConnected
        {
            get { return TimeSpan.FromSeconds(SecondsConnected); }
        }
    }
}
