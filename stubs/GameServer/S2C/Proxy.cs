// Stands in for the server's generated S2C proxy: one sender per reply the client handles (ids in src/S2C/Common.cs).
using System;
using Nettention.Proud;

namespace S2C
{
    public class Proxy : RmiProxy
    {
        public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }

        public bool r_AddFriendFromFriendKakao(HostID remote, RmiContext rmiContext, short error, long friendKakaoIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_AddFriendFromFriendKakao);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, friendKakaoIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_AddFriendKakao(HostID remote, RmiContext rmiContext, short error, int addCount)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_AddFriendKakao);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, addCount);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_AddGem(HostID remote, RmiContext rmiContext, short error, short energy, short maxEnergy, int rechargeTime)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_AddGem);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, energy);
            CustomMarshaler.Write(__msg, maxEnergy);
            CustomMarshaler.Write(__msg, rechargeTime);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_AttackRaidPart(HostID remote, RmiContext rmiContext, short error, bool levelUp, User user, int damage, int exp, Parts part, byte raidState, System.Collections.Generic.Dictionary<int,Consume> lvlupReward, byte first, short ptg, int pos, int totalUser)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_AttackRaidPart);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, levelUp);
            CustomMarshaler.Write(__msg, user);
            CustomMarshaler.Write(__msg, damage);
            CustomMarshaler.Write(__msg, exp);
            CustomMarshaler.Write(__msg, part);
            CustomMarshaler.Write(__msg, raidState);
            CustomMarshaler.Write(__msg, lvlupReward);
            CustomMarshaler.Write(__msg, first);
            CustomMarshaler.Write(__msg, ptg);
            CustomMarshaler.Write(__msg, pos);
            CustomMarshaler.Write(__msg, totalUser);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_BattleFail(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_BattleFail);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, monsters);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_BattleResult(HostID remote, RmiContext rmiContext, short error, byte lastFloor, Consume reward, bool levelUp, User user, int raidID, int monsterID, Friend friend, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters, System.Collections.Generic.Dictionary<int,Consume> lvlupReward)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_BattleResult);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, lastFloor);
            CustomMarshaler.Write(__msg, reward);
            CustomMarshaler.Write(__msg, levelUp);
            CustomMarshaler.Write(__msg, user);
            CustomMarshaler.Write(__msg, raidID);
            CustomMarshaler.Write(__msg, monsterID);
            CustomMarshaler.Write(__msg, friend);
            CustomMarshaler.Write(__msg, monsters);
            CustomMarshaler.Write(__msg, lvlupReward);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_BuyItem(HostID remote, RmiContext rmiContext, short error, User user, Consume consume)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_BuyItem);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, user);
            CustomMarshaler.Write(__msg, consume);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_BuyPotion(HostID remote, RmiContext rmiContext, short error, User user, Consume consume)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_BuyPotion);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, user);
            CustomMarshaler.Write(__msg, consume);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_CollectCoin(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,Consume> consumes)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_CollectCoin);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, consumeList);
            CustomMarshaler.Write(__msg, consumes);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_CreatePrivateRaid(HostID remote, RmiContext rmiContext, short error, RaidList raid, System.Collections.Generic.List<Parts> raidParts)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_CreatePrivateRaid);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, raid);
            CustomMarshaler.Write(__msg, raidParts);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_DclineFriend(HostID remote, RmiContext rmiContext, short error)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_DclineFriend);
            CustomMarshaler.Write(__msg, error);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_DelFriendFromFriendKakao(HostID remote, RmiContext rmiContext, short error, long friendKakaoIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_DelFriendFromFriendKakao);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, friendKakaoIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_DelFriendKakao(HostID remote, RmiContext rmiContext, short error, int delCount)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_DelFriendKakao);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, delCount);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_DeleteGift(HostID remote, RmiContext rmiContext, short error)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_DeleteGift);
            CustomMarshaler.Write(__msg, error);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_DeleteMessage(HostID remote, RmiContext rmiContext, short error)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_DeleteMessage);
            CustomMarshaler.Write(__msg, error);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_EventFriendKakao(HostID remote, RmiContext rmiContext, short error, int numInvite, int numSignup)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_EventFriendKakao);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, numInvite);
            CustomMarshaler.Write(__msg, numSignup);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_FieldData(HostID remote, RmiContext rmiContext, short error, short air, short earth, short fire, short soul, short water, short energy, short maxEnergy, int rechargeTime)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_FieldData);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, air);
            CustomMarshaler.Write(__msg, earth);
            CustomMarshaler.Write(__msg, fire);
            CustomMarshaler.Write(__msg, soul);
            CustomMarshaler.Write(__msg, water);
            CustomMarshaler.Write(__msg, energy);
            CustomMarshaler.Write(__msg, maxEnergy);
            CustomMarshaler.Write(__msg, rechargeTime);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetAvailableItemList(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<ShopItem> items)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetAvailableItemList);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, items);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetBattleFriendList(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<Friend> friends)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetBattleFriendList);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, friends);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetDailyQuestList(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int,Property> props)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetDailyQuestList);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, props);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetEventList(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int,EventInfo> eventList)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetEventList);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, eventList);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetEventTowerInfo(HostID remote, RmiContext rmiContext, short error, Tower tower, short ptg, int pos, int totalUser)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetEventTowerInfo);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, tower);
            CustomMarshaler.Write(__msg, ptg);
            CustomMarshaler.Write(__msg, pos);
            CustomMarshaler.Write(__msg, totalUser);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetEventTowerRankingList(HostID remote, RmiContext rmiContext, short error, int pos, int floor, int curpage, int totalpage, System.Collections.Generic.List<TowerRankItem> rankingList)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetEventTowerRankingList);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, pos);
            CustomMarshaler.Write(__msg, floor);
            CustomMarshaler.Write(__msg, curpage);
            CustomMarshaler.Write(__msg, totalpage);
            CustomMarshaler.Write(__msg, rankingList);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetFriendList(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<Friend> friends)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetFriendList);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, friends);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetFriendResponseList(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<Friend> friends)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetFriendResponseList);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, friends);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetFriendSearch(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<Friend> friends)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetFriendSearch);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, friends);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetGachaInfo(HostID remote, RmiContext rmiContext, short error, User user)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetGachaInfo);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, user);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetGiftList2(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<long,Gift> gifts, int totalRow)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetGiftList2);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, gifts);
            CustomMarshaler.Write(__msg, totalRow);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetItemShop(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<ShopItem> items)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetItemShop);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, items);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetMessageList(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<long,Messages> messages, int totalRow)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetMessageList);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, messages);
            CustomMarshaler.Write(__msg, totalRow);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetMonsterInfo(HostID remote, RmiContext rmiContext, short error, Monster monster)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetMonsterInfo);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, monster);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetOldEventTowerList(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<EventTowerItem> towerList)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetOldEventTowerList);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, towerList);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetOldRaidList(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<RaidListItem> raidList)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetOldRaidList);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, raidList);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetOneTimeItem(HostID remote, RmiContext rmiContext, short error, string productID, int classID, int count, string price, string discountPrice, int bonusItemClassID, short bonusItemCount, int expireTime)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetOneTimeItem);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, productID);
            CustomMarshaler.Write(__msg, classID);
            CustomMarshaler.Write(__msg, count);
            CustomMarshaler.Write(__msg, price);
            CustomMarshaler.Write(__msg, discountPrice);
            CustomMarshaler.Write(__msg, bonusItemClassID);
            CustomMarshaler.Write(__msg, bonusItemCount);
            CustomMarshaler.Write(__msg, expireTime);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetOntimeEventInfo(HostID remote, RmiContext rmiContext, short error, Consume consume)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetOntimeEventInfo);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, consume);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetPartInfo(HostID remote, RmiContext rmiContext, short error, Parts part, System.Collections.Generic.List<string> friends)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetPartInfo);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, part);
            CustomMarshaler.Write(__msg, friends);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetPushBlocked(HostID remote, RmiContext rmiContext, short error, long accountIDX, byte pushBlocked)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetPushBlocked);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, pushBlocked);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetQuestList(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int,Property> props)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetQuestList);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, props);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetRaidInfo(HostID remote, RmiContext rmiContext, short error, RaidList raidList, byte phase, System.Collections.Generic.List<Parts> raidParts, short ptg, int pos, int totalUser)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetRaidInfo);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, raidList);
            CustomMarshaler.Write(__msg, phase);
            CustomMarshaler.Write(__msg, raidParts);
            CustomMarshaler.Write(__msg, ptg);
            CustomMarshaler.Write(__msg, pos);
            CustomMarshaler.Write(__msg, totalUser);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetRaidList(HostID remote, RmiContext rmiContext, short error, short rank, System.Collections.Generic.List<RaidList> raidList, int pos, int totalUser)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetRaidList);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, rank);
            CustomMarshaler.Write(__msg, raidList);
            CustomMarshaler.Write(__msg, pos);
            CustomMarshaler.Write(__msg, totalUser);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetRaidLog(HostID remote, RmiContext rmiContext, short error, string log)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetRaidLog);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, log);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetRaidRanking(HostID remote, RmiContext rmiContext, short error, short rank)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetRaidRanking);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, rank);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetServerEventDataList(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<ServerEventData> serverEventDataList)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetServerEventDataList);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, serverEventDataList);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetServerInfo(HostID remote, RmiContext rmiContext, short error, string ip, int port)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetServerInfo);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, ip);
            CustomMarshaler.Write(__msg, port);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetTokenCheckFbGp(HostID remote, RmiContext rmiContext, short error, System.Guid internalToken, long accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetTokenCheckFbGp);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, internalToken);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetUserAchievement(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int,Property> props)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetUserAchievement);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, props);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetUserNewMessageList(HostID remote, RmiContext rmiContext, short error, int friendCount, System.Collections.Generic.List<long> newMessage, System.Collections.Generic.List<long> newGift, System.Collections.Generic.List<long> inviteFriendList)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetUserNewMessageList);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, friendCount);
            CustomMarshaler.Write(__msg, newMessage);
            CustomMarshaler.Write(__msg, newGift);
            CustomMarshaler.Write(__msg, inviteFriendList);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetUserProperty(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int,Property> props)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetUserProperty);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, props);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_GetWorldRaidRanking2(HostID remote, RmiContext rmiContext, short error, int pos, long totalDamage, int curpage, int totalpage, System.Collections.Generic.List<RaidRankItem> rankingList)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_GetWorldRaidRanking2);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, pos);
            CustomMarshaler.Write(__msg, totalDamage);
            CustomMarshaler.Write(__msg, curpage);
            CustomMarshaler.Write(__msg, totalpage);
            CustomMarshaler.Write(__msg, rankingList);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_InviteFriendKakao(HostID remote, RmiContext rmiContext, short error, KatokFriend inviteFriend, int numInvite, int classID, short itemCount)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_InviteFriendKakao);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, inviteFriend);
            CustomMarshaler.Write(__msg, numInvite);
            CustomMarshaler.Write(__msg, classID);
            CustomMarshaler.Write(__msg, itemCount);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_Item(HostID remote, RmiContext rmiContext, short error, Consume consume)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_Item);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, consume);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_JoinBattle(HostID remote, RmiContext rmiContext, short error, User user, System.Collections.Generic.List<Tower> tower)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_JoinBattle);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, user);
            CustomMarshaler.Write(__msg, tower);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_Login2(HostID remote, RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,short> collectionList, System.Collections.Generic.Dictionary<int,Consume> consumes, System.Collections.Generic.Dictionary<int,Property> props, bool bQuest, short fp)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_Login2);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, notice);
            CustomMarshaler.Write(__msg, user);
            CustomMarshaler.Write(__msg, monsters);
            CustomMarshaler.Write(__msg, consumeList);
            CustomMarshaler.Write(__msg, collectionList);
            CustomMarshaler.Write(__msg, consumes);
            CustomMarshaler.Write(__msg, props);
            CustomMarshaler.Write(__msg, bQuest);
            CustomMarshaler.Write(__msg, fp);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_LoginFbGp(HostID remote, RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,short> collectionList, System.Collections.Generic.Dictionary<int,Consume> consumes, System.Collections.Generic.Dictionary<int,Property> props, bool bQuest, short fp, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.Dictionary<byte,System.Guid>> deckBundle)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_LoginFbGp);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, notice);
            CustomMarshaler.Write(__msg, user);
            CustomMarshaler.Write(__msg, monsters);
            CustomMarshaler.Write(__msg, consumeList);
            CustomMarshaler.Write(__msg, collectionList);
            CustomMarshaler.Write(__msg, consumes);
            CustomMarshaler.Write(__msg, props);
            CustomMarshaler.Write(__msg, bQuest);
            CustomMarshaler.Write(__msg, fp);
            CustomMarshaler.Write(__msg, deckBundle);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_LoginTStore2(HostID remote, RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,short> collectionList, System.Collections.Generic.Dictionary<int,Consume> consumes, System.Collections.Generic.Dictionary<int,Property> props, bool bQuest, short fp, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.Dictionary<byte,System.Guid>> deckBundle)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_LoginTStore2);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, notice);
            CustomMarshaler.Write(__msg, user);
            CustomMarshaler.Write(__msg, monsters);
            CustomMarshaler.Write(__msg, consumeList);
            CustomMarshaler.Write(__msg, collectionList);
            CustomMarshaler.Write(__msg, consumes);
            CustomMarshaler.Write(__msg, props);
            CustomMarshaler.Write(__msg, bQuest);
            CustomMarshaler.Write(__msg, fp);
            CustomMarshaler.Write(__msg, deckBundle);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_LoginTStore(HostID remote, RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,short> collectionList, System.Collections.Generic.Dictionary<int,Consume> consumes, System.Collections.Generic.Dictionary<int,Property> props, bool bQuest, short fp)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_LoginTStore);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, notice);
            CustomMarshaler.Write(__msg, user);
            CustomMarshaler.Write(__msg, monsters);
            CustomMarshaler.Write(__msg, consumeList);
            CustomMarshaler.Write(__msg, collectionList);
            CustomMarshaler.Write(__msg, consumes);
            CustomMarshaler.Write(__msg, props);
            CustomMarshaler.Write(__msg, bQuest);
            CustomMarshaler.Write(__msg, fp);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_MonsterCoin(HostID remote, RmiContext rmiContext, short error, System.Guid itemIDX, int classID, int itemCount)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_MonsterCoin);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, itemIDX);
            CustomMarshaler.Write(__msg, classID);
            CustomMarshaler.Write(__msg, itemCount);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_MonsterEvolution(HostID remote, RmiContext rmiContext, short error, Monster bMonster, Monster aMonster, System.Collections.Generic.Dictionary<int,Consume> consumes)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_MonsterEvolution);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, bMonster);
            CustomMarshaler.Write(__msg, aMonster);
            CustomMarshaler.Write(__msg, consumes);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_MonsterReGeneration(HostID remote, RmiContext rmiContext, short error, Consume Token)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_MonsterReGeneration);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, Token);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_MonsterReborn(HostID remote, RmiContext rmiContext, short error, Monster monster, Consume Token)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_MonsterReborn);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, monster);
            CustomMarshaler.Write(__msg, Token);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_MonsterSummon(HostID remote, RmiContext rmiContext, short error, Monster monsters, User user)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_MonsterSummon);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, monsters);
            CustomMarshaler.Write(__msg, user);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_MonsterTraining(HostID remote, RmiContext rmiContext, short error, Monster bMonster, Monster aMonster, System.Collections.Generic.Dictionary<int,Consume> consumes)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_MonsterTraining);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, bMonster);
            CustomMarshaler.Write(__msg, aMonster);
            CustomMarshaler.Write(__msg, consumes);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_NewAlert(HostID remote, RmiContext rmiContext, byte flag, long idx)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_NewAlert);
            CustomMarshaler.Write(__msg, flag);
            CustomMarshaler.Write(__msg, idx);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_PlayGacha2(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<Consume> consumeList, int gachaID)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_PlayGacha2);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, consumeList);
            CustomMarshaler.Write(__msg, gachaID);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_PlayGacha3(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<Consume> consumeList, int gachaID, int mileage, int rewardClassID, int rewardCount)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_PlayGacha3);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, consumeList);
            CustomMarshaler.Write(__msg, gachaID);
            CustomMarshaler.Write(__msg, mileage);
            CustomMarshaler.Write(__msg, rewardClassID);
            CustomMarshaler.Write(__msg, rewardCount);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_PlayGacha(HostID remote, RmiContext rmiContext, short error, Consume consume, int gachaID)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_PlayGacha);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, consume);
            CustomMarshaler.Write(__msg, gachaID);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_Potion(HostID remote, RmiContext rmiContext, short error, int potionCount)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_Potion);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, potionCount);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_QuestAbandon(HostID remote, RmiContext rmiContext, short error, Property prop)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_QuestAbandon);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, prop);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_RaidNotification(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> raidList)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_RaidNotification);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, raidList);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_ReadMessage(HostID remote, RmiContext rmiContext)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_ReadMessage);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_RefreshBp(HostID remote, RmiContext rmiContext, short error, int token, short bp)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_RefreshBp);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, token);
            CustomMarshaler.Write(__msg, bp);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_RefreshEnergy(HostID remote, RmiContext rmiContext, short error, int token, short energy)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_RefreshEnergy);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, token);
            CustomMarshaler.Write(__msg, energy);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_Relogin(HostID remote, RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,short> collectionList, System.Collections.Generic.Dictionary<int,Consume> consumes, System.Collections.Generic.Dictionary<int,Property> props, bool bQuest, short fp)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_Relogin);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, notice);
            CustomMarshaler.Write(__msg, user);
            CustomMarshaler.Write(__msg, monsters);
            CustomMarshaler.Write(__msg, consumeList);
            CustomMarshaler.Write(__msg, collectionList);
            CustomMarshaler.Write(__msg, consumes);
            CustomMarshaler.Write(__msg, props);
            CustomMarshaler.Write(__msg, bQuest);
            CustomMarshaler.Write(__msg, fp);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_ReloginFbGp(HostID remote, RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,short> collectionList, System.Collections.Generic.Dictionary<int,Consume> consumes, System.Collections.Generic.Dictionary<int,Property> props, bool bQuest, short fp, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.Dictionary<byte,System.Guid>> deckBundle)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_ReloginFbGp);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, notice);
            CustomMarshaler.Write(__msg, user);
            CustomMarshaler.Write(__msg, monsters);
            CustomMarshaler.Write(__msg, consumeList);
            CustomMarshaler.Write(__msg, collectionList);
            CustomMarshaler.Write(__msg, consumes);
            CustomMarshaler.Write(__msg, props);
            CustomMarshaler.Write(__msg, bQuest);
            CustomMarshaler.Write(__msg, fp);
            CustomMarshaler.Write(__msg, deckBundle);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_ReloginTStore2(HostID remote, RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,short> collectionList, System.Collections.Generic.Dictionary<int,Consume> consumes, System.Collections.Generic.Dictionary<int,Property> props, bool bQuest, short fp, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.Dictionary<byte,System.Guid>> deckBundle)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_ReloginTStore2);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, notice);
            CustomMarshaler.Write(__msg, user);
            CustomMarshaler.Write(__msg, monsters);
            CustomMarshaler.Write(__msg, consumeList);
            CustomMarshaler.Write(__msg, collectionList);
            CustomMarshaler.Write(__msg, consumes);
            CustomMarshaler.Write(__msg, props);
            CustomMarshaler.Write(__msg, bQuest);
            CustomMarshaler.Write(__msg, fp);
            CustomMarshaler.Write(__msg, deckBundle);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_ReloginTStore(HostID remote, RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,short> collectionList, System.Collections.Generic.Dictionary<int,Consume> consumes, System.Collections.Generic.Dictionary<int,Property> props, bool bQuest, short fp)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_ReloginTStore);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, notice);
            CustomMarshaler.Write(__msg, user);
            CustomMarshaler.Write(__msg, monsters);
            CustomMarshaler.Write(__msg, consumeList);
            CustomMarshaler.Write(__msg, collectionList);
            CustomMarshaler.Write(__msg, consumes);
            CustomMarshaler.Write(__msg, props);
            CustomMarshaler.Write(__msg, bQuest);
            CustomMarshaler.Write(__msg, fp);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_RemoveMonster(HostID remote, RmiContext rmiContext, short error, User user)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_RemoveMonster);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, user);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_RequestAllGift2(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int,Consume> gifts, System.Collections.Generic.List<long> excludeGifts)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_RequestAllGift2);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, gifts);
            CustomMarshaler.Write(__msg, excludeGifts);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_RequestBannerInfo(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<BannerInfo> bannerList)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_RequestBannerInfo);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, bannerList);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_RequestFriendKakao(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<KatokFriend> katokFriends)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_RequestFriendKakao);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, katokFriends);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_RequestGift2(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int,Consume> gifts)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_RequestGift2);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, gifts);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_RequestVersionInfo(HostID remote, RmiContext rmiContext, short error, byte device, string version, byte newVersion)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_RequestVersionInfo);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, device);
            CustomMarshaler.Write(__msg, version);
            CustomMarshaler.Write(__msg, newVersion);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SendGiftFriendKakao(HostID remote, RmiContext rmiContext, short error, long friendKakaoIDX, byte checkBlock, int classID, short itemCount)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SendGiftFriendKakao);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, friendKakaoIDX);
            CustomMarshaler.Write(__msg, checkBlock);
            CustomMarshaler.Write(__msg, classID);
            CustomMarshaler.Write(__msg, itemCount);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SendMessage(HostID remote, RmiContext rmiContext, short error)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SendMessage);
            CustomMarshaler.Write(__msg, error);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetAchievement(HostID remote, RmiContext rmiContext, short error, Property prop, byte step, byte complete, int ap)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetAchievement);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, prop);
            CustomMarshaler.Write(__msg, step);
            CustomMarshaler.Write(__msg, complete);
            CustomMarshaler.Write(__msg, ap);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetAddFriendRequest(HostID remote, RmiContext rmiContext, short error)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetAddFriendRequest);
            CustomMarshaler.Write(__msg, error);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetCampSelect(HostID remote, RmiContext rmiContext, short error, Monster monster)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetCampSelect);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, monster);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetDailyQuestRefresh(HostID remote, RmiContext rmiContext, short error, User user, System.Collections.Generic.Dictionary<int,Property> props)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetDailyQuestRefresh);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, user);
            CustomMarshaler.Write(__msg, props);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetDelFriend(HostID remote, RmiContext rmiContext, short error, User user)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetDelFriend);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, user);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetFriendResponse(HostID remote, RmiContext rmiContext, short error, User user)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetFriendResponse);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, user);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetKatokGiftBlocked(HostID remote, RmiContext rmiContext, short error, long accountIDX, byte katokGiftBlocked)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetKatokGiftBlocked);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, katokGiftBlocked);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetKatokUnregister(HostID remote, RmiContext rmiContext, short error, long accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetKatokUnregister);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetMixMonster(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,Consume> consumes, int classid)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetMixMonster);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, consumeList);
            CustomMarshaler.Write(__msg, consumes);
            CustomMarshaler.Write(__msg, classid);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetMonsterTeamDeck(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.Dictionary<byte,System.Guid>> deckBundle, byte deck)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetMonsterTeamDeck);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, deckBundle);
            CustomMarshaler.Write(__msg, deck);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetMonsterTeam(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetMonsterTeam);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, monsters);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetPushBlocked(HostID remote, RmiContext rmiContext, short error, long accountIDX, byte pushBlocked)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetPushBlocked);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, pushBlocked);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetQuestEnd(HostID remote, RmiContext rmiContext, short error, bool levelUp, User user, Consume token, Property prop, System.Collections.Generic.Dictionary<int,Consume> lvlupReward)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetQuestEnd);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, levelUp);
            CustomMarshaler.Write(__msg, user);
            CustomMarshaler.Write(__msg, token);
            CustomMarshaler.Write(__msg, prop);
            CustomMarshaler.Write(__msg, lvlupReward);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetQuestStart(HostID remote, RmiContext rmiContext, short error, Property prop)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetQuestStart);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, prop);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetQuestState(HostID remote, RmiContext rmiContext, short error, Property prop)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetQuestState);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, prop);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetTStoreLogout(HostID remote, RmiContext rmiContext, short error, long accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetTStoreLogout);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetTStorePW(HostID remote, RmiContext rmiContext, short error, long accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetTStorePW);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetTStoreUnregister(HostID remote, RmiContext rmiContext, short error, long accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetTStoreUnregister);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetTianaCostumeSelect(HostID remote, RmiContext rmiContext, short error, int costumeID)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetTianaCostumeSelect);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, costumeID);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetTutorialState(HostID remote, RmiContext rmiContext, short error, User user, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,Consume> consumes, System.Collections.Generic.Dictionary<int,Property> props)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetTutorialState);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, user);
            CustomMarshaler.Write(__msg, consumeList);
            CustomMarshaler.Write(__msg, consumes);
            CustomMarshaler.Write(__msg, props);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetUserNickName(HostID remote, RmiContext rmiContext, short error, string nickName)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetUserNickName);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, nickName);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SetUserProperty(HostID remote, RmiContext rmiContext, short error)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SetUserProperty);
            CustomMarshaler.Write(__msg, error);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_ShortMessage2(HostID remote, RmiContext rmiContext, short displayTime, byte type, short msgType, System.Collections.Generic.List<string> values)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_ShortMessage2);
            CustomMarshaler.Write(__msg, displayTime);
            CustomMarshaler.Write(__msg, type);
            CustomMarshaler.Write(__msg, msgType);
            CustomMarshaler.Write(__msg, values);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_SignupFriendKakao(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<KatokFriend> signupFriends, int numSignup, int classID, short itemCount)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_SignupFriendKakao);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, signupFriends);
            CustomMarshaler.Write(__msg, numSignup);
            CustomMarshaler.Write(__msg, classID);
            CustomMarshaler.Write(__msg, itemCount);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_Token(HostID remote, RmiContext rmiContext, short error, int tokenCount)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_Token);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, tokenCount);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_TowerClear(HostID remote, RmiContext rmiContext, short error, Consume token, Property prop)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_TowerClear);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, token);
            CustomMarshaler.Write(__msg, prop);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_UnLockNewSlot(HostID remote, RmiContext rmiContext, short error, User user)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_UnLockNewSlot);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, user);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_UpdateBp(HostID remote, RmiContext rmiContext, short error, User user)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_UpdateBp);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, user);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_UpdateEnergy(HostID remote, RmiContext rmiContext, short error, User user)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_UpdateEnergy);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, user);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_UseBpPotion(HostID remote, RmiContext rmiContext, short error, short bp, Consume consume)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_UseBpPotion);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, bp);
            CustomMarshaler.Write(__msg, consume);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_UseCoupon(HostID remote, RmiContext rmiContext, short error, int classID, short itemCount)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_UseCoupon);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, classID);
            CustomMarshaler.Write(__msg, itemCount);
            return RmiSend(remote, rmiContext, __msg);
        }

        public bool r_UserInfo(HostID remote, RmiContext rmiContext, short error, User user)
        {
            Message __msg = new Message();
            __msg.Write(Common.r_UserInfo);
            CustomMarshaler.Write(__msg, error);
            CustomMarshaler.Write(__msg, user);
            return RmiSend(remote, rmiContext, __msg);
        }
    }
}
