/*
 * Declares the callback signatures that a ProudNet RMI stub uses on the receiving side, along with
 * the override that reports which RMI IDs this stub covers. Stub derives from
 * Nettention.Proud.RmiStub and answers GetRmiIDList from Common.RmiIDList, so the ID set is not
 * built in this class. Every delegate type begins with the HostID of the sending host and the
 * RmiContext of the call, followed by that message's own values. All but four of them carry a
 * short error code as the third parameter. The types hold no state and impose no call order; they
 * only fix the parameter lists that handler methods must match, and each one returns bool.
 */
using System;
using Nettention.Proud;

namespace S2C
{
public partial class Stub : Nettention.Proud.RmiStub
{
	/// <summary>
	/// Returns Common.RmiIDList as it is, without filtering or building it, so this stub reports
	/// exactly the IDs that Common exposes.
	/// </summary>
	public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }

	/// <summary>
	/// Like every delegate below, this parameter list is a contract that the compiler checks.
	/// Adding, removing or reordering a parameter breaks every method assigned to this type until
	/// that method is changed to match. friendKakaoIDX is a long, so it holds 64-bit values that an
	/// int could not.
	/// </summary>
	public delegate bool r_AddFriendFromFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error, long friendKakaoIDX);
	/// <summary>
	/// addCount is a plain int. Nothing in this type limits it to non-negative values, so a handler
	/// that needs that range must check it.
	/// </summary>
	public delegate bool r_AddFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error, int addCount);
	/// <summary>
	/// energy and maxEnergy are short, so each is limited to -32768..32767. rechargeTime is an int,
	/// which gives it a much wider range than the two energy values.
	/// </summary>
	public delegate bool r_AddGemDelegate(HostID remote, RmiContext rmiContext, short error, short energy, short maxEnergy, int rechargeTime);
	public delegate bool r_AddRecipeDelegate(HostID remote, RmiContext rmiContext, short error, System.Guid itemIDX, int classID, int itemCount);
	/// <summary>
	/// lvlupReward maps int keys to Consume values. A Dictionary cannot hold two entries with the
	/// same key, so at most one Consume arrives per key. raidState and first are single bytes
	/// (0..255), ptg is a short, and pos and totalUser are ints. The same ptg, pos and totalUser
	/// trio appears in r_GetEventTowerInfo and r_GetRaidInfo.
	/// </summary>
	public delegate bool r_AttackRaidPartDelegate(HostID remote, RmiContext rmiContext, short error, bool levelUp, User user, int damage, int exp, Parts part, byte raidState, System.Collections.Generic.Dictionary<int, Consume> lvlupReward, byte first, short ptg, int pos, int totalUser);
	/// <summary>
	/// monsters is keyed by Guid, so each monster appears at most once. Handlers look up by that
	/// Guid rather than by position, because a Dictionary gives no ordering to rely on.
	/// </summary>
	public delegate bool r_BattleFailDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters);
	/// <summary>
	/// This carries the same levelUp, user and lvlupReward trio as r_AttackRaidPart. It also
	/// carries a Friend and the Guid-keyed monster set, so one handler can refresh the player,
	/// roster and rewards together.
	/// </summary>
	public delegate bool r_BattleResultDelegate(HostID remote, RmiContext rmiContext, short error, byte lastFloor, Consume reward, bool levelUp, User user, int raidID, int monsterID, Friend friend, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters, System.Collections.Generic.Dictionary<int, Consume> lvlupReward);
	public delegate bool r_BuyHSPItemDelegate(HostID remote, RmiContext rmiContext, short error, int token);
	public delegate bool r_BuyItemDelegate(HostID remote, RmiContext rmiContext, short error, User user, Consume consume);
	public delegate bool r_BuyPotionDelegate(HostID remote, RmiContext rmiContext, short error, User user, Consume consume);
	/// <summary>
	/// consumeList nests a List&lt;int&gt; under each byte key, so it can hold at most 256 lists.
	/// For example, consumeList[3] is one list of ints. consumes is a separate int-keyed map of
	/// Consume objects.
	/// </summary>
	public delegate bool r_CollectCoinDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int, Consume> consumes);
	public delegate bool r_CreatePrivateRaidDelegate(HostID remote, RmiContext rmiContext, short error, RaidList raid, System.Collections.Generic.List<Parts> raidParts); 
	public delegate bool r_DclineFriendDelegate(HostID remote, RmiContext rmiContext, short error);
	public delegate bool r_DelFriendFromFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error, long friendKakaoIDX);
	public delegate bool r_DelFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error, int delCount);
	public delegate bool r_DeleteGiftDelegate(HostID remote, RmiContext rmiContext, short error);
	public delegate bool r_DeleteMessageDelegate(HostID remote, RmiContext rmiContext, short error);
	public delegate bool r_EventFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error, int numInvite, int numSignup);
	/// <summary>
	/// All seven resource values here are short, each capped at 32767. Only rechargeTime is an int.
	/// </summary>
	public delegate bool r_FieldDataDelegate(HostID remote, RmiContext rmiContext, short error, short air, short earth, short fire, short soul, short water, short energy, short maxEnergy, int rechargeTime);
	public delegate bool r_GetAvailableItemListDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<ShopItem> items);
	public delegate bool r_GetBattleFriendListDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<Friend> friends);
	public delegate bool r_GetDailyQuestListDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int, Property> props);
	public delegate bool r_GetEventListDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int, EventInfo> eventList);
	public delegate bool r_GetEventTowerInfoDelegate(HostID remote, RmiContext rmiContext, short error, Tower tower, short ptg, int pos, int totalUser);
	/// <summary>
	/// Ranking results come back one page at a time. curpage and totalpage travel beside
	/// rankingList, and pos and floor are single ints rather than entries in the list.
	/// </summary>
	public delegate bool r_GetEventTowerRankingListDelegate(HostID remote, RmiContext rmiContext, short error, int pos, int floor, int curpage, int totalpage, System.Collections.Generic.List<TowerRankItem> rankingList);
	public delegate bool r_GetFriendListDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<Friend> friends);
	public delegate bool r_GetFriendResponseListDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<Friend> friends);
	public delegate bool r_GetFriendSearchDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<Friend> friends);
	public delegate bool r_GetGachaInfoDelegate(HostID remote, RmiContext rmiContext, short error, User user);
	/// <summary>
	/// totalRow is sent apart from gifts, so gifts.Count and totalRow need not match when only part
	/// of the rows is delivered. Gift keys are longs and cannot repeat.
	/// </summary>
	public delegate bool r_GetGiftList2Delegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<long, Gift> gifts, int totalRow);
	public delegate bool r_GetHSPItemListDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<HSPShop> hspItems);
	public delegate bool r_GetItemShopDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<ShopItem> items);
	public delegate bool r_GetMaterialListDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<int> materials);
	/// <summary>
	/// This has the same shape as r_GetGiftList2: long-keyed entries plus a separate totalRow, so
	/// it is paged the same way.
	/// </summary>
	public delegate bool r_GetMessageListDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<long, Messages> messages, int totalRow);
	public delegate bool r_GetMonsterInfoDelegate(HostID remote, RmiContext rmiContext, short error, Monster monster);
	public delegate bool r_GetMonsterListDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters);
	public delegate bool r_GetOldEventTowerListDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<EventTowerItem> towerList);
	public delegate bool r_GetOldRaidListDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<RaidListItem> raidList);
	/// <summary>
	/// price and discountPrice arrive as strings rather than numbers, so any arithmetic or
	/// comparison on them needs parsing first. bonusItemCount is a short, while count and
	/// expireTime are ints.
	/// </summary>
	public delegate bool r_GetOneTimeItemDelegate(HostID remote, RmiContext rmiContext, short error, string productID, int classID, int count, string price, string discountPrice, int bonusItemClassID, short bonusItemCount, int expireTime);
	public delegate bool r_GetOntimeEventInfoDelegate(HostID remote, RmiContext rmiContext, short error, Consume consume);
	public delegate bool r_GetPartInfoDelegate(HostID remote, RmiContext rmiContext, short error, Parts part, System.Collections.Generic.List<string> friends);
	public delegate bool r_GetPushBlockedDelegate(HostID remote, RmiContext rmiContext, short error, long accountIDX, byte pushBlocked);
	public delegate bool r_GetQuestListDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int, Property> props);
	/// <summary>
	/// phase is a byte and raidParts is an ordered List&lt;Parts&gt;, which allows duplicates,
	/// unlike the keyed collections elsewhere.
	/// </summary>
	public delegate bool r_GetRaidInfoDelegate(HostID remote, RmiContext rmiContext, short error, RaidList raidList, byte phase, System.Collections.Generic.List<Parts> raidParts, short ptg, int pos, int totalUser);
	/// <summary>
	/// rank is a short here, as in r_GetRaidRanking, while pos and totalUser are ints.
	/// </summary>
	public delegate bool r_GetRaidListDelegate(HostID remote, RmiContext rmiContext, short error, short rank, System.Collections.Generic.List<RaidList> raidList, int pos, int totalUser);
	public delegate bool r_GetRaidLogDelegate(HostID remote, RmiContext rmiContext, short error, string log);
	public delegate bool r_GetRaidRankingDelegate(HostID remote, RmiContext rmiContext, short error, short rank);
	public delegate bool r_GetRecommendFriendDelegate(HostID remote, RmiContext rmiContext, short error, Friend friend);
	public delegate bool r_GetServerEventDataListDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<ServerEventData> serverEventDataList);
	public delegate bool r_GetServerInfoDelegate(HostID remote, RmiContext rmiContext, short error, string ip, int port);
	public delegate bool r_GetTokenCheckDelegate(HostID remote, RmiContext rmiContext, short error, System.Guid internalToken);
	public delegate bool r_GetTokenCheckFbGpDelegate(HostID remote, RmiContext rmiContext, short error, System.Guid internalToken, long accountIDX);
	public delegate bool r_GetUserAchievementDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int, Property> props);
	/// <summary>
	/// The three List&lt;long&gt; values can repeat entries and keep their order. friendCount is a
	/// separate int count rather than the length of any of these lists.
	/// </summary>
	public delegate bool r_GetUserNewMessageListDelegate(HostID remote, RmiContext rmiContext, short error, int friendCount, System.Collections.Generic.List<long> newMessage, System.Collections.Generic.List<long> newGift, System.Collections.Generic.List<long> inviteFriendList);
	public delegate bool r_GetUserPropertyDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int, Property> props);
	/// <summary>
	/// totalDamage is a long here, so its maximum is 9,223,372,036,854,775,807. A total of
	/// 3,000,000,000 fits here but not in r_GetWorldRaidRanking, whose int tops out at
	/// 2,147,483,647. The other parameters match that delegate in order and type.
	/// </summary>
	public delegate bool r_GetWorldRaidRanking2Delegate(HostID remote, RmiContext rmiContext, short error, int pos, long totalDamage, int curpage, int totalpage, System.Collections.Generic.List<RaidRankItem> rankingList);
	/// <summary>
	/// This is the int-ranged twin of r_GetWorldRaidRanking2. The two types are not
	/// interchangeable, because a method matching one does not match the other.
	/// </summary>
	public delegate bool r_GetWorldRaidRankingDelegate(HostID remote, RmiContext rmiContext, short error, int pos, int totalDamage, int curpage, int totalpage, System.Collections.Generic.List<RaidRankItem> rankingList);
	public delegate bool r_InviteFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error, KatokFriend inviteFriend, int numInvite, int classID, short itemCount);
	public delegate bool r_ItemDelegate(HostID remote, RmiContext rmiContext, short error, Consume consume);
	public delegate bool r_JoinBattleDelegate(HostID remote, RmiContext rmiContext, short error, User user, System.Collections.Generic.List<Tower> tower);
	/// <summary>
	/// r_LoginTStore has exactly the same parameter list as this type. r_LoginFbGp and
	/// r_LoginTStore2 add deckBundle as a final parameter, and the four Relogin delegates split the
	/// same way.
	/// </summary>
	public delegate bool r_Login2Delegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int, short> collectionList, System.Collections.Generic.Dictionary<int, Consume> consumes, System.Collections.Generic.Dictionary<int, Property> props, bool bQuest, short fp);
	/// <summary>
	/// deckBundle nests two byte-keyed levels ending in a Guid. For example, deckBundle[2][5]
	/// yields one Guid, and each level can hold at most 256 keys. The missing space before the last
	/// parameter has no effect.
	/// </summary>
	public delegate bool r_LoginFbGpDelegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int, short> collectionList, System.Collections.Generic.Dictionary<int, Consume> consumes, System.Collections.Generic.Dictionary<int, Property> props, bool bQuest, short fp,System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, System.Guid>> deckBundle);
	public delegate bool r_LoginTStore2Delegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int, short> collectionList, System.Collections.Generic.Dictionary<int, Consume> consumes, System.Collections.Generic.Dictionary<int, Property> props, bool bQuest, short fp, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, System.Guid>> deckBundle);
	public delegate bool r_LoginTStoreDelegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int, short> collectionList, System.Collections.Generic.Dictionary<int, Consume> consumes, System.Collections.Generic.Dictionary<int, Property> props, bool bQuest, short fp);
	public delegate bool r_MonsterCoinDelegate(HostID remote, RmiContext rmiContext, short error, System.Guid itemIDX, int classID, int itemCount);
	/// <summary>
	/// bMonster and aMonster are separate Monster values, so both states are delivered together.
	/// r_MonsterTraining shares this exact shape.
	/// </summary>
	public delegate bool r_MonsterEvolutionDelegate(HostID remote, RmiContext rmiContext, short error, Monster bMonster, Monster aMonster, System.Collections.Generic.Dictionary<int, Consume> consumes);
	public delegate bool r_MonsterReGenerationDelegate(HostID remote, RmiContext rmiContext, short error, Consume Token);
	public delegate bool r_MonsterRebornDelegate(HostID remote, RmiContext rmiContext, short error, Monster monster, Consume Token);
	public delegate bool r_MonsterRebornXDelegate(HostID remote, RmiContext rmiContext, short error, Monster monster, Consume Token);
	/// <summary>
	/// Despite its plural name, monsters is a single Monster here, not a collection.
	/// </summary>
	public delegate bool r_MonsterSummonDelegate(HostID remote, RmiContext rmiContext, short error, Monster monsters, User user);
	public delegate bool r_MonsterTeamReGenerationDelegate(HostID remote, RmiContext rmiContext, short error, Consume Token);
	public delegate bool r_MonsterTrainingDelegate(HostID remote, RmiContext rmiContext, short error, Monster bMonster, Monster aMonster, System.Collections.Generic.Dictionary<int, Consume> consumes);
	/// <summary>
	/// This is one of four delegates without a short error parameter. flag is a byte and idx is a
	/// long, so the third argument is not an error code.
	/// </summary>
	public delegate bool r_NewAlertDelegate(HostID remote, RmiContext rmiContext, byte flag, long idx);
	/// <summary>
	/// r_PlayGacha carries one Consume, this type carries a List&lt;Consume&gt;, and r_PlayGacha3
	/// adds mileage, rewardClassID and rewardCount after gachaID.
	/// </summary>
	public delegate bool r_PlayGacha2Delegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<Consume> consumeList, int gachaID);
	public delegate bool r_PlayGacha3Delegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<Consume> consumeList, int gachaID, int mileage, int rewardClassID, int rewardCount);
	public delegate bool r_PlayGachaDelegate(HostID remote, RmiContext rmiContext, short error, Consume consume, int gachaID);
	public delegate bool r_PotionDelegate(HostID remote, RmiContext rmiContext, short error, int potionCount);
	public delegate bool r_QuestAbandonDelegate(HostID remote, RmiContext rmiContext, short error, Property prop);
	public delegate bool r_RaidNotificationDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<int>> raidList);
	/// <summary>
	/// This carries only the sender and call context, with no error code and no payload.
	/// </summary>
	public delegate bool r_ReadMessageDelegate(HostID remote, RmiContext rmiContext);
	public delegate bool r_RefreshBpDelegate(HostID remote, RmiContext rmiContext, short error, int token, short bp);
	public delegate bool r_RefreshEnergyDelegate(HostID remote, RmiContext rmiContext, short error, int token, short energy);
	public delegate bool r_ReloginDelegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int, short> collectionList, System.Collections.Generic.Dictionary<int, Consume> consumes, System.Collections.Generic.Dictionary<int, Property> props, bool bQuest, short fp);
	public delegate bool r_ReloginFbGpDelegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int, short> collectionList, System.Collections.Generic.Dictionary<int, Consume> consumes, System.Collections.Generic.Dictionary<int, Property> props, bool bQuest, short fp, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, System.Guid>> deckBundle);
	public delegate bool r_ReloginTStore2Delegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int, short> collectionList, System.Collections.Generic.Dictionary<int, Consume> consumes, System.Collections.Generic.Dictionary<int, Property> props, bool bQuest, short fp, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, System.Guid>> deckBundle);
	public delegate bool r_ReloginTStoreDelegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int, short> collectionList, System.Collections.Generic.Dictionary<int, Consume> consumes, System.Collections.Generic.Dictionary<int, Property> props, bool bQuest, short fp);
	public delegate bool r_RemoveMonsterDelegate(HostID remote, RmiContext rmiContext, short error, User user);
	/// <summary>
	/// gifts is an int-keyed map, while excludeGifts is a separate List&lt;long&gt; of identifiers,
	/// so the two use different key types.
	/// </summary>
	public delegate bool r_RequestAllGift2Delegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int, Consume> gifts, System.Collections.Generic.List<long> excludeGifts);
	public delegate bool r_RequestBannerInfoDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<BannerInfo> bannerList);
	public delegate bool r_RequestFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<KatokFriend> katokFriends);
	public delegate bool r_RequestGift2Delegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int, Consume> gifts);
	/// <summary>
	/// Each current value (short) is paired with a long tick count: cur_bp with bp_ticks and cur_fp
	/// with fp_ticks. monsters is a List here rather than the Guid-keyed Dictionary used elsewhere.
	/// </summary>
	public delegate bool r_RequestOnActivateUpdateDelegate(HostID remote, RmiContext rmiContext, short error, short cur_bp, long bp_ticks, short cur_fp, long fp_ticks, System.Collections.Generic.List<Monster> monsters);
	public delegate bool r_RequestVersionInfoDelegate(HostID remote, RmiContext rmiContext, short error, byte device, string version, byte newVersion);
	/// <summary>
	/// checkBlock is a byte, not a bool, so any value from 0 to 255 can arrive.
	/// </summary>
	public delegate bool r_SendGiftFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error, long friendKakaoIDX, byte checkBlock, int classID, short itemCount);
	public delegate bool r_SendMessageDelegate(HostID remote, RmiContext rmiContext, short error);
	public delegate bool r_SetAchievementDelegate(HostID remote, RmiContext rmiContext, short error, Property prop, byte step, byte complete, int ap);
	public delegate bool r_SetAddFriendRequestDelegate(HostID remote, RmiContext rmiContext, short error);
	public delegate bool r_SetCampSelectDelegate(HostID remote, RmiContext rmiContext, short error, Monster monster);
	public delegate bool r_SetDailyQuestRefreshDelegate(HostID remote, RmiContext rmiContext, short error, User user, System.Collections.Generic.Dictionary<int, Property> props);
	/// <summary>
	/// deck is a byte, the same type as the outer deckBundle key in r_SetMonsterTeamDeck.
	/// </summary>
	public delegate bool r_SetDeckNumberDelegate(HostID remote, RmiContext rmiContext, short error, long accountIDX, byte deck);
	public delegate bool r_SetDelFriendDelegate(HostID remote, RmiContext rmiContext, short error, User user);
	public delegate bool r_SetFriendResponseDelegate(HostID remote, RmiContext rmiContext, short error, User user);
	public delegate bool r_SetKatokGiftBlockedDelegate(HostID remote, RmiContext rmiContext, short error, long accountIDX, byte katokGiftBlocked);
	public delegate bool r_SetKatokUnregisterDelegate(HostID remote, RmiContext rmiContext, short error, long accountIDX);
	public delegate bool r_SetMixMonsterDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int, Consume> consumes, int classid);
	/// <summary>
	/// This returns the whole two-level deckBundle together with the selected deck byte, so a
	/// handler can replace its stored bundle and selection in one step.
	/// </summary>
	public delegate bool r_SetMonsterTeamDeckDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, System.Guid>> deckBundle, byte deck);
	public delegate bool r_SetMonsterTeamDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters);
	public delegate bool r_SetPushBlockedDelegate(HostID remote, RmiContext rmiContext, short error, long accountIDX, byte pushBlocked);
	/// <summary>
	/// The level-up trio of levelUp, user and lvlupReward appears here as well, between token and
	/// prop, so handlers for the quest and battle results can share their level-up logic.
	/// </summary>
	public delegate bool r_SetQuestEndDelegate(HostID remote, RmiContext rmiContext, short error, bool levelUp, User user, Consume token, Property prop,System.Collections.Generic.Dictionary<int, Consume> lvlupReward);
	public delegate bool r_SetQuestStartDelegate(HostID remote, RmiContext rmiContext, short error, Property prop);
	public delegate bool r_SetQuestStateDelegate(HostID remote, RmiContext rmiContext, short error, Property prop);
	public delegate bool r_SetTStoreLogoutDelegate(HostID remote, RmiContext rmiContext, short error, long accountIDX);
	public delegate bool r_SetTStorePWDelegate(HostID remote, RmiContext rmiContext, short error, long accountIDX);
	public delegate bool r_SetTStoreUnregisterDelegate(HostID remote, RmiContext rmiContext, short error, long accountIDX);
	public delegate bool r_SetTianaCostumeSelectDelegate(HostID remote, RmiContext rmiContext, short error, int costumeID);
	/// <summary>
	/// consumeList, consumes and props use the same three collection shapes as the login delegates.
	/// </summary>
	public delegate bool r_SetTutorialStateDelegate(HostID remote, RmiContext rmiContext, short error, User user, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int, Consume> consumes, System.Collections.Generic.Dictionary<int, Property> props);
	public delegate bool r_SetUserNickNameDelegate(HostID remote, RmiContext rmiContext, short error, string nickName);
	public delegate bool r_SetUserPropertyDelegate(HostID remote, RmiContext rmiContext, short error);
	/// <summary>
	/// r_ShortMessage2 and r_ShortMessage both lack the error code. This one passes msgType and a
	/// List&lt;string&gt;, while the older one passes a single string.
	/// </summary>
	public delegate bool r_ShortMessage2Delegate(HostID remote, RmiContext rmiContext, short displayTime, byte type, short msgType, System.Collections.Generic.List<string> values);
	/// <summary>
	/// value comes first here, before displayTime and type, so the order differs from
	/// r_ShortMessage2, where displayTime leads.
	/// </summary>
	public delegate bool r_ShortMessageDelegate(HostID remote, RmiContext rmiContext, string value, short displayTime, byte type);
	public delegate bool r_SignupFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.List<KatokFriend> signupFriends, int numSignup, int classID, short itemCount);
	public delegate bool r_TokenDelegate(HostID remote, RmiContext rmiContext, short error, int tokenCount);
	public delegate bool r_TowerClearDelegate(HostID remote, RmiContext rmiContext, short error, Consume token, Property prop);
	public delegate bool r_UnLockNewSlotDelegate(HostID remote, RmiContext rmiContext, short error, User user);
	public delegate bool r_UpdateBpDelegate(HostID remote, RmiContext rmiContext, short error, User user);
	public delegate bool r_UpdateEnergyDelegate(HostID remote, RmiContext rmiContext, short error, User user);
	public delegate bool r_UseBpPotionDelegate(HostID remote, RmiContext rmiContext, short error, short bp, Consume consume);
	public delegate bool r_UseCouponDelegate(HostID remote, RmiContext rmiContext, short error, int classID, short itemCount);
	/// <summary>
	/// This is the last delegate and a single-User refresh, with the same shape as r_UpdateBp,
	/// r_UpdateEnergy and r_UnLockNewSlot.
	/// </summary>
	public delegate bool r_UserInfoDelegate(HostID remote, RmiContext rmiContext, short error, User user);

}

}
