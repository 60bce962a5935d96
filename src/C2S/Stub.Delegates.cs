/*
 * Declares the delegate types for the client-to-server remote calls as members of the partial Stub
 * class, which derives from the Nettention.Proud RmiStub base. Each delegate returns bool. Each
 * starts with the caller's HostID and the RmiContext, then lists that call's own arguments in a
 * fixed order. A handler must match a delegate's full signature, including argument order and
 * integer widths. Apart from the delegates, the class overrides the RMI ID list and returns the
 * shared Common.RmiIDList for it.
 */
using UnityEngine;
using System.Collections.Generic;
using Nettention.Proud;
using System;

namespace C2S
{
    public partial class Stub : RmiStub
    {
        /// <summary>
        /// Overrides the RmiStub member that reports which RMI IDs this stub serves. It returns
        /// Common.RmiIDList instead of building its own list, so the ID set is kept in Common.
        /// </summary>
        public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }


        /// <summary>
        /// Carries a single long index. The next delegate carries a List&lt;KatokFriend&gt;
        /// instead, so one call can name many entries. That list type allows an empty or null list.
        /// </summary>
        public delegate bool AddFriendFromFriendKakaoDelegate(HostID remote, RmiContext rmiContext, long accountIDX, long friendKakaoIDX);


        public delegate bool AddFriendKakaoDelegate(HostID remote, RmiContext rmiContext, long accountIDX, System.Collections.Generic.List<KatokFriend> addKatokFriends);


