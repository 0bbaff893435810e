/*
 * Acts as a raw network printer on loopback. One background thread accepts connections and reads
 * each on a thread of its own, appending all bytes to one shared buffer. Received therefore holds
 * every connection's bytes in arrival order, and Connections keeps every connection ever accepted,
 * closed ones included. Dispose stops the listener, which ends the accept loop, and closes the
 * clients.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace EvdaRio.Tests{
    // A network printer of the test's own on 127.0.0.1: records every connection and what it gets
    public class NetworkPrinter : IDisposable{
        /// <summary>
        /// Port 0 lets the system choose a free port, which Port reads back once the listener has
        /// started.
        /// </summary>
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        readonly MemoryStream received = new MemoryStream();
        public readonly List<TcpClient> Connections = new List<TcpClient>();

        public NetworkPrinter(){
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        public byte[] Received { get { lock (received) return received.ToArray(); } }

        public byte[] WaitFor(int count){
            // Waits through FormDriver.WaitUntil, which keeps the form's messages pumped and fails
            // after 5000 ms.
            FormDriver.WaitUntil(() => Received.Length >= count);
            return Received;
        }

        void Accept(){
            try{
                while (true){
                    // Stopping the listener makes this call throw SocketException, which ends the
                    // loop.
                    TcpClient client = listener.AcceptTcpClient();
                    lock (Connections) Connections.Add(client);
                    new Thread(() => Read(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
        }

        void Read(TcpClient client){
            byte[] buffer = new byte[4096];
            try{
                NetworkStream stream = client.GetStream();
                // Read returns 0 once the peer closes its side; the lock keeps Received from
                // copying during a write.
                for (int n; (n = stream.Read(buffer, 0, buffer.Length)) > 0;)
                    lock (received) received.Write(buffer, 0, n);
                client.Close();
            }
            catch (Exception) { }
        }

        public void Dispose(){
            // Any exception a pending read throws after this is caught in Read.
            listener.Stop();
            lock (Connections) foreach (TcpClient client in Connections) client.Close();
        }
    }
}
