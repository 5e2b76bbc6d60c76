/*
 * Builds and parses RCON packets. To send, set msgType, append fields in the order the receiver
 * expects, then call encode, which puts the header in front. To receive, getPacketSize gives the
 * bytes needed at an index, decode loads that packet, and the get methods read fields back in the
 * order they were written. For example, SAY (31) with addString("ab") encodes as 00 1F 00 00 00 06
 * 00 00 00 02 61 62.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace ChivalryRCON
{
    /// <summary>
    /// One RCON message: a 6-byte header (the message type in 2 bytes, the payload length in 4)
    /// and a payload of GUIDs (8 bytes), ints (4 bytes) and strings (a 4-byte length and UTF-8
    /// bytes), all numbers in network byte order.
    /// </summary>
    public class Packet
    {
        public enum MessageType
        {
            //Received before login
            SERVER_CONNECT = 1,
            SERVER_CONNECT_SUCCESS = 2,
            //Received after login: decodeBuffer only accepts 3..22
            PLAYER_CONNECT = 3,
            PLAYER_DISCONNECT,
            TEAM_CHANGED,
            NAME_CHANGED,
            KILL,
            SUICIDE,
            PING,
            PLAYER_CHAT,
            MAP_CHANGED,
            MAP_LIST,
            ROUND_END,
            //Sent
            PASSWORD = 30,
            SAY,
            SAY_ALL,
            SAY_ALL_BIG,
            CHANGE_MAP,
            KICK_PLAYER,
            BAN_PLAYER,
            TEMP_BAN_PLAYER,
            UNBAN_PLAYER
        }

        public const int headerSize = 6;
        private List<byte> data = new List<byte>();
        /// <summary>
        /// Payload offset of the next get call; decode resets it to 0.
        /// </summary>
        private int readIndex = 0;
        public MessageType msgType;

        public void addGUID(ulong GUID)
        {
            // The cast picks the 64-bit overload, so all 8 bytes are swapped; GUIDs above
            // long.MaxValue keep their bit pattern, and getGUID casts them back.
            data.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((long)GUID)));
        }

        public void addInt(int value)
        {
            data.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(value)));
        }

        public void addString(string s)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            addInt(bytes.Length);
            data.AddRange(bytes);
        }

        public byte[] encode()
        {
            List<byte> packet = new List<byte>(headerSize + data.Count);
            // The cast to short writes only 2 bytes.
            packet.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)msgType)));
            // The length counts only the payload, not the 6 header bytes.
            packet.AddRange(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(data.Count)));
            packet.AddRange(data);
            return packet.ToArray();
        }

        public void decode(byte[] data, int index)
        {
            // The whole packet must be present from index on, so check getPacketSize first. Take
            // copies the payload, so the source buffer can be reused afterwards.
            msgType = (MessageType)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(data, index));
            int length = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(data, index + 2));
            this.data = data.Skip(index + headerSize).Take(length).ToList();
            readIndex = 0;
        }

        public ulong getGUID()
        {
            return (ulong)IPAddress.NetworkToHostOrder(BitConverter.ToInt64(read(8), 0));
        }

        public int getInt()
        {
            return IPAddress.NetworkToHostOrder(BitConverter.ToInt32(read(4), 0));
        }

        public string getString()
        {
            int length = getInt();
            return Encoding.UTF8.GetString(read(length));
        }

        //The next count bytes of the payload.
        private byte[] read(int count)
        {
            // Past the end, this returns fewer bytes, and BitConverter then throws in getInt and
            // getGUID.
            byte[] bytes = data.Skip(readIndex).Take(count).ToArray();
            readIndex += count;
            return bytes;
        }

        public static int getPacketSize(byte[] data, int index)
        {
            // Needs at least 6 bytes from index; a header of 00 0A 00 00 00 06 gives 12, so wait
            // until 12 bytes are buffered.
            return headerSize + IPAddress.NetworkToHostOrder(BitConverter.ToInt32(data, index + 2));
        }
    }
}
