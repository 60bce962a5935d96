/*
 * Defines the numeric message identifiers for remote calls in the S2C namespace, as RmiID values
 * from the Nettention.Proud library, plus a static array that gathers them. Each identifier is a
 * plain integer cast to RmiID, so the integer is what travels on the wire and must match on both
 * ends of a connection. The constants are grouped by feature into numeric bands, mostly one band
 * of thousands per feature, and the array repeats them in declaration order so code can walk the
 * whole set without naming each one.
 */
using Nettention.Proud;

namespace S2C
{
	/// <summary>
	/// Holds no instance state; every member is static or const, so it is used only through the
	/// type name.
	/// </summary>
	public class Common
	{
		/// <summary>
		/// Because these are const, their values are copied into any assembly that reads them at
		/// compile time, so changing a number here only reaches callers once they are rebuilt.
		/// </summary>
		public const RmiID r_GetServerInfo = (RmiID)30000;
		public const RmiID r_GetTokenCheck = (RmiID)30010;
		public const RmiID r_GetTokenCheckFbGp = (RmiID)30020;
		/// <summary>
		/// The 31000 band covers alerts, short messages and the TStore login, relogin, password,
		/// logout and unregister calls. A trailing 2 in a name sits one above its base, as with
		/// ShortMessage at 31010 and ShortMessage2 at 31011.
		/// </summary>
		public const RmiID r_NewAlert = (RmiID)31000;
		public const RmiID r_ShortMessage = (RmiID)31010;
		public const RmiID r_ShortMessage2 = (RmiID)31011;
		/// <summary>
		/// LoginTStore and ReloginTStore each have a 2 variant at base plus one: 31060 to 31061 and
		/// 31070 to 31071.
		/// </summary>
		public const RmiID r_LoginTStore = (RmiID)31060;
		public const RmiID r_LoginTStore2 = (RmiID)31061;
		public const RmiID r_ReloginTStore = (RmiID)31070;
		public const RmiID r_ReloginTStore2 = (RmiID)31071;
		public const RmiID r_SetTStorePW = (RmiID)31075;
		public const RmiID r_SetTStoreLogout = (RmiID)31080;
		public const RmiID r_SetTStoreUnregister = (RmiID)31090;
		/// <summary>
		/// The 32000 band holds the FbGp login and relogin pair (32000 and 32070) and the version
		/// and banner requests, which sit one apart at 32090 and 32091.
		/// </summary>
		public const RmiID r_LoginFbGp = (RmiID)32000;
		public const RmiID r_ReloginFbGp = (RmiID)32070;
		public const RmiID r_RequestVersionInfo = (RmiID)32090;
		public const RmiID r_RequestBannerInfo = (RmiID)32091;

		/// <summary>
		/// The Kakao friend calls run from 32100 to 32127. Most of the later ones are packed one
		/// apart (32121, 32122, 32125 to 32127) rather than spaced by ten.
		/// </summary>
		public const RmiID r_RequestFriendKakao = (RmiID)32100;
		public const RmiID r_DelFriendKakao = (RmiID)32110;
		public const RmiID r_AddFriendKakao = (RmiID)32115;
		public const RmiID r_EventFriendKakao = (RmiID)12120;
		public const RmiID r_InviteFriendKakao = (RmiID)32121;
		public const RmiID r_SignupFriendKakao = (RmiID)32122;
		public const RmiID r_AddFriendFromFriendKakao = (RmiID)32125;
		public const RmiID r_DelFriendFromFriendKakao = (RmiID)32126;
		public const RmiID r_SendGiftFriendKakao = (RmiID)32127;

