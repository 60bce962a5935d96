// Part of the game-server stand-in: raids (open, list, parts, attack, log, rankings, rewards) and their pushes.
using System;
using System.Collections.Generic;
using System.Linq;
using Nettention.Proud;

namespace GameServer
{
    public partial class Game
    {
        // A guerrilla (NORMAL) raid, raid_table raidType 0, is the operator's: everyone sees it.
        bool Guerrilla(Raid raid) { return Table.N(T.Raid[raid.RaidID], 1) == 0; }

        // A raid is seen by its owner, the owner's friends and everyone who attacked it.
        bool Sees(Account a, Raid raid) { return Guerrilla(raid) || raid.Owner == a.User.AccountIDX || a.Friends.ContainsKey(raid.Owner) || raid.Damage.ContainsKey(a.User.AccountIDX); }

        // RaidType 0 = guerrilla, 1 = own (personal) raid, 2 = a friend's; state 0 running (EndTime = seconds left), 1 over.
        RaidList RaidView(Account a, Raid raid)
        {
            Account owner = S.Find(raid.Owner);
            return new RaidList
            {
                RaidIDX = raid.IDX, RaidID = raid.RaidID, MonsterID = raid.MonsterID, Grade = (byte)Table.N(T.Raid[raid.RaidID], 3),
                Name = owner?.User.NickName ?? string.Empty, RaidType = (byte)(Guerrilla(raid) ? 0 : raid.Owner == a.User.AccountIDX ? 1 : 2),
                CurrentHp = raid.PartHp.Values.Sum(), TotalHp = T.RaidPart.Where(x => Table.N(x, 0) == raid.RaidID).Sum(x => (long)Table.N(x, 3)),
                CreateTime = (int)(DateTime.Now - raid.Created).TotalSeconds, EndTime = Math.Max(0, (int)(raid.Ends - DateTime.Now).TotalSeconds),
                state = (byte)(raid.Over ? 1 : 0),
            };
        }

        // The parts of a phase; BP is what this attacker pays (0: the first attack is free).
        Parts PartView(Account a, Raid raid, int phase, int part)
        {
            string[] row = T.RaidParts(raid.RaidID, phase).FirstOrDefault(x => Table.N(x, 2) == part);
            return new Parts
            {
                PartNo = (byte)part, Phase = (byte)phase, MaxHP = row == null ? 0 : Table.N(row, 3),
                HP = raid.PartHp.TryGetValue(phase + "_" + part, out long hp) ? hp : 0,
                BP = row == null || !raid.Damage.ContainsKey(a.User.AccountIDX) ? 0 : Table.N(row, 5),
            };
        }

        // PopupRaid gives a guerrilla raid's parts its part buttons; a personal or friend's raid has one target, the last
        // part listed: the phase's first part still standing.
        List<Parts> PartsView(Account a, Raid raid)
        {
            List<Parts> parts = T.RaidParts(raid.RaidID, raid.Phase).Select(x => PartView(a, raid, raid.Phase, Table.N(x, 2))).ToList();
            return Guerrilla(raid) ? parts : parts.Where(x => x.HP > 0).Take(1).ToList();
        }

        List<long> Ranking(Raid raid) { return raid.Damage.OrderByDescending(d => d.Value).ThenBy(d => d.Key).Select(d => d.Key).ToList(); }

        // Rank within a raid: position (1-based, -1 unranked), and hundredths of a percent as PopupRaid reads ptg.
        void RankIn(Raid raid, Account a, out short ptg, out int pos, out int total)
        {
            List<long> rank = Ranking(raid);
            total = rank.Count;
            pos = rank.IndexOf(a.User.AccountIDX) + 1;
            ptg = (short)(pos == 0 ? -1 : pos * 10000 / total);
            if (pos == 0) pos = -1;
        }

        // raid_reward_table rows of a reward id for a rank (0: every row): tokens, potions, tickets, items and coins as gifts.
        void Reward(Account to, int rewardID, int rank, string reason)
        {
            foreach (string[] row in T.RaidReward.Where(x => Table.N(x, 0) == rewardID && (rank == 0 || (Table.N(x, 2) <= rank && (Table.N(x, 3) == 0 || rank <= Table.N(x, 3))))))
            {
                GiftTo(to, 0, string.Empty, 150001, Table.N(row, 4), 902, reason);
                to.User.FP += (short)Table.N(row, 5);
                S.AddExp(to, Table.N(row, 6));
                GiftTo(to, 0, string.Empty, 150000, Table.N(row, 7), 902, reason);
                GiftTo(to, 0, string.Empty, 150005, Table.N(row, 8), 902, reason);
                GiftTo(to, 0, string.Empty, Table.N(row, 15), Table.N(row, 9), 902, reason);
                GiftTo(to, 0, string.Empty, Table.N(row, 14), Table.N(row, 10), 902, reason);
            }
        }

        Raid FindRaid(int raidIDX) { return S.Raids.TryGetValue(raidIDX, out Raid raid) ? raid : null; }

