/*
 * Runs a TCP server. Start binds the port on every IPv4 interface and starts a background accept
 * thread. That thread stores each client in sockList under its remote "ip:port" text, raises Link
 * and starts one receive thread for that client. Each receive thread raises Receive with a fresh
 * copy of every chunk it reads. When the peer closes or a read fails, the receive thread drops the
 * entry, closes the socket and raises Disconnection. Dispose stops both loops by closing the
 * listener and every client socket.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ObreTra.Communication.Event;
using ObreTra.Log;

namespace ObreTra.Communication.TCP
{
    /// <summary>
    /// Listens on a port, keeps one socket per client (keyed by "ip:port") and reports
    /// connections, received bytes and disconnections through its events.
    /// </summary>
    public class TcpServer : IDisposable
    {
        private readonly int port;
        private readonly TcpServerEnum serverType;
        private Socket listener;
        /// <summary>
        /// The accept and receive threads read this without a lock; volatile makes Dispose's false
        /// visible to them.
        /// </summary>
        private volatile bool running;

        /// <summary>
        /// The accept, receive and sending threads all use this, so every access locks on the
        /// dictionary itself. A new client with the same ip:port text replaces the earlier entry.
        /// </summary>
        public Dictionary<string, Socket> sockList = new Dictionary<string, Socket>();

        public event EventHandler<LinkEvent> Link;
        public event EventHandler<DisconnectionEvent> Disconnection;
        public event EventHandler<ReceiveEvent> Receive;

        public TcpServer(int port, TcpServerEnum serverType)
        {
            this.port = port;
            this.serverType = serverType;
        }

        public void Start()
        {
            listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            listener.Bind(new IPEndPoint(IPAddress.Any, port));
            // Up to 100 pending connections can wait before Accept takes them.
            listener.Listen(100);
            running = true;
            new Thread(AcceptLoop) { IsBackground = true, Name = "TcpServer.Accept" }.Start();
        }

        private void AcceptLoop()
        {
            while (running)
            {
                Socket client;
                try
                {
                    client = listener.Accept();
                }
                catch (Exception)
                {
                    // Dispose closes the listener, which makes the blocked Accept throw; that is
                    // how this loop ends.
                    break;
                }
                string address = client.RemoteEndPoint.ToString();
                lock (sockList) sockList[address] = client;
                Link?.Invoke(this, new LinkEvent { Address = address });
                // Link is raised before the receive thread starts, so handlers see a connection
                // before any Receive for it.
                new Thread(() => ReceiveLoop(client, address)) { IsBackground = true, Name = "TcpServer " + address }.Start();
            }
        }

        private void ReceiveLoop(Socket client, string address)
        {
            byte[] buffer = new byte[64 * 1024];
            while (running)
            {
                int count;
                try
                {
                    count = client.Receive(buffer);
                }
                catch (Exception)
                {
                    count = 0;
                }
                // Zero means the peer shut down, and a failed read was set to zero above, so both
                // end the loop the same way.
                if (count <= 0) break;
                // The next Receive reuses buffer, so each event gets its own array of exactly
                // count bytes: a 10-byte read gives Data of length 10.
                byte[] data = new byte[count];
                Buffer.BlockCopy(buffer, 0, data, 0, count);
                try
                {
                    Receive?.Invoke(this, new ReceiveEvent { Address = address, Data = data });
                }
                catch (Exception ex)
                {
                    // A throwing handler is logged rather than ending this client's connection.
                    LogHelper.Error("TcpServer Receive " + address, ex);
                }
            }
            lock (sockList) sockList.Remove(address);
            client.Close();
            Disconnection?.Invoke(this, new DisconnectionEvent { AddressPort = address });
        }

        public void Send(IPEndPoint endPoint, byte[] data)
        {
            Socket client;
            // The key is the endpoint's text, which must match the RemoteEndPoint text stored at
            // accept; an unknown or already removed client is skipped silently.
            lock (sockList) sockList.TryGetValue(endPoint.ToString(), out client);
            if (client == null) return;
            try
            {
                // Locking the socket stops two threads' sends to the same client from running at
                // once.
                lock (client) client.Send(data);
            }
            catch (Exception ex)
            {
                LogHelper.Error("TcpServer Send " + endPoint, ex);
            }
        }

        public void Dispose()
        {
            running = false;
            // Closing the listener and then each client makes their blocked Accept and Receive
            // calls throw, so every thread leaves its loop.
            listener?.Close();
            lock (sockList)
            {
                foreach (Socket s in sockList.Values) s.Close();
                sockList.Clear();
            }
        }
    }
}
