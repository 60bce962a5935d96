// Part of the game-server stand-in: what it holds in memory (accounts, the other players, mail, gifts, raids) and the rules applied to it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using Nettention.Proud;

namespace GameServer
{
    public class Account
    {
        public User User = new User();
        public string LoginKey;                 // publisher token, platform user id or TStore id
        public string Password;                 // TStore password hash as the client sends it
        public string KakaoUserId;              // the Kakao id other players' Kakao friend lists name
        public bool IsOtherPlayer;              // held by the server; answers friend requests at once
        public short FpWhileAway;               // friend points from helping others since the last login
        public DateTime LoginDate = DateTime.Now;
        [JsonIgnore] public HostID Host = HostID.HostID_None;
        public Dictionary<Guid, Monster> Monsters = new Dictionary<Guid, Monster>();
        public Dictionary<int, Consume> Consumes = new Dictionary<int, Consume>();            // by class id; tokens and FP live on User
        public Dictionary<byte, List<int>> Collection = new Dictionary<byte, List<int>>();    // every class ever held, by consume type
        public Dictionary<int, Property> Props = new Dictionary<int, Property>();
        public Dictionary<byte, Dictionary<byte, Guid>> Decks = new Dictionary<byte, Dictionary<byte, Guid>>();
        public Dictionary<long, DateTime> Friends = new Dictionary<long, DateTime>();
        public List<long> FriendRequests = new List<long>();                                   // incoming, oldest first
        public Dictionary<long, DateTime> HelperUsed = new Dictionary<long, DateTime>();
        public List<Messages> Mail = new List<Messages>();
        public List<Gift> Gifts = new List<Gift>();
        public Dictionary<string, KatokFriend> Kakao = new Dictionary<string, KatokFriend>();  // by hashed id
        public int KakaoInvites;
        public Dictionary<long, DateTime> KakaoGiftSent = new Dictionary<long, DateTime>();
        public byte PushBlocked;
        public HashSet<string> Granted = new HashSet<string>();                                 // one-time grants given
        public int BattleTower;
        public short BattleFloor;
        public long BattleHelper;
        public int FoundRaid;                                                                   // raid met in the last battle

        public Monster Leader()
        {
            Dictionary<byte, Guid> deck;
            if (Decks.TryGetValue(User.Deck, out deck) && deck.TryGetValue(1, out Guid id) && Monsters.ContainsKey(id)) return Monsters[id];
            return Monsters.Values.OrderByDescending(m => m.Level).FirstOrDefault();
        }

        public IEnumerable<Monster> MainParty()
        {
            Dictionary<byte, Guid> deck;
            if (!Decks.TryGetValue(User.Deck, out deck)) return Enumerable.Empty<Monster>();
            return deck.Where(p => p.Key <= 3 && Monsters.ContainsKey(p.Value)).Select(p => Monsters[p.Value]);
        }

        public int Prop(int id) { return Props.TryGetValue(id, out Property p) ? p.Value : 0; }
        public Property SetProp(int id, int value) { Props[id] = new Property { PropertyID = id, Value = value }; return Props[id]; }
        public int Count(int classID) { return Consumes.TryGetValue(classID, out Consume c) ? c.Count : 0; }
    }

    public class Raid
    {
        public int IDX, RaidID, MonsterID, Phase;      // phases from 0, as PopupBattleResultRaid opens a new raid
        public long Owner;
        public DateTime Created, Ends;
        public bool Killed;
        public Dictionary<string, long> PartHp = new Dictionary<string, long>();       // "phase_part"
        public Dictionary<long, long> Damage = new Dictionary<long, long>();
        public Dictionary<string, List<long>> PartAttackers = new Dictionary<string, List<long>>();
        public List<string> Log = new List<string>();
        [JsonIgnore] public bool Over { get { return Killed || DateTime.Now >= Ends; } }
    }

