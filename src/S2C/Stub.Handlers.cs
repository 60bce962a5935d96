/*
 * Decodes the replies the server sends to the client through the Nettention.Proud RMI layer.
 * ProcessReceivedMessage reads the call's RmiID from the incoming Message and picks the matching
 * case. That case reads the call's arguments off the message one by one with CustomMarshaler.Read
 * and passes them to the public delegate field of the same name. These fields are the class's only
 * state, and whatever the chosen field returns becomes the method's result. An ID with no case
 * returns false without reading further, and each case's read order and types must match what the
 * server wrote.
 */
using System;
using Nettention.Proud;

namespace S2C
{
public partial class Stub : Nettention.Proud.RmiStub
{
	/// <summary>
	/// One handler per reply the client receives. Each starts out declining the call (false)
	/// until NetworkManager assigns it.
	/// </summary>
	public r_AddFriendFromFriendKakaoDelegate r_AddFriendFromFriendKakao = delegate { return false; };
	/// <summary>
	/// An anonymous method written without a parameter list converts to a delegate of any
	/// signature, so long as that signature has no out parameters. That is why one placeholder body
	/// fits every field here, whatever its argument list. The parameters a field's delegate type
	/// must accept are exactly the values the matching case below passes: the remote host, the
	/// RmiContext, and then the decoded arguments in reading order.
	/// </summary>
	public r_AddFriendKakaoDelegate r_AddFriendKakao = delegate { return false; };
	public r_AddGemDelegate r_AddGem = delegate { return false; };
	public r_AttackRaidPartDelegate r_AttackRaidPart = delegate { return false; };
	public r_BattleFailDelegate r_BattleFail = delegate { return false; };
	public r_BattleResultDelegate r_BattleResult = delegate { return false; };
	public r_BuyItemDelegate r_BuyItem = delegate { return false; };
	public r_BuyPotionDelegate r_BuyPotion = delegate { return false; };
	public r_CollectCoinDelegate r_CollectCoin = delegate { return false; };
	public r_CreatePrivateRaidDelegate r_CreatePrivateRaid = delegate { return false; };
	public r_DclineFriendDelegate r_DclineFriend = delegate { return false; };
	public r_DelFriendFromFriendKakaoDelegate r_DelFriendFromFriendKakao = delegate { return false; };
	public r_DelFriendKakaoDelegate r_DelFriendKakao = delegate { return false; };
	public r_DeleteGiftDelegate r_DeleteGift = delegate { return false; };
	public r_DeleteMessageDelegate r_DeleteMessage = delegate { return false; };
	public r_EventFriendKakaoDelegate r_EventFriendKakao = delegate { return false; };
	public r_FieldDataDelegate r_FieldData = delegate { return false; };
	public r_GetAvailableItemListDelegate r_GetAvailableItemList = delegate { return false; };
	public r_GetBattleFriendListDelegate r_GetBattleFriendList = delegate { return false; };
	public r_GetDailyQuestListDelegate r_GetDailyQuestList = delegate { return false; };
	public r_GetEventListDelegate r_GetEventList = delegate { return false; };
	public r_GetEventTowerInfoDelegate r_GetEventTowerInfo = delegate { return false; };
	public r_GetEventTowerRankingListDelegate r_GetEventTowerRankingList = delegate { return false; };
	public r_GetFriendListDelegate r_GetFriendList = delegate { return false; };
	public r_GetFriendResponseListDelegate r_GetFriendResponseList = delegate { return false; };
	public r_GetFriendSearchDelegate r_GetFriendSearch = delegate { return false; };
	public r_GetGachaInfoDelegate r_GetGachaInfo = delegate { return false; };
	public r_GetGiftList2Delegate r_GetGiftList2 = delegate { return false; };
	public r_GetItemShopDelegate r_GetItemShop = delegate { return false; };
	public r_GetMessageListDelegate r_GetMessageList = delegate { return false; };
	public r_GetMonsterInfoDelegate r_GetMonsterInfo = delegate { return false; };
	public r_GetOldEventTowerListDelegate r_GetOldEventTowerList = delegate { return false; };
	public r_GetOldRaidListDelegate r_GetOldRaidList = delegate { return false; };
	public r_GetOneTimeItemDelegate r_GetOneTimeItem = delegate { return false; };
	public r_GetOntimeEventInfoDelegate r_GetOntimeEventInfo = delegate { return false; };
	public r_GetPartInfoDelegate r_GetPartInfo = delegate { return false; };
	public r_GetPushBlockedDelegate r_GetPushBlocked = delegate { return false; };
	public r_GetQuestListDelegate r_GetQuestList = delegate { return false; };
	public r_GetRaidInfoDelegate r_GetRaidInfo = delegate { return false; };
	public r_GetRaidListDelegate r_GetRaidList = delegate { return false; };
	public r_GetRaidLogDelegate r_GetRaidLog = delegate { return false; };
	public r_GetRaidRankingDelegate r_GetRaidRanking = delegate { return false; };
	public r_GetServerEventDataListDelegate r_GetServerEventDataList = delegate { return false; };
	public r_GetServerInfoDelegate r_GetServerInfo = delegate { return false; };
	public r_GetTokenCheckFbGpDelegate r_GetTokenCheckFbGp = delegate { return false; };
	public r_GetUserAchievementDelegate r_GetUserAchievement = delegate { return false; };
	public r_GetUserNewMessageListDelegate r_GetUserNewMessageList = delegate { return false; };
	public r_GetUserPropertyDelegate r_GetUserProperty = delegate { return false; };
	public r_GetWorldRaidRanking2Delegate r_GetWorldRaidRanking2 = delegate { return false; };
	public r_InviteFriendKakaoDelegate r_InviteFriendKakao = delegate { return false; };
	public r_ItemDelegate r_Item = delegate { return false; };
	public r_JoinBattleDelegate r_JoinBattle = delegate { return false; };
	/// <summary>
	/// The login and relogin fields come in two shapes. r_LoginFbGp, r_LoginTStore2, r_ReloginFbGp
	/// and r_ReloginTStore2 take one extra trailing deckBundle argument that r_Login2,
	/// r_LoginTStore, r_Relogin and r_ReloginTStore do not. A handler assigned to one field
	/// therefore cannot simply be reused for a field of the other shape.
	/// </summary>
	public r_Login2Delegate r_Login2 = delegate { return false; };
	public r_LoginFbGpDelegate r_LoginFbGp = delegate { return false; };
	public r_LoginTStore2Delegate r_LoginTStore2 = delegate { return false; };
	public r_LoginTStoreDelegate r_LoginTStore = delegate { return false; };
	public r_MonsterCoinDelegate r_MonsterCoin = delegate { return false; };
	public r_MonsterEvolutionDelegate r_MonsterEvolution = delegate { return false; };
	public r_MonsterReGenerationDelegate r_MonsterReGeneration = delegate { return false; };
	public r_MonsterRebornDelegate r_MonsterReborn = delegate { return false; };
	public r_MonsterSummonDelegate r_MonsterSummon = delegate { return false; };
	public r_MonsterTrainingDelegate r_MonsterTraining = delegate { return false; };
	/// <summary>
	/// Unlike most fields here, this one's delegate receives no error code. Its case reads a flag
	/// byte first and then an id, with no leading short.
	/// </summary>
	public r_NewAlertDelegate r_NewAlert = delegate { return false; };
	public r_PlayGacha2Delegate r_PlayGacha2 = delegate { return false; };
	public r_PlayGacha3Delegate r_PlayGacha3 = delegate { return false; };
	public r_PlayGachaDelegate r_PlayGacha = delegate { return false; };
	public r_PotionDelegate r_Potion = delegate { return false; };
	public r_QuestAbandonDelegate r_QuestAbandon = delegate { return false; };
	public r_RaidNotificationDelegate r_RaidNotification = delegate { return false; };
	/// <summary>
	/// This handler is passed only the remote host and the context, because its case reads no
	/// arguments at all after the RmiID.
	/// </summary>
	public r_ReadMessageDelegate r_ReadMessage = delegate { return false; };
	public r_RefreshBpDelegate r_RefreshBp = delegate { return false; };
	public r_RefreshEnergyDelegate r_RefreshEnergy = delegate { return false; };
	public r_ReloginDelegate r_Relogin = delegate { return false; };
	public r_ReloginFbGpDelegate r_ReloginFbGp = delegate { return false; };
	public r_ReloginTStore2Delegate r_ReloginTStore2 = delegate { return false; };
	public r_ReloginTStoreDelegate r_ReloginTStore = delegate { return false; };
	public r_RemoveMonsterDelegate r_RemoveMonster = delegate { return false; };
	public r_RequestAllGift2Delegate r_RequestAllGift2 = delegate { return false; };
	public r_RequestBannerInfoDelegate r_RequestBannerInfo = delegate { return false; };
	public r_RequestFriendKakaoDelegate r_RequestFriendKakao = delegate { return false; };
	public r_RequestGift2Delegate r_RequestGift2 = delegate { return false; };
	public r_RequestVersionInfoDelegate r_RequestVersionInfo = delegate { return false; };
	public r_SendGiftFriendKakaoDelegate r_SendGiftFriendKakao = delegate { return false; };
	public r_SendMessageDelegate r_SendMessage = delegate { return false; };
	public r_SetAchievementDelegate r_SetAchievement = delegate { return false; };
	public r_SetAddFriendRequestDelegate r_SetAddFriendRequest = delegate { return false; };
	public r_SetCampSelectDelegate r_SetCampSelect = delegate { return false; };
	public r_SetDailyQuestRefreshDelegate r_SetDailyQuestRefresh = delegate { return false; };
	public r_SetDelFriendDelegate r_SetDelFriend = delegate { return false; };
	public r_SetFriendResponseDelegate r_SetFriendResponse = delegate { return false; };
	public r_SetKatokGiftBlockedDelegate r_SetKatokGiftBlocked = delegate { return false; };
	public r_SetKatokUnregisterDelegate r_SetKatokUnregister = delegate { return false; };
	public r_SetMixMonsterDelegate r_SetMixMonster = delegate { return false; };
	public r_SetMonsterTeamDeckDelegate r_SetMonsterTeamDeck = delegate { return false; };
	public r_SetMonsterTeamDelegate r_SetMonsterTeam = delegate { return false; };
	public r_SetPushBlockedDelegate r_SetPushBlocked = delegate { return false; };
	public r_SetQuestEndDelegate r_SetQuestEnd = delegate { return false; };
	public r_SetQuestStartDelegate r_SetQuestStart = delegate { return false; };
	public r_SetQuestStateDelegate r_SetQuestState = delegate { return false; };
	public r_SetTStoreLogoutDelegate r_SetTStoreLogout = delegate { return false; };
	public r_SetTStorePWDelegate r_SetTStorePW = delegate { return false; };
	public r_SetTStoreUnregisterDelegate r_SetTStoreUnregister = delegate { return false; };
	public r_SetTianaCostumeSelectDelegate r_SetTianaCostumeSelect = delegate { return false; };
	public r_SetTutorialStateDelegate r_SetTutorialState = delegate { return false; };
	public r_SetUserNickNameDelegate r_SetUserNickName = delegate { return false; };
	public r_SetUserPropertyDelegate r_SetUserProperty = delegate { return false; };
	/// <summary>
	/// Like r_NewAlert, this field's delegate has no error argument. Its case starts with
	/// displayTime instead.
	/// </summary>
	public r_ShortMessage2Delegate r_ShortMessage2 = delegate { return false; };
	public r_SignupFriendKakaoDelegate r_SignupFriendKakao = delegate { return false; };
	public r_TokenDelegate r_Token = delegate { return false; };
	public r_TowerClearDelegate r_TowerClear = delegate { return false; };
	public r_UnLockNewSlotDelegate r_UnLockNewSlot = delegate { return false; };
	public r_UpdateBpDelegate r_UpdateBp = delegate { return false; };
	public r_UpdateEnergyDelegate r_UpdateEnergy = delegate { return false; };
	public r_UseBpPotionDelegate r_UseBpPotion = delegate { return false; };
	public r_UseCouponDelegate r_UseCoupon = delegate { return false; };
	/// <summary>
	/// These are public fields, not events, so any code can overwrite them or chain more handlers
	/// with +=. When several handlers are chained, invoking the field runs them all in order, but
	/// only the last one's bool reaches ProcessReceivedMessage's caller.
	/// </summary>
	public r_UserInfoDelegate r_UserInfo = delegate { return false; };