		/// <summary>
		/// These five calls use 30128 to 30134, inside the 30000 band, even though they are
		/// declared after the 32000 constants.
		/// </summary>
		public const RmiID r_SetKatokGiftBlocked = (RmiID)30128;
		public const RmiID r_SetKatokUnregister = (RmiID)30130;
		public const RmiID r_GetPushBlocked = (RmiID)30132;
		public const RmiID r_SetPushBlocked = (RmiID)30133;
		public const RmiID r_SetDeckNumber = (RmiID)30134;
		/// <summary>
		/// The 40000 band carries login, camp and costume selection, tutorial state, user info,
		/// nickname, Bp updates and relogin. The numbers step by ten, with SetTianaCostumeSelect
		/// and RequestOnActivateUpdate placed one above a round value.
		/// </summary>
		public const RmiID r_Login2 = (RmiID)40000;
		public const RmiID r_SetCampSelect = (RmiID)40010;
		public const RmiID r_SetTianaCostumeSelect = (RmiID)40011;
		public const RmiID r_SetTutorialState = (RmiID)40020;
		public const RmiID r_UserInfo = (RmiID)40030;
		public const RmiID r_SetUserNickName = (RmiID)40040;
		public const RmiID r_UpdateBp = (RmiID)40050;
		public const RmiID r_RequestOnActivateUpdate = (RmiID)40061;
		public const RmiID r_Relogin = (RmiID)40070;
		/// <summary>
		/// The 41000 band groups monster list, summon, team and deck, slot, training, regeneration,
		/// evolution, material, mix and reborn calls. SetMonsterTeamDeck takes 41041, one above
		/// SetMonsterTeam.
		/// </summary>
		public const RmiID r_GetMonsterList = (RmiID)41000;
		public const RmiID r_GetMonsterInfo = (RmiID)41010;
		public const RmiID r_MonsterSummon = (RmiID)41020;
		public const RmiID r_CollectCoin = (RmiID)41030;
		public const RmiID r_SetMonsterTeam = (RmiID)41040;
		public const RmiID r_SetMonsterTeamDeck = (RmiID)41041;
		public const RmiID r_MonsterTeamReGeneration = (RmiID)41050;
		public const RmiID r_UnLockNewSlot = (RmiID)41060;
		public const RmiID r_RemoveMonster = (RmiID)41070;
		public const RmiID r_MonsterTraining = (RmiID)41080;
		public const RmiID r_MonsterReGeneration = (RmiID)41090;
		public const RmiID r_MonsterEvolution = (RmiID)41100;
		public const RmiID r_GetMaterialList = (RmiID)41110;
		public const RmiID r_SetMixMonster = (RmiID)41120;
		public const RmiID r_MonsterRebornX = (RmiID)41130;
		public const RmiID r_MonsterReborn = (RmiID)41140;
		/// <summary>
		/// The 42000 band covers currency and item grants and Bp and energy refreshes. The gacha
		/// calls start at 42200, with PlayGacha2 and PlayGacha3 at 42211 and 42212.
		/// </summary>
		public const RmiID r_MonsterCoin = (RmiID)42000;
		public const RmiID r_Token = (RmiID)42010;
		public const RmiID r_Item = (RmiID)42020;
		public const RmiID r_Potion = (RmiID)42030;
		public const RmiID r_AddRecipe = (RmiID)42040;
		public const RmiID r_UseBpPotion = (RmiID)42100;
		public const RmiID r_RefreshBp = (RmiID)42110;
		public const RmiID r_RefreshEnergy = (RmiID)42120;
		public const RmiID r_GetGachaInfo = (RmiID)42200;
		public const RmiID r_PlayGacha = (RmiID)42210;
		public const RmiID r_PlayGacha2 = (RmiID)42211;
		public const RmiID r_PlayGacha3 = (RmiID)42212;
		/// <summary>
		/// 43000 and 44000 are small bands, for field data, gems and energy, and for user property
		/// and achievement reads and writes.
		/// </summary>
		public const RmiID r_FieldData = (RmiID)43000;
		public const RmiID r_AddGem = (RmiID)43010;
		public const RmiID r_UpdateEnergy = (RmiID)43020;
		public const RmiID r_GetUserProperty = (RmiID)44000;
		public const RmiID r_SetUserProperty = (RmiID)44010;
		public const RmiID r_GetUserAchievement = (RmiID)44020;
		/// <summary>
		/// The 45000 band holds the battle join and result messages, tower clear and battle
		/// failure, spaced by ten.
		/// </summary>
		public const RmiID r_JoinBattle = (RmiID)45000;
		public const RmiID r_BattleResult = (RmiID)45010;
		public const RmiID r_TowerClear = (RmiID)45020;
		public const RmiID r_BattleFail = (RmiID)45030;
		/// <summary>
		/// The 46000 band starts with the raid calls (46000 to 46090). GetWorldRaidRanking2 sits at
		/// 46081, one above its base.
		/// </summary>
		public const RmiID r_RaidNotification = (RmiID)46000;
		public const RmiID r_CreatePrivateRaid = (RmiID)46010;
		public const RmiID r_GetRaidList = (RmiID)46020;
		public const RmiID r_GetRaidInfo = (RmiID)46030;
		public const RmiID r_GetPartInfo = (RmiID)46040;
		public const RmiID r_AttackRaidPart = (RmiID)46050;
		public const RmiID r_GetRaidLog = (RmiID)46060;
		public const RmiID r_GetRaidRanking = (RmiID)46070;
		public const RmiID r_GetWorldRaidRanking = (RmiID)46080;
		public const RmiID r_GetWorldRaidRanking2 = (RmiID)46081;
		public const RmiID r_GetOldRaidList = (RmiID)46090;
		/// <summary>
		/// The event calls continue the 46000 band from 46100 to 46150, after the raid entries.
		/// </summary>
		public const RmiID r_GetEventList = (RmiID)46100;
		public const RmiID r_GetEventTowerInfo = (RmiID)46110;
		public const RmiID r_GetOntimeEventInfo = (RmiID)46120;
		public const RmiID r_GetEventTowerRankingList = (RmiID)46130;
		public const RmiID r_GetOldEventTowerList = (RmiID)46140;
		public const RmiID r_GetServerEventDataList = (RmiID)46150;
		/// <summary>
		/// The 47000 band holds quest start, state, end, abandon and list calls. The daily quest
		/// variants take 47041 and 47042, achievements take 47100 and coupons take 47200.
		/// </summary>
		public const RmiID r_SetQuestStart = (RmiID)47000;
		public const RmiID r_SetQuestState = (RmiID)47010;
		public const RmiID r_SetQuestEnd = (RmiID)47020;
		public const RmiID r_QuestAbandon = (RmiID)47030;
		public const RmiID r_GetQuestList = (RmiID)47040;
		public const RmiID r_GetDailyQuestList = (RmiID)47041;
		public const RmiID r_SetDailyQuestRefresh = (RmiID)47042;
		public const RmiID r_SetAchievement = (RmiID)47100;
		public const RmiID r_UseCoupon = (RmiID)47200;
		/// <summary>
		/// The 48000 band opens with new-message and friend management calls, from 48000 to 48090
		/// in steps of ten.
		/// </summary>
		public const RmiID r_GetUserNewMessageList = (RmiID)48000;
		public const RmiID r_GetFriendList = (RmiID)48010;
		public const RmiID r_SetAddFriendRequest = (RmiID)48020;
		public const RmiID r_GetFriendResponseList = (RmiID)48030;
		public const RmiID r_SetFriendResponse = (RmiID)48040;
		public const RmiID r_SetDelFriend = (RmiID)48050;
		public const RmiID r_GetFriendSearch = (RmiID)48060;
		public const RmiID r_DclineFriend = (RmiID)48070;
		public const RmiID r_GetRecommendFriend = (RmiID)48080;
		public const RmiID r_GetBattleFriendList = (RmiID)48090;
		/// <summary>
		/// Mail messages and gifts continue the 48000 band from 48100 to 48170. The gift list and
		/// request calls carry a 2 suffix, but no base version is declared.
		/// </summary>
		public const RmiID r_GetMessageList = (RmiID)48100;
		public const RmiID r_SendMessage = (RmiID)48110;
		public const RmiID r_ReadMessage = (RmiID)48120;
		public const RmiID r_DeleteMessage = (RmiID)48130;
		public const RmiID r_GetGiftList2 = (RmiID)48140;
		public const RmiID r_RequestGift2 = (RmiID)48150;
		public const RmiID r_RequestAllGift2 = (RmiID)48160;
		public const RmiID r_DeleteGift = (RmiID)48170;
		/// <summary>
		/// The 49000 band is the shop. GetAvailableItemList and GetOneTimeItem sit one step above
		/// GetItemShop, and BuyPotion sits at 49011 beside BuyItem.
		/// </summary>
		public const RmiID r_GetItemShop = (RmiID)49000;
		public const RmiID r_GetAvailableItemList = (RmiID)49001;
		public const RmiID r_GetOneTimeItem = (RmiID)49002;
		public const RmiID r_BuyItem = (RmiID)49010;
		public const RmiID r_BuyPotion = (RmiID)49011;
		public const RmiID r_GetHSPItemList = (RmiID)49020;
		public const RmiID r_BuyHSPItem = (RmiID)49030;



