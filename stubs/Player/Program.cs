// Stand-in for the Unity player: the host's part that loads scenes and runs frames.
using System.Collections.Concurrent;
using System.Threading;

public static class Program
{
    // dotnet run --project stubs/Player [-- --scene NAME] [--data DIR]; typed commands on standard input.
    public static int Main(string[] args)
    {
        string scene = Player.FirstScene, data = null;
        // The calls the game makes to the phone (the Android activity, the SDKs), one line each as they happen.
        UnityEngine.EngineHost.PhoneCall = call => System.Console.WriteLine("phone " + call);
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--scene") scene = args[++i];
            else if (args[i] == "--data") data = args[++i];
        }
        Player.Load(scene, data);
        var commands = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string line;
            while ((line = System.Console.ReadLine()) != null) commands.Add(line);
            commands.Add("quit");
        }) { IsBackground = true };
        reader.Start();
        while (!Player.Quitting)
        {
            if (commands.TryTake(out var command))
            {
                System.Console.Write(Player.Run(command));
                System.Console.Out.Flush();
                continue;
            }
            Player.Frame();
            Thread.Sleep(Player.FrameMilliseconds);
        }
        if (UnityEngine.EngineHost.QuitCalls > 0) UnityEngine.EngineHost.ApplicationQuit();
        return 0;
    }
}