    // Server rules no table holds; where the client checks the same number, the client's value is used.
    public static class Rules
    {
        public const int EnergySeconds = 180, BpSeconds = 600;          // fieldMain / towerMain recharge periods
        public const int RefillTokens = 10, SlotTokens = 10, RegenTokens = 10, DailyRefreshTokens = 10;
        public const int MaxSlots = 60, MaxCount = 99, StartSlots = 20, StartPotions = 3;
        public const int HelperCooldownMinutes = 30, HelperFreeLevel = 10; // BattleFriendList
        // Item_Table's BP potions and friend point items, by the amounts the client pairs with them (PopupBattlePoint, UserManager.SetConsume).
        public static readonly Dictionary<int, int> BpPotions = new Dictionary<int, int> { { 150002, 5 }, { 150003, 10 }, { 150004, 20 } };
        public static readonly Dictionary<int, int> FriendPointItems = new Dictionary<int, int> { { 150006, 50 }, { 150007, 100 }, { 150008, 200 }, { 150009, 500 }, { 150010, 1000 }, { 150011, 5 }, { 150012, 10 }, { 150013, 20 } };
        public const int TutorialTokens = 50, TutorialCoin = 10000;     // TutorialBlackBoard's grants, given once
        public const int TowerClearTokens = 10, HelperFp = 10, KakaoGiftItem = 150006;
        public const int GachaFp = 8000, GachaToken = 8001, GachaTicket = 8002, MileageStep = 10;
        public const int TutorialProp = 9991, MileageProp = 9992;      // property ids (9992: UserManager's gacha mileage)
        public const long TianaAccount = 0;                             // the tutorial's helper: the client's own Tiana rows carry account 0
        public static int RebornTokens(Monster.e_rarity r) { return r == Monster.e_rarity.RARE ? 3 : r == Monster.e_rarity.LEGEND ? 5 : r == Monster.e_rarity.UNIQUE ? 10 : 0; }
    }

    // The NewAlert flags, in the order of NewManager.NewType.
    public enum Alert : byte { Friend, Invite, Coin, Message, Present, Quest, Raid, Recipe }

    public partial class State
    {
        public readonly Tables T;
        public Random Rng = new Random();
        public readonly List<ShopItem> Shop = new List<ShopItem>();

        // A new world (World holds what is kept): every event of event_table open from now, no operator content yet.
        public State(Tables tables)
        {
            T = tables;
            Started = DateTime.Now;
            Events = T.Event.Keys.ToList();
            Notice = string.Empty;
            Banners = new List<BannerInfo>();
            Coupons = new Dictionary<string, Consume>();
            ServerEvents = new List<ServerEventData>();
            Accounts = new Dictionary<long, Account>();
            Raids = new Dictionary<int, Raid>();
            NextAccount = 10001;
            NextMail = NextGift = NextRaid = 1;
            // The shop's products: potions for tokens, tokens for money (Item_Table 150000, 150002, 150001).
            Shop.Add(new ShopItem { storeID = 1, productID = "potion_3", classID = 150000, count = 3, price = "5", productName = "HP Potion x3" });
            Shop.Add(new ShopItem { storeID = 1, productID = "potion_10", classID = 150000, count = 10, price = "15", productName = "HP Potion x10", bonusCount = 1 });
            Shop.Add(new ShopItem { storeID = 1, productID = "bppotion_3", classID = 150002, count = 3, price = "6", productName = "BP Potion x3" });
            Shop.Add(new ShopItem { storeID = 0, productID = "token_10", classID = 150001, count = 10, price = "1.99", productName = "Token x10" });
            Shop.Add(new ShopItem { storeID = 0, productID = "token_60", classID = 150001, count = 60, price = "9.99", productName = "Token x60", bonusCount = 5 });
            MakeOtherPlayers();
        }

        // ---- accounts ----

