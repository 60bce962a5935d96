// Part of the game-server stand-in: version check, logins, account settings, tutorial grants, energy, gems and BP.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Nettention.Proud;

namespace GameServer
{
    public partial class Game
    {
        // The login found or made: by the account id it names (0, Tiana's, names none), else by its login key; a first login makes a new player.
        Account Login(HostID remote, long accountIDX, string key, bool create, string kakaoId = null)
        {
            Account a = (accountIDX == Rules.TianaAccount ? null : S.Find(accountIDX)) ?? (string.IsNullOrEmpty(key) ? null : S.Accounts.Values.FirstOrDefault(x => x.LoginKey == key));
            if (a == null && create) a = S.NewAccount(key, kakaoId);
            if (a == null) return null;
            foreach (Account other in S.Accounts.Values.Where(x => x.Host == remote)) other.Host = HostID.HostID_None;
            a.Host = remote;
            a.LoginDate = DateTime.Now;
            S.Regen(a);
            return a;
        }

        // Monster class -> highest evolution reached (UserManager.evolutionList).
        Dictionary<int, short> Evolutions(Account a)
        {
            Dictionary<int, short> d = S.Collected(a);
            foreach (Monster m in a.Monsters.Values) d[m.ClassID] = Math.Max(d.ContainsKey(m.ClassID) ? d[m.ClassID] : (short)0, m.Evolution);
            return d;
        }

        // The login's fp: friend points from helping others since the last login (the history popup); then cleared.
        short FpWhileAway(Account a)
        {
            short fp = a.FpWhileAway;
            a.FpWhileAway = 0;
            return fp;
        }

        bool Quests { get { return T.Quest.Rows.Count > 0; } }

        readonly Dictionary<HostID, string> fbgpUser = new Dictionary<HostID, string>();

