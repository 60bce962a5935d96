// Part of the game-server stand-in: the operator's pushes to the players online, one command a line (the GameServer's standard input).
using System;
using System.Collections.Generic;
using System.Linq;
using Nettention.Proud;

namespace GameServer
{
    public partial class Game
    {
        public const string Usage = "commands: push message TEXT | push item CLASSID COUNT | push gift CLASSID COUNT TEXT | push event TYPE PERCENT HOURS";

        // push message: r_ShortMessage2 (the ticker, Text_Table 909 "{0}"); push item: r_Item (the item credited);
        // push gift: a gift with its r_NewAlert (Text_Table 902 "Reward for {0}: {1}."); push event: r_GetServerEventDataList
        // (ServerEventDataType TYPE, +PERCENT %, from now for HOURS).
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