		/// <summary>
		/// Lists the constants above in the same order they are declared, filled once when the type
		/// initializes. A new identifier is not in this array unless it is also added here.
		/// </summary>
		public static RmiID[] RmiIDList =
	{
		r_GetServerInfo,
		r_GetTokenCheck,
		r_GetTokenCheckFbGp,
		r_NewAlert,
		r_ShortMessage,
		r_ShortMessage2,
		r_LoginTStore,
		r_LoginTStore2,
		r_ReloginTStore,
		r_ReloginTStore2,
		r_SetTStorePW,
		r_SetTStoreLogout,
		r_SetTStoreUnregister,
		r_LoginFbGp,
		r_ReloginFbGp,
		r_RequestVersionInfo,
		r_RequestBannerInfo,
		r_RequestFriendKakao,
		r_DelFriendKakao,
		r_AddFriendKakao,
		r_EventFriendKakao,
		r_InviteFriendKakao,
		r_SignupFriendKakao,
		r_AddFriendFromFriendKakao,
		r_DelFriendFromFriendKakao,
		r_SendGiftFriendKakao,
		r_SetKatokGiftBlocked,
		r_SetKatokUnregister,
		r_GetPushBlocked,
		r_SetPushBlocked,
		r_SetDeckNumber,
		r_Login2,
		r_SetCampSelect,
		r_SetTianaCostumeSelect,
		r_SetTutorialState,
		r_UserInfo,
		r_SetUserNickName,
		r_UpdateBp,
		r_RequestOnActivateUpdate,
		r_Relogin,
		r_GetMonsterList,
		r_GetMonsterInfo,
		r_MonsterSummon,
		r_CollectCoin,
		r_SetMonsterTeam,
		r_SetMonsterTeamDeck,
		r_MonsterTeamReGeneration,
		r_UnLockNewSlot,
		r_RemoveMonster,
		r_MonsterTraining,
		r_MonsterReGeneration,
		r_MonsterEvolution,
		r_GetMaterialList,
		r_SetMixMonster,
		r_MonsterRebornX,
		r_MonsterReborn,
		r_MonsterCoin,
		r_Token,
		r_Item,
		r_Potion,
		r_AddRecipe,
		r_UseBpPotion,
		r_RefreshBp,
		r_RefreshEnergy,
		r_GetGachaInfo,
		r_PlayGacha,
		r_PlayGacha2,
		r_PlayGacha3,
		r_FieldData,
		r_AddGem,
		r_UpdateEnergy,
		r_GetUserProperty,
		r_SetUserProperty,
		r_GetUserAchievement,
		r_JoinBattle,
		r_BattleResult,
		r_TowerClear,
		r_BattleFail,
		r_RaidNotification,
		r_CreatePrivateRaid,
		r_GetRaidList,
		r_GetRaidInfo,
		r_GetPartInfo,
		r_AttackRaidPart,
		r_GetRaidLog,
		r_GetRaidRanking,
		r_GetWorldRaidRanking,
		r_GetWorldRaidRanking2,
		r_GetOldRaidList,
		r_GetEventList,
		r_GetEventTowerInfo,
		r_GetOntimeEventInfo,
		r_GetEventTowerRankingList,
		r_GetOldEventTowerList,
		r_GetServerEventDataList,
		r_SetQuestStart,
		r_SetQuestState,
		r_SetQuestEnd,
		r_QuestAbandon,
		r_GetQuestList,
		r_GetDailyQuestList,
		r_SetDailyQuestRefresh,
		r_SetAchievement,
		r_UseCoupon,
		r_GetUserNewMessageList,
		r_GetFriendList,
		r_SetAddFriendRequest,
		r_GetFriendResponseList,
		r_SetFriendResponse,
		r_SetDelFriend,
		r_GetFriendSearch,
		r_DclineFriend,
		r_GetRecommendFriend,
		r_GetBattleFriendList,
		r_GetMessageList,
		r_SendMessage,
		r_ReadMessage,
		r_DeleteMessage,
		r_GetGiftList2,
		r_RequestGift2,
		r_RequestAllGift2,
		r_DeleteGift,
		r_GetItemShop,
		r_GetAvailableItemList,
		r_GetOneTimeItem,
		r_BuyItem,
		r_BuyPotion,
		r_GetHSPItemList,
		r_BuyHSPItem
	};
	}
}