        void BindLogin()
        {
            stub.RequestVersionInfo = (r, c, acc, device, version) =>
            {
                bool same = version == O.Version;
                return p.r_RequestVersionInfo(r, R, same ? OK : (short)errorType.UnknownError, device, O.Version, (byte)(same ? 0 : 1));
            };

            stub.Login2 = (r, c, token, internalToken, acc, device) =>
            {
                // A Kakao login names its Kakao user id (a number); a guest's is this launch's token.
                Account a = Login(r, acc, token, true, long.TryParse(token, out _) ? token : null);
                return p.r_Login2(r, R, OK, S.Notice, a.User, S.MonstersOf(a), a.Collection, Evolutions(a), S.HeldAll(a), a.Props, Quests, FpWhileAway(a));
            };
            stub.Relogin = (r, c, token, internalToken, acc, device) =>
            {
                Account a = Login(r, acc, null, false);
                if (a == null) return p.r_Relogin(r, R, (short)errorType.NoEnrollUser, string.Empty, new User(), Empty<Guid, Monster>(), Empty<byte, List<int>>(), Empty<int, short>(), Empty<int, Consume>(), Empty<int, Property>(), false, 0);
                return p.r_Relogin(r, R, OK, S.Notice, a.User, S.MonstersOf(a), a.Collection, Evolutions(a), S.HeldAll(a), a.Props, Quests, FpWhileAway(a));
            };
            // Facebook / Google+: the platform user the token stands for (the stand-in token is the user's own) is the login key
            // of the LoginFbGp that follows on this connection; the client's account index is "0" for every new player.
            stub.GetTokenCheckFbGp = (r, c, loginType, userId, accessToken) =>
            {
                fbgpUser[r] = accessToken;
                Account a = S.Accounts.Values.FirstOrDefault(x => x.LoginKey == accessToken && !string.IsNullOrEmpty(accessToken));
                return p.r_GetTokenCheckFbGp(r, R, OK, Guid.NewGuid(), a == null ? 0 : a.User.AccountIDX);
            };
            stub.LoginFbGp = (r, c, token, internalToken, acc, device, deviceID) =>
            {
                Account a = Login(r, acc, fbgpUser.TryGetValue(r, out string userId) ? userId : token, true);
                return p.r_LoginFbGp(r, R, OK, S.Notice, a.User, S.MonstersOf(a), a.Collection, Evolutions(a), S.HeldAll(a), a.Props, Quests, FpWhileAway(a), a.Decks);
            };
            stub.ReloginFbGp = (r, c, token, internalToken, acc, device, deviceID) =>
            {
                Account a = Login(r, acc, null, false);
                if (a == null) return p.r_ReloginFbGp(r, R, (short)errorType.NoEnrollUser, string.Empty, new User(), Empty<Guid, Monster>(), Empty<byte, List<int>>(), Empty<int, short>(), Empty<int, Consume>(), Empty<int, Property>(), false, 0, Empty<byte, Dictionary<byte, Guid>>());
                return p.r_ReloginFbGp(r, R, OK, S.Notice, a.User, S.MonstersOf(a), a.Collection, Evolutions(a), S.HeldAll(a), a.Props, Quests, FpWhileAway(a), a.Decks);
            };

            // TStore (Japan): id and password hash; the first login with an unknown id makes the account.
            stub.LoginTStore = (r, c, token, internalToken, id, pw, device, deviceID, first) =>
            {
                Account a = TStore(r, id, pw);
                if (a == null) return p.r_LoginTStore(r, R, (short)errorType.NoEnrollUser, string.Empty, new User(), Empty<Guid, Monster>(), Empty<byte, List<int>>(), Empty<int, short>(), Empty<int, Consume>(), Empty<int, Property>(), false, 0);
                return p.r_LoginTStore(r, R, OK, S.Notice, a.User, S.MonstersOf(a), a.Collection, Evolutions(a), S.HeldAll(a), a.Props, Quests, FpWhileAway(a));
            };
            stub.ReloginTStore = (r, c, token, internalToken, id, pw, device, deviceID) =>
            {
                Account a = TStore(r, id, pw);
                if (a == null) return p.r_ReloginTStore(r, R, (short)errorType.NoEnrollUser, string.Empty, new User(), Empty<Guid, Monster>(), Empty<byte, List<int>>(), Empty<int, short>(), Empty<int, Consume>(), Empty<int, Property>(), false, 0);
                return p.r_ReloginTStore(r, R, OK, S.Notice, a.User, S.MonstersOf(a), a.Collection, Evolutions(a), S.HeldAll(a), a.Props, Quests, FpWhileAway(a));
            };
            stub.LoginTStore2 = (r, c, token, internalToken, id, pw, device, deviceID, first) => TStore2(r, id, pw, false);
            stub.ReloginTStore2 = (r, c, token, internalToken, id, pw, device, deviceID) => TStore2(r, id, pw, true);
            stub.SetTStorePW = (r, c, acc, id, oldPW, newPW) =>
            {
                Account a = A(r, acc);
                if (a == null || a.LoginKey != id || a.Password != oldPW) return p.r_SetTStorePW(r, R, (short)errorType.NoEnrollUser, acc);
                a.Password = newPW;
                return p.r_SetTStorePW(r, R, OK, a.User.AccountIDX);
            };
            stub.SetTStoreLogout = (r, c, acc, id, pw) =>
            {
                Account a = A(r, acc);
                if (a != null) a.Host = HostID.HostID_None;
                return p.r_SetTStoreLogout(r, R, a == null ? (short)errorType.NoEnrollUser : OK, acc);
            };
            stub.SetTStoreUnregister = (r, c, acc, id, pw) =>
            {
                Account a = A(r, acc);
                if (a == null || a.LoginKey != id || a.Password != pw) return p.r_SetTStoreUnregister(r, R, (short)errorType.NoEnrollUser, acc);
                Unregister(a);
                return p.r_SetTStoreUnregister(r, R, OK, acc);
            };
            stub.SetKatokUnregister = (r, c, acc, hashedIDX) =>
            {
                Account a = A(r, acc);
                if (a == null) return p.r_SetKatokUnregister(r, R, (short)errorType.NoEnrollUser, acc);
                Unregister(a);
                return p.r_SetKatokUnregister(r, R, OK, acc);
            };
        }

        Account TStore(HostID r, string id, string pw)
        {
            Account a = S.Accounts.Values.FirstOrDefault(x => x.LoginKey == id && !string.IsNullOrEmpty(id));
            if (a != null && a.Password != pw) return null;
            a = Login(r, a == null ? 0 : a.User.AccountIDX, id, true);
            a.Password = a.Password ?? pw;
            return a;
        }

        bool TStore2(HostID r, string id, string pw, bool relogin)
        {
            Account a = TStore(r, id, pw);
            short error = a == null ? (short)errorType.NoEnrollUser : OK;
            if (a == null) a = new Account();
            if (relogin) return p.r_ReloginTStore2(r, R, error, S.Notice, a.User, S.MonstersOf(a), a.Collection, Evolutions(a), S.HeldAll(a), a.Props, Quests, FpWhileAway(a), a.Decks);
            return p.r_LoginTStore2(r, R, error, S.Notice, a.User, S.MonstersOf(a), a.Collection, Evolutions(a), S.HeldAll(a), a.Props, Quests, FpWhileAway(a), a.Decks);
        }