        void BindRaid()
        {
            stub.GetRaidList = (r, c, acc) =>
            {
                Account a = A(r, acc);
                // The player's standing over all raids by total damage: rank in hundredths of a percent as the raid rows read it
                // (0 unranked), position and players.
                List<long> all = S.Raids.Values.SelectMany(x => x.Damage).GroupBy(d => d.Key).OrderByDescending(g => g.Sum(d => d.Value)).Select(g => g.Key).ToList();
                int pos = all.IndexOf(a.User.AccountIDX) + 1;
                short rank = (short)(pos == 0 ? 0 : (pos * 10000 + all.Count - 1) / all.Count);
                return p.r_GetRaidList(r, R, OK, rank, S.Raids.Values.Where(x => Sees(a, x)).Select(x => RaidView(a, x)).ToList(), pos == 0 ? -1 : pos, all.Count);
            };
            // The running raids the player sees and has not attacked yet, by raid type.
            stub.RaidNotification = (r, c, acc) =>
            {
                Account a = A(r, acc);
                return p.r_RaidNotification(r, R, OK, S.Raids.Values.Where(x => !x.Over && Sees(a, x) && !x.Damage.ContainsKey(a.User.AccountIDX))
                    .GroupBy(x => RaidView(a, x).RaidType).ToDictionary(g => g.Key, g => g.Select(x => x.IDX).ToList()));
            };
            // Only the raid the last battle met can be opened; the owner's friends hear of it.
            stub.CreatePrivateRaid = (r, c, acc, raidID) =>
            {
                Account a = A(r, acc);
                if (raidID == 0 || a.FoundRaid != raidID || !T.Raid.ContainsKey(raidID)) return p.r_CreatePrivateRaid(r, R, Failed, new RaidList { Name = string.Empty }, new List<Parts>());
                a.FoundRaid = 0;
                Raid raid = S.NewRaid(a.User.AccountIDX, raidID);
                foreach (Account f in a.Friends.Keys.Select(S.Find).Where(f => f != null && f.Host != HostID.HostID_None))
                {
                    p.r_RaidNotification(f.Host, R, OK, new Dictionary<byte, List<int>> { { 2, new List<int> { raid.IDX } } });
                    Alert(f, GameServer.Alert.Raid, raid.IDX);
                }
                return p.r_CreatePrivateRaid(r, R, OK, RaidView(a, raid), PartsView(a, raid));
            };
            stub.GetRaidInfo = (r, c, raidIDX, type) =>
            {
                Account a = S.ByHost(r);
                Raid raid = FindRaid(raidIDX);
                if (a == null || raid == null || !Sees(a, raid)) return p.r_GetRaidInfo(r, R, Failed, new RaidList { Name = string.Empty }, 0, new List<Parts>(), -1, -1, 0);
                RankIn(raid, a, out short ptg, out int pos, out int total);
                return p.r_GetRaidInfo(r, R, OK, RaidView(a, raid), (byte)raid.Phase, PartsView(a, raid), ptg, pos, total);
            };
            stub.GetPartInfo = (r, c, raidIDX, raidID, phase, part) =>
            {
                Account a = S.ByHost(r);
                Raid raid = FindRaid(raidIDX);
                if (a == null || raid == null) return p.r_GetPartInfo(r, R, Failed, new Parts(), new List<string>());
                List<long> by = raid.PartAttackers.TryGetValue(phase + "_" + part, out List<long> l) ? l : new List<long>();
                return p.r_GetPartInfo(r, R, OK, PartView(a, raid, phase, part), by.Where(a.Friends.ContainsKey).Select(id => S.Find(id)?.User.NickName ?? string.Empty).ToList());
            };

            // An attack: the main party's ATK (±10 %) as damage; BP by the part (the first attack is free and brings the
            // participation reward). -2302 raid over, -2301 part already down, -2106 not enough BP.
            stub.AttackRaidPart = (r, c, acc, raidIDX, raidID, phase, part) =>
            {
                Account a = A(r, acc);
                User u = S.Regen(a);
                Raid raid = FindRaid(raidIDX);
                var none = Empty<int, Consume>();
                if (raid == null) return p.r_AttackRaidPart(r, R, Failed, false, u, 0, 0, new Parts(), 0, none, 0, -1, -1, 0);
                RankIn(raid, a, out short ptg, out int pos, out int total);
                if (raid.Over) return p.r_AttackRaidPart(r, R, -2302, false, u, 0, 0, PartView(a, raid, phase, part), 1, none, 0, ptg, pos, total);
                Parts target = PartView(a, raid, phase, part);
                if (phase != raid.Phase || target.HP <= 0) return p.r_AttackRaidPart(r, R, -2301, false, u, 0, 0, target, 0, none, 0, ptg, pos, total);
                if (u.Bp < target.BP) return p.r_AttackRaidPart(r, R, -2106, false, u, 0, 0, target, 0, none, 0, ptg, pos, total);
                bool first = !raid.Damage.ContainsKey(a.User.AccountIDX);
                u.Bp -= (short)target.BP;
                int attack = Math.Max(100, a.MainParty().Sum(m => m.Atk));
                int damage = (int)Math.Min(target.HP, attack * (90 + S.Rng.Next(21)) / 100);
                string key = phase + "_" + part;
                raid.PartHp[key] -= damage;
                raid.Damage[a.User.AccountIDX] = (first ? 0 : raid.Damage[a.User.AccountIDX]) + damage;
                if (!raid.PartAttackers.ContainsKey(key)) raid.PartAttackers[key] = new List<long>();
                if (!raid.PartAttackers[key].Contains(a.User.AccountIDX)) raid.PartAttackers[key].Add(a.User.AccountIDX);
                raid.Log.Add(u.NickName + " " + damage);
                string[] row = T.RaidParts(raid.RaidID, phase).First(x => Table.N(x, 2) == part);
                int exp = Table.N(row, 4);
                bool levelUp = S.AddExp(a, exp);
                string boss = T.MonsterName(raid.MonsterID);
                if (first) Reward(a, Table.N(T.Raid[raid.RaidID], 5), 0, boss);

                // A phase ends with its last part; the raid ends with its last phase: rank rewards to every attacker.
                if (T.RaidParts(raid.RaidID, raid.Phase).All(x => raid.PartHp[raid.Phase + "_" + Table.N(x, 2)] <= 0))
                {
                    if (T.RaidParts(raid.RaidID, raid.Phase + 1).Any()) raid.Phase++;
                    else
                    {
                        raid.Killed = true;
                        List<long> rank = Ranking(raid);
                        foreach (Account x in rank.Select(S.Find).Where(x => x != null))
                        {
                            Reward(x, Table.N(T.Raid[raid.RaidID], 4), rank.IndexOf(x.User.AccountIDX) + 1, boss);
                            ShortMessage(x, 920, u.NickName, boss);  // Text_Table 920: "{0} defeated the raid boss {1}!"
                        }
                    }
                }
                RankIn(raid, a, out ptg, out pos, out total);
                return p.r_AttackRaidPart(r, R, OK, levelUp, S.Regen(a), damage, exp, PartView(a, raid, phase, part), (byte)(raid.Killed ? 1 : 0), none, (byte)(first ? 1 : 0), ptg, pos, total);
            };

            stub.GetRaidLog = (r, c, raidIDX) =>
            {
                Raid raid = FindRaid(raidIDX);
                return p.r_GetRaidLog(r, R, raid == null ? Failed : OK, raid == null ? string.Empty : string.Join("\n", raid.Log));
            };
            // Zero-based rank in the raid, -1 when not ranked.
            stub.GetRaidRanking = (r, c, raidIDX, acc) =>
            {
                Raid raid = FindRaid(raidIDX);
                Account a = A(r, acc);
                return p.r_GetRaidRanking(r, R, raid == null ? Failed : OK, (short)(raid == null || a == null ? -1 : Ranking(raid).IndexOf(a.User.AccountIDX)));
            };
            stub.GetWorldRaidRanking2 = (r, c, raidIDX, page) =>
            {
                Account a = S.ByHost(r);
                Raid raid = FindRaid(raidIDX);
                if (raid == null) return p.r_GetWorldRaidRanking2(r, R, Failed, -1, 0, 1, 1, new List<RaidRankItem>());
                List<long> rank = Ranking(raid);
                int pages = Math.Max(1, (rank.Count + 9) / 10);
                page = Math.Clamp(page, 1, pages);
                var items = rank.Skip((page - 1) * 10).Select(S.Find).Where(x => x != null).Select(x => new RaidRankItem
                {
                    Pos = rank.IndexOf(x.User.AccountIDX) + 1, Ptg = (rank.IndexOf(x.User.AccountIDX) + 1) * 10000 / rank.Count, AccountIDX = x.User.AccountIDX,
                    Name = x.User.NickName, Level = x.User.Lv, MonsterID = x.Leader()?.ClassID ?? 0, MonsterLevel = x.Leader()?.Level ?? 0,
                    Damage = (int)raid.Damage[x.User.AccountIDX],
                }).Take(10).ToList();
                int pos = a == null ? 0 : rank.IndexOf(a.User.AccountIDX) + 1;
                long mine = pos == 0 ? -1 : raid.Damage[a.User.AccountIDX];   // negative: no entry, the client's "-"
                return p.r_GetWorldRaidRanking2(r, R, OK, pos == 0 ? -1 : pos, mine, page, pages, items);
            };
            // Past raids: those seen that are over (RaidState 1 killed, 2 time out).
            stub.GetOldRaidList = (r, c, acc) =>
            {
                Account a = A(r, acc);
                return p.r_GetOldRaidList(r, R, OK, S.Raids.Values.Where(x => x.Over && Sees(a, x))
                    .Select(x => new RaidListItem { RaidIDX = x.IDX, RaidID = x.RaidID, RaidState = (short)(x.Killed ? 1 : 2), CreateDate = x.Created.ToString("yyyy-MM-dd HH:mm") }).ToList());
            };
        }
    }
}
