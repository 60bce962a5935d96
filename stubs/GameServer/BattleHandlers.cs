// Part of the game-server stand-in: towers and battles (join, result, defeat, tower clear, helpers) and the events with their tower.
using System;
using System.Collections.Generic;
using System.Linq;
using Nettention.Proud;

namespace GameServer
{
    public partial class Game
    {
        int EventType(int towerID) { return T.Event.ContainsKey(towerID) && T.EventTower.ContainsKey(towerID) ? Table.N(T.Event[towerID], 1) : -1; }

        // An event of the world is open from its opening for its duration in days (event_table).
        bool EventOpen(int eventID) { return T.Event.ContainsKey(eventID) && S.Events.Contains(eventID) && DateTime.Now < S.Started.AddDays(Table.N(T.Event[eventID], 2)); }

        // One floor as the client's Tower: tower_table, or event_tower_table (the infinite tower repeats its floors, stronger each round).
        Tower Floor(int towerID, int floor)
        {
            bool ev = EventType(towerID) != -1;
            List<string[]> rows = ev ? T.EventTower[towerID] : T.Tower.ContainsKey(towerID) ? T.Tower[towerID] : null;
            if (rows == null || floor < 1 || (floor > rows.Count && EventType(towerID) != 3)) return null;
            string[] r = rows[(floor - 1) % rows.Count];
            int round = (floor - 1) / rows.Count + 1;
            int monster = Table.N(r, 2);
            var t = new Tower
            {
                TowerID = towerID, Floor = (short)floor, MonsterID = monster, Grade = (byte)Table.N(r, 3),
                Atk = Table.N(r, 5) * round, Def = Table.N(r, 6) * round, Hp = Table.N(r, 7) * round,
                DropMonster = Table.N(r, 8), MonsterDropRate = Table.N(r, 9), DropItem1 = Table.N(r, 10), Item1DropRate = Table.N(r, 11),
                DropItem2 = Table.N(r, 12), Item2DropRate = Table.N(r, 13),
                Skill1 = Table.N(r, 20), Skill2 = Table.N(r, 21), Skill3 = Table.N(r, 22), Skill4 = Table.N(r, 23), Skill5 = Table.N(r, 24),
                Exp = (short)Table.N(r, 25), BpCost = (short)Table.N(r, 26), BarSpeed = Table.F(r, 27), BarWidth = (short)Table.N(r, 28),
                CBattle = Table.N(r, 31), UCBattle = Table.N(r, 32), RBattle = Table.N(r, 33), LBattle = Table.N(r, 34),
                Rarity = (byte)(ev ? (T.Monster.ContainsKey(monster) ? Table.N(T.Monster[monster], 1) : 1) : Table.N(r, 35)),
                Alignment = (byte)(ev ? 0 : Table.N(r, 37)),
                RaidRate = ev ? 0 : Table.N(r, 29), RaidID = ev ? 0 : Table.N(r, 30),
            };
            t.CurrentHp = t.Hp;
            if (ev) t.SPMonster = T.Monster.Where(m => Table.N(m.Value, 81) == 2).Select(m => m.Key).ToList();
            return t;
        }

        // A figure raised by the world's running server events of a type (MT2.serverEventDataGet's ratio), rounded down.
        long Raised(long value, ServerEventDataType type)
        {
            long now = DateTime.Now.Ticks;
            return value * (100 + S.ServerEvents.Where(e => e.serverEventType == (byte)type && e.startTime <= now && now < e.endTime).Sum(e => e.percentIncrease)) / 100;
        }

        int FloorCount(int towerID) { return T.Tower.ContainsKey(towerID) ? T.Tower[towerID].Count : 0; }

        // Players by the floor reached in an event tower (its property: the next floor), best first.
        List<Account> EventRanking(int towerID)
        {
            return S.Accounts.Values.Where(a => a.Prop(towerID) > 1).OrderByDescending(a => a.Prop(towerID)).ThenBy(a => a.User.AccountIDX).ToList();
        }