        // A Kakao player's account is known by its Kakao user id (the client matches KatokFriend.FriendAccountIDX to both).
        public Account NewAccount(string loginKey, string kakaoId = null)
        {
            var a = new Account { LoginKey = loginKey, KakaoUserId = kakaoId };
            a.User.AccountIDX = kakaoId != null ? long.Parse(kakaoId) : NextAccount++;
            a.User.NickName = string.Empty;
            a.User.Lv = 1;
            a.User.Slot = Rules.StartSlots;
            a.User.LastTower = 1000;
            a.User.LastTime = a.User.LastBpTime = DateTime.Now;
            ApplyLevel(a, true);
            a.SetProp(1000, 1);                 // the first tower, floor 1 open
            a.SetProp(Rules.TutorialProp, 0);   // tutorial not done
            for (byte d = 0; d < 3; d++) a.Decks[d] = new Dictionary<byte, Guid>();
            Give(a, 150000, Rules.StartPotions);
            Accounts.Add(a.User.AccountIDX, a);
            return a;
        }

        public Account Find(long id) { return Accounts.TryGetValue(id, out Account a) ? a : null; }
        public Account ByHost(HostID host) { return Accounts.Values.FirstOrDefault(a => a.Host == host && host != HostID.HostID_None); }
        public Account ByName(string name) { return Accounts.Values.FirstOrDefault(a => a.User.NickName == name && !string.IsNullOrEmpty(name)); }

        // Level fields from level_table; a level-up refills energy and BP.
        void ApplyLevel(Account a, bool refill)
        {
            string[] l = T.Level.ContainsKey(a.User.Lv) ? T.Level[a.User.Lv] : null;
            if (l == null) return;
            a.User.MaxEnergy = (short)Table.N(l, 1);
            a.User.MaxBp = (short)Table.N(l, 2);
            a.User.MaxFriend = (short)Table.N(l, 3);
            if (refill) { a.User.Energy = Math.Max(a.User.Energy, a.User.MaxEnergy); a.User.Bp = a.User.MaxBp; }
        }

        public bool AddExp(Account a, long exp)
        {
            a.User.Exp += exp;
            bool up = false;
            while (T.Level.ContainsKey(a.User.Lv + 1) && a.User.Exp >= Table.N(T.Level[a.User.Lv], 5)) { a.User.Lv++; up = true; }
            if (up) ApplyLevel(a, true);
            return up;
        }

        // Energy and BP come back one per period since LastTime / LastBpTime; when full the period starts again now.
        public User Regen(Account a)
        {
            User u = a.User;
            DateTime now = DateTime.Now;
            while (u.Energy < u.MaxEnergy && (now - u.LastTime).TotalSeconds >= Rules.EnergySeconds) { u.Energy++; u.LastTime = u.LastTime.AddSeconds(Rules.EnergySeconds); }
            if (u.Energy >= u.MaxEnergy) u.LastTime = now;
            while (u.Bp < u.MaxBp && (now - u.LastBpTime).TotalSeconds >= Rules.BpSeconds) { u.Bp++; u.LastBpTime = u.LastBpTime.AddSeconds(Rules.BpSeconds); }
            if (u.Bp >= u.MaxBp) u.LastBpTime = now;
            u.CurrentFriend = (short)a.Friends.Count;
            u.Potion = a.Count(150000);
            return u;
        }

        // ---- consumes ----

        // Adds count of a class and answers the new total as the client's SetConsume reads it; false when the cap was hit.
        public Consume Give(Account a, int classID, int count) { return Give(a, classID, count, out bool capped); }

        public Consume Give(Account a, int classID, int count, out bool capped)
        {
            capped = false;
            byte type = T.TypeOf(classID);
            if (type == 30) { a.User.Token += count; return new Consume { ClassID = classID, Count = a.User.Token, Type = type }; }
            if (type == 51)
            {
                a.User.FP += (short)(Rules.FriendPointItems.TryGetValue(classID, out int fp) ? fp * count : count);
                return new Consume { ClassID = classID, Count = count, Type = type };
            }
            if (!a.Consumes.TryGetValue(classID, out Consume c))
                a.Consumes[classID] = c = new Consume { ItemIDX = Guid.NewGuid(), ClassID = classID, Type = type };
            c.Count += count;
            if (type != 60 && c.Count > Rules.MaxCount) { c.Count = Rules.MaxCount; capped = true; }
            if (!a.Collection.ContainsKey(type)) a.Collection[type] = new List<int>();
            if (!a.Collection[type].Contains(classID)) a.Collection[type].Add(classID);
            if (classID == 150000) a.User.Potion = c.Count;
            return Copy(c);
        }

