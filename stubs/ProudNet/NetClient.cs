// Stands in for ProudNet's NetClient: TCP to the server, a join carrying the protocol version, calls dispatched in FrameMove.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Nettention.Proud
{
    // One TCP link carrying length-prefixed frames: an int32 length, then the bytes.
    internal class Link
    {
        private readonly TcpClient tcp;
        private readonly NetworkStream stream;
        private readonly object sendLock = new object();

        public Link(TcpClient tcp)
        {
            this.tcp = tcp;
            tcp.NoDelay = true;
            stream = tcp.GetStream();
        }

        public bool Send(byte[] payload)
        {
            try
            {
                lock (sendLock)
                {
                    stream.Write(BitConverter.GetBytes(payload.Length));
                    stream.Write(payload);
                }
                return true;
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                return false;
            }
        }

        // The next frame, or null once the link is closed.
        public byte[] Receive()
        {
            try
            {
                byte[] len = new byte[4];
                stream.ReadExactly(len);
                byte[] payload = new byte[BitConverter.ToInt32(len)];
                stream.ReadExactly(payload);
                return payload;
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                return null;
            }
        }

        public void Close() { tcp.Close(); }
    }

    public class NetClient : IRmiSender
    {
        // One Connect: its link, and whether it was given up. Events of an earlier session are dropped.
        private class Session
        {
            public Link link;
            public bool closed;
            public void Close() { lock (this) { closed = true; link?.Close(); } }
        }

        public Action<ErrorInfo, ByteArray> JoinServerCompleteHandler;
        public Action<ErrorInfo> LeaveServerHandler;
        public Action<ErrorInfo> ErrorHandler;
        public Action<ErrorInfo> WarningHandler;
        public Action<ErrorInfo> InformationHandler;

        private readonly List<RmiStub> stubs = new List<RmiStub>();
        private readonly ConcurrentQueue<(Session session, Action action)> received = new ConcurrentQueue<(Session, Action)>();
        private Session session;

        public bool HasServerConnection { get; private set; }

        public void AttachProxy(RmiProxy proxy) { proxy.core = this; }
        public void DetachProxy(RmiProxy proxy) { if (proxy.core == this) proxy.core = null; }
        public void AttachStub(RmiStub stub) { if (!stubs.Contains(stub)) stubs.Add(stub); }
        public void DetachStub(RmiStub stub) { stubs.Remove(stub); }

        // Starts connecting on a background thread; the outcome comes to JoinServerCompleteHandler in FrameMove.
        public bool Connect(NetConnectionParam param)
        {
            Disconnect();
            Session s = session = new Session();
            new Thread(() => Run(s, param)) { IsBackground = true }.Start();
            return true;
        }

        public void Disconnect()
        {
            session?.Close();
            session = null;
            HasServerConnection = false;
        }

        // Runs, on the calling (main) thread, what the network threads have queued since the last call.
        public void FrameMove()
        {
            while (received.TryDequeue(out var e))
                if (e.session == session) e.action();
        }

        bool IRmiSender.Send(HostID remote, Message msg)
        {
            return HasServerConnection && session.link.Send(msg.ToArray());
        }

        private void Run(Session s, NetConnectionParam param)
        {
            TcpClient tcp = new TcpClient();
            try { tcp.Connect(param.serverIP, param.serverPort); }
            catch (SocketException) { tcp.Close(); Post(s, () => JoinFailed(ErrorType.TCPConnectFailure)); return; }
            Link link = new Link(tcp);
            lock (s) { s.link = link; if (s.closed) { link.Close(); return; } }

            link.Send(param.protocolVersion.ToByteArray());
            byte[] reply = link.Receive();
            int hostID = reply != null && reply.Length == 4 ? BitConverter.ToInt32(reply) : 0;
            if (hostID == 0)
            {
                link.Close();
                Post(s, () => JoinFailed(reply == null ? ErrorType.TCPConnectFailure : ErrorType.ProtocolVersionMismatch));
                return;
            }
            Post(s, () =>
            {
                HasServerConnection = true;
                // The reply is always an empty ByteArray in this stub, whereas in ProudNet it
                // carries the data that the server's connection-request handling sends back.
                JoinServerCompleteHandler?.Invoke(new ErrorInfo(ErrorType.Ok), new ByteArray());
            });

            byte[] frame;
            while ((frame = link.Receive()) != null)
            {
                byte[] call = frame;
                Post(s, () => Dispatch(call));
            }
            link.Close();
            Post(s, () =>
            {
                session = null;
                HasServerConnection = false;
                LeaveServerHandler?.Invoke(new ErrorInfo(ErrorType.DisconnectFromRemote));
            });
        }

        private void Post(Session s, Action action) { received.Enqueue((s, action)); }

        private void JoinFailed(ErrorType type)
        {
            session = null;
            JoinServerCompleteHandler?.Invoke(new ErrorInfo(type), new ByteArray());
        }

        private void Dispatch(byte[] call)
        {
            foreach (RmiStub stub in stubs.ToArray())
                if (stub.ProcessReceivedMessage(HostID.HostID_Server, new Message(call))) return;
        }
    }
}