        // The party monsters the client reports: HP as reported (0 starts the recovery of Monster_Exp_Table's RegenTime).
        Dictionary<Guid, Monster> ApplyParty(Account a, Dictionary<Guid, Monster> party, long exp)
        {
            var result = new Dictionary<Guid, Monster>();
            foreach (Guid id in party.Keys.Where(a.Monsters.ContainsKey))
            {
                Monster m = a.Monsters[id];
                S.AddMonsterExp(m, exp);
                m.CurrentHp = Math.Clamp(party[id].CurrentHp, 0, m.Hp);
                if (m.CurrentHp == 0) m.RegenDate = DateTime.Now.AddSeconds(T.RegenSeconds(m.EXPType, m.Level));
                result[id] = m;
            }
            S.MonstersOf(a);
            return result;
        }

        void BindBattle()
        {
            stub.JoinBattle = (r, c, acc, helper, towerID, floor) =>
            {
                Account a = A(r, acc);
                User u = S.Regen(a);
                var none = new List<Tower>();
                int type = EventType(towerID);
                Tower t = Floor(towerID, floor);
                int progress = type == -1 ? a.Prop(towerID) : Math.Max(1, a.Prop(towerID));
                if (type != -1 && (!EventOpen(towerID) || u.Lv < Table.N(T.Event[towerID], 3)))
                    return p.r_JoinBattle(r, R, (short)errorType.TowerChallengeLimit, u, none);
                if (t == null || progress == 0 || (progress != -1 && floor > progress))
                    return p.r_JoinBattle(r, R, (short)errorType.FloorCantEnter, u, none);
                Account friend = S.Find(helper);
                if (helper != 0 && (friend == null || (u.Lv > Rules.HelperFreeLevel && a.HelperUsed.ContainsKey(helper)
                    && (DateTime.Now - a.HelperUsed[helper]).TotalMinutes < Rules.HelperCooldownMinutes)))
                    return p.r_JoinBattle(r, R, (short)errorType.FriendCooltimeNotFinished, u, none);
                if (u.Bp < t.BpCost) return p.r_JoinBattle(r, R, (short)errorType.NotEnoughBattlePoint, u, none);
                u.Bp -= t.BpCost;
                u.LastTower = towerID;
                u.LastFloor = floor;
                a.BattleTower = towerID;
                a.BattleFloor = floor;
                a.BattleHelper = helper;
                if (friend != null) a.HelperUsed[helper] = DateTime.Now;
                return p.r_JoinBattle(r, R, OK, u, new List<Tower> { t });
            };

            stub.BattleResult = (r, c, acc, potions, party) =>
            {
                Account a = A(r, acc);
                Tower t = a.BattleTower == 0 ? null : Floor(a.BattleTower, a.BattleFloor);
                if (t == null) return p.r_BattleResult(r, R, Failed, 0, new Consume(), false, S.Regen(a), 0, 0, new Friend(), Empty<Guid, Monster>(), Empty<int, Consume>());
                int towerID = t.TowerID, floor = t.Floor, type = EventType(towerID);
                if (potions < a.Count(150000)) S.Take(a, 150000, a.Count(150000) - Math.Max(0, potions));
                bool levelUp = S.AddExp(a, Raised(t.Exp, ServerEventDataType.USER_EXP_UP));
                string[] row = type == -1 ? T.Tower[towerID][floor - 1] : null;
                Dictionary<Guid, Monster> monsters = ApplyParty(a, party, Raised(row != null ? Table.N(row, 36) : t.Exp, ServerEventDataType.MONSTER_EXP_UP));

                // The drop: the monster coin by its rate (always in the tutorial's battle, whose next step confirms it), else the first item, else the second.
                Consume reward = new Consume();
                if (t.DropMonster > 0 && (a.Prop(Rules.TutorialProp) != -1 || S.Rng.Next(100) < Raised(t.MonsterDropRate, ServerEventDataType.ITEM_DROP_UP))) reward = S.Give(a, t.DropMonster, 1);
                else if (t.DropItem1 > 0 && S.Rng.Next(100) < Raised(t.Item1DropRate, ServerEventDataType.ITEM_DROP_UP)) reward = S.Give(a, t.DropItem1, 1);
                else if (t.DropItem2 > 0 && S.Rng.Next(100) < Raised(t.Item2DropRate, ServerEventDataType.ITEM_DROP_UP)) reward = S.Give(a, t.DropItem2, 1);

                // Progress: the tower's property is the next floor to clear (-1 once TowerClear has been answered).
                int progress = a.Prop(towerID);
                byte lastFloor = 0;
                if (type == -1 && progress != -1)
                {
                    if (floor == FloorCount(towerID)) lastFloor = 1;
                    else if (floor == progress) a.SetProp(towerID, floor + 1);
                }
                else if (type != -1) a.SetProp(towerID, Math.Max(progress, floor + 1));
                foreach (Property q in a.Props.Values.Where(q => q.Value >= 0 && T.IsQuest(q.PropertyID) && T.QuestCell(q.PropertyID, "Type") == 0
                    && T.QuestCell(q.PropertyID, "ObjTower") == towerID && T.QuestCell(q.PropertyID, "ObjFloor") == floor).ToList())
                    q.Value++;

                // A raid boss may show up (the floor's RaidRate %); CreatePrivateRaid opens it.
                int raidID = 0, raidMonster = 0;
                if (t.RaidID > 0 && T.Raid.ContainsKey(t.RaidID) && S.Rng.Next(100) < t.RaidRate)
                {
                    raidID = a.FoundRaid = t.RaidID;
                    raidMonster = Table.N(T.Raid[raidID], 2);
                }

                // The helper: friend points to both; a helper who is not a friend yet is offered as one. Account 0 is the client's own Tiana row.
                Friend offer = new Friend();
                Account helper = a.BattleHelper == Rules.TianaAccount ? null : S.Find(a.BattleHelper);
                if (helper != null)
                {
                    a.User.FP += Rules.HelperFp;
                    helper.User.FP += Rules.HelperFp;
                    helper.FpWhileAway += Rules.HelperFp;
                    if (!a.Friends.ContainsKey(helper.User.AccountIDX)) offer = S.FriendView(a, helper);
                }
                a.BattleTower = 0;
                return p.r_BattleResult(r, R, OK, lastFloor, reward, levelUp, S.Regen(a), raidID, raidMonster, offer, monsters, Empty<int, Consume>());
            };

            stub.BattleFail = (r, c, acc, monsterID, hp, potions, party) =>
            {
                Account a = A(r, acc);
                if (potions < a.Count(150000)) S.Take(a, 150000, a.Count(150000) - Math.Max(0, potions));
                a.BattleTower = 0;
                return p.r_BattleFail(r, R, OK, ApplyParty(a, party, 0));
            };

            // The last floor cleared: the tower is done (-1), tokens, and the next tower opens at floor 1.
            stub.TowerClear = (r, c, acc, towerID, floor) =>
            {
                Account a = A(r, acc);
                Consume token = new Consume { ClassID = 150001, Type = 30, Count = a.User.Token };
                if (a.Prop(towerID) == -1 || floor != FloorCount(towerID) || a.Prop(towerID) == 0)
                    return p.r_TowerClear(r, R, Failed, token, new Property { PropertyID = towerID, Value = a.Prop(towerID) });
                a.SetProp(towerID, -1);
                a.User.Token += Rules.TowerClearTokens;
                token.Count = a.User.Token;
                Property next = T.Tower.ContainsKey(towerID + 1) ? (a.Props.ContainsKey(towerID + 1) ? a.Props[towerID + 1] : a.SetProp(towerID + 1, 1)) : a.Props[towerID];
                return p.r_TowerClear(r, R, OK, token, next);
            };

            // Helpers: the friends, then other players who are not friends yet; none in the tutorial. Tiana is the client's own row.
            stub.GetBattleFriendList = (r, c, acc) =>
            {
                Account a = A(r, acc);
                if (a.Prop(Rules.TutorialProp) != -1) return p.r_GetBattleFriendList(r, R, OK, new List<Friend>());
                IEnumerable<Account> friends = a.Friends.Keys.Where(id => id != Rules.TianaAccount).Select(S.Find).Where(f => f != null);
                IEnumerable<Account> others = S.Accounts.Values.Where(o => o != a && !a.Friends.ContainsKey(o.User.AccountIDX) && o.User.AccountIDX != Rules.TianaAccount).Take(5);
                return p.r_GetBattleFriendList(r, R, OK, friends.Concat(others).Where(f => f.Leader() != null).Select(f => S.FriendView(a, f)).ToList());
            };

            // Events: the world's, open from its opening; openTime = seconds since it opened, endTime = seconds left.
            stub.GetEventList = (r, c) =>
            {
                var events = new Dictionary<int, EventInfo>();
                foreach (int id in T.Event.Keys.Where(EventOpen))
                    events[id] = new EventInfo { eventID = id, openTime = (int)(DateTime.Now - S.Started).TotalSeconds, endTime = (int)(S.Started.AddDays(Table.N(T.Event[id], 2)) - DateTime.Now).TotalSeconds };
                return p.r_GetEventList(r, R, OK, events);
            };
            stub.GetEventTowerInfo = (r, c, acc, towerID, floor) =>
            {
                Account a = A(r, acc);
                Tower t = EventType(towerID) == -1 ? null : Floor(towerID, floor);
                if (t == null) return p.r_GetEventTowerInfo(r, R, Failed, new Tower(), -1, -1, 0);
                List<Account> ranking = EventRanking(towerID);
                int pos = ranking.IndexOf(a) + 1;
                return p.r_GetEventTowerInfo(r, R, OK, t, (short)(pos == 0 ? -1 : pos * 10000 / ranking.Count), pos == 0 ? -1 : pos, ranking.Count);
            };
            stub.GetEventTowerRankingList = (r, c, acc, towerID, page) =>
            {
                Account a = A(r, acc);
                List<Account> ranking = EventRanking(towerID);
                int pages = Math.Max(1, (ranking.Count + 9) / 10);
                page = Math.Clamp(page, 1, pages);
                var items = ranking.Skip((page - 1) * 10).Take(10).Select(x => new TowerRankItem
                {
                    Pos = ranking.IndexOf(x) + 1, Ptg = (ranking.IndexOf(x) + 1) * 100f / ranking.Count, AccountIDX = x.User.AccountIDX,
                    Name = x.User.NickName, Level = x.User.Lv, MonsterID = x.Leader()?.ClassID ?? 0, MonsterLevel = x.Leader()?.Level ?? 0, Floor = x.Prop(towerID) - 1,
                }).ToList();
                int pos = ranking.IndexOf(a) + 1;
                return p.r_GetEventTowerRankingList(r, R, OK, pos == 0 ? -1 : pos, pos == 0 ? -1 : a.Prop(towerID) - 1, page, pages, items);
            };
            // Past event towers: the type-3 events whose time is over.
            stub.GetOldEventTowerList = (r, c, acc) => p.r_GetOldEventTowerList(r, R, OK, T.Event.Keys.Where(e => Table.N(T.Event[e], 1) == 3 && !EventOpen(e))
                .Select(e => new EventTowerItem { EventID = e, StartDate = S.Started.ToString("yyyy-MM-dd"), EndDate = S.Started.AddDays(Table.N(T.Event[e], 2)).ToString("yyyy-MM-dd") }).ToList());

            // The on-time event and the server events (EXP/drop multipliers) the world holds.
            stub.GetOntimeEventInfo = (r, c, acc) => p.r_GetOntimeEventInfo(r, R, S.OnTimeEvent == null ? Failed : OK, S.OnTimeEvent ?? new Consume());
            stub.GetServerEventDataList = (r, c, acc) => p.r_GetServerEventDataList(r, R, OK, S.ServerEvents.ToList());
            stub.RequestBannerInfo = (r, c, acc) => p.r_RequestBannerInfo(r, R, OK, S.Banners.ToList());
        }
    }
}