        // Takes count of a class; false (and nothing taken) when the account holds fewer.
        public bool Take(Account a, int classID, int count)
        {
            if (a.Count(classID) < count) return false;
            a.Consumes[classID].Count -= count;
            if (classID == 150000) a.User.Potion = a.Consumes[classID].Count;
            return true;
        }

        public Consume Copy(Consume c) { return new Consume { ItemIDX = c.ItemIDX, ClassID = c.ClassID, Count = c.Count, Type = c.Type }; }
        public Consume Held(Account a, int classID) { return a.Consumes.ContainsKey(classID) ? Copy(a.Consumes[classID]) : new Consume { ClassID = classID, Type = T.TypeOf(classID) }; }
        public Dictionary<int, Consume> HeldAll(Account a) { return a.Consumes.Values.Where(c => c.Count > 0).ToDictionary(c => c.ClassID, Copy); }

        public Dictionary<int, short> Collected(Account a)
        {
            var d = new Dictionary<int, short>();
            foreach (int id in a.Collection.Values.SelectMany(l => l)) d[id] = 0;
            return d;
        }

        public bool HasGems(User u, short fire, short earth, short air, short water, short soul)
        {
            return u.FireGem >= fire && u.EarthGem >= earth && u.AirGem >= air && u.WaterGem >= water && u.SoulGem >= soul;
        }

        public void PayGems(User u, short fire, short earth, short air, short water, short soul)
        {
            u.FireGem -= fire; u.EarthGem -= earth; u.AirGem -= air; u.WaterGem -= water; u.SoulGem -= soul;
        }

        // ---- monsters (Monster_Table columns as DATA.md lists them) ----

        public Monster NewMonster(int classID, int level = 1)
        {
            string[] r = T.Monster[classID];
            var m = new Monster
            {
                MonsterIDX = Guid.NewGuid(), ClassID = classID, Tier = (byte)Table.N(r, 4),
                SCFire = (short)Table.N(r, 24), SCEarth = (short)Table.N(r, 25), SCAir = (short)Table.N(r, 26), SCWater = (short)Table.N(r, 27), SCSoul = (short)Table.N(r, 28),
                TCFire = (short)Table.N(r, 72), TCEarth = (short)Table.N(r, 73), TCAir = (short)Table.N(r, 74), TCWater = (short)Table.N(r, 75), TCSoul = (short)Table.N(r, 76),
                EVCFire = (short)Table.N(r, 49), EVCEarth = (short)Table.N(r, 50), EVCAir = (short)Table.N(r, 51), EVCWater = (short)Table.N(r, 52), EVCSoul = (short)Table.N(r, 53),
                EVCElderMaterial = Table.N(r, 55), EVCMasterMaterial = Table.N(r, 56),
                Skill1 = Table.N(r, 33), Skill2 = Table.N(r, 34), Skill3 = Table.N(r, 35), LeaderSkill = Table.N(r, 36),
                SAExp = Table.N(r, 58), EXPType = (byte)Table.N(r, 59), DeleteReward = Table.N(r, 60),
                Rarity = (Monster.e_rarity)Table.N(r, 1), Species = (Monster.e_species)Table.N(r, 2), Alignment = (Monster.e_alignment)Table.N(r, 3),
                Potential = (Monster.e_potential)Table.N(r, 5), AttackType = (Monster.e_attack)Table.N(r, 31),
                CoinPosition = Table.N(r, 63), MonsterType = (byte)Table.N(r, 81), RegenDate = DateTime.Now, Level = 1,
            };
            Recalc(m);
            AddMonsterExp(m, T.AccExp(m.EXPType, level - 1));
            m.CurrentHp = m.Hp;
            return m;
        }

