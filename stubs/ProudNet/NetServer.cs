// Stands in for ProudNet's server side (used by the game-server stand-in): listens on 127.0.0.1, one HostID per client.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Nettention.Proud
{
    // Network I/O runs on one thread per client. Everything the server's code sees (joins, leaves and
    // received calls, in arrival order) runs on one dispatch thread, so handlers need no locks of their own.
    public class NetServer : IRmiSender
    {
        public Action<HostID> ClientJoinHandler;
        public Action<HostID> ClientLeaveHandler;

        private readonly Guid protocolVersion;
        private readonly Dictionary<HostID, Link> clients = new Dictionary<HostID, Link>();
        private readonly List<RmiStub> stubs = new List<RmiStub>();
        private readonly BlockingCollection<Action> dispatch = new BlockingCollection<Action>();
        private TcpListener listener;
        private int lastHostID = (int)HostID.HostID_Last;

        public NetServer(Guid protocolVersion) { this.protocolVersion = protocolVersion; }

        // The bound port (the one given to Start, or the free one chosen for port 0).
        public int Port { get; private set; }

        public void AttachProxy(RmiProxy proxy) { proxy.core = this; }
        public void AttachStub(RmiStub stub) { lock (stubs) stubs.Add(stub); }

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
            new Thread(() => { foreach (Action action in dispatch.GetConsumingEnumerable()) Run(action); }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
            lock (clients) foreach (Link link in clients.Values) link.Close();
            dispatch.CompleteAdding();
        }

        bool IRmiSender.Send(HostID remote, Message msg)
        {
            Link link;
            lock (clients) clients.TryGetValue(remote, out link);
            return link != null && link.Send(msg.ToArray());
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient tcp;
                try { tcp = listener.AcceptTcpClient(); }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException) { return; }
                new Thread(() => Serve(new Link(tcp))) { IsBackground = true }.Start();
            }
        }

        // The join: the client's first frame is its protocol version; the answer is its HostID, or 0 for a refusal.
        private void Serve(Link link)
        {
            byte[] hello = link.Receive();
            if (hello == null || hello.Length != 16 || new Guid(hello) != protocolVersion)
            {
                link.Send(BitConverter.GetBytes(0));
                link.Close();
                return;
            }
            HostID id = (HostID)Interlocked.Increment(ref lastHostID);
            lock (clients) clients[id] = link;
            link.Send(BitConverter.GetBytes((int)id));
            Post(() => ClientJoinHandler?.Invoke(id));

            byte[] frame;
            while ((frame = link.Receive()) != null)
            {
                byte[] call = frame;
                Post(() => { lock (stubs) foreach (RmiStub stub in stubs) if (stub.ProcessReceivedMessage(id, new Message(call))) return; });
            }
            lock (clients) clients.Remove(id);
            link.Close();
            Post(() => ClientLeaveHandler?.Invoke(id));
        }

        private void Post(Action action)
        {
            try { dispatch.Add(action); }
            catch (InvalidOperationException) { }  // stopped
        }

        // A failing handler is reported and the server goes on with the next message.
        private static void Run(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.Error.WriteLine("NetServer handler failed: " + e); }
        }
    }
}
