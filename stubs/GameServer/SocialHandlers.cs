// Part of the game-server stand-in: friends (requests, search, removal), messages, the gift box and the Kakao friend calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Nettention.Proud;

namespace GameServer
{
    public partial class Game
    {
        // A friend request: to another player of the server it is answered at once, to a player it waits in their list.
        short RequestFriend(Account a, long friendIDX)
        {
            Account f = S.Find(friendIDX);
            if (f == null || f == a) return (short)errorType.NoEnrollUser;
            if (a.Friends.ContainsKey(friendIDX) || f.FriendRequests.Contains(a.User.AccountIDX)) return (short)errorType.AlreadyRequestFriend;
            if (a.Friends.Count >= a.User.MaxFriend) return (short)errorType.AlreadyFullFriendLimit;
            if (f.Friends.Count >= f.User.MaxFriend) return (short)errorType.AlreadyFullTargetFriendLimit;
            if (a.FriendRequests.Contains(friendIDX) || f.IsOtherPlayer)
            {
                S.MakeFriends(a, f);
                Alert(a, GameServer.Alert.Friend, friendIDX);
                Alert(f, GameServer.Alert.Friend, a.User.AccountIDX);
            }
            else
            {
                f.FriendRequests.Add(a.User.AccountIDX);
                Alert(f, GameServer.Alert.Invite, a.User.AccountIDX);
            }
            return OK;
        }

        // Removing a friend is refused while their monster's help is still cooling down.
        short RemoveFriend(Account a, long friendIDX)
        {
            Account f = S.Find(friendIDX);
            if (f == null || !a.Friends.ContainsKey(friendIDX)) return (short)errorType.NoEnrollUser;
            if (a.HelperUsed.ContainsKey(friendIDX) && (DateTime.Now - a.HelperUsed[friendIDX]).TotalMinutes < Rules.HelperCooldownMinutes)
                return (short)errorType.WrongFriendDelLimitTime;
            a.Friends.Remove(friendIDX);
            f.Friends.Remove(a.User.AccountIDX);
            return OK;
        }

        bool Fits(Account a, int classID, int count)
        {
            byte type = T.TypeOf(classID);
            return type == 30 || type == 51 || type == 60 || a.Count(classID) + count <= Rules.MaxCount;
        }

        Account KakaoPlayer(string kakaoId) { return S.Accounts.Values.FirstOrDefault(x => x.KakaoUserId == kakaoId && !string.IsNullOrEmpty(kakaoId)); }

        // A Kakao friend as the client compares it: the Kakao user id of a friend who plays (-1: none) and the viewer's
        // last gift to them (none: the empty date).
        KatokFriend Kakao(Account viewer, KatokFriend k)
        {
            Account f = KakaoPlayer(k.HashedIDX);
            k.FriendAccountIDX = f == null ? -1 : long.Parse(f.KakaoUserId);
            k.SendGiftDate = viewer.KakaoGiftSent.TryGetValue(k.FriendAccountIDX, out DateTime sent) ? sent : new DateTime();
            k.Level = f == null ? (short)0 : f.User.Lv;
            k.NickMonta = f == null ? string.Empty : f.User.NickName;
            k.NickName = k.NickName ?? string.Empty;
            k.HashedIDX = k.HashedIDX ?? string.Empty;
            return k;
        }