        // Stats: base + potential per level, +EvolutionBonus % per evolution step, + the reborn points; MaxLevel by evolution.
        public void Recalc(Monster m)
        {
            string[] r = T.Monster[m.ClassID];
            m.MaxLevel = (short)Table.N(r, 78 + Math.Min((int)m.Evolution, 2));
            int reborn = m.Reborn > 0 ? Table.N(r, 82 + Math.Min((int)m.Reborn, 5)) : 0;
            int bonus = 100 + Table.N(r, 15) * m.Evolution;
            m.Atk = (Table.N(r, 7) + Table.N(r, 12) * (m.Level - 1)) * bonus / 100 + reborn;
            m.Def = (Table.N(r, 8) + Table.N(r, 13) * (m.Level - 1)) * bonus / 100 + reborn;
            m.Hp = (Table.N(r, 9) + Table.N(r, 14) * (m.Level - 1)) * bonus / 100 + reborn;
        }

        public void AddMonsterExp(Monster m, long exp)
        {
            long cap = T.AccExp(m.EXPType, m.MaxLevel - 1);
            m.Exp = Math.Min(m.Exp + exp, cap);
            while (m.Level < m.MaxLevel && m.Exp >= T.AccExp(m.EXPType, m.Level)) m.Level++;
            Recalc(m);
        }

        public Dictionary<Guid, Monster> MonstersOf(Account a)
        {
            foreach (Monster m in a.Monsters.Values) m.RegenTime = Math.Max(0, (int)(m.RegenDate - DateTime.Now).TotalSeconds);
            return a.Monsters;
        }

        // ---- other players as friends see them ----

        public Friend FriendView(Account viewer, Account f)
        {
            Monster m = f.Leader() ?? new Monster();
            DateTime helped = viewer != null && viewer.HelperUsed.ContainsKey(f.User.AccountIDX) ? viewer.HelperUsed[f.User.AccountIDX] : DateTime.Now.AddDays(-1);
            return new Friend
            {
                AccountIDX = f.User.AccountIDX, MonsterIDX = m.MonsterIDX, ClassID = m.ClassID, MonsterLevel = m.Level,
                Evolution = m.Evolution, Enhance = m.Enhance, Reborn = m.Reborn, SkillID = m.LeaderSkill,
                Name = f.User.NickName, Level = f.User.Lv, ATK = m.Atk, DEF = m.Def, HP = m.Hp, AP = f.User.AP,
                LoginDate = f.LoginDate, HelpDate = helped, HelpDateStampSecound = (long)(DateTime.Now - helped).TotalSeconds,
                FPDate = helped, FPDateStampSecound = (long)(DateTime.Now - helped).TotalSeconds,
            };
        }

        public void MakeFriends(Account a, Account b)
        {
            a.Friends[b.User.AccountIDX] = DateTime.Now;
            b.Friends[a.User.AccountIDX] = DateTime.Now;
            a.FriendRequests.Remove(b.User.AccountIDX);
            b.FriendRequests.Remove(a.User.AccountIDX);
        }

        // ---- mail and gifts (the pushes go out through Game) ----

        public Messages AddMail(Account to, Account from, string text)
        {
            Monster m = from?.Leader() ?? new Monster();
            var msg = new Messages
            {
                IDX = NextMail++, AccountIDX = to.User.AccountIDX, FromIDX = from?.User.AccountIDX ?? 0, FromName = from?.User.NickName ?? string.Empty,
                classID = m.ClassID, Evolution = m.Evolution, Enhance = m.Enhance, Msg = text, LogDate = DateTime.Now,
            };
            to.Mail.Add(msg);
            return msg;
        }

