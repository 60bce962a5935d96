/*
 * Defines the numeric message IDs that ProudNet uses for client-to-server remote calls, each as a
 * typed RmiID constant, plus a static array that gathers them in one place. The constants hold the
 * values, and the array only refers to them, so it carries the same numbers without restating
 * them. Values are grouped by range, mostly ten apart within a group. A variant whose name ends in
 * a digit usually takes the next integer after its base call. The class holds data only and runs
 * no logic.
 */
using UnityEngine;
using Nettention.Proud;

namespace C2S
{
	/// <summary>
	/// Has no instance state, since every member is static or const, so it is used only through its
	/// type name.
	/// </summary>
	public class Common
	{
		/// <summary>
		/// Lists the IDs declared below in the order they are declared, which is not ascending
		/// numeric order: SetKatokGiftBlocked (10128) comes after SendGiftFriendKakao (12127), so
		/// code scanning this array must not assume it is sorted by value. Because the entries are
		/// compile-time constants, referring to them before their declarations is legal, and the
		/// array already holds their values when the class is first used.
		/// </summary>
		public static RmiID[] RmiIDList = new RmiID[]
		{
			C2S.Common.GetServerInfo,
			C2S.Common.GetTokenCheck,
			C2S.Common.GetTokenCheckFbGp,
			
			C2S.Common.NewAlert,
			C2S.Common.LoginTStore,
			C2S.Common.LoginTStore2,
			C2S.Common.ReloginTStore,
			C2S.Common.ReloginTStore2,
			C2S.Common.SetTStorePW,
			C2S.Common.SetTStoreLogout,
			C2S.Common.SetTStoreUnregister,

			C2S.Common.LoginFbGp,
			C2S.Common.ReloginFbGp,
			C2S.Common.RequestVersionInfo,
			C2S.Common.RequestBannerInfo,

			C2S.Common.RequestFriendKakao,
			C2S.Common.DelFriendKakao,
			C2S.Common.AddFriendKakao,
			C2S.Common.EventFriendKakao,
			C2S.Common.InviteFriendKakao,
			C2S.Common.SignupFriendKakao,
			C2S.Common.AddFriendFromFriendKakao,
			C2S.Common.DelFriendFromFriendKakao,
			C2S.Common.SendGiftFriendKakao,

			C2S.Common.SetKatokGiftBlocked,
			C2S.Common.SetKatokUnregister,
			C2S.Common.GetPushBlocked,
			C2S.Common.SetPushBlocked,
			C2S.Common.SetDeckNumber,
			
			C2S.Common.Login2,
			C2S.Common.SetCampSelect,
			C2S.Common.SetTianaCostumeSelect,
			C2S.Common.SetTutorialState,
			C2S.Common.GetUserInfo,
			C2S.Common.SetUserNickName,
			C2S.Common.UpdateBp,
			C2S.Common.RequestFp,
			C2S.Common.RequestOnActivateUpdate,
			C2S.Common.Relogin,

			C2S.Common.GetMonsterList,
			C2S.Common.GetMonsterInfo,
			C2S.Common.MonsterSummon,
			C2S.Common.GetCollectCoin,
			C2S.Common.SetMonsterTeam,
			C2S.Common.SetMonsterTeamDeck,			
			C2S.Common.MonsterTeamReGeneration,
			C2S.Common.UnLockNewSlot,
			C2S.Common.RemoveMonster,
			C2S.Common.MonsterTraining,
			C2S.Common.MonsterReGeneration,
			C2S.Common.MonsterEvolution,
			C2S.Common.GetMaterialList,
			C2S.Common.SetMixMonster,
			C2S.Common.MonsterRebornX,
			C2S.Common.MonsterReborn,
			C2S.Common.AddMonsterCoin,
			C2S.Common.AddToken,
			C2S.Common.AddItem,
			C2S.Common.AddPotion,
			C2S.Common.AddRecipe,
			C2S.Common.UseBpPotion,
			C2S.Common.RefreshBp,
			C2S.Common.RefreshEnergy,
			C2S.Common.GetGachaInfo,
			C2S.Common.PlayGacha,
			C2S.Common.PlayGacha2,
			C2S.Common.PlayGacha3,
			C2S.Common.GetFieldInfo,
			C2S.Common.SetAirGem,
			C2S.Common.SetEarthGem,
			C2S.Common.SetFireGem,
			C2S.Common.SetSoulGem,
			C2S.Common.SetWaterGem,
			C2S.Common.UpdateEnergy,
			C2S.Common.GetUserProperty,
			C2S.Common.SetUserProperty,
			C2S.Common.GetUserAchievement,
			C2S.Common.JoinBattle,
			C2S.Common.BattleResult,
			C2S.Common.TowerClear,
			C2S.Common.BattleFail,
			C2S.Common.RaidNotification,
			C2S.Common.CreatePrivateRaid,
			C2S.Common.GetRaidList,
			C2S.Common.GetRaidInfo,
			C2S.Common.GetPartInfo,
			C2S.Common.AttackRaidPart,
			C2S.Common.GetRaidLog,
			C2S.Common.GetRaidRanking,
			C2S.Common.GetWorldRaidRanking,
			C2S.Common.GetWorldRaidRanking2,
			C2S.Common.GetOldRaidList,
			C2S.Common.GetEventList,
			C2S.Common.GetEventTowerInfo,
			C2S.Common.GetOntimeEventInfo,
			C2S.Common.GetEventTowerRankingList,
			C2S.Common.GetOldEventTowerList,
			C2S.Common.GetServerEventDataList,
			C2S.Common.SetQuestStart,
			C2S.Common.SetQuestState,
			C2S.Common.SetQuestEnd,
			C2S.Common.QuestAbandon,
			C2S.Common.GetQuestList,
			C2S.Common.GetDailyQuestList,
			C2S.Common.SetDailyQuestRefresh,
			C2S.Common.SetAchievement,
			C2S.Common.UseCoupon,
			C2S.Common.GetUserNewMessageList,
			C2S.Common.GetFriendList,
			C2S.Common.SetAddFriendRequest,
			C2S.Common.GetFriendResponseList,
			C2S.Common.SetFriendResponse,
			C2S.Common.SetDelFriend,
			C2S.Common.GetFriendSearch,
			C2S.Common.DclineFriend,
			C2S.Common.GetRecommendFriend,
			C2S.Common.GetBattleFriendList,
			C2S.Common.GetMessageList,
			C2S.Common.SendMessage,
			C2S.Common.ReadMessage,
			C2S.Common.DeleteMessage,
			C2S.Common.GetGiftList2,
			C2S.Common.RequestGift2,
			C2S.Common.RequestAllGift2,
			C2S.Common.DeleteGift,
			C2S.Common.GetItemShop,
			C2S.Common.GetAvailableItemList,
			C2S.Common.GetOneTimeItem,
			C2S.Common.BuyItem,
			C2S.Common.BuyPotion,
			C2S.Common.GetHSPItemList,
			C2S.Common.BuyHSPItem,
		};