        /// <summary>
        /// classID and count are signed ints, so the signature allows zero or negative counts. The
        /// same (accountIDX, classID, count) shape is repeated by the monster-coin and recipe
        /// delegates below.
        /// </summary>
        public delegate bool AddItemDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int classID, int count);


        public delegate bool AddMonsterCoinDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int classID, int count);


        public delegate bool AddPotionDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int count);


        public delegate bool AddRecipeDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int classID, int count);


        public delegate bool AddTokenDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int count);


        /// <summary>
        /// phase and partNo are bytes, limited to 0 through 255. GetPartInfoDelegate takes the same
        /// raidIDX, raidID, phase and partNo sequence without accountIDX, so both calls name a raid
        /// part with matching values.
        /// </summary>
        public delegate bool AttackRaidPartDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int raidIDX, int raidID, byte phase, byte partNo);


        /// <summary>
        /// The monsters argument is a Dictionary keyed by Guid, so each Guid appears at most once
        /// per call. BattleResultDelegate below uses the same dictionary type but has no monsterID
        /// or Hp.
        /// </summary>
        public delegate bool BattleFailDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int monsterID, int Hp, int potionCount, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters);


        public delegate bool BattleResultDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int potionCount, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters);


        public delegate bool BuyHSPItemDelegate(HostID remote, RmiContext rmiContext, long accountIDX, byte storeID, string productID);


        /// <summary>
        /// Differs from BuyHSPItemDelegate in two ways. It takes a byte shopType where that
        /// delegate takes a byte storeID, and it adds a billingData string after productID.
        /// </summary>
        public delegate bool BuyItemDelegate(HostID remote, RmiContext rmiContext, long accountIDX, byte shopType, string productID, string billingData);


        public delegate bool BuyPotionDelegate(HostID remote, RmiContext rmiContext, long accountIDX, string productID);


        public delegate bool CreatePrivateRaidDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int raidID);


        public delegate bool DclineFriendDelegate(HostID remote, RmiContext rmiContext, long accountIDX, long friendIDX);


        public delegate bool DelFriendFromFriendKakaoDelegate(HostID remote, RmiContext rmiContext, long accountIDX, long friendKakaoIDX);


        public delegate bool DelFriendKakaoDelegate(HostID remote, RmiContext rmiContext, long accountIDX, System.Collections.Generic.List<KatokFriend> delKatokFriends);


        /// <summary>
        /// Takes the whole Gift object and no accountIDX. RequestGift2Delegate passes a Gift
        /// together with an accountIDX.
        /// </summary>
        public delegate bool DeleteGiftDelegate(HostID remote, RmiContext rmiContext, Gift giftItem);


        /// <summary>
        /// Only the long messageIDX identifies the target. ReadMessageDelegate has the same
        /// signature but is a distinct delegate type.
        /// </summary>
        public delegate bool DeleteMessageDelegate(HostID remote, RmiContext rmiContext, long messageIDX);


        public delegate bool EventFriendKakaoDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool GetAvailableItemListDelegate(HostID remote, RmiContext rmiContext, long accountIDX, byte marketType);


        public delegate bool GetBattleFriendListDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool GetCollectCoinDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool GetDailyQuestListDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        /// <summary>
        /// The only delegate here with no arguments beyond the HostID and RmiContext.
        /// </summary>
        public delegate bool GetEventListDelegate(HostID remote, RmiContext rmiContext);


        /// <summary>
        /// floor is a short, so floors range from -32768 to 32767. JoinBattleDelegate and
        /// TowerClearDelegate use the same (int towerID, short floor) pair in the same order.
        /// </summary>
        public delegate bool GetEventTowerInfoDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int towerID, short floor);


        /// <summary>
        /// page is a plain int. The signature sets no lower bound, so zero or negative pages are
        /// representable.
        /// </summary>
        public delegate bool GetEventTowerRankingListDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int towerID, int page);


        public delegate bool GetFieldInfoDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool GetFriendListDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool GetFriendResponseListDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        /// <summary>
        /// Takes only a name string, with no accountIDX.
        /// </summary>
        public delegate bool GetFriendSearchDelegate(HostID remote, RmiContext rmiContext, string name);


        public delegate bool GetGachaInfoDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        /// <summary>
        /// The starting giftIDX is followed by a short count, so one call can ask for at most 32767
        /// entries. GetMessageListDelegate uses the same (long index, short count) shape.
        /// </summary>
        public delegate bool GetGiftList2Delegate(HostID remote, RmiContext rmiContext, long accountIDX, long giftIDX, short count);


        public delegate bool GetHSPItemListDelegate(HostID remote, RmiContext rmiContext, byte storeID);


        public delegate bool GetItemShopDelegate(HostID remote, RmiContext rmiContext, long accountIDX, byte shopType, byte type);


        public delegate bool GetMaterialListDelegate(HostID remote, RmiContext rmiContext, int materialID);


        public delegate bool GetMessageListDelegate(HostID remote, RmiContext rmiContext, long accountIDX, long messageIDX, short count);


        /// <summary>
        /// Identifies its target by a Guid named itemIDX, not a long. MonsterSummonDelegate also
        /// takes a Guid itemIDX, plus a classID and a short slot.
        /// </summary>
        public delegate bool GetMonsterInfoDelegate(HostID remote, RmiContext rmiContext, System.Guid itemIDX);


        public delegate bool GetMonsterListDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool GetOldEventTowerListDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool GetOldRaidListDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool GetOneTimeItemDelegate(HostID remote, RmiContext rmiContext, long accountIDX, byte marketType);


        public delegate bool GetOntimeEventInfoDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool GetPartInfoDelegate(HostID remote, RmiContext rmiContext, int raidIDX, int raidID, byte phase, byte partNo);


        public delegate bool GetPushBlockedDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool GetQuestListDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        /// <summary>
        /// raidType is a byte, so only 256 distinct values fit.
        /// </summary>
        public delegate bool GetRaidInfoDelegate(HostID remote, RmiContext rmiContext, int raidIDX, byte raidType);


        public delegate bool GetRaidListDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool GetRaidLogDelegate(HostID remote, RmiContext rmiContext, int raidIDX);


        /// <summary>
        /// raidIDX comes before accountIDX here, the reverse of most delegates in this class. A
        /// handler must keep this order.
        /// </summary>
        public delegate bool GetRaidRankingDelegate(HostID remote, RmiContext rmiContext, int raidIDX, long accountIDX);


        public delegate bool GetRecommendFriendDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool GetServerEventDataListDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        /// <summary>
        /// Takes a long named uuid instead of accountIDX.
        /// </summary>
        public delegate bool GetServerInfoDelegate(HostID remote, RmiContext rmiContext, long uuid);


        public delegate bool GetTokenCheckDelegate(HostID remote, RmiContext rmiContext, long accountIDX, string accessToken, string sdkVersion);


        /// <summary>
        /// accountIDX is a string here, while the same name is a long in most other delegates. A
        /// byte loginType comes first.
        /// </summary>
        public delegate bool GetTokenCheckFbGpDelegate(HostID remote, RmiContext rmiContext, byte loginType, string accountIDX, string accessToken);


        public delegate bool GetUserAchievementDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool GetUserInfoDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool GetUserNewMessageListDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool GetUserPropertyDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        /// <summary>
        /// Has the same signature as GetWorldRaidRankingDelegate below. C# does not implicitly
        /// convert between distinct delegate types, so each handler must be created as the matching
        /// type.
        /// </summary>
        public delegate bool GetWorldRaidRanking2Delegate(HostID remote, RmiContext rmiContext, int raidIDX, int page);


        public delegate bool GetWorldRaidRankingDelegate(HostID remote, RmiContext rmiContext, int raidIDX, int page);


        public delegate bool InviteFriendKakaoDelegate(HostID remote, RmiContext rmiContext, long accountIDX, KatokFriend inviteFriend);


        public delegate bool JoinBattleDelegate(HostID remote, RmiContext rmiContext, long accountIDX, long friendIDX, int towerID, short floor);


        /// <summary>
        /// Same parameter list as ReloginDelegate, in the same order. They are still distinct
        /// delegate types, so an instance of one cannot be assigned to the other.
        /// </summary>
        public delegate bool Login2Delegate(HostID remote, RmiContext rmiContext, string publisherToken, System.Guid internalToken, long accountIDX, byte device);


        /// <summary>
        /// Adds a string deviceID after the byte device, unlike Login2Delegate. ReloginFbGpDelegate
        /// has the identical signature.
        /// </summary>
        public delegate bool LoginFbGpDelegate(HostID remote, RmiContext rmiContext, string publisherToken, System.Guid internalToken, long accountIDX, byte device, string deviceID);


        /// <summary>
        /// Identical in signature to LoginTStoreDelegate. Both end with a byte firstLogin, which
        /// the ReloginTStore variants do not have.
        /// </summary>
        public delegate bool LoginTStore2Delegate(HostID remote, RmiContext rmiContext, string publisherToken, System.Guid internalToken, string id, string pw, byte device, string deviceID, byte firstLogin);


        public delegate bool LoginTStoreDelegate(HostID remote, RmiContext rmiContext, string publisherToken, System.Guid internalToken, string id, string pw, byte device, string deviceID, byte firstLogin);


        /// <summary>
        /// items is a Dictionary&lt;int, short&gt;, so each int key appears once and each value
        /// lies between -32768 and 32767. MonsterTrainingDelegate passes coins in the same
        /// dictionary shape.
        /// </summary>
        public delegate bool MonsterEvolutionDelegate(HostID remote, RmiContext rmiContext, long accountIDX, System.Guid monsterIDX, System.Collections.Generic.Dictionary<int, short> items);


        /// <summary>
        /// Has the same signature as the next two delegates, MonsterReborn and MonsterRebornX, and
        /// uses the parameter name MonsterIDX.
        /// </summary>
        public delegate bool MonsterReGenerationDelegate(HostID remote, RmiContext rmiContext, long accountIDX, System.Guid MonsterIDX);


        public delegate bool MonsterRebornDelegate(HostID remote, RmiContext rmiContext, long accountIDX, System.Guid MonsterIDX);


        public delegate bool MonsterRebornXDelegate(HostID remote, RmiContext rmiContext, long accountIDX, System.Guid MonsterIDX);


        /// <summary>
        /// slot is a short.
        /// </summary>
        public delegate bool MonsterSummonDelegate(HostID remote, RmiContext rmiContext, long accountIDX, System.Guid itemIDX, int classID, short slot);


        public delegate bool MonsterTeamReGenerationDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool MonsterTrainingDelegate(HostID remote, RmiContext rmiContext, long accountIDX, System.Guid monsterIDX, System.Collections.Generic.Dictionary<int, short> coins);


        /// <summary>
        /// Has no accountIDX. A byte key and a long dataIDX are followed by a List&lt;long&gt;, and
        /// the list type allows duplicate or empty entries.
        /// </summary>
        public delegate bool NewAlertDelegate(HostID remote, RmiContext rmiContext, byte key, long dataIDX, System.Collections.Generic.List<long> idxs);


        /// <summary>
        /// Same signature as PlayGacha3Delegate. PlayGachaDelegate has no playCount argument.
        /// </summary>
        public delegate bool PlayGacha2Delegate(HostID remote, RmiContext rmiContext, long accountIDX, int gachaID, int playCount);


        public delegate bool PlayGacha3Delegate(HostID remote, RmiContext rmiContext, long accountIDX, int gachaID, int playCount);


        public delegate bool PlayGachaDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int gachaID);


        public delegate bool QuestAbandonDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int questID);


        public delegate bool RaidNotificationDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool ReadMessageDelegate(HostID remote, RmiContext rmiContext, long messageIDX);


        public delegate bool RefreshBpDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool RefreshEnergyDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool ReloginDelegate(HostID remote, RmiContext rmiContext, string publisherToken, System.Guid internalToken, long accountIDX, byte device);


        public delegate bool ReloginFbGpDelegate(HostID remote, RmiContext rmiContext, string publisherToken, System.Guid internalToken, long accountIDX, byte device, string deviceID);


        /// <summary>
        /// Same parameters as LoginTStore2Delegate except that the trailing byte firstLogin is
        /// dropped. ReloginTStoreDelegate has the identical signature.
        /// </summary>
        public delegate bool ReloginTStore2Delegate(HostID remote, RmiContext rmiContext, string publisherToken, System.Guid internalToken, string id, string pw, byte device, string deviceID);


        public delegate bool ReloginTStoreDelegate(HostID remote, RmiContext rmiContext, string publisherToken, System.Guid internalToken, string id, string pw, byte device, string deviceID);


        /// <summary>
        /// The Guid parameter is named monseterIDX.
        /// </summary>
        public delegate bool RemoveMonsterDelegate(HostID remote, RmiContext rmiContext, long accountIDX, System.Guid monseterIDX);


        public delegate bool RequestAllGift2Delegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool RequestBannerInfoDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool RequestFpDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool RequestFriendKakaoDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool RequestGift2Delegate(HostID remote, RmiContext rmiContext, long accountIDX, Gift giftItem);


        /// <summary>
        /// monsters is a List&lt;System.Guid&gt;. A List does not enforce uniqueness, unlike the
        /// Guid-keyed dictionaries used in the battle delegates, so the same Guid may appear more
        /// than once.
        /// </summary>
        public delegate bool RequestOnActivateUpdateDelegate(HostID remote, RmiContext rmiContext, long accountIDX, System.Collections.Generic.List<System.Guid> monsters);


        public delegate bool RequestVersionInfoDelegate(HostID remote, RmiContext rmiContext, long accountIDX, byte device, string version);


        /// <summary>
        /// checkBlock is a byte, not a bool.
        /// </summary>
        public delegate bool SendGiftFriendKakaoDelegate(HostID remote, RmiContext rmiContext, long accountIDX, long friendKakaoIDX, byte checkBlock);


        /// <summary>
        /// Carries both a long targetIDX and a string targetName, followed by the message text.
        /// </summary>
        public delegate bool SendMessageDelegate(HostID remote, RmiContext rmiContext, long accountIDX, long targetIDX, string targetName, string message);


        /// <summary>
        /// Shares the int propertyID parameter name with SetUserPropertyDelegate.
        /// </summary>
        public delegate bool SetAchievementDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int propertyID);


        public delegate bool SetAddFriendRequestDelegate(HostID remote, RmiContext rmiContext, long accountIDX, long friendIDX);


        /// <summary>
        /// count is a short. The fire, earth, soul and water gem setters use the same (accountIDX,
        /// short count) signature.
        /// </summary>
        public delegate bool SetAirGemDelegate(HostID remote, RmiContext rmiContext, long accountIDX, short count);


        public delegate bool SetCampSelectDelegate(HostID remote, RmiContext rmiContext, long accountIDX, byte camp);


        public delegate bool SetDailyQuestRefreshDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool SetDeckNumberDelegate(HostID remote, RmiContext rmiContext, long accountIDX, byte deck);


        public delegate bool SetDelFriendDelegate(HostID remote, RmiContext rmiContext, long accountIDX, long friendIDX);


        public delegate bool SetEarthGemDelegate(HostID remote, RmiContext rmiContext, long accountIDX, short count);


        public delegate bool SetFireGemDelegate(HostID remote, RmiContext rmiContext, long accountIDX, short count);


        public delegate bool SetFriendResponseDelegate(HostID remote, RmiContext rmiContext, long accountIDX, long friendIDX);


        public delegate bool SetKatokGiftBlockedDelegate(HostID remote, RmiContext rmiContext, long accountIDX, byte katokGiftBlocked);


        /// <summary>
        /// The string parameter is named HashedIDX.
        /// </summary>
        public delegate bool SetKatokUnregisterDelegate(HostID remote, RmiContext rmiContext, long accountIDX, string HashedIDX);


        public delegate bool SetMixMonsterDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int classid);


        /// <summary>
        /// deckBundle maps a byte to an inner map from byte to Guid. Each outer and inner key holds
        /// at most one entry, so at most 256 × 256 slots fit. A Guid may still repeat across slots
        /// because dictionary values need not be unique. A separate byte deck follows the bundle.
        /// </summary>
        public delegate bool SetMonsterTeamDeckDelegate(HostID remote, RmiContext rmiContext, long accountIDX, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, System.Guid>> deckBundle, byte deck);


        /// <summary>
        /// dicMonsters is keyed by Guid, so each monster appears at most once per call. Each one is
        /// mapped to a byte from 0 through 255.
        /// </summary>
        public delegate bool SetMonsterTeamDelegate(HostID remote, RmiContext rmiContext, long accountIDX, System.Collections.Generic.Dictionary<System.Guid, byte> dicMonsters);


        public delegate bool SetPushBlockedDelegate(HostID remote, RmiContext rmiContext, long accountIDX, byte pushBlocked);


        /// <summary>
        /// Same signature as SetQuestStateDelegate and QuestAbandonDelegate: an accountIDX followed
        /// by an int questID.
        /// </summary>
        public delegate bool SetQuestEndDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int questID);


        public delegate bool SetQuestStartDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int questID);


        public delegate bool SetQuestStateDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int questID);


        public delegate bool SetSoulGemDelegate(HostID remote, RmiContext rmiContext, long accountIDX, short count);


        /// <summary>
        /// Passes id and pw as plain strings. SetTStoreUnregisterDelegate has the identical
        /// signature.
        /// </summary>
        public delegate bool SetTStoreLogoutDelegate(HostID remote, RmiContext rmiContext, long accountIDX, string id, string pw);


        /// <summary>
        /// Takes oldPW and newPW as separate strings, both after id.
        /// </summary>
        public delegate bool SetTStorePWDelegate(HostID remote, RmiContext rmiContext, long accountIDX, string id, string oldPW, string newPW);


        public delegate bool SetTStoreUnregisterDelegate(HostID remote, RmiContext rmiContext, long accountIDX, string id, string pw);


        public delegate bool SetTianaCostumeSelectDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int costumeID);


        /// <summary>
        /// value is a short, so it ranges from -32768 to 32767.
        /// </summary>
        public delegate bool SetTutorialStateDelegate(HostID remote, RmiContext rmiContext, long accountIDX, short value);


        public delegate bool SetUserNickNameDelegate(HostID remote, RmiContext rmiContext, long accountIDX, string nickName);


        /// <summary>
        /// Both propertyID and value are signed ints.
        /// </summary>
        public delegate bool SetUserPropertyDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int propertyID, int value);


        public delegate bool SetWaterGemDelegate(HostID remote, RmiContext rmiContext, long accountIDX, short count);


        public delegate bool SignupFriendKakaoDelegate(HostID remote, RmiContext rmiContext, long accountIDX, System.Collections.Generic.List<KatokFriend> signupKatokFriends);


        /// <summary>
        /// Takes the same (int towerID, short floor) pair as GetEventTowerInfoDelegate, after the
        /// accountIDX.
        /// </summary>
        public delegate bool TowerClearDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int towerID, short floor);


        public delegate bool UnLockNewSlotDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool UpdateBpDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        public delegate bool UpdateEnergyDelegate(HostID remote, RmiContext rmiContext, long accountIDX);


        /// <summary>
        /// Takes an int classID.
        /// </summary>
        public delegate bool UseBpPotionDelegate(HostID remote, RmiContext rmiContext, long accountIDX, int classID);


        /// <summary>
        /// Takes the coupon as a single string after accountIDX.
        /// </summary>
        public delegate bool UseCouponDelegate(HostID remote, RmiContext rmiContext, long accountIDX, string coupon);

    } // Stub
}
