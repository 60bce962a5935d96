// Part of the game-server stand-in: the world it keeps in its state file (plain indented JSON): the accounts, raids and the operator's content.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace GameServer
{
    // What the state file holds; a field the file leaves out keeps the state's own start (no accounts: the server's other players).
    public class World
    {
        public DateTime Started;                        // the world's opening: the events run from here for their event_table days
        public List<int> Events;                        // event_table ids open in this world
        public string Notice;                           // the notice every login carries
        public List<BannerInfo> Banners;
        public Consume OnTimeEvent;
        public ShopItem OneTimeItem;
        public DateTime OneTimeItemEnds;
        public Dictionary<string, Consume> Coupons;
        public List<ServerEventData> ServerEvents;
        public Dictionary<long, Account> Accounts;
        public Dictionary<int, Raid> Raids;
        public long NextAccount, NextMail, NextGift;
        public int NextRaid;
    }

    public partial class State : World
    {
        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { WriteIndented = true, IncludeFields = true };
        string saved;

        public void Load(string file)
        {
            World w = JsonSerializer.Deserialize<World>(File.ReadAllText(file), Json);
            Started = w.Started == default ? Started : w.Started;
            Events = w.Events ?? Events;
            Notice = w.Notice ?? Notice;
            Banners = w.Banners ?? Banners;
            OnTimeEvent = w.OnTimeEvent ?? OnTimeEvent;
            if (w.OneTimeItem != null) { OneTimeItem = w.OneTimeItem; OneTimeItemEnds = w.OneTimeItemEnds; }
            Coupons = w.Coupons ?? Coupons;
            ServerEvents = w.ServerEvents ?? ServerEvents;
            Accounts = w.Accounts ?? Accounts;
            Raids = w.Raids ?? Raids;
            NextAccount = Math.Max(NextAccount, w.NextAccount);
            NextMail = Math.Max(NextMail, w.NextMail);
            NextGift = Math.Max(NextGift, w.NextGift);
            NextRaid = Math.Max(NextRaid, w.NextRaid);
        }

        // Writes the world when it changed since the last write (through a temporary file, so a stop mid-write keeps the last one).
        public void Save(string file)
        {
            string json = JsonSerializer.Serialize<World>(this, Json);
            if (json == saved) return;
            File.WriteAllText(file + ".tmp", json);
            File.Move(file + ".tmp", file, true);
            saved = json;
        }
    }
}
