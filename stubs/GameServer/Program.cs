// Stands in for the game's servers: the entry point, its options and the in-process API (gateway, game server and patch server on 127.0.0.1).
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    // What the servers listen on and answer with. new Options() takes free ports; FromSettings() the settings asset's.
    public class Options
    {
        public int GatewayPort, GamePort, HttpPort;
        public string Version = "1.0.0";
        public string Maintenance = string.Empty;            // "message,startTicks,endTicks" lines of workout.txt
        public string AssetDir = "bundles";
        public string Tables = Path.Combine(AppContext.BaseDirectory, "AssetBundles");
        public string StateFile;                             // the kept world: read at start, written after each request
        public string World;                                 // the starting world when there is no state file yet

        // src/Resources/ServerSettings.txt (copied beside the program): port = gateway, the game server next to it,
        // the patch URL's port = HTTP, asset = the bundle folder. The state file and the shipped world are beside the program.
        public static Options FromSettings()
        {
            var o = new Options { StateFile = Path.Combine(AppContext.BaseDirectory, "state.json"), World = Path.Combine(AppContext.BaseDirectory, "World.json") };
            string path = Path.Combine(AppContext.BaseDirectory, "ServerSettings.txt");
            foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                string[] cell = line.Split(new[] { ',' }, 2);
                if (cell.Length < 2) continue;
                if (cell[0] == "port") o.GatewayPort = int.Parse(cell[1]);
                if (cell[0] == "patch") o.HttpPort = new Uri(cell[1].Replace("{0}", string.Empty)).Port;
                if (cell[0] == "asset") o.AssetDir = cell[1].Trim();
            }
            o.GamePort = o.GatewayPort == 0 ? 0 : o.GatewayPort + 1;
            return o;
        }

        public static Options Parse(string[] args)
        {
            Options o = FromSettings();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                case "--gateway-port": o.GatewayPort = int.Parse(args[i + 1]); break;
                case "--game-port": o.GamePort = int.Parse(args[i + 1]); break;
                case "--http-port": o.HttpPort = int.Parse(args[i + 1]); break;
                case "--version": o.Version = args[i + 1]; break;
                case "--maintenance": o.Maintenance = args[i + 1]; break;
                case "--tables": o.Tables = args[i + 1]; break;
                case "--state": o.StateFile = args[i + 1]; break;
                default: throw new ArgumentException("unknown option " + args[i]);
                }
            }
            return o;
        }
    }

    // The three servers in one process, for the program and for tests: Start, the bound ports, Stop, and the state.
    public class ServerHost
    {
        public readonly Options Options;
        public readonly State State;
        readonly Game game;
        readonly PatchServer patch;

        public ServerHost(Options options = null)
        {
            Options = options ?? new Options();
            State = new State(new Tables(Options.Tables));
            string start = File.Exists(Options.StateFile) ? Options.StateFile : Options.World;
            if (File.Exists(start)) State.Load(start);
            game = new Game(State, Options);
            patch = new PatchServer(Options.Tables, Options.AssetDir) { Maintenance = Options.Maintenance };
        }

        public int GatewayPort { get { return game.GatewayPort; } }
        public int GamePort { get { return game.GamePort; } }
        public int HttpPort { get { return patch.Port; } }

        // The patch URL pattern for the client's settings: string.Format(PatchUrl, file).
        public string PatchUrl { get { return "http://127.0.0.1:" + HttpPort + "/{0}"; } }

        public string Maintenance { get { return patch.Maintenance; } set { patch.Maintenance = value; } }

        public void Start()
        {
            game.Start(Options.GatewayPort, Options.GamePort);
            patch.Start(Options.HttpPort);
        }

        public void Stop()
        {
            patch.Stop();
            game.Stop();
        }

        // Reads or changes the state between calls (under the lock the handlers run in).
        public T Read<T>(Func<State, T> read) { lock (State) return read(State); }
        public void Change(Action<State> change) { lock (State) change(State); }

        public Account Account(long accountIDX) { return Read(s => s.Find(accountIDX)); }

        // Server-side changes that a connected client hears of at once (r_Item, r_GetServerEventDataList, r_NewAlert, r_ShortMessage2).
        public Consume GrantItem(long accountIDX, int classID, int count) { lock (State) return game.GrantItem(State.Find(accountIDX), classID, count); }
        public void AddServerEvent(ServerEventData data) { lock (State) game.AddServerEvent(data); }
        public void Alert(long accountIDX, Alert flag, long idx) { lock (State) game.Alert(State.Find(accountIDX), flag, idx); }
        public void ShortMessage(long accountIDX, short msgType, params string[] values) { lock (State) game.ShortMessage(State.Find(accountIDX), msgType, values); }

        // One operator command (Game.Usage); the answer says what it did.
        public string Command(string line) { lock (State) { string answer = game.Command(line); game.Save(); return answer; } }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            var host = new ServerHost(Options.Parse(args));
            host.Start();
            Console.WriteLine("gateway 127.0.0.1:{0}, game server 127.0.0.1:{1}, patch server {2}", host.GatewayPort, host.GamePort, host.PatchUrl);
            Console.WriteLine(Game.Usage);
            new Thread(() => { string line; while ((line = Console.ReadLine()) != null) if (line.Trim().Length > 0) Console.WriteLine(host.Command(line)); }) { IsBackground = true }.Start();
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.Wait();
            host.Stop();
            return 0;
        }
    }
}
