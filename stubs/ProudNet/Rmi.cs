// Stands in for ProudNet's RMI base types (host ids, call ids, contexts, proxy and stub bases, errors, connect parameters).
using System;

namespace Nettention.Proud
{
    public enum HostID { HostID_None = 0, HostID_Server = 1, HostID_Last = 2 }

    public enum RmiID { RmiID_None = 0 }

    public enum HostType { HostType_Server, HostType_Peer }

    public enum ErrorType { Ok, TCPConnectFailure, ProtocolVersionMismatch, DisconnectFromRemote }

    public class ErrorInfo
    {
        public ErrorType errorType;
        public ErrorInfo(ErrorType errorType) { this.errorType = errorType; }
        public override string ToString() { return errorType.ToString(); }
    }

    public class NetConnectionParam
    {
        public Guid protocolVersion;
        public string serverIP;
        public ushort serverPort;
    }

    public class RmiContext
    {
        public static readonly RmiContext ReliableSend = new RmiContext();
        public static readonly RmiContext SecureReliableSend = new RmiContext();
    }

    // What a proxy sends through: a NetClient (to the server) or a NetServer (to one client).
    internal interface IRmiSender
    {
        bool Send(HostID remote, Message msg);
    }

    public abstract class RmiProxy
    {
        internal IRmiSender core;
        public abstract RmiID[] GetRmiIDList { get; }

        // Sends a call message (RmiID first, then the arguments); false when not attached or not connected.
        protected bool RmiSend(HostID remote, RmiContext rmiContext, Message msg)
        {
            return core != null && core.Send(remote, msg);
        }
    }

    public abstract class RmiStub
    {
        public abstract RmiID[] GetRmiIDList { get; }

        // Reads the RmiID and the arguments of one call from msg and runs its handler; false when not handled.
        public abstract bool ProcessReceivedMessage(HostID remote, Message msg);
    }

    // Named by the game's using-aliases only.
    public class Context { }
    public class ProudNetClient { }
    public class Quantize { }
    public class Vector { }
}
