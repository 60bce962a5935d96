// Part of the game-server stand-in: monsters (team and decks, slots, summon, training, evolution, reborn, release, recovery, mix).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Nettention.Proud;

namespace GameServer
{
    public partial class Game
    {
        static Monster Clone(Monster m) { return (Monster)typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m, null); }

        static readonly short NotMine = (short)errorType.NotMyMonsterCoin, Failed = (short)errorType.UnknownError;

        Monster Mine(Account a, Guid id) { return a.Monsters.TryGetValue(id, out Monster m) ? m : null; }

        void BindMonsters()
        {
            // Old team form: monster -> position 1..6 of the current deck.
            stub.SetMonsterTeam = (r, c, acc, team) =>
            {
                Account a = A(r, acc);
                if (team.Keys.Any(id => Mine(a, id) == null)) return p.r_SetMonsterTeam(r, R, NotMine, S.MonstersOf(a));
                a.Decks[a.User.Deck] = team.Where(t => t.Value >= 1 && t.Value <= 6).ToDictionary(t => t.Value, t => t.Key);
                foreach (Monster m in a.Monsters.Values) m.Position = team.TryGetValue(m.MonsterIDX, out byte pos) ? pos : (byte)0;
                return p.r_SetMonsterTeam(r, R, OK, S.MonstersOf(a));
            };
            stub.SetMonsterTeamDeck = (r, c, acc, decks, deck) =>
            {
                Account a = A(r, acc);
                bool valid = deck < 3 && decks.Keys.All(d => d < 3) && decks.Values.All(d => d.All(s => s.Key >= 1 && s.Key <= 6 && Mine(a, s.Value) != null));
                if (!valid) return p.r_SetMonsterTeamDeck(r, R, NotMine, a.Decks, a.User.Deck);
                foreach (var d in decks) a.Decks[d.Key] = new Dictionary<byte, Guid>(d.Value);
                a.User.Deck = deck;
                // The current deck's slots as the monsters' positions, from which the next login rebuilds the party.
                foreach (Monster m in a.Monsters.Values) m.Position = a.Decks.TryGetValue(deck, out var current) ? current.FirstOrDefault(s => s.Value == m.MonsterIDX).Key : (byte)0;
                return p.r_SetMonsterTeamDeck(r, R, OK, a.Decks, deck);
            };
            stub.UnLockNewSlot = (r, c, acc) =>
            {
                Account a = A(r, acc);
                User u = S.Regen(a);
                if (u.Slot >= Rules.MaxSlots) return p.r_UnLockNewSlot(r, R, (short)errorType.ItemOverFlow, u);
                if (u.Token < Rules.SlotTokens) return p.r_UnLockNewSlot(r, R, Failed, u);
                u.Token -= Rules.SlotTokens;
                u.Slot++;
                return p.r_UnLockNewSlot(r, R, OK, u);
            };

            // Summon from a held coin: the coin and the monster's summon gems (SC*) are spent; needs a free slot. The client's
            // slot is the monster's summon order.
            stub.MonsterSummon = (r, c, acc, itemIDX, classID, slot) =>
            {
                Account a = A(r, acc);
                User u = S.Regen(a);
                if (!T.Monster.ContainsKey(classID) || a.Count(classID) < 1) return p.r_MonsterSummon(r, R, NotMine, new Monster(), u);
                if (a.Monsters.Count >= u.Slot) return p.r_MonsterSummon(r, R, (short)errorType.ItemOverFlow, new Monster(), u);
                Monster m = S.NewMonster(classID);
                if (!S.HasGems(u, m.SCFire, m.SCEarth, m.SCAir, m.SCWater, m.SCSoul)) return p.r_MonsterSummon(r, R, Failed, new Monster(), u);
                S.PayGems(u, m.SCFire, m.SCEarth, m.SCAir, m.SCWater, m.SCSoul);
                S.Take(a, classID, 1);
                m.Slot = slot;
                a.Monsters.Add(m.MonsterIDX, m);
                return p.r_MonsterSummon(r, R, OK, S.MonstersOf(a)[m.MonsterIDX], u);
            };

            // Training: coins and materials give EXP (a coin its SAEXP, a material EXP or EXPBonus when species or
            // alignment match); a coin of the monster's own class raises each skill one level (Skill_Table). Costs TC* gems.
            stub.MonsterTraining = (r, c, acc, id, coins) =>
            {
                Account a = A(r, acc);
                Monster m = Mine(a, id);
                if (m == null || coins.Any(k => k.Value <= 0 || a.Count(k.Key) < k.Value)) return p.r_MonsterTraining(r, R, NotMine, m ?? new Monster(), m ?? new Monster(), Empty<int, Consume>());
                if (m.RegenDate > DateTime.Now) return p.r_MonsterTraining(r, R, (short)errorType.DeathMonster, m, m, Empty<int, Consume>());
                User u = a.User;
                if (!S.HasGems(u, m.TCFire, m.TCEarth, m.TCAir, m.TCWater, m.TCSoul)) return p.r_MonsterTraining(r, R, Failed, m, m, Empty<int, Consume>());
                Monster before = Clone(m);
                S.PayGems(u, m.TCFire, m.TCEarth, m.TCAir, m.TCWater, m.TCSoul);
                double exp = 0;   // summed as the client's popup sums it, then rounded down once
                foreach (var k in coins)
                {
                    S.Take(a, k.Key, k.Value);
                    if (T.Material.TryGetValue(k.Key, out string[] mat))
                        exp += k.Value * Table.F(mat, Table.N(mat, 6) == (int)m.Species || Table.N(mat, 5) == (int)m.Alignment ? 12 : 11);
                    else if (T.Monster.ContainsKey(k.Key))
                        exp += k.Value * Table.F(T.Monster[k.Key], 58);
                    if (k.Key == m.ClassID)
                    {
                        m.Skill1 = NextSkill(m.Skill1); m.Skill2 = NextSkill(m.Skill2); m.Skill3 = NextSkill(m.Skill3); m.LeaderSkill = NextSkill(m.LeaderSkill);
                    }
                }
                S.AddMonsterExp(m, Raised((long)exp, ServerEventDataType.MONSTER_EXP_UP));
                return p.r_MonsterTraining(r, R, OK, before, m, coins.Keys.ToDictionary(k => k, k => S.Held(a, k)));
            };

            // Evolution: EVC* gems and the evolution materials (MaterialType 11) of the MaterialSet that EVMElder names
            // to Elder, EVMMaster to Master (one of a material per time the set lists it).
            stub.MonsterEvolution = (r, c, acc, id, items) =>
            {
                Account a = A(r, acc);
                Monster m = Mine(a, id);
                if (m == null || items.Any(k => a.Count(k.Key) < k.Value || T.TypeOf(k.Key) != 11)) return p.r_MonsterEvolution(r, R, NotMine, m ?? new Monster(), m ?? new Monster(), Empty<int, Consume>());
                int set = m.Evolution == 0 ? m.EVCElderMaterial : m.EVCMasterMaterial;
                string[] setRow = T.MaterialSet.TryGetValue(set, out string[] found) ? found : new string[1];
                var need = Enumerable.Range(1, setRow.Length - 1).Select(i => Table.N(setRow, i)).Where(x => x != 0).GroupBy(x => x).ToDictionary(g => g.Key, g => g.Count());
                if (m.Evolution >= 2 || need.Any(n => !items.ContainsKey(n.Key) || items[n.Key] < n.Value) || !S.HasGems(a.User, m.EVCFire, m.EVCEarth, m.EVCAir, m.EVCWater, m.EVCSoul))
                    return p.r_MonsterEvolution(r, R, Failed, m, m, Empty<int, Consume>());
                Monster before = Clone(m);
                S.PayGems(a.User, m.EVCFire, m.EVCEarth, m.EVCAir, m.EVCWater, m.EVCSoul);
                foreach (var k in items) S.Take(a, k.Key, k.Value);
                m.Evolution++;
                S.Recalc(m);
                return p.r_MonsterEvolution(r, R, OK, before, m, items.Keys.ToDictionary(k => k, k => S.Held(a, k)));
            };

            // Reborn: at Master evolution and max level, below the table's Rebirth_Count; tokens by rarity.
            stub.MonsterReborn = (r, c, acc, id) =>
            {
                Account a = A(r, acc);
                Monster m = Mine(a, id);
                Consume token = new Consume { ClassID = 150001, Type = 30, Count = a.User.Token };
                if (m == null) return p.r_MonsterReborn(r, R, NotMine, new Monster(), token);
                int cost = Rules.RebornTokens(m.Rarity);
                if (m.Evolution != 2 || m.Level < m.MaxLevel || m.Reborn >= Table.N(T.Monster[m.ClassID], 82) || a.User.Token < cost)
                    return p.r_MonsterReborn(r, R, Failed, m, token);
                a.User.Token -= cost;
                m.Reborn++;
                S.Recalc(m);
                token.Count = a.User.Token;
                return p.r_MonsterReborn(r, R, OK, m, token);
            };

            // Release: not a monster of a deck; its DeleteReward_Table items (each by its ratio) arrive as gifts.
            stub.RemoveMonster = (r, c, acc, id) =>
            {
                Account a = A(r, acc);
                Monster m = Mine(a, id);
                if (m == null) return p.r_RemoveMonster(r, R, NotMine, a.User);
                if (a.Decks.Values.Any(d => d.ContainsValue(id))) return p.r_RemoveMonster(r, R, (short)errorType.ItemGiving, a.User);
                a.Monsters.Remove(id);
                if (T.DeleteReward.TryGetValue(m.DeleteReward, out string[] reward))
                    for (int i = 1; i + 2 < reward.Length; i += 3)
                        if (S.Rng.Next(100) < Table.N(reward, i + 2)) GiftTo(a, 0, string.Empty, Table.N(reward, i), Table.N(reward, i + 1), 900, string.Empty);
                return p.r_RemoveMonster(r, R, OK, S.Regen(a));
            };

            // Recovery at once for tokens.
            stub.MonsterReGeneration = (r, c, acc, id) =>
            {
                Account a = A(r, acc);
                Monster m = Mine(a, id);
                Consume token = new Consume { ClassID = 150001, Type = 30, Count = a.User.Token };
                if (m == null) return p.r_MonsterReGeneration(r, R, NotMine, token);
                if (m.RegenDate <= DateTime.Now || a.User.Token < Rules.RegenTokens) return p.r_MonsterReGeneration(r, R, Failed, token);
                a.User.Token -= Rules.RegenTokens;
                m.RegenDate = DateTime.Now;
                m.CurrentHp = m.Hp;
                token.Count = a.User.Token;
                return p.r_MonsterReGeneration(r, R, OK, token);
            };

            // Mix (Mix_Table, by MixID or result class): the recipe and one coin of each source monster make a coin of the result.
            stub.SetMixMonster = (r, c, acc, classid) =>
            {
                Account a = A(r, acc);
                string[] mix = T.Mix.Values.FirstOrDefault(x => Table.N(x, 0) == classid || Table.N(x, 3) == classid);
                int recipe = mix == null ? 0 : Table.N(mix, 0), one = mix == null ? 0 : Table.N(mix, 1), two = mix == null ? 0 : Table.N(mix, 2);
                if (mix == null || a.Count(recipe) < 1 || a.Count(one) < 1 || a.Count(two) < (one == two ? 2 : 1))
                    return p.r_SetMixMonster(r, R, NotMine, a.Collection, Empty<int, Consume>(), classid);
                S.Take(a, recipe, 1); S.Take(a, one, 1); S.Take(a, two, 1);
                int result = Table.N(mix, 3);
                S.Give(a, result, 1);
                return p.r_SetMixMonster(r, R, OK, a.Collection, new[] { recipe, one, two, result }.Distinct().ToDictionary(k => k, k => S.Held(a, k)), result);
            };

            stub.GetMonsterInfo = (r, c, id) =>
            {
                Monster m = S.Accounts.Values.Select(x => Mine(x, id)).FirstOrDefault(x => x != null);
                return p.r_GetMonsterInfo(r, R, m == null ? NotMine : OK, m ?? new Monster { RegenDate = DateTime.Now });
            };
        }

        // The next level of a skill: the Skill_Table row with the same SkillIndexID one level up, else the skill itself.
        int NextSkill(int skill)
        {
            if (!T.Skill.TryGetValue(skill, out string[] s)) return skill;
            string[] next = T.Skill.Values.FirstOrDefault(x => Table.N(x, 18) == Table.N(s, 18) && Table.N(x, 21) == Table.N(s, 21) + 1);
            return next == null ? skill : Table.N(next, 0);
        }
    }
}