        void BindSocial()
        {
            stub.GetFriendList = (r, c, acc) =>
            {
                Account a = A(r, acc);
                return p.r_GetFriendList(r, R, OK, a.Friends.Keys.Select(S.Find).Where(f => f != null).Select(f => S.FriendView(a, f)).ToList());
            };
            stub.GetFriendResponseList = (r, c, acc) =>
            {
                Account a = A(r, acc);
                return p.r_GetFriendResponseList(r, R, OK, a.FriendRequests.Select(S.Find).Where(f => f != null).Select(f => S.FriendView(a, f)).ToList());
            };
            stub.GetUserNewMessageList = (r, c, acc) =>
            {
                Account a = A(r, acc);
                return p.r_GetUserNewMessageList(r, R, OK, a.Friends.Count, a.Mail.Where(m => m.MsgState == 0).Select(m => m.IDX).ToList(),
                    a.Gifts.Where(g => g.ItemState == 0).Select(g => g.IDX).ToList(), a.FriendRequests.ToList());
            };
            stub.GetFriendSearch = (r, c, name) =>
            {
                Account me = S.ByHost(r), f = S.ByName(name);
                var found = new List<Friend>();
                if (f != null && f != me) found.Add(S.FriendView(me, f));
                return p.r_GetFriendSearch(r, R, OK, found);
            };
            stub.SetAddFriendRequest = (r, c, acc, friendIDX) => p.r_SetAddFriendRequest(r, R, RequestFriend(A(r, acc), friendIDX));
            stub.SetFriendResponse = (r, c, acc, friendIDX) =>
            {
                Account a = A(r, acc), f = S.Find(friendIDX);
                short error = OK;
                if (f == null || !a.FriendRequests.Contains(friendIDX)) error = (short)errorType.NoEnrollUser;
                else if (a.Friends.Count >= a.User.MaxFriend) error = (short)errorType.AlreadyFullFriendLimit;
                else if (f.Friends.Count >= f.User.MaxFriend) error = (short)errorType.AlreadyFullTargetFriendLimit;
                else
                {
                    S.MakeFriends(a, f);
                    Alert(f, GameServer.Alert.Friend, a.User.AccountIDX);
                }
                return p.r_SetFriendResponse(r, R, error, S.Regen(a));
            };
            stub.DclineFriend = (r, c, acc, friendIDX) => p.r_DclineFriend(r, R, A(r, acc).FriendRequests.Remove(friendIDX) ? OK : (short)errorType.NoEnrollUser);
            stub.SetDelFriend = (r, c, acc, friendIDX) => { Account a = A(r, acc); short e = RemoveFriend(a, friendIDX); return p.r_SetDelFriend(r, R, e, S.Regen(a)); };
            stub.GetUserAchievement = (r, c, target) =>
            {
                Account a = S.Find(target);
                var ids = new HashSet<int>(T.Achievement.Select(x => Table.N(x, 0)));
                return p.r_GetUserAchievement(r, R, a == null ? (short)errorType.NoEnrollUser : OK,
                    a == null ? Empty<int, Property>() : a.Props.Values.Where(x => ids.Contains(x.PropertyID)).ToDictionary(x => x.PropertyID));
            };

            // Messages: pages of the newest first, below the last idx shown (0 = from the newest).
            stub.GetMessageList = (r, c, acc, last, count) =>
            {
                Account a = A(r, acc);
                return p.r_GetMessageList(r, R, OK, a.Mail.Where(m => last == 0 || m.IDX < last).OrderByDescending(m => m.IDX).Take(count).ToDictionary(m => m.IDX), a.Mail.Count);
            };
            // The client names a friend by id and anyone else by name alone (id 0).
            stub.SendMessage = (r, c, acc, targetIDX, targetName, text) =>
            {
                Account a = A(r, acc), to = targetIDX == 0 ? S.ByName(targetName) : S.Find(targetIDX);
                if (to == null || to == a) return p.r_SendMessage(r, R, (short)errorType.NoEnrollUser);
                Alert(to, GameServer.Alert.Message, S.AddMail(to, a, text ?? string.Empty).IDX);
                return p.r_SendMessage(r, R, OK);
            };
            stub.ReadMessage = (r, c, idx) =>
            {
                Messages m = S.ByHost(r)?.Mail.FirstOrDefault(x => x.IDX == idx);
                if (m != null) m.MsgState = 1;
                return p.r_ReadMessage(r, R);
            };
            stub.DeleteMessage = (r, c, idx) =>
            {
                Account a = S.ByHost(r);
                return p.r_DeleteMessage(r, R, a != null && a.Mail.RemoveAll(x => x.IDX == idx) > 0 ? OK : (short)errorType.UnknownError);
            };

            // Gifts: ItemState 0 = not taken, 1 = taken; a gift that would pass the 99 cap stays (ItemOverFlow / excluded).
            stub.GetGiftList2 = (r, c, acc, last, count) =>
            {
                Account a = A(r, acc);
                return p.r_GetGiftList2(r, R, OK, a.Gifts.Where(g => last == 0 || g.IDX < last).OrderByDescending(g => g.IDX).Take(count).ToDictionary(g => g.IDX), a.Gifts.Count);
            };
            stub.RequestGift2 = (r, c, acc, gift) =>
            {
                Account a = A(r, acc);
                Gift g = a.Gifts.FirstOrDefault(x => x.IDX == gift.IDX && x.ItemState == 0);
                if (g == null) return p.r_RequestGift2(r, R, (short)errorType.NoEnrollUser, Empty<int, Consume>());
                if (!Fits(a, g.ClassID, g.ItemCount)) return p.r_RequestGift2(r, R, (short)errorType.ItemOverFlow, Empty<int, Consume>());
                g.ItemState = 1;
                return p.r_RequestGift2(r, R, OK, new Dictionary<int, Consume> { { g.ClassID, S.Give(a, g.ClassID, g.ItemCount) } });
            };
            stub.RequestAllGift2 = (r, c, acc) =>
            {
                Account a = A(r, acc);
                var given = new Dictionary<int, Consume>();
                var excluded = new List<long>();
                foreach (Gift g in a.Gifts.Where(x => x.ItemState == 0))
                {
                    if (!Fits(a, g.ClassID, g.ItemCount)) { excluded.Add(g.IDX); continue; }
                    g.ItemState = 1;
                    given[g.ClassID] = S.Give(a, g.ClassID, g.ItemCount);
                }
                return p.r_RequestAllGift2(r, R, OK, given, excluded);
            };
            stub.DeleteGift = (r, c, gift) =>
            {
                Account a = S.ByHost(r) ?? S.Find(gift.AccountIDX);
                return p.r_DeleteGift(r, R, a != null && a.Gifts.RemoveAll(x => x.IDX == gift.IDX) > 0 ? OK : (short)errorType.UnknownError);
            };

            // Kakao: the account's talk friends by hashed id; a game account is found by its Kakao id.
            stub.RequestFriendKakao = (r, c, acc) => { Account a = A(r, acc); return p.r_RequestFriendKakao(r, R, OK, a.Kakao.Values.Select(k => Kakao(a, k)).ToList()); };
            stub.SignupFriendKakao = (r, c, acc, list) =>
            {
                Account a = A(r, acc);
                foreach (KatokFriend k in list) { k.CanInvite = 0; a.Kakao[k.HashedIDX ?? string.Empty] = Kakao(a, k); }
                List<KatokFriend> joined = list.Where(k => k.FriendAccountIDX > 0).ToList();
                return p.r_SignupFriendKakao(r, R, OK, joined, joined.Count, 0, 0);
            };
            stub.AddFriendKakao = (r, c, acc, list) =>
            {
                Account a = A(r, acc);
                foreach (KatokFriend k in list) a.Kakao[k.HashedIDX ?? string.Empty] = Kakao(a, k);
                return p.r_AddFriendKakao(r, R, OK, list.Count);
            };
            stub.DelFriendKakao = (r, c, acc, list) =>
            {
                Account a = A(r, acc);
                foreach (KatokFriend k in list) a.Kakao.Remove(k.HashedIDX ?? string.Empty);
                return p.r_DelFriendKakao(r, R, OK, list.Count);
            };
            stub.EventFriendKakao = (r, c, acc) =>
            {
                Account a = A(r, acc);
                return p.r_EventFriendKakao(r, R, OK, a.KakaoInvites, a.Kakao.Values.Select(k => Kakao(a, k)).Count(k => k.FriendAccountIDX > 0));
            };
            stub.InviteFriendKakao = (r, c, acc, friend) =>
            {
                Account a = A(r, acc);
                friend.CanInvite = 0;
                friend.SignupInvite = 1;
                a.Kakao[friend.HashedIDX ?? string.Empty] = friend;
                a.KakaoInvites++;
                return p.r_InviteFriendKakao(r, R, OK, friend, a.KakaoInvites, 0, 0);
            };
            // The Kakao calls name a friend by their Kakao user id.
            stub.AddFriendFromFriendKakao = (r, c, acc, friendIDX) => p.r_AddFriendFromFriendKakao(r, R, RequestFriend(A(r, acc), KakaoPlayer(friendIDX.ToString())?.User.AccountIDX ?? -1), friendIDX);
            stub.DelFriendFromFriendKakao = (r, c, acc, friendIDX) => p.r_DelFriendFromFriendKakao(r, R, RemoveFriend(A(r, acc), KakaoPlayer(friendIDX.ToString())?.User.AccountIDX ?? -1), friendIDX);
            // Giving points: first a check (1 when the receiver blocks gifts), then the gift itself, once a day per friend.
            stub.SendGiftFriendKakao = (r, c, acc, friendIDX, check) =>
            {
                Account a = A(r, acc), f = KakaoPlayer(friendIDX.ToString());
                if (f == null) return p.r_SendGiftFriendKakao(r, R, (short)errorType.NoEnrollUser, friendIDX, check, 0, 0);
                if (check == 1) return p.r_SendGiftFriendKakao(r, R, f.User.KatokGiftBlocked == 1 ? (short)1 : OK, friendIDX, check, 0, 0);
                if (a.KakaoGiftSent.ContainsKey(friendIDX) && (DateTime.Now - a.KakaoGiftSent[friendIDX]).TotalDays < 1)
                    return p.r_SendGiftFriendKakao(r, R, (short)errorType.KakaoGiftCoolTime, friendIDX, check, 0, 0);
                a.KakaoGiftSent[friendIDX] = DateTime.Now;
                GiftTo(f, a.User.AccountIDX, a.User.NickName, Rules.KakaoGiftItem, 1, 901, a.User.NickName);
                return p.r_SendGiftFriendKakao(r, R, OK, friendIDX, check, Rules.KakaoGiftItem, 1);
            };
            stub.SetKatokGiftBlocked = (r, c, acc, blocked) =>
            {
                Account a = A(r, acc);
                a.User.KatokGiftBlocked = blocked;
                return p.r_SetKatokGiftBlocked(r, R, OK, a.User.AccountIDX, blocked);
            };
        }
    }
}