        // msgType: a Text_Table template of ListGiftList (901 a gift from {0}, 902 reward for {0}, 908 quest, 910 achievement).
        public Gift AddGift(Account to, long fromIDX, string fromName, int classID, int count, short msgType, string msg)
        {
            var g = new Gift
            {
                IDX = NextGift++, AccountIDX = to.User.AccountIDX, FromIDX = fromIDX, FromName = fromName, ClassID = classID,
                Flag = T.TypeOf(classID), ItemCount = count, MsgType = msgType, Msg = msg, LogDate = DateTime.Now,
            };
            to.Gifts.Add(g);
            return g;
        }

        // ---- raids ----

        public Raid NewRaid(long owner, int raidID)
        {
            string[] r = T.Raid[raidID];
            var raid = new Raid { IDX = NextRaid++, RaidID = raidID, MonsterID = Table.N(r, 2), Owner = owner, Created = DateTime.Now, Ends = DateTime.Now.AddSeconds(Table.N(r, 6)) };
            foreach (string[] p in T.RaidPart.Where(p => Table.N(p, 0) == raidID))
                raid.PartHp[Table.N(p, 1) + "_" + Table.N(p, 2)] = Table.N(p, 3);
            Raids.Add(raid.IDX, raid);
            return raid;
        }

        // ---- the other players: a few accounts with monsters, friends of each other, with tower, event and raid progress ----

        void MakeOtherPlayers()
        {
            Account two = Other("FriendTwo", 12, "100002", new[] { 10006, 10101, 10003 }, 30, 1001, 7);
            Account mina = Other("Mina", 8, null, new[] { 10005, 10001, 21005 }, 18, 1000, 4);
            Account ragnar = Other("Ragnar", 20, null, new[] { 40000, 10102, 30000 }, 40, 1002, 12);
            Account sol = Other("Sol", 5, null, new[] { 10000, 10002 }, 8, 1000, 2);
            Account tiana = Other("Tiana", 1, null, new[] { 29999 }, 1, 1000, 0);
            Accounts.Remove(tiana.User.AccountIDX); tiana.User.AccountIDX = Rules.TianaAccount; Accounts.Add(Rules.TianaAccount, tiana);
            MakeFriends(two, mina);
            MakeFriends(two, ragnar);
            MakeFriends(mina, sol);
            foreach (int raidID in T.Raid.Keys.Take(1))
            {
                Raid raid = NewRaid(ragnar.User.AccountIDX, raidID);
                raid.Damage[ragnar.User.AccountIDX] = 1200;
                raid.Damage[two.User.AccountIDX] = 500;
                raid.PartHp["0_0"] -= 1700;
                raid.Log.Add(ragnar.User.NickName + " 1200");
                raid.Log.Add(two.User.NickName + " 500");
            }
        }

        Account Other(string name, short level, string kakaoId, int[] monsters, int monsterLevel, int lastTower, int eventFloor)
        {
            Account a = NewAccount("other:" + name, kakaoId);
            a.IsOtherPlayer = true;
            a.User.NickName = name;
            a.User.Lv = level;
            a.User.Exp = level > 1 ? Table.N(T.Level[level - 1], 5) : 0;
            a.User.Camp = 2;
            a.User.AP = level * 10;
            a.LoginDate = DateTime.Now.AddMinutes(-level * 7);
            ApplyLevel(a, true);
            a.SetProp(Rules.TutorialProp, -1);
            for (int t = 1000; t < lastTower; t++) a.SetProp(t, -1);
            a.SetProp(lastTower, 3);
            foreach (int e in T.Event.Keys.Where(e => Table.N(T.Event[e], 1) == 3)) a.SetProp(e, eventFloor);
            byte slot = 1;
            foreach (int id in monsters.Where(T.Monster.ContainsKey))
            {
                Monster m = NewMonster(id, Math.Min(monsterLevel, Table.N(T.Monster[id], 78)));
                a.Monsters.Add(m.MonsterIDX, m);
                a.Decks[0][slot++] = m.MonsterIDX;
                Give(a, id, 1);
            }
            return a;
        }
    }
}