	// Reads the RmiID, then each argument in order, and runs the handler of that call.
	public override bool ProcessReceivedMessage(HostID remote, Message __msg)
	{
		// The RmiID is always the first value in the message. Every case below depends on it
		// having already been consumed, so the argument reads start at the right position.
		RmiID __rmiID;
		// If even the ID cannot be read, no handler runs, and the message is reported as
		// unprocessed through a false result.
		if (!__msg.Read(out __rmiID)) return false;
		// The context is fixed here to ReliableSend for every case rather than being read from the
		// message. Every handler therefore sees the same context value, whichever reply it is
		// handling.
		RmiContext rmiContext = RmiContext.ReliableSend;
		// Each case label is a constant from Common. The constants must be distinct for the switch
		// to compile, so each ID maps to exactly one decoding block.
		switch (__rmiID)
		{
			// Each block is scoped in its own braces so that common local names like error, user
			// and consumes can be reused across cases. Most replies open with a short error code
			// followed by the payload.
			case Common.r_AddFriendFromFriendKakao:
			{
				// Each CustomMarshaler.Read takes the next value from __msg and advances past it.
				// Swapping two reads, or changing one's type (for example short to int), shifts
				// every later value and garbles the rest of the call.
				short error; CustomMarshaler.Read(__msg, out error);
				long friendKakaoIDX; CustomMarshaler.Read(__msg, out friendKakaoIDX);
				// The handler's bool becomes ProcessReceivedMessage's return value. While the
				// field still holds its placeholder, a fully decoded reply is still reported as
				// not handled.
				return r_AddFriendFromFriendKakao(remote, rmiContext, error, friendKakaoIDX);
			}
			case Common.r_AddFriendKakao:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				int addCount; CustomMarshaler.Read(__msg, out addCount);
				return r_AddFriendKakao(remote, rmiContext, error, addCount);
			}
			case Common.r_AddGem:
			{
				// Wire layout: error, energy, maxEnergy, rechargeTime. The same trailing trio,
				// with the same types in the same order, ends the r_FieldData reply below.
				short error; CustomMarshaler.Read(__msg, out error);
				short energy; CustomMarshaler.Read(__msg, out energy);
				short maxEnergy; CustomMarshaler.Read(__msg, out maxEnergy);
				int rechargeTime; CustomMarshaler.Read(__msg, out rechargeTime);
				return r_AddGem(remote, rmiContext, error, energy, maxEnergy, rechargeTime);
			}
			case Common.r_AttackRaidPart:
			{
				// This reply carries twelve values in order: error, levelUp, user, damage, exp,
				// part, raidState, lvlupReward, first, ptg, pos and totalUser.
				short error; CustomMarshaler.Read(__msg, out error);
				bool levelUp; CustomMarshaler.Read(__msg, out levelUp);
				User user; CustomMarshaler.Read(__msg, out user);
				int damage; CustomMarshaler.Read(__msg, out damage);
				int exp; CustomMarshaler.Read(__msg, out exp);
				Parts part; CustomMarshaler.Read(__msg, out part);
				byte raidState; CustomMarshaler.Read(__msg, out raidState);
				// Generic dictionaries are read through the same CustomMarshaler.Read call shape
				// as scalars. Here the key type is int and the value type is Consume, and these
				// must match the writer exactly.
				System.Collections.Generic.Dictionary<int,Consume> lvlupReward; CustomMarshaler.Read(__msg, out lvlupReward);
				byte first; CustomMarshaler.Read(__msg, out first);
				// ptg is read as a short on this wire, although the RaidRankItem row type stores
				// Ptg as an int. Each reply's declared local type, not the row class, decides how
				// many bytes are read.
				short ptg; CustomMarshaler.Read(__msg, out ptg);
				int pos; CustomMarshaler.Read(__msg, out pos);
				// The ptg, pos and totalUser trio also ends r_GetEventTowerInfo and r_GetRaidInfo,
				// with the same types: short, int and int.
				int totalUser; CustomMarshaler.Read(__msg, out totalUser);
				return r_AttackRaidPart(remote, rmiContext, error, levelUp, user, damage, exp, part, raidState, lvlupReward, first, ptg, pos, totalUser);
			}
			case Common.r_BattleFail:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The failure reply returns only an error code and the monster dictionary keyed by
				// Guid. The success reply below carries that same dictionary among many other
				// values.
				System.Collections.Generic.Dictionary<System.Guid,Monster> monsters; CustomMarshaler.Read(__msg, out monsters);
				return r_BattleFail(remote, rmiContext, error, monsters);
			}
			case Common.r_BattleResult:
			{
				// This reply carries ten values after the RmiID: error, lastFloor, reward,
				// levelUp, user, raidID, monsterID, friend, monsters and lvlupReward. The monster
				// dictionary comes before lvlupReward, the reverse of nothing else here, so keep
				// that order if fields are added.
				short error; CustomMarshaler.Read(__msg, out error);
				byte lastFloor; CustomMarshaler.Read(__msg, out lastFloor);
				Consume reward; CustomMarshaler.Read(__msg, out reward);
				bool levelUp; CustomMarshaler.Read(__msg, out levelUp);
				User user; CustomMarshaler.Read(__msg, out user);
				int raidID; CustomMarshaler.Read(__msg, out raidID);
				int monsterID; CustomMarshaler.Read(__msg, out monsterID);
				Friend friend; CustomMarshaler.Read(__msg, out friend);
				System.Collections.Generic.Dictionary<System.Guid,Monster> monsters; CustomMarshaler.Read(__msg, out monsters);
				System.Collections.Generic.Dictionary<int,Consume> lvlupReward; CustomMarshaler.Read(__msg, out lvlupReward);
				return r_BattleResult(remote, rmiContext, error, lastFloor, reward, levelUp, user, raidID, monsterID, friend, monsters, lvlupReward);
			}
			case Common.r_BuyItem:
			{
				// r_BuyItem and r_BuyPotion have identical layouts (error, User, Consume) but
				// different IDs, so each is routed to its own handler field.
				short error; CustomMarshaler.Read(__msg, out error);
				User user; CustomMarshaler.Read(__msg, out user);
				Consume consume; CustomMarshaler.Read(__msg, out consume);
				return r_BuyItem(remote, rmiContext, error, user, consume);
			}
			case Common.r_BuyPotion:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				User user; CustomMarshaler.Read(__msg, out user);
				Consume consume; CustomMarshaler.Read(__msg, out consume);
				return r_BuyPotion(remote, rmiContext, error, user, consume);
			}
			case Common.r_CollectCoin:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The pair of a byte-keyed dictionary of int lists followed by an int-keyed
				// dictionary of Consume recurs in the login replies, in r_SetMixMonster and in
				// r_SetTutorialState. The pair is always read in this order.
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList; CustomMarshaler.Read(__msg, out consumeList);
				System.Collections.Generic.Dictionary<int,Consume> consumes; CustomMarshaler.Read(__msg, out consumes);
				return r_CollectCoin(remote, rmiContext, error, consumeList, consumes);
			}
			case Common.r_CreatePrivateRaid:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The RaidList class from the raid data is read here as one value. The marshaler
				// therefore reads its fields as a single unit before the parts list that follows.
				RaidList raid; CustomMarshaler.Read(__msg, out raid);
				System.Collections.Generic.List<Parts> raidParts; CustomMarshaler.Read(__msg, out raidParts);
				return r_CreatePrivateRaid(remote, rmiContext, error, raid, raidParts);
			}
			case Common.r_DclineFriend:
			{
				// Replies such as r_DclineFriend, r_DeleteGift, r_DeleteMessage, r_SendMessage,
				// r_SetAddFriendRequest and r_SetUserProperty carry nothing but the error code.
				short error; CustomMarshaler.Read(__msg, out error);
				return r_DclineFriend(remote, rmiContext, error);
			}
			case Common.r_DelFriendFromFriendKakao:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The Kakao friend add and delete replies share a layout (error, then a long
				// index), and so do the add and delete count replies (error, then an int count).
				long friendKakaoIDX; CustomMarshaler.Read(__msg, out friendKakaoIDX);
				return r_DelFriendFromFriendKakao(remote, rmiContext, error, friendKakaoIDX);
			}
			case Common.r_DelFriendKakao:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				int delCount; CustomMarshaler.Read(__msg, out delCount);
				return r_DelFriendKakao(remote, rmiContext, error, delCount);
			}
			case Common.r_DeleteGift:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				return r_DeleteGift(remote, rmiContext, error);
			}
			case Common.r_DeleteMessage:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				return r_DeleteMessage(remote, rmiContext, error);
			}
			case Common.r_EventFriendKakao:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				int numInvite; CustomMarshaler.Read(__msg, out numInvite);
				int numSignup; CustomMarshaler.Read(__msg, out numSignup);
				return r_EventFriendKakao(remote, rmiContext, error, numInvite, numSignup);
			}
			case Common.r_FieldData:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The five element values are read as shorts in the order air, earth, fire, soul,
				// water. They are followed by the same energy, maxEnergy and rechargeTime trio
				// used by r_AddGem.
				short air; CustomMarshaler.Read(__msg, out air);
				short earth; CustomMarshaler.Read(__msg, out earth);
				short fire; CustomMarshaler.Read(__msg, out fire);
				short soul; CustomMarshaler.Read(__msg, out soul);
				short water; CustomMarshaler.Read(__msg, out water);
				short energy; CustomMarshaler.Read(__msg, out energy);
				short maxEnergy; CustomMarshaler.Read(__msg, out maxEnergy);
				int rechargeTime; CustomMarshaler.Read(__msg, out rechargeTime);
				return r_FieldData(remote, rmiContext, error, air, earth, fire, soul, water, energy, maxEnergy, rechargeTime);
			}
			case Common.r_GetAvailableItemList:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// r_GetAvailableItemList and r_GetItemShop decode the same
				// error-plus-List<ShopItem> layout. Only the RmiID tells them apart.
				System.Collections.Generic.List<ShopItem> items; CustomMarshaler.Read(__msg, out items);
				return r_GetAvailableItemList(remote, rmiContext, error, items);
			}
			case Common.r_GetBattleFriendList:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The battle friend list, the friend list, the friend response list and the friend
				// search result all share one wire shape: error, then a List<Friend>.
				System.Collections.Generic.List<Friend> friends; CustomMarshaler.Read(__msg, out friends);
				return r_GetBattleFriendList(remote, rmiContext, error, friends);
			}
			case Common.r_GetDailyQuestList:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// r_GetDailyQuestList, r_GetQuestList, r_GetUserAchievement and r_GetUserProperty
				// all decode an int-keyed Property dictionary after the error.
				System.Collections.Generic.Dictionary<int,Property> props; CustomMarshaler.Read(__msg, out props);
				return r_GetDailyQuestList(remote, rmiContext, error, props);
			}
			case Common.r_GetEventList:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.Dictionary<int,EventInfo> eventList; CustomMarshaler.Read(__msg, out eventList);
				return r_GetEventList(remote, rmiContext, error, eventList);
			}
			case Common.r_GetEventTowerInfo:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// A single Tower value is read here, whereas r_JoinBattle reads a List<Tower>. The
				// marshaler picks its overload from the declared local type.
				Tower tower; CustomMarshaler.Read(__msg, out tower);
				short ptg; CustomMarshaler.Read(__msg, out ptg);
				int pos; CustomMarshaler.Read(__msg, out pos);
				int totalUser; CustomMarshaler.Read(__msg, out totalUser);
				return r_GetEventTowerInfo(remote, rmiContext, error, tower, ptg, pos, totalUser);
			}
			case Common.r_GetEventTowerRankingList:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The paging values come in the order pos, floor, curpage, totalpage, and only
				// then the list. r_GetWorldRaidRanking2 follows the same pattern with a long
				// totalDamage where this reply has floor.
				int pos; CustomMarshaler.Read(__msg, out pos);
				int floor; CustomMarshaler.Read(__msg, out floor);
				int curpage; CustomMarshaler.Read(__msg, out curpage);
				int totalpage; CustomMarshaler.Read(__msg, out totalpage);
				System.Collections.Generic.List<TowerRankItem> rankingList; CustomMarshaler.Read(__msg, out rankingList);
				return r_GetEventTowerRankingList(remote, rmiContext, error, pos, floor, curpage, totalpage, rankingList);
			}
			case Common.r_GetFriendList:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.List<Friend> friends; CustomMarshaler.Read(__msg, out friends);
				return r_GetFriendList(remote, rmiContext, error, friends);
			}
			case Common.r_GetFriendResponseList:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.List<Friend> friends; CustomMarshaler.Read(__msg, out friends);
				return r_GetFriendResponseList(remote, rmiContext, error, friends);
			}
			case Common.r_GetFriendSearch:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.List<Friend> friends; CustomMarshaler.Read(__msg, out friends);
				return r_GetFriendSearch(remote, rmiContext, error, friends);
			}
			case Common.r_GetGachaInfo:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				User user; CustomMarshaler.Read(__msg, out user);
				return r_GetGachaInfo(remote, rmiContext, error, user);
			}
			case Common.r_GetGiftList2:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// Gifts arrive keyed by long together with a separate totalRow count, so the
				// dictionary can hold fewer entries than totalRow. r_GetMessageList uses the same
				// shape with Messages values.
				System.Collections.Generic.Dictionary<long,Gift> gifts; CustomMarshaler.Read(__msg, out gifts);
				int totalRow; CustomMarshaler.Read(__msg, out totalRow);
				return r_GetGiftList2(remote, rmiContext, error, gifts, totalRow);
			}
			case Common.r_GetItemShop:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.List<ShopItem> items; CustomMarshaler.Read(__msg, out items);
				return r_GetItemShop(remote, rmiContext, error, items);
			}
			case Common.r_GetMessageList:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.Dictionary<long,Messages> messages; CustomMarshaler.Read(__msg, out messages);
				int totalRow; CustomMarshaler.Read(__msg, out totalRow);
				return r_GetMessageList(remote, rmiContext, error, messages, totalRow);
			}
			case Common.r_GetMonsterInfo:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				Monster monster; CustomMarshaler.Read(__msg, out monster);
				return r_GetMonsterInfo(remote, rmiContext, error, monster);
			}
			case Common.r_GetOldEventTowerList:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.List<EventTowerItem> towerList; CustomMarshaler.Read(__msg, out towerList);
				return r_GetOldEventTowerList(remote, rmiContext, error, towerList);
			}
			case Common.r_GetOldRaidList:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The raid history comes as a list of RaidListItem rows. By contrast, r_GetRaidLog
				// below delivers a single string.
				System.Collections.Generic.List<RaidListItem> raidList; CustomMarshaler.Read(__msg, out raidList);
				return r_GetOldRaidList(remote, rmiContext, error, raidList);
			}
			case Common.r_GetOneTimeItem:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// Ten values after the RmiID. The two prices are strings rather than numbers,
				// while count is an int and bonusItemCount is a short, so the reads cannot be
				// merged or reordered.
				string productID; CustomMarshaler.Read(__msg, out productID);
				int classID; CustomMarshaler.Read(__msg, out classID);
				int count; CustomMarshaler.Read(__msg, out count);
				string price; CustomMarshaler.Read(__msg, out price);
				string discountPrice; CustomMarshaler.Read(__msg, out discountPrice);
				int bonusItemClassID; CustomMarshaler.Read(__msg, out bonusItemClassID);
				short bonusItemCount; CustomMarshaler.Read(__msg, out bonusItemCount);
				// expireTime is the last read for this reply and is passed through as an int, just
				// as RaidList stores CreateTime and EndTime as ints.
				int expireTime; CustomMarshaler.Read(__msg, out expireTime);
				return r_GetOneTimeItem(remote, rmiContext, error, productID, classID, count, price, discountPrice, bonusItemClassID, bonusItemCount, expireTime);
			}
			case Common.r_GetOntimeEventInfo:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				Consume consume; CustomMarshaler.Read(__msg, out consume);
				return r_GetOntimeEventInfo(remote, rmiContext, error, consume);
			}
			case Common.r_GetPartInfo:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				Parts part; CustomMarshaler.Read(__msg, out part);
				// The part's friend list is decoded as plain strings, unlike the Friend objects in
				// the friend list replies.
				System.Collections.Generic.List<string> friends; CustomMarshaler.Read(__msg, out friends);
				return r_GetPartInfo(remote, rmiContext, error, part, friends);
			}
			case Common.r_GetPushBlocked:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The push-blocked state travels as a byte next to the account index.
				// r_SetPushBlocked reads the identical layout.
				long accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
				byte pushBlocked; CustomMarshaler.Read(__msg, out pushBlocked);
				return r_GetPushBlocked(remote, rmiContext, error, accountIDX, pushBlocked);
			}
			case Common.r_GetQuestList:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.Dictionary<int,Property> props; CustomMarshaler.Read(__msg, out props);
				return r_GetQuestList(remote, rmiContext, error, props);
			}
			case Common.r_GetRaidInfo:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// This reply holds one RaidList and a phase byte, then the parts list, then the
				// ptg, pos and totalUser trio, so the parts list sits between two groups of
				// scalars.
				RaidList raidList; CustomMarshaler.Read(__msg, out raidList);
				byte phase; CustomMarshaler.Read(__msg, out phase);
				System.Collections.Generic.List<Parts> raidParts; CustomMarshaler.Read(__msg, out raidParts);
				short ptg; CustomMarshaler.Read(__msg, out ptg);
				int pos; CustomMarshaler.Read(__msg, out pos);
				int totalUser; CustomMarshaler.Read(__msg, out totalUser);
				return r_GetRaidInfo(remote, rmiContext, error, raidList, phase, raidParts, ptg, pos, totalUser);
			}
			case Common.r_GetRaidList:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The list reply reads a short rank before the List<RaidList>, and then pos and
				// totalUser, but no ptg.
				short rank; CustomMarshaler.Read(__msg, out rank);
				System.Collections.Generic.List<RaidList> raidList; CustomMarshaler.Read(__msg, out raidList);
				int pos; CustomMarshaler.Read(__msg, out pos);
				int totalUser; CustomMarshaler.Read(__msg, out totalUser);
				return r_GetRaidList(remote, rmiContext, error, rank, raidList, pos, totalUser);
			}
			case Common.r_GetRaidLog:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				string log; CustomMarshaler.Read(__msg, out log);
				return r_GetRaidLog(remote, rmiContext, error, log);
			}
			case Common.r_GetRaidRanking:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The ranking reply holds only a rank as a short after the error; no rows follow.
				short rank; CustomMarshaler.Read(__msg, out rank);
				return r_GetRaidRanking(remote, rmiContext, error, rank);
			}
			case Common.r_GetServerEventDataList:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.List<ServerEventData> serverEventDataList; CustomMarshaler.Read(__msg, out serverEventDataList);
				return r_GetServerEventDataList(remote, rmiContext, error, serverEventDataList);
			}
			case Common.r_GetServerInfo:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The server address arrives as a string ip followed by an int port, in that
				// order.
				string ip; CustomMarshaler.Read(__msg, out ip);
				int port; CustomMarshaler.Read(__msg, out port);
				return r_GetServerInfo(remote, rmiContext, error, ip, port);
			}
			case Common.r_GetTokenCheckFbGp:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// A Guid token is read before the long accountIDX. The Guid has a fixed width, so
				// the order must stay as written for the long to land correctly.
				System.Guid internalToken; CustomMarshaler.Read(__msg, out internalToken);
				long accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
				return r_GetTokenCheckFbGp(remote, rmiContext, error, internalToken, accountIDX);
			}
			case Common.r_GetUserAchievement:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.Dictionary<int,Property> props; CustomMarshaler.Read(__msg, out props);
				return r_GetUserAchievement(remote, rmiContext, error, props);
			}
			case Common.r_GetUserNewMessageList:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// After an int friendCount come three List<long> values (newMessage, newGift and
				// inviteFriendList). They have the same type, so swapping their order would not
				// fail to decode but would hand each list to the wrong parameter.
				int friendCount; CustomMarshaler.Read(__msg, out friendCount);
				System.Collections.Generic.List<long> newMessage; CustomMarshaler.Read(__msg, out newMessage);
				System.Collections.Generic.List<long> newGift; CustomMarshaler.Read(__msg, out newGift);
				System.Collections.Generic.List<long> inviteFriendList; CustomMarshaler.Read(__msg, out inviteFriendList);
				return r_GetUserNewMessageList(remote, rmiContext, error, friendCount, newMessage, newGift, inviteFriendList);
			}
			case Common.r_GetUserProperty:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.Dictionary<int,Property> props; CustomMarshaler.Read(__msg, out props);
				return r_GetUserProperty(remote, rmiContext, error, props);
			}
			case Common.r_GetWorldRaidRanking2:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				int pos; CustomMarshaler.Read(__msg, out pos);
				// totalDamage is read as a long here, while each RaidRankItem row holds Damage as
				// an int.
				long totalDamage; CustomMarshaler.Read(__msg, out totalDamage);
				int curpage; CustomMarshaler.Read(__msg, out curpage);
				int totalpage; CustomMarshaler.Read(__msg, out totalpage);
				System.Collections.Generic.List<RaidRankItem> rankingList; CustomMarshaler.Read(__msg, out rankingList);
				return r_GetWorldRaidRanking2(remote, rmiContext, error, pos, totalDamage, curpage, totalpage, rankingList);
			}
			case Common.r_InviteFriendKakao:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// A single KatokFriend is read here, followed by the invite count and the class ID
				// and short item count granted with it.
				KatokFriend inviteFriend; CustomMarshaler.Read(__msg, out inviteFriend);
				int numInvite; CustomMarshaler.Read(__msg, out numInvite);
				int classID; CustomMarshaler.Read(__msg, out classID);
				short itemCount; CustomMarshaler.Read(__msg, out itemCount);
				return r_InviteFriendKakao(remote, rmiContext, error, inviteFriend, numInvite, classID, itemCount);
			}
			case Common.r_Item:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				Consume consume; CustomMarshaler.Read(__msg, out consume);
				return r_Item(remote, rmiContext, error, consume);
			}
			case Common.r_JoinBattle:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				User user; CustomMarshaler.Read(__msg, out user);
				System.Collections.Generic.List<Tower> tower; CustomMarshaler.Read(__msg, out tower);
				return r_JoinBattle(remote, rmiContext, error, user, tower);
			}
			case Common.r_Login2:
			{
				// Login replies read ten values: error, notice, user, monsters, consumeList,
				// collectionList, consumes, props, bQuest and fp. r_LoginTStore, r_Relogin and
				// r_ReloginTStore use exactly this layout.
				short error; CustomMarshaler.Read(__msg, out error);
				string notice; CustomMarshaler.Read(__msg, out notice);
				User user; CustomMarshaler.Read(__msg, out user);
				System.Collections.Generic.Dictionary<System.Guid,Monster> monsters; CustomMarshaler.Read(__msg, out monsters);
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList; CustomMarshaler.Read(__msg, out consumeList);
				System.Collections.Generic.Dictionary<int,short> collectionList; CustomMarshaler.Read(__msg, out collectionList);
				System.Collections.Generic.Dictionary<int,Consume> consumes; CustomMarshaler.Read(__msg, out consumes);
				System.Collections.Generic.Dictionary<int,Property> props; CustomMarshaler.Read(__msg, out props);
				bool bQuest; CustomMarshaler.Read(__msg, out bQuest);
				short fp; CustomMarshaler.Read(__msg, out fp);
				return r_Login2(remote, rmiContext, error, notice, user, monsters, consumeList, collectionList, consumes, props, bQuest, fp);
			}
			case Common.r_LoginFbGp:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				string notice; CustomMarshaler.Read(__msg, out notice);
				User user; CustomMarshaler.Read(__msg, out user);
				System.Collections.Generic.Dictionary<System.Guid,Monster> monsters; CustomMarshaler.Read(__msg, out monsters);
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList; CustomMarshaler.Read(__msg, out consumeList);
				System.Collections.Generic.Dictionary<int,short> collectionList; CustomMarshaler.Read(__msg, out collectionList);
				System.Collections.Generic.Dictionary<int,Consume> consumes; CustomMarshaler.Read(__msg, out consumes);
				System.Collections.Generic.Dictionary<int,Property> props; CustomMarshaler.Read(__msg, out props);
				bool bQuest; CustomMarshaler.Read(__msg, out bQuest);
				short fp; CustomMarshaler.Read(__msg, out fp);
				// deckBundle is a dictionary of byte to dictionary of byte to Guid, read last and
				// only in this login variant and its three counterparts. It uses the same Guid
				// type as the monster dictionary's keys.
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.Dictionary<byte,System.Guid>> deckBundle; CustomMarshaler.Read(__msg, out deckBundle);
				return r_LoginFbGp(remote, rmiContext, error, notice, user, monsters, consumeList, collectionList, consumes, props, bQuest, fp, deckBundle);
			}
			case Common.r_LoginTStore2:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				string notice; CustomMarshaler.Read(__msg, out notice);
				User user; CustomMarshaler.Read(__msg, out user);
				System.Collections.Generic.Dictionary<System.Guid,Monster> monsters; CustomMarshaler.Read(__msg, out monsters);
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList; CustomMarshaler.Read(__msg, out consumeList);
				System.Collections.Generic.Dictionary<int,short> collectionList; CustomMarshaler.Read(__msg, out collectionList);
				System.Collections.Generic.Dictionary<int,Consume> consumes; CustomMarshaler.Read(__msg, out consumes);
				System.Collections.Generic.Dictionary<int,Property> props; CustomMarshaler.Read(__msg, out props);
				bool bQuest; CustomMarshaler.Read(__msg, out bQuest);
				short fp; CustomMarshaler.Read(__msg, out fp);
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.Dictionary<byte,System.Guid>> deckBundle; CustomMarshaler.Read(__msg, out deckBundle);
				return r_LoginTStore2(remote, rmiContext, error, notice, user, monsters, consumeList, collectionList, consumes, props, bQuest, fp, deckBundle);
			}
			case Common.r_LoginTStore:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				string notice; CustomMarshaler.Read(__msg, out notice);
				User user; CustomMarshaler.Read(__msg, out user);
				System.Collections.Generic.Dictionary<System.Guid,Monster> monsters; CustomMarshaler.Read(__msg, out monsters);
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList; CustomMarshaler.Read(__msg, out consumeList);
				System.Collections.Generic.Dictionary<int,short> collectionList; CustomMarshaler.Read(__msg, out collectionList);
				System.Collections.Generic.Dictionary<int,Consume> consumes; CustomMarshaler.Read(__msg, out consumes);
				System.Collections.Generic.Dictionary<int,Property> props; CustomMarshaler.Read(__msg, out props);
				bool bQuest; CustomMarshaler.Read(__msg, out bQuest);
				short fp; CustomMarshaler.Read(__msg, out fp);
				// This variant stops after fp with no deckBundle read, so any extra bytes the
				// server appended would be left unread.
				return r_LoginTStore(remote, rmiContext, error, notice, user, monsters, consumeList, collectionList, consumes, props, bQuest, fp);
			}
			case Common.r_MonsterCoin:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The item index is a Guid, the same type as Recipe.ItemIDX, followed by the int
				// classID and an int count.
				System.Guid itemIDX; CustomMarshaler.Read(__msg, out itemIDX);
				int classID; CustomMarshaler.Read(__msg, out classID);
				int itemCount; CustomMarshaler.Read(__msg, out itemCount);
				return r_MonsterCoin(remote, rmiContext, error, itemIDX, classID, itemCount);
			}
			case Common.r_MonsterEvolution:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// Two Monster values are read back to back, bMonster first and then aMonster,
				// before the consume dictionary. r_MonsterTraining shares this exact layout, so
				// the two handlers receive identically shaped arguments.
				Monster bMonster; CustomMarshaler.Read(__msg, out bMonster);
				Monster aMonster; CustomMarshaler.Read(__msg, out aMonster);
				System.Collections.Generic.Dictionary<int,Consume> consumes; CustomMarshaler.Read(__msg, out consumes);
				return r_MonsterEvolution(remote, rmiContext, error, bMonster, aMonster, consumes);
			}
			case Common.r_MonsterReGeneration:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The capitalised local Token is just a Consume value. It is the only argument
				// after the error in this reply, while r_MonsterReborn reads a Monster before its
				// Token.
				Consume Token; CustomMarshaler.Read(__msg, out Token);
				return r_MonsterReGeneration(remote, rmiContext, error, Token);
			}
			case Common.r_MonsterReborn:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				Monster monster; CustomMarshaler.Read(__msg, out monster);
				Consume Token; CustomMarshaler.Read(__msg, out Token);
				return r_MonsterReborn(remote, rmiContext, error, monster, Token);
			}
			case Common.r_MonsterSummon:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// Despite the plural name, monsters is a single Monster, read before the User.
				Monster monsters; CustomMarshaler.Read(__msg, out monsters);
				User user; CustomMarshaler.Read(__msg, out user);
				return r_MonsterSummon(remote, rmiContext, error, monsters, user);
			}
			case Common.r_MonsterTraining:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				Monster bMonster; CustomMarshaler.Read(__msg, out bMonster);
				Monster aMonster; CustomMarshaler.Read(__msg, out aMonster);
				System.Collections.Generic.Dictionary<int,Consume> consumes; CustomMarshaler.Read(__msg, out consumes);
				return r_MonsterTraining(remote, rmiContext, error, bMonster, aMonster, consumes);
			}
			case Common.r_NewAlert:
			{
				// No error code is read for this reply: the first value after the RmiID is a byte
				// flag, then a long idx.
				byte flag; CustomMarshaler.Read(__msg, out flag);
				long idx; CustomMarshaler.Read(__msg, out idx);
				return r_NewAlert(remote, rmiContext, flag, idx);
			}
			case Common.r_PlayGacha2:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The second gacha variant returns a List<Consume> and the gachaID. The third adds
				// mileage, rewardClassID and rewardCount, and the first returns a single Consume
				// in place of the list.
				System.Collections.Generic.List<Consume> consumeList; CustomMarshaler.Read(__msg, out consumeList);
				int gachaID; CustomMarshaler.Read(__msg, out gachaID);
				return r_PlayGacha2(remote, rmiContext, error, consumeList, gachaID);
			}
			case Common.r_PlayGacha3:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.List<Consume> consumeList; CustomMarshaler.Read(__msg, out consumeList);
				int gachaID; CustomMarshaler.Read(__msg, out gachaID);
				int mileage; CustomMarshaler.Read(__msg, out mileage);
				int rewardClassID; CustomMarshaler.Read(__msg, out rewardClassID);
				int rewardCount; CustomMarshaler.Read(__msg, out rewardCount);
				return r_PlayGacha3(remote, rmiContext, error, consumeList, gachaID, mileage, rewardClassID, rewardCount);
			}
			case Common.r_PlayGacha:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				Consume consume; CustomMarshaler.Read(__msg, out consume);
				int gachaID; CustomMarshaler.Read(__msg, out gachaID);
				return r_PlayGacha(remote, rmiContext, error, consume, gachaID);
			}
			case Common.r_Potion:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The potion reply carries only the error and an int potionCount.
				int potionCount; CustomMarshaler.Read(__msg, out potionCount);
				return r_Potion(remote, rmiContext, error, potionCount);
			}
			case Common.r_QuestAbandon:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				Property prop; CustomMarshaler.Read(__msg, out prop);
				return r_QuestAbandon(remote, rmiContext, error, prop);
			}
			case Common.r_RaidNotification:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// Here the raid notification reuses the byte-to-int-list dictionary shape, under
				// the name raidList.
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> raidList; CustomMarshaler.Read(__msg, out raidList);
				return r_RaidNotification(remote, rmiContext, error, raidList);
			}
			case Common.r_ReadMessage:
			{
				// Nothing is read after the RmiID, so the handler gets only the remote host and
				// the context.
				return r_ReadMessage(remote, rmiContext);
			}
			case Common.r_RefreshBp:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// Both refresh replies read an int token and then a short value: bp for
				// r_RefreshBp, energy for r_RefreshEnergy.
				int token; CustomMarshaler.Read(__msg, out token);
				short bp; CustomMarshaler.Read(__msg, out bp);
				return r_RefreshBp(remote, rmiContext, error, token, bp);
			}
			case Common.r_RefreshEnergy:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				int token; CustomMarshaler.Read(__msg, out token);
				short energy; CustomMarshaler.Read(__msg, out energy);
				return r_RefreshEnergy(remote, rmiContext, error, token, energy);
			}
			case Common.r_Relogin:
			{
				// Relogin mirrors r_Login2 field for field, so a change to one login layout must
				// be repeated in every case that shares it.
				short error; CustomMarshaler.Read(__msg, out error);
				string notice; CustomMarshaler.Read(__msg, out notice);
				User user; CustomMarshaler.Read(__msg, out user);
				System.Collections.Generic.Dictionary<System.Guid,Monster> monsters; CustomMarshaler.Read(__msg, out monsters);
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList; CustomMarshaler.Read(__msg, out consumeList);
				System.Collections.Generic.Dictionary<int,short> collectionList; CustomMarshaler.Read(__msg, out collectionList);
				System.Collections.Generic.Dictionary<int,Consume> consumes; CustomMarshaler.Read(__msg, out consumes);
				System.Collections.Generic.Dictionary<int,Property> props; CustomMarshaler.Read(__msg, out props);
				bool bQuest; CustomMarshaler.Read(__msg, out bQuest);
				short fp; CustomMarshaler.Read(__msg, out fp);
				return r_Relogin(remote, rmiContext, error, notice, user, monsters, consumeList, collectionList, consumes, props, bQuest, fp);
			}
			case Common.r_ReloginFbGp:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				string notice; CustomMarshaler.Read(__msg, out notice);
				User user; CustomMarshaler.Read(__msg, out user);
				System.Collections.Generic.Dictionary<System.Guid,Monster> monsters; CustomMarshaler.Read(__msg, out monsters);
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList; CustomMarshaler.Read(__msg, out consumeList);
				System.Collections.Generic.Dictionary<int,short> collectionList; CustomMarshaler.Read(__msg, out collectionList);
				System.Collections.Generic.Dictionary<int,Consume> consumes; CustomMarshaler.Read(__msg, out consumes);
				System.Collections.Generic.Dictionary<int,Property> props; CustomMarshaler.Read(__msg, out props);
				bool bQuest; CustomMarshaler.Read(__msg, out bQuest);
				short fp; CustomMarshaler.Read(__msg, out fp);
				// As in r_LoginFbGp, deckBundle is the eleventh and final value after the error.
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.Dictionary<byte,System.Guid>> deckBundle; CustomMarshaler.Read(__msg, out deckBundle);
				return r_ReloginFbGp(remote, rmiContext, error, notice, user, monsters, consumeList, collectionList, consumes, props, bQuest, fp, deckBundle);
			}
			case Common.r_ReloginTStore2:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				string notice; CustomMarshaler.Read(__msg, out notice);
				User user; CustomMarshaler.Read(__msg, out user);
				System.Collections.Generic.Dictionary<System.Guid,Monster> monsters; CustomMarshaler.Read(__msg, out monsters);
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList; CustomMarshaler.Read(__msg, out consumeList);
				System.Collections.Generic.Dictionary<int,short> collectionList; CustomMarshaler.Read(__msg, out collectionList);
				System.Collections.Generic.Dictionary<int,Consume> consumes; CustomMarshaler.Read(__msg, out consumes);
				System.Collections.Generic.Dictionary<int,Property> props; CustomMarshaler.Read(__msg, out props);
				bool bQuest; CustomMarshaler.Read(__msg, out bQuest);
				short fp; CustomMarshaler.Read(__msg, out fp);
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.Dictionary<byte,System.Guid>> deckBundle; CustomMarshaler.Read(__msg, out deckBundle);
				return r_ReloginTStore2(remote, rmiContext, error, notice, user, monsters, consumeList, collectionList, consumes, props, bQuest, fp, deckBundle);
			}
			case Common.r_ReloginTStore:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				string notice; CustomMarshaler.Read(__msg, out notice);
				User user; CustomMarshaler.Read(__msg, out user);
				System.Collections.Generic.Dictionary<System.Guid,Monster> monsters; CustomMarshaler.Read(__msg, out monsters);
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList; CustomMarshaler.Read(__msg, out consumeList);
				System.Collections.Generic.Dictionary<int,short> collectionList; CustomMarshaler.Read(__msg, out collectionList);
				System.Collections.Generic.Dictionary<int,Consume> consumes; CustomMarshaler.Read(__msg, out consumes);
				System.Collections.Generic.Dictionary<int,Property> props; CustomMarshaler.Read(__msg, out props);
				bool bQuest; CustomMarshaler.Read(__msg, out bQuest);
				short fp; CustomMarshaler.Read(__msg, out fp);
				return r_ReloginTStore(remote, rmiContext, error, notice, user, monsters, consumeList, collectionList, consumes, props, bQuest, fp);
			}
			case Common.r_RemoveMonster:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// Removing a monster returns just the updated User. r_SetDelFriend,
				// r_SetFriendResponse, r_UnLockNewSlot, r_UpdateBp, r_UpdateEnergy and r_UserInfo
				// share this error-plus-User layout.
				User user; CustomMarshaler.Read(__msg, out user);
				return r_RemoveMonster(remote, rmiContext, error, user);
			}
			case Common.r_RequestAllGift2:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.Dictionary<int,Consume> gifts; CustomMarshaler.Read(__msg, out gifts);
				// Claimed gifts arrive as an int-keyed Consume dictionary. The excluded ones come
				// as a List<long>, the same key type as the gift list dictionary.
				System.Collections.Generic.List<long> excludeGifts; CustomMarshaler.Read(__msg, out excludeGifts);
				return r_RequestAllGift2(remote, rmiContext, error, gifts, excludeGifts);
			}
			case Common.r_RequestBannerInfo:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.List<BannerInfo> bannerList; CustomMarshaler.Read(__msg, out bannerList);
				return r_RequestBannerInfo(remote, rmiContext, error, bannerList);
			}
			case Common.r_RequestFriendKakao:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.List<KatokFriend> katokFriends; CustomMarshaler.Read(__msg, out katokFriends);
				return r_RequestFriendKakao(remote, rmiContext, error, katokFriends);
			}
			case Common.r_RequestGift2:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.Dictionary<int,Consume> gifts; CustomMarshaler.Read(__msg, out gifts);
				return r_RequestGift2(remote, rmiContext, error, gifts);
			}
			case Common.r_RequestVersionInfo:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// Wire order is error, then a byte device, a version string and a byte newVersion.
				byte device; CustomMarshaler.Read(__msg, out device);
				string version; CustomMarshaler.Read(__msg, out version);
				byte newVersion; CustomMarshaler.Read(__msg, out newVersion);
				return r_RequestVersionInfo(remote, rmiContext, error, device, version, newVersion);
			}
			case Common.r_SendGiftFriendKakao:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				long friendKakaoIDX; CustomMarshaler.Read(__msg, out friendKakaoIDX);
				// checkBlock is a byte read between the friend index and the class ID. The item
				// count that follows is a short, as in the other Kakao gift and invite replies.
				byte checkBlock; CustomMarshaler.Read(__msg, out checkBlock);
				int classID; CustomMarshaler.Read(__msg, out classID);
				short itemCount; CustomMarshaler.Read(__msg, out itemCount);
				return r_SendGiftFriendKakao(remote, rmiContext, error, friendKakaoIDX, checkBlock, classID, itemCount);
			}
			case Common.r_SendMessage:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				return r_SendMessage(remote, rmiContext, error);
			}
			case Common.r_SetAchievement:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// An achievement update reads the Property, then a byte step, a byte complete and
				// an int ap.
				Property prop; CustomMarshaler.Read(__msg, out prop);
				byte step; CustomMarshaler.Read(__msg, out step);
				byte complete; CustomMarshaler.Read(__msg, out complete);
				int ap; CustomMarshaler.Read(__msg, out ap);
				return r_SetAchievement(remote, rmiContext, error, prop, step, complete, ap);
			}
			case Common.r_SetAddFriendRequest:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				return r_SetAddFriendRequest(remote, rmiContext, error);
			}
			case Common.r_SetCampSelect:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				Monster monster; CustomMarshaler.Read(__msg, out monster);
				return r_SetCampSelect(remote, rmiContext, error, monster);
			}
			case Common.r_SetDailyQuestRefresh:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				User user; CustomMarshaler.Read(__msg, out user);
				System.Collections.Generic.Dictionary<int,Property> props; CustomMarshaler.Read(__msg, out props);
				return r_SetDailyQuestRefresh(remote, rmiContext, error, user, props);
			}
			case Common.r_SetDelFriend:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				User user; CustomMarshaler.Read(__msg, out user);
				return r_SetDelFriend(remote, rmiContext, error, user);
			}
			case Common.r_SetFriendResponse:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				User user; CustomMarshaler.Read(__msg, out user);
				return r_SetFriendResponse(remote, rmiContext, error, user);
			}
			case Common.r_SetKatokGiftBlocked:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				long accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
				// The Kakao gift-blocked state, like the push-blocked state, travels as a byte
				// after the long accountIDX.
				byte katokGiftBlocked; CustomMarshaler.Read(__msg, out katokGiftBlocked);
				return r_SetKatokGiftBlocked(remote, rmiContext, error, accountIDX, katokGiftBlocked);
			}
			case Common.r_SetKatokUnregister:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The account-only replies (r_SetKatokUnregister and the three TStore replies
				// below) read just the error and the long accountIDX.
				long accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
				return r_SetKatokUnregister(remote, rmiContext, error, accountIDX);
			}
			case Common.r_SetMixMonster:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList; CustomMarshaler.Read(__msg, out consumeList);
				System.Collections.Generic.Dictionary<int,Consume> consumes; CustomMarshaler.Read(__msg, out consumes);
				int classid; CustomMarshaler.Read(__msg, out classid);
				return r_SetMixMonster(remote, rmiContext, error, consumeList, consumes, classid);
			}
			case Common.r_SetMonsterTeamDeck:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The deck bundle comes first and the selected deck byte after it, the reverse of
				// what a reader might expect.
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.Dictionary<byte,System.Guid>> deckBundle; CustomMarshaler.Read(__msg, out deckBundle);
				byte deck; CustomMarshaler.Read(__msg, out deck);
				return r_SetMonsterTeamDeck(remote, rmiContext, error, deckBundle, deck);
			}
			case Common.r_SetMonsterTeam:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.Dictionary<System.Guid,Monster> monsters; CustomMarshaler.Read(__msg, out monsters);
				return r_SetMonsterTeam(remote, rmiContext, error, monsters);
			}
			case Common.r_SetPushBlocked:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				long accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
				byte pushBlocked; CustomMarshaler.Read(__msg, out pushBlocked);
				return r_SetPushBlocked(remote, rmiContext, error, accountIDX, pushBlocked);
			}
			case Common.r_SetQuestEnd:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// Quest completion reads levelUp and user in the same order as r_AttackRaidPart,
				// then a Consume token and the Property, with lvlupReward last.
				bool levelUp; CustomMarshaler.Read(__msg, out levelUp);
				User user; CustomMarshaler.Read(__msg, out user);
				Consume token; CustomMarshaler.Read(__msg, out token);
				Property prop; CustomMarshaler.Read(__msg, out prop);
				System.Collections.Generic.Dictionary<int,Consume> lvlupReward; CustomMarshaler.Read(__msg, out lvlupReward);
				return r_SetQuestEnd(remote, rmiContext, error, levelUp, user, token, prop, lvlupReward);
			}
			case Common.r_SetQuestStart:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// r_SetQuestStart and r_SetQuestState have identical error-plus-Property layouts,
				// as does r_QuestAbandon.
				Property prop; CustomMarshaler.Read(__msg, out prop);
				return r_SetQuestStart(remote, rmiContext, error, prop);
			}
			case Common.r_SetQuestState:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				Property prop; CustomMarshaler.Read(__msg, out prop);
				return r_SetQuestState(remote, rmiContext, error, prop);
			}
			case Common.r_SetTStoreLogout:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				long accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
				return r_SetTStoreLogout(remote, rmiContext, error, accountIDX);
			}
			case Common.r_SetTStorePW:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				long accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
				return r_SetTStorePW(remote, rmiContext, error, accountIDX);
			}
			case Common.r_SetTStoreUnregister:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				long accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
				return r_SetTStoreUnregister(remote, rmiContext, error, accountIDX);
			}
			case Common.r_SetTianaCostumeSelect:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// Only the selected costume ID, an int, follows the error.
				int costumeID; CustomMarshaler.Read(__msg, out costumeID);
				return r_SetTianaCostumeSelect(remote, rmiContext, error, costumeID);
			}
			case Common.r_SetTutorialState:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				User user; CustomMarshaler.Read(__msg, out user);
				// The tutorial reply reads the User first and then the same consumeList, consumes
				// and props group the login replies carry, in the same order.
				System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList; CustomMarshaler.Read(__msg, out consumeList);
				System.Collections.Generic.Dictionary<int,Consume> consumes; CustomMarshaler.Read(__msg, out consumes);
				System.Collections.Generic.Dictionary<int,Property> props; CustomMarshaler.Read(__msg, out props);
				return r_SetTutorialState(remote, rmiContext, error, user, consumeList, consumes, props);
			}
			case Common.r_SetUserNickName:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				string nickName; CustomMarshaler.Read(__msg, out nickName);
				return r_SetUserNickName(remote, rmiContext, error, nickName);
			}
			case Common.r_SetUserProperty:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				return r_SetUserProperty(remote, rmiContext, error);
			}
			case Common.r_ShortMessage2:
			{
				// Like r_NewAlert, this reply has no error code. Its first value is a short
				// displayTime, followed by a byte type, a short msgType and a list of strings.
				short displayTime; CustomMarshaler.Read(__msg, out displayTime);
				byte type; CustomMarshaler.Read(__msg, out type);
				short msgType; CustomMarshaler.Read(__msg, out msgType);
				System.Collections.Generic.List<string> values; CustomMarshaler.Read(__msg, out values);
				return r_ShortMessage2(remote, rmiContext, displayTime, type, msgType, values);
			}
			case Common.r_SignupFriendKakao:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				System.Collections.Generic.List<KatokFriend> signupFriends; CustomMarshaler.Read(__msg, out signupFriends);
				// After the signed-up friends list come the count, the granted classID and a short
				// itemCount, the same tail as r_InviteFriendKakao.
				int numSignup; CustomMarshaler.Read(__msg, out numSignup);
				int classID; CustomMarshaler.Read(__msg, out classID);
				short itemCount; CustomMarshaler.Read(__msg, out itemCount);
				return r_SignupFriendKakao(remote, rmiContext, error, signupFriends, numSignup, classID, itemCount);
			}
			case Common.r_Token:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				int tokenCount; CustomMarshaler.Read(__msg, out tokenCount);
				return r_Token(remote, rmiContext, error, tokenCount);
			}
			case Common.r_TowerClear:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The tower clear reply reads a Consume and then a Property, with no User.
				Consume token; CustomMarshaler.Read(__msg, out token);
				Property prop; CustomMarshaler.Read(__msg, out prop);
				return r_TowerClear(remote, rmiContext, error, token, prop);
			}
			case Common.r_UnLockNewSlot:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				User user; CustomMarshaler.Read(__msg, out user);
				return r_UnLockNewSlot(remote, rmiContext, error, user);
			}
			case Common.r_UpdateBp:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				User user; CustomMarshaler.Read(__msg, out user);
				return r_UpdateBp(remote, rmiContext, error, user);
			}
			case Common.r_UpdateEnergy:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				User user; CustomMarshaler.Read(__msg, out user);
				return r_UpdateEnergy(remote, rmiContext, error, user);
			}
			case Common.r_UseBpPotion:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				// The BP potion reply reads a short bp before the Consume. r_UseCoupon instead
				// reads an int classID and a short itemCount.
				short bp; CustomMarshaler.Read(__msg, out bp);
				Consume consume; CustomMarshaler.Read(__msg, out consume);
				return r_UseBpPotion(remote, rmiContext, error, bp, consume);
			}
			case Common.r_UseCoupon:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				int classID; CustomMarshaler.Read(__msg, out classID);
				short itemCount; CustomMarshaler.Read(__msg, out itemCount);
				return r_UseCoupon(remote, rmiContext, error, classID, itemCount);
			}
			case Common.r_UserInfo:
			{
				short error; CustomMarshaler.Read(__msg, out error);
				User user; CustomMarshaler.Read(__msg, out user);
				return r_UserInfo(remote, rmiContext, error, user);
			}
			// An RmiID with no case here is reported as unprocessed. Its remaining bytes are not
			// read, so the RmiStub base decides what happens next.
			default:
				return false;
		}
	}
}

}