        void Unregister(Account a)
        {
            long id = a.User.AccountIDX;
            S.Accounts.Remove(id);
            foreach (Account o in S.Accounts.Values) { o.Friends.Remove(id); o.FriendRequests.Remove(id); }
        }

        void BindUser()
        {
            stub.GetUserInfo = (r, c, acc) => { Account a = A(r, acc); return p.r_UserInfo(r, R, OK, S.Regen(a)); };
            stub.GetUserProperty = (r, c, acc) => p.r_GetUserProperty(r, R, OK, A(r, acc).Props);
            stub.SetUserProperty = (r, c, acc, id, value) => { A(r, acc).SetProp(id, value); return p.r_SetUserProperty(r, R, OK); };
            stub.GetPushBlocked = (r, c, acc) => { Account a = A(r, acc); return p.r_GetPushBlocked(r, R, OK, a.User.AccountIDX, a.PushBlocked); };
            stub.SetPushBlocked = (r, c, acc, blocked) => { Account a = A(r, acc); a.PushBlocked = blocked; return p.r_SetPushBlocked(r, R, OK, a.User.AccountIDX, blocked); };

            // Nickname: \w only, at most popupSummonerName's 9 characters, not used by another account.
            stub.SetUserNickName = (r, c, acc, name) =>
            {
                Account a = A(r, acc);
                if (name == null || !Regex.IsMatch(name, @"^\w{1,9}$")) return p.r_SetUserNickName(r, R, (short)errorType.WrongRegEx, name ?? string.Empty);
                Account holder = S.ByName(name);
                if (holder != null && holder != a) return p.r_SetUserNickName(r, R, (short)errorType.AlreadyUsingNick, name);
                a.User.NickName = name;
                return p.r_SetUserNickName(r, R, OK, name);
            };

            // Camp: once; the starter monster of that camp (popupSelectionAlignment's monsters) joins the account.
            stub.SetCampSelect = (r, c, acc, camp) =>
            {
                Account a = A(r, acc);
                int starter = camp == 1 ? 21005 : camp == 2 ? 21002 : camp == 3 ? 21000 : 0;
                if (a.User.Camp != 0 || !T.Monster.ContainsKey(starter)) return p.r_SetCampSelect(r, R, (short)errorType.ItemGiving, new Monster());
                a.User.Camp = camp;
                Monster m = S.NewMonster(starter);
                a.Monsters.Add(m.MonsterIDX, m);
                if (!a.Collection.ContainsKey(1)) a.Collection[1] = new List<int>();
                if (!a.Collection[1].Contains(starter)) a.Collection[1].Add(starter);
                return p.r_SetCampSelect(r, R, OK, S.MonstersOf(a)[m.MonsterIDX]);
            };
            // Costume: one of the Tiana costumes of Item_Table (typeFlag 60); choosing it also gives it.
            stub.SetTianaCostumeSelect = (r, c, acc, costume) =>
            {
                Account a = A(r, acc);
                if (T.TypeOf(costume) != 60) return p.r_SetTianaCostumeSelect(r, R, (short)errorType.UnknownError, a.User.TianaCostume);
                if (a.Count(costume) == 0) S.Give(a, costume, 1);
                a.User.TianaCostume = costume;
                return p.r_SetTianaCostumeSelect(r, R, OK, costume);
            };
            // Tutorial position as property 9991; -1 when done.
            stub.SetTutorialState = (r, c, acc, value) =>
            {
                Account a = A(r, acc);
                a.SetProp(Rules.TutorialProp, value);
                return p.r_SetTutorialState(r, R, OK, S.Regen(a), a.Collection, S.HeldAll(a), a.Props);
            };
            // The tutorial's grants: the server's own amount, once per account, whatever amount the call names.
            stub.AddToken = (r, c, acc, count) =>
            {
                Account a = A(r, acc);
                if (!a.Granted.Add("tutorial token")) return p.r_Token(r, R, (short)errorType.ItemGiving, 0);
                a.User.Token += Rules.TutorialTokens;
                return p.r_Token(r, R, OK, Rules.TutorialTokens);
            };
            stub.AddMonsterCoin = (r, c, acc, classID, count) =>
            {
                Account a = A(r, acc);
                if (!a.Granted.Add("tutorial coin")) return p.r_MonsterCoin(r, R, (short)errorType.ItemGiving, Guid.Empty, classID, 0);
                Consume coin = S.Give(a, Rules.TutorialCoin, 1);
                return p.r_MonsterCoin(r, R, OK, coin.ItemIDX, coin.ClassID, coin.Count);
            };

            // Energy: gems cost one energy each (the amount the field rolled, at most 3, up to the 99 cap).
            stub.SetFireGem = (r, c, acc, n) => Gem(r, acc, n, u => u.FireGem, (u, v) => u.FireGem = v);
            stub.SetEarthGem = (r, c, acc, n) => Gem(r, acc, n, u => u.EarthGem, (u, v) => u.EarthGem = v);
            stub.SetAirGem = (r, c, acc, n) => Gem(r, acc, n, u => u.AirGem, (u, v) => u.AirGem = v);
            stub.SetWaterGem = (r, c, acc, n) => Gem(r, acc, n, u => u.WaterGem, (u, v) => u.WaterGem = v);
            stub.SetSoulGem = (r, c, acc, n) => Gem(r, acc, n, u => u.SoulGem, (u, v) => u.SoulGem = v);
            stub.GetFieldInfo = (r, c, acc) =>
            {
                User u = S.Regen(A(r, acc));
                return p.r_FieldData(r, R, OK, u.AirGem, u.EarthGem, u.FireGem, u.SoulGem, u.WaterGem, u.Energy, u.MaxEnergy, (int)(u.LastTime - DateTime.Now).TotalSeconds);
            };
            stub.UpdateEnergy = (r, c, acc) => p.r_UpdateEnergy(r, R, OK, S.Regen(A(r, acc)));
            stub.RefreshEnergy = (r, c, acc) =>
            {
                User u = S.Regen(A(r, acc));
                if (u.Token < Rules.RefillTokens || u.Energy >= u.MaxEnergy) return p.r_RefreshEnergy(r, R, (short)errorType.UnknownError, u.Token, u.Energy);
                u.Token -= Rules.RefillTokens;
                u.Energy = u.MaxEnergy;
                u.LastTime = DateTime.Now;
                return p.r_RefreshEnergy(r, R, OK, u.Token, u.Energy);
            };

            // BP: -2204 when already full (PopupBattlePoint).
            stub.UpdateBp = (r, c, acc) => p.r_UpdateBp(r, R, OK, S.Regen(A(r, acc)));
            stub.RefreshBp = (r, c, acc) =>
            {
                User u = S.Regen(A(r, acc));
                if (u.Bp >= u.MaxBp) return p.r_RefreshBp(r, R, -2204, u.Token, u.Bp);
                if (u.Token < Rules.RefillTokens) return p.r_RefreshBp(r, R, (short)errorType.UnknownError, u.Token, u.Bp);
                u.Token -= Rules.RefillTokens;
                u.Bp = u.MaxBp;
                u.LastBpTime = DateTime.Now;
                return p.r_RefreshBp(r, R, OK, u.Token, u.Bp);
            };
            stub.UseBpPotion = (r, c, acc, classID) =>
            {
                Account a = A(r, acc);
                User u = S.Regen(a);
                if (!Rules.BpPotions.TryGetValue(classID, out int bp) || u.Bp >= u.MaxBp || !S.Take(a, classID, 1)) return p.r_UseBpPotion(r, R, (short)errorType.UnknownError, u.Bp, S.Held(a, classID));
                u.Bp = (short)Math.Min(u.MaxBp, u.Bp + bp);
                return p.r_UseBpPotion(r, R, OK, u.Bp, S.Held(a, classID));
            };
        }

        bool Gem(HostID r, long acc, short count, Func<User, short> get, Action<User, short> set)
        {
            Account a = A(r, acc);
            User u = S.Regen(a);
            short error = OK;
            if (u.Energy < 1) error = (short)errorType.UnknownError;
            else if (get(u) >= Rules.MaxCount) error = (short)errorType.ItemOverFlow;
            else
            {
                u.Energy--;
                set(u, (short)Math.Min(Rules.MaxCount, get(u) + Math.Clamp((int)count, 1, 3)));
            }
            return p.r_AddGem(r, R, error, u.Energy, u.MaxEnergy, (int)(u.LastTime - DateTime.Now).TotalSeconds);
        }
    }
}