		/// <summary>
		/// The number is the ID carried with the call, so editing a value here changes which
		/// message the call is sent as while its name stays the same.
		/// </summary>
		public const RmiID GetServerInfo = (RmiID)10000;
		public const RmiID GetTokenCheck = (RmiID)10010;
		public const RmiID GetTokenCheckFbGp = (RmiID)10020;
		/// <summary>
		/// The 11000 range begins here, with NewAlert alone at 11000 and the next group starting at
		/// 11060.
		/// </summary>
		public const RmiID NewAlert = (RmiID)11000;
		/// <summary>
		/// A name ending in 2 takes the base value plus one: LoginTStore is 11060 and LoginTStore2
		/// is 11061, and ReloginTStore is 11070 and ReloginTStore2 is 11071.
		/// </summary>
		public const RmiID LoginTStore = (RmiID)11060;
		public const RmiID LoginTStore2 = (RmiID)11061;
		public const RmiID ReloginTStore = (RmiID)11070;
		public const RmiID ReloginTStore2 = (RmiID)11071;
		/// <summary>
		/// 11075 falls between the 11070 pair and 11080, off the step of ten its neighbours use.
		/// </summary>
		public const RmiID SetTStorePW = (RmiID)11075;
		public const RmiID SetTStoreLogout = (RmiID)11080;
		public const RmiID SetTStoreUnregister = (RmiID)11090;
		/// <summary>
		/// The 12000 range holds LoginFbGp, ReloginFbGp and the two 1209x requests, then the
		/// Kakao-named calls from 12100 to 12127.
		/// </summary>
		public const RmiID LoginFbGp = (RmiID)12000;
		public const RmiID ReloginFbGp = (RmiID)12070;
		public const RmiID RequestVersionInfo = (RmiID)12090;
		public const RmiID RequestBannerInfo = (RmiID)12091;
		/// <summary>
		/// Kakao-named IDs start at 12100 with steps of 10 and 5, then run as consecutive integers
		/// from 12120 to 12122 and from 12125 to 12127.
		/// </summary>
		public const RmiID RequestFriendKakao = (RmiID)12100;
		public const RmiID DelFriendKakao = (RmiID)12110;
		public const RmiID AddFriendKakao = (RmiID)12115;
		public const RmiID EventFriendKakao = (RmiID)12120;
		public const RmiID InviteFriendKakao = (RmiID)12121;
		public const RmiID SignupFriendKakao = (RmiID)12122;
		public const RmiID AddFriendFromFriendKakao = (RmiID)12125;
		public const RmiID DelFriendFromFriendKakao = (RmiID)12126;
		public const RmiID SendGiftFriendKakao = (RmiID)12127;
		/// <summary>
		/// These five return to the 10000 range (10128 to 10134), although they follow the 12000
		/// group both in the declarations and in the list.
		/// </summary>
		public const RmiID SetKatokGiftBlocked = (RmiID)10128;
		public const RmiID SetKatokUnregister = (RmiID)10130;
		public const RmiID GetPushBlocked = (RmiID)10132;
		public const RmiID SetPushBlocked = (RmiID)10133;
		public const RmiID SetDeckNumber = (RmiID)10134;
		/// <summary>
		/// The 20000 range starts here with Login2, and RequestOnActivateUpdate at 20061 sits one
		/// above RequestFp at 20060.
		/// </summary>
		public const RmiID Login2 = (RmiID)20000;
		public const RmiID SetCampSelect = (RmiID)20010;
		public const RmiID SetTianaCostumeSelect = (RmiID)20011;
		public const RmiID SetTutorialState = (RmiID)20020;
		public const RmiID GetUserInfo = (RmiID)20030;
		public const RmiID SetUserNickName = (RmiID)20040;
		public const RmiID UpdateBp = (RmiID)20050;
		public const RmiID RequestFp = (RmiID)20060;
		public const RmiID RequestOnActivateUpdate = (RmiID)20061;
		public const RmiID Relogin = (RmiID)20070;
		/// <summary>
		/// 21000 to 21140 hold the monster calls ten apart, except SetMonsterTeamDeck at 21041,
		/// next to SetMonsterTeam at 21040.
		/// </summary>
		public const RmiID GetMonsterList = (RmiID)21000;
		public const RmiID GetMonsterInfo = (RmiID)21010;
		public const RmiID MonsterSummon = (RmiID)21020;
		public const RmiID GetCollectCoin = (RmiID)21030;
		public const RmiID SetMonsterTeam = (RmiID)21040;
		public const RmiID SetMonsterTeamDeck = (RmiID)21041;
		public const RmiID MonsterTeamReGeneration = (RmiID)21050;
		public const RmiID UnLockNewSlot = (RmiID)21060;
		public const RmiID RemoveMonster = (RmiID)21070;
		public const RmiID MonsterTraining = (RmiID)21080;
		public const RmiID MonsterReGeneration = (RmiID)21090;
		public const RmiID MonsterEvolution = (RmiID)21100;
		public const RmiID GetMaterialList = (RmiID)21110;
		public const RmiID SetMixMonster = (RmiID)21120;
		public const RmiID MonsterRebornX = (RmiID)21130;
		public const RmiID MonsterReborn = (RmiID)21140;
		/// <summary>
		/// The 22000 range splits into Add-named calls from 22000, Bp and energy calls from 22100
		/// and gacha calls from 22200.
		/// </summary>
		public const RmiID AddMonsterCoin = (RmiID)22000;
		public const RmiID AddToken = (RmiID)22010;
		public const RmiID AddItem = (RmiID)22020;
		public const RmiID AddPotion = (RmiID)22030;
		public const RmiID AddRecipe = (RmiID)22040;
		public const RmiID UseBpPotion = (RmiID)22100;
		public const RmiID RefreshBp = (RmiID)22110;
		public const RmiID RefreshEnergy = (RmiID)22120;
		public const RmiID GetGachaInfo = (RmiID)22200;
		/// <summary>
		/// PlayGacha, PlayGacha2 and PlayGacha3 use 22210, 22211 and 22212, following the plus-one
		/// pattern for suffixed variants.
		/// </summary>
		public const RmiID PlayGacha = (RmiID)22210;
		public const RmiID PlayGacha2 = (RmiID)22211;
		public const RmiID PlayGacha3 = (RmiID)22212;
		/// <summary>
		/// 23000 to 23060 hold the field info request, the five gem setters ten apart, and then
		/// UpdateEnergy.
		/// </summary>
		public const RmiID GetFieldInfo = (RmiID)23000;
		public const RmiID SetAirGem = (RmiID)23010;
		public const RmiID SetEarthGem = (RmiID)23020;
		public const RmiID SetFireGem = (RmiID)23030;
		public const RmiID SetSoulGem = (RmiID)23040;
		public const RmiID SetWaterGem = (RmiID)23050;
		public const RmiID UpdateEnergy = (RmiID)23060;
		/// <summary>
		/// 24000 to 24020 hold the user property read and write and the achievement read.
		/// </summary>
		public const RmiID GetUserProperty = (RmiID)24000;
		public const RmiID SetUserProperty = (RmiID)24010;
		public const RmiID GetUserAchievement = (RmiID)24020;
		/// <summary>
		/// Battle calls take 25000 to 25030 in steps of ten.
		/// </summary>
		public const RmiID JoinBattle = (RmiID)25000;
		public const RmiID BattleResult = (RmiID)25010;
		public const RmiID TowerClear = (RmiID)25020;
		public const RmiID BattleFail = (RmiID)25030;
		/// <summary>
		/// 26000 to 26090 are raid calls, and GetWorldRaidRanking2 at 26081 is the plus-one variant
		/// of 26080.
		/// </summary>
		public const RmiID RaidNotification = (RmiID)26000;
		public const RmiID CreatePrivateRaid = (RmiID)26010;
		public const RmiID GetRaidList = (RmiID)26020;
		public const RmiID GetRaidInfo = (RmiID)26030;
		public const RmiID GetPartInfo = (RmiID)26040;
		public const RmiID AttackRaidPart = (RmiID)26050;
		public const RmiID GetRaidLog = (RmiID)26060;
		public const RmiID GetRaidRanking = (RmiID)26070;
		public const RmiID GetWorldRaidRanking = (RmiID)26080;
		public const RmiID GetWorldRaidRanking2 = (RmiID)26081;
		public const RmiID GetOldRaidList = (RmiID)26090;
		/// <summary>
		/// Event calls continue the 26000 range from 26100 to 26150 rather than opening a new
		/// thousand.
		/// </summary>
		public const RmiID GetEventList = (RmiID)26100;
		public const RmiID GetEventTowerInfo = (RmiID)26110;
		public const RmiID GetOntimeEventInfo = (RmiID)26120;
		public const RmiID GetEventTowerRankingList = (RmiID)26130;
		public const RmiID GetOldEventTowerList = (RmiID)26140;
		public const RmiID GetServerEventDataList = (RmiID)26150;
		/// <summary>
		/// 27000 to 27042 are quest calls, with the daily quest pair at 27041 and 27042 just after
		/// GetQuestList at 27040; SetAchievement and UseCoupon follow at 27100 and 27200.
		/// </summary>
		public const RmiID SetQuestStart = (RmiID)27000;
		public const RmiID SetQuestState = (RmiID)27010;
		public const RmiID SetQuestEnd = (RmiID)27020;
		public const RmiID QuestAbandon = (RmiID)27030;
		public const RmiID GetQuestList = (RmiID)27040;
		public const RmiID GetDailyQuestList = (RmiID)27041;
		public const RmiID SetDailyQuestRefresh = (RmiID)27042;
		public const RmiID SetAchievement = (RmiID)27100;
		public const RmiID UseCoupon = (RmiID)27200;
		/// <summary>
		/// 28000 to 28170 cover the friend, message and gift calls in steps of ten.
		/// </summary>
		public const RmiID GetUserNewMessageList = (RmiID)28000;
		public const RmiID GetFriendList = (RmiID)28010;
		public const RmiID SetAddFriendRequest = (RmiID)28020;
		public const RmiID GetFriendResponseList = (RmiID)28030;
		public const RmiID SetFriendResponse = (RmiID)28040;
		public const RmiID SetDelFriend = (RmiID)28050;
		public const RmiID GetFriendSearch = (RmiID)28060;
		public const RmiID DclineFriend = (RmiID)28070;
		public const RmiID GetRecommendFriend = (RmiID)28080;
		public const RmiID GetBattleFriendList = (RmiID)28090;
		public const RmiID GetMessageList = (RmiID)28100;
		public const RmiID SendMessage = (RmiID)28110;
		public const RmiID ReadMessage = (RmiID)28120;
		public const RmiID DeleteMessage = (RmiID)28130;
		/// <summary>
		/// These gift IDs end in 2 but have no unsuffixed partner in this class, and their values
		/// keep the step of ten instead of base plus one.
		/// </summary>
		public const RmiID GetGiftList2 = (RmiID)28140;
		public const RmiID RequestGift2 = (RmiID)28150;
		public const RmiID RequestAllGift2 = (RmiID)28160;
		public const RmiID DeleteGift = (RmiID)28170;
		/// <summary>
		/// Shop calls use 29000 to 29030, where the first three are consecutive and BuyPotion at
		/// 29011 sits just after BuyItem at 29010.
		/// </summary>
		public const RmiID GetItemShop = (RmiID)29000;
		public const RmiID GetAvailableItemList = (RmiID)29001;
		public const RmiID GetOneTimeItem = (RmiID)29002;
		public const RmiID BuyItem = (RmiID)29010;
		public const RmiID BuyPotion = (RmiID)29011;
		/// <summary>
		/// 29020 and 29030 are the highest values, and these two close both the declarations and
		/// the list.
		/// </summary>
		public const RmiID GetHSPItemList = (RmiID)29020;
		public const RmiID BuyHSPItem = (RmiID)29030;
	}
}
