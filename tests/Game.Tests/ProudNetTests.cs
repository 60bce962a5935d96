/*
 * Runs the game's C2S and S2C proxy and stub pairs against a NetServer started on loopback. It
 * checks three things: a call gets its reply, NetworkManager's own connect path reaches the
 * server, and a client with another protocol version is refused. The server side gets a C2S.Stub
 * whose GetServerInfo handler answers through an attached S2C.Proxy. Clients join through Connect,
 * and replies are awaited through Pump, which keeps calling FrameMove until a handler has set its
 * captured value.
 */
using System;
using System.Threading;
using Nettention.Proud;
using Xunit;

// The game's C2S.Proxy and S2C.Stub over the ProudNet replacement, against a NetServer on a free loopback port.
public class ProudNetTests
{
    /// <summary>
    /// Protocol version shared by the server and the clients of the first two tests; the refusal
    /// test connects with a fresh Guid instead.
    /// </summary>
    private static readonly Guid Version = new Guid("{0x2632cba5,0xa1d2,0x4ac4,{0xa9,0xce,0xa7,0x24,0xa1,0xcb,0xa7,0xc0}}");

    [Fact]
    public void CallIsAnsweredAndTheReplyRunsInFrameMove()
    {
        NetServer server = new NetServer(Version);
        C2S.Stub serverStub = new C2S.Stub();
        S2C.Proxy serverProxy = new S2C.Proxy();
        server.AttachStub(serverStub);
        server.AttachProxy(serverProxy);
        // The reply carries error 0, the loopback address and uuid + 1, so a call with 1234 comes
        // back as port 1235 and cannot be mistaken for an echo.
        serverStub.GetServerInfo = (remote, rmiContext, uuid) => serverProxy.r_GetServerInfo(remote, rmiContext, 0, "127.0.0.1", (int)uuid + 1);
        // Port 0 lets the system pick a free port, read back later through server.Port.
        server.Start(0);

        NetClient client = Connect(server, Version, out ErrorInfo joined);
        C2S.Proxy proxy = new C2S.Proxy();
        S2C.Stub stub = new S2C.Stub();
        client.AttachProxy(proxy);
        client.AttachStub(stub);
        ErrorInfo left = null;
        client.LeaveServerHandler = info => left = info;
        string reply = null;
        // Captured so the reply handler can record whether it ran on the test's own thread, the
        // one that calls FrameMove.
        int mainThread = Environment.CurrentManagedThreadId;
        stub.r_GetServerInfo = (remote, rmiContext, error, ip, port) =>
        {
            reply = error + " " + ip + ":" + port + " " + (Environment.CurrentManagedThreadId == mainThread);
            return true;
        };
        Assert.Equal(ErrorType.Ok, joined.errorType);
        Assert.True(client.HasServerConnection);

        // Send only queues the call; the reply handler runs during the FrameMove calls that Pump
        // makes.
        Assert.True(proxy.GetServerInfo(HostID.HostID_Server, RmiContext.ReliableSend, 1234));
        Pump(client, () => reply != null);
        Assert.Equal("0 127.0.0.1:1235 True", reply);

        // Stopping the server must reach the client as a LeaveServerHandler call on a later
        // FrameMove, after which HasServerConnection is false.
        server.Stop();
        Pump(client, () => left != null);
        Assert.False(client.HasServerConnection);
    }

    [Fact]
    public void NetworkManagerAsksTheGatewayAndTheBoundHandlerGetsTheReply()
    {
        NetServer server = new NetServer(Version);
        C2S.Stub serverStub = new C2S.Stub();
        S2C.Proxy serverProxy = new S2C.Proxy();
        server.AttachStub(serverStub);
        server.AttachProxy(serverProxy);
        // Unlike the first test, the uuid comes back unchanged, so the 1234 that the join sends is
        // read back as port 1234.
        serverStub.GetServerInfo = (remote, rmiContext, uuid) => serverProxy.r_GetServerInfo(remote, rmiContext, 0, "127.0.0.1", (int)uuid);
        server.Start(0);
        Player.Load("Logo");
        NetworkManager network = NetworkManager.Instance;
        string reply = null;
        network.getServerDel = (remote, rmiContext, error, ip, port) => { reply = error + " " + ip + ":" + port; return true; };
        network.serverIP = "127.0.0.1";
        network.serverPort = (ushort)server.Port;
        network.SetNetClient();
        Assert.True(network.Connect());
        // No NetClient is held here to pump, so the test waits through Player.Wait, for at most
        // 300 steps of 0.01.
        for (int i = 0; i < 300 && reply == null; i++) Player.Wait(0.01);
        Assert.Equal("0 127.0.0.1:1234", reply);  // the join sent GetServerInfo(1234) through GetProxy()
        Assert.True(network.isGateWayServerConnected);
        network.Disconnect();
        server.Stop();
    }

    [Fact]
    public void OtherProtocolVersionIsRefused()
    {
        NetServer server = new NetServer(Version);
        server.Start(0);
        // A random Guid differs from Version, so the join must finish with
        // ProtocolVersionMismatch.
        NetClient client = Connect(server, Guid.NewGuid(), out ErrorInfo joined);
        Assert.Equal(ErrorType.ProtocolVersionMismatch, joined.errorType);
        Assert.False(client.HasServerConnection);
        server.Stop();
    }

    private static NetClient Connect(NetServer server, Guid version, out ErrorInfo joined)
    {
        NetClient client = new NetClient();
        ErrorInfo result = null;
        client.JoinServerCompleteHandler = (info, replyFromServer) => result = info;
        // True only means the attempt started; the outcome arrives later through
        // JoinServerCompleteHandler.
        Assert.True(client.Connect(new NetConnectionParam { serverIP = "127.0.0.1", serverPort = (ushort)server.Port, protocolVersion = version }));
        Pump(client, () => result != null);
        // If the handler never fired within Pump's limit, joined is null and the caller's
        // joined.errorType read throws.
        joined = result;
        return client;
    }

    private static void Pump(NetClient client, Func<bool> done)
    {
        // done is checked before each round, so a condition that is already met costs no sleep;
        // 500 rounds of 10 ms give about five seconds. On timeout Pump just returns, and the
        // caller's assertions fail.
        for (int i = 0; i < 500 && !done(); i++)
        {
            Thread.Sleep(10);
            client.FrameMove();
        }
    }
}
