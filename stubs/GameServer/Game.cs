// Part of the game-server stand-in: the gateway and the game server over the ProudNet replacement, the pushes they send and the operator's commands.
using System;
using System.Collections.Generic;
using System.Linq;
using Nettention.Proud;

namespace GameServer
{
    // The game's C2S.Stub with every call run under the state's lock, so the in-process API can read the state safely;
    // after each call, after (the world's save).
    class LockedStub : C2S.Stub
    {
        readonly object gate;
        readonly Action after;
        public LockedStub(object gate, Action after) { this.gate = gate; this.after = after; }
        public override bool ProcessReceivedMessage(HostID remote, Message msg) { lock (gate) { bool done = base.ProcessReceivedMessage(remote, msg); after(); return done; } }
    }

    public partial class Game
    {
        // NetworkManager.Connect's protocol version.
        public static readonly Guid Protocol = new Guid("{0x2632cba5,0xa1d2,0x4ac4,{0xa9,0xce,0xa7,0x24,0xa1,0xcb,0xa7,0xc0}}");
        static readonly RmiContext R = RmiContext.ReliableSend;
        const short OK = (short)errorType.NoError;

        readonly State S;
        readonly Tables T;
        readonly Options O;
        readonly NetServer gateway = new NetServer(Protocol), server = new NetServer(Protocol);
        readonly C2S.Stub stub, gatewayStub;
        readonly S2C.Proxy p = new S2C.Proxy(), gatewayProxy = new S2C.Proxy();

        public Game(State state, Options options)
        {
            S = state;
            T = state.T;
            O = options;
            stub = new LockedStub(state, Save);
            gatewayStub = new C2S.Stub();
            gateway.AttachStub(gatewayStub);
            gateway.AttachProxy(gatewayProxy);
            server.AttachStub(stub);
            server.AttachProxy(p);
            // The gateway answers with the game server's own address and port.
            gatewayStub.GetServerInfo = (r, c, uuid) => gatewayProxy.r_GetServerInfo(r, R, OK, "127.0.0.1", server.Port);
            server.ClientLeaveHandler = host => { lock (S) foreach (Account a in S.Accounts.Values.Where(a => a.Host == host)) a.Host = HostID.HostID_None; };
            BindLogin();
            BindUser();
            BindMonsters();
            BindBattle();
            BindSocial();
            BindRaid();
            BindShop();
            BindQuests();
        }

        public int GatewayPort { get { return gateway.Port; } }
        public int GamePort { get { return server.Port; } }

        public void Start(int gatewayPort, int gamePort)
        {
            server.Start(gamePort);
            gateway.Start(gatewayPort);
        }

        public void Stop()
        {
            gateway.Stop();
            server.Stop();
        }

        // The caller's account: the one logged in on this connection, else the one the call names.
        Account A(HostID remote, long accountIDX) { return S.ByHost(remote) ?? S.Find(accountIDX); }

        static Dictionary<TK, TV> Empty<TK, TV>() { return new Dictionary<TK, TV>(); }

        // ---- pushes: sent when the change they announce happens, to the account if it is connected ----

        public void Alert(Account to, Alert flag, long idx)
        {
            if (to.Host != HostID.HostID_None) p.r_NewAlert(to.Host, R, (byte)flag, idx);
        }

        public void GiftTo(Account to, long fromIDX, string fromName, int classID, int count, short msgType, string msg)
        {
            if (count <= 0 || classID <= 0) return;
            Alert(to, GameServer.Alert.Present, S.AddGift(to, fromIDX, fromName, classID, count, msgType, msg).IDX);
        }

        public void ShortMessage(Account to, short msgType, params string[] values)
        {
            if (to.Host != HostID.HostID_None) p.r_ShortMessage2(to.Host, R, 5, 0, msgType, values.ToList());
        }

        // An item the server credits on its own (API grant): the new total goes to the client at once.
        public Consume GrantItem(Account to, int classID, int count)
        {
            Consume c = S.Give(to, classID, count);
            if (to.Host != HostID.HostID_None) p.r_Item(to.Host, R, OK, c);
            return c;
        }

        public void AddServerEvent(ServerEventData data)
        {
            S.ServerEvents.Add(data);
            foreach (Account a in S.Accounts.Values.Where(a => a.Host != HostID.HostID_None))
                p.r_GetServerEventDataList(a.Host, R, OK, S.ServerEvents.ToList());
        }

        // ---- the operator's pushes to the players online, one command a line (the GameServer's standard input) ----

        public const string Usage = "commands: push message TEXT | push item CLASSID COUNT | push gift CLASSID COUNT TEXT | push event TYPE PERCENT HOURS | push raid RAIDID";

        // push message: r_ShortMessage2 (the ticker, Text_Table 909 "{0}"); push item: r_Item (the item credited);
        // push gift: a gift with its r_NewAlert (Text_Table 902 "Reward for {0}: {1}."); push event: r_GetServerEventDataList
        // (ServerEventDataType TYPE, +PERCENT %, from now for HOURS); push raid: a guerrilla raid (raid_table raidType 0), owned
        // by no account, with its r_RaidNotification.
        public string Command(string line)
        {
            string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            string[] arg = w.Length == 3 ? w[2].Split(' ', 3, StringSplitOptions.RemoveEmptyEntries) : new string[0];
            List<Account> online = S.Accounts.Values.Where(a => a.Host != HostID.HostID_None).ToList();
            bool numbers = arg.Length >= 2 && int.TryParse(arg[0], out _) && short.TryParse(arg[1], out _);
            if (w.Length < 3 || w[0] != "push") return Usage;
            switch (w[1])
            {
            case "message":
                foreach (Account a in online) ShortMessage(a, 909, w[2]);
                break;
            case "item" when numbers && arg.Length == 2 && T.TypeOf(int.Parse(arg[0])) != 0 && int.Parse(arg[1]) > 0:
                foreach (Account a in online) GrantItem(a, int.Parse(arg[0]), int.Parse(arg[1]));
                break;
            case "gift" when numbers && arg.Length == 3 && T.TypeOf(int.Parse(arg[0])) != 0:
                foreach (Account a in online) GiftTo(a, 0, string.Empty, int.Parse(arg[0]), int.Parse(arg[1]), 902, arg[2]);
                break;
            case "event" when numbers && arg.Length == 3 && Enum.IsDefined(typeof(ServerEventDataType), int.Parse(arg[0])) && double.TryParse(arg[2], out double hours):
                AddServerEvent(new ServerEventData
                {
                    serverEventID = S.ServerEvents.Count + 1, serverEventName = ((ServerEventDataType)int.Parse(arg[0])).ToString(), serverEventType = byte.Parse(arg[0]),
                    percentIncrease = short.Parse(arg[1]), startTime = DateTime.Now.Ticks, endTime = DateTime.Now.AddHours(hours).Ticks,
                });
                break;
            case "raid" when int.TryParse(w[2], out int raidID) && T.Raid.ContainsKey(raidID) && Table.N(T.Raid[raidID], 1) == 0:
                Raid raid = S.NewRaid(-1, raidID);
                foreach (Account a in online) p.r_RaidNotification(a.Host, R, OK, new Dictionary<byte, List<int>> { { 0, new List<int> { raid.IDX } } });
                break;
            default:
                return Usage;
            }
            return w[1] + " sent to " + online.Count + " player(s) online";
        }

        // Writes the world to the state file, when one is given.
        public void Save()
        {
            if (O.StateFile != null) S.Save(O.StateFile);
        }
    }
}
