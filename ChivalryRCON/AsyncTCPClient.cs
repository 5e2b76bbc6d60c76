/*
 * Runs one background TCP connection. StartClient makes a new TcpClient and begins connecting.
 * ConnectCallback finishes the connect, opens the stream, sets connected and starts the read loop.
 * Each ReadCallback passes the shared buffer to DataReceived, then queues the next read. Close
 * clears connected first, so the read that fails after a local Close does not raise
 * ConnectionLost.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;

namespace ChivalryRCON
{
    /// <summary>
    /// Connects in the background and keeps reading, raising DataReceived for every read and
    /// ConnectionLost when an established connection drops. A connect that fails raises nothing:
    /// Server's reconnect timer tries again.
    /// </summary>
    public class AsyncTCPClient
    {
        public delegate void DataReceivedHandler(object sender, byte[] data, int dataLength);
        public delegate void ConnectionLostHandler(object sender);
        public event DataReceivedHandler DataReceived;
        public event ConnectionLostHandler ConnectionLost;
        /// <summary>
        /// Set true only once the stream exists and cleared by Close; ReadCallback checks it so a
        /// dropped connection raises ConnectionLost once.
        /// </summary>
        public bool connected;

        private string ip;
        private int port;
        private TcpClient client;
        private NetworkStream stream;
        /// <summary>
        /// Every read reuses this buffer, so handlers see valid bytes only in the first dataLength
        /// and only until they return.
        /// </summary>
        private byte[] buffer = new byte[8192];

        public AsyncTCPClient(string ip, int port)
        {
            this.ip = ip;
            this.port = port;
        }

        public void StartClient()
        {
            // A new TcpClient is made on each call because Close disposes the old one.
            client = new TcpClient();
            client.BeginConnect(ip, port, ConnectCallback, client);
        }

        private void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                client.EndConnect(ar);
                stream = client.GetStream();
                connected = true;
                Trace.WriteLine("Connected to " + ip + ":" + port);
                stream.BeginRead(buffer, 0, buffer.Length, ReadCallback, null);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Connection to " + ip + ":" + port + " failed: " + ex.Message);
            }
        }

        private void ReadCallback(IAsyncResult ar)
        {
            int count = 0;
            try
            {
                // A count of 0 means the other end closed; it falls through to the lost-connection
                // path, as do exceptions from a stream that Close disposed.
                count = stream.EndRead(ar);
                if (count > 0)
                {
                    if (DataReceived != null)
                        DataReceived(this, buffer, count);
                    // The next read starts only after the handlers return, so reads never overlap
                    // and the buffer is not refilled while a handler runs.
                    stream.BeginRead(buffer, 0, buffer.Length, ReadCallback, null);
                    return;
                }
            }
            catch (Exception)
            {
            }
            //Closed by the other end, or by Close
            if (connected)
            {
                // Close runs before the event, so connected is already false when handlers run.
                Close();
                Trace.WriteLine("Connection to " + ip + ":" + port + " lost");
                if (ConnectionLost != null)
                    ConnectionLost(this);
            }
        }

        public void Send(byte[] data)
        {
            // Call only after connected is true, since ConnectCallback sets stream; the write
            // blocks the calling thread.
            stream.Write(data, 0, data.Length);
        }

        public void Close()
        {
            connected = false;
            client.Close();
        }
    }
}
