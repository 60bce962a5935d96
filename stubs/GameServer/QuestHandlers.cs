// Part of the game-server stand-in: quests (quest_table; property = progress, -1 done) and achievements (achievement_table).
using System;
using System.Collections.Generic;
using System.Linq;
using Nettention.Proud;

namespace GameServer
{
    public partial class Game
    {
        const int Daily = 2;    // QuestManager.QuestCategory.Daily

        Dictionary<int, Property> QuestProps(Account a, Func<int, bool> which)
        {
            return a.Props.Values.Where(x => T.IsQuest(x.PropertyID) && which(x.PropertyID)).ToDictionary(x => x.PropertyID);
        }

        // Ready to complete, as QuestManager.Quest counts it: floor clears, items held, or every named coin held.
        bool QuestDone(Account a, int id)
        {
            switch (T.QuestCell(id, "Type"))
            {
            case 0: return a.Prop(id) >= T.QuestCell(id, "ObjClearCount");
            case 1: return a.Count(T.QuestCell(id, "ObjItemID")) >= T.QuestCell(id, "ObjItemCount");
            default: return new[] { "ObjMonsterCoinID1", "ObjMonsterCoinID2", "ObjMonsterCoinID3" }.Select(col => T.QuestCell(id, col)).All(coin => coin == 0 || a.Count(coin) > 0);
            }
        }

        void BindQuests()
        {
            stub.SetQuestStart = (r, c, acc, id) =>
            {
                Account a = A(r, acc);
                int req = T.QuestCell(id, "ReqQuestID");
                if (!T.IsQuest(id) || a.Props.ContainsKey(id) || (req != 0 && a.Prop(req) != -1)) return p.r_SetQuestStart(r, R, Failed, new Property { PropertyID = id, Value = a.Prop(id) });
                return p.r_SetQuestStart(r, R, OK, a.SetProp(id, 0));
            };
            stub.SetQuestState = (r, c, acc, id) => { Account a = A(r, acc); return p.r_SetQuestState(r, R, a.Props.ContainsKey(id) ? OK : Failed, new Property { PropertyID = id, Value = a.Prop(id) }); };
            stub.QuestAbandon = (r, c, acc, id) =>
            {
                Account a = A(r, acc);
                if (!T.IsQuest(id) || a.Prop(id) < 0 || !a.Props.Remove(id)) return p.r_QuestAbandon(r, R, Failed, new Property { PropertyID = id, Value = a.Prop(id) });
                return p.r_QuestAbandon(r, R, OK, new Property { PropertyID = id, Value = 0 });
            };
            // Completion: EXP, gems, tokens, an item and a coin by the table; the reply's consume is the item, else the coin, else the tokens.
            stub.SetQuestEnd = (r, c, acc, id) =>
            {
                Account a = A(r, acc);
                User u = S.Regen(a);
                if (!T.IsQuest(id) || !a.Props.ContainsKey(id) || a.Prop(id) < 0 || !QuestDone(a, id))
                    return p.r_SetQuestEnd(r, R, Failed, false, u, new Consume(), new Property { PropertyID = id, Value = a.Prop(id) }, Empty<int, Consume>());
                Property prop = a.SetProp(id, -1);
                bool levelUp = S.AddExp(a, T.QuestCell(id, "RewExp"));
                u.FireGem = (short)Math.Min(Rules.MaxCount, u.FireGem + T.QuestCell(id, "RewGemFire"));
                u.EarthGem = (short)Math.Min(Rules.MaxCount, u.EarthGem + T.QuestCell(id, "RewGemEarth"));
                u.AirGem = (short)Math.Min(Rules.MaxCount, u.AirGem + T.QuestCell(id, "RewGemAir"));
                u.WaterGem = (short)Math.Min(Rules.MaxCount, u.WaterGem + T.QuestCell(id, "RewGemWater"));
                u.SoulGem = (short)Math.Min(Rules.MaxCount, u.SoulGem + T.QuestCell(id, "RewGemSoul"));
                u.Token += T.QuestCell(id, "RewToken");
                Consume got = new Consume { ClassID = 150001, Type = 30, Count = u.Token };
                if (T.QuestCell(id, "RewMonsterCoinID") > 0) got = S.Give(a, T.QuestCell(id, "RewMonsterCoinID"), T.QuestCell(id, "RewMonsterCount"));
                if (T.QuestCell(id, "RewItemID") > 0) got = S.Give(a, T.QuestCell(id, "RewItemID"), T.QuestCell(id, "RewItemCount"));
                return p.r_SetQuestEnd(r, R, OK, levelUp, S.Regen(a), got, prop, Empty<int, Consume>());
            };
            stub.GetQuestList = (r, c, acc) => p.r_GetQuestList(r, R, OK, QuestProps(A(r, acc), id => true));
            stub.GetDailyQuestList = (r, c, acc) => p.r_GetDailyQuestList(r, R, OK, QuestProps(A(r, acc), id => T.QuestCell(id, "Category") == Daily));
            // New daily quests for tokens: the daily quests' progress is dropped; -2405 without the tokens (PopupQuestList).
            stub.SetDailyQuestRefresh = (r, c, acc) =>
            {
                Account a = A(r, acc);
                User u = S.Regen(a);
                if (u.Token < Rules.DailyRefreshTokens) return p.r_SetDailyQuestRefresh(r, R, -2405, u, Empty<int, Property>());
                u.Token -= Rules.DailyRefreshTokens;
                foreach (int id in QuestProps(a, q => T.QuestCell(q, "Category") == Daily).Keys) a.Props.Remove(id);
                return p.r_SetDailyQuestRefresh(r, R, OK, u, QuestProps(a, q => T.QuestCell(q, "Category") == Daily));
            };

            // An achievement's property counts its events; reaching a step's count completes that step: AP, EXP and gifts.
            stub.SetAchievement = (r, c, acc, id) =>
            {
                Account a = A(r, acc);
                List<string[]> steps = T.Achievement.Where(x => Table.N(x, 0) == id).OrderBy(x => Table.N(x, 4)).ToList();
                if (steps.Count == 0) return p.r_SetAchievement(r, R, Failed, new Property { PropertyID = id }, 0, 0, a.User.AP);
                int before = steps.Count(x => Table.N(x, 5) <= a.Prop(id));
                Property prop = a.SetProp(id, a.Prop(id) + 1);
                int after = steps.Count(x => Table.N(x, 5) <= prop.Value);
                if (after == before) return p.r_SetAchievement(r, R, OK, prop, (byte)Math.Min(after, steps.Count - 1), 0, a.User.AP);
                string[] done = steps[after - 1];
                a.User.AP += Table.N(done, 6);
                S.AddExp(a, Table.N(done, 13));
                GiftTo(a, 0, string.Empty, Table.N(done, 9), Table.N(done, 10), 910, string.Empty);
                GiftTo(a, 0, string.Empty, Table.N(done, 11), Table.N(done, 12), 910, string.Empty);
                return p.r_SetAchievement(r, R, OK, prop, (byte)Table.N(done, 4), 1, a.User.AP);
            };
        }
    }
}
