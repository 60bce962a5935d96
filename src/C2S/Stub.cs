/*
 * Holds one part of a partial Stub class in the C2S namespace, derived from ProudNet's
 * Nettention.Proud.RmiStub, which lists remote-call names side by side with handler slots. Each
 * private string constant carries exactly the same text as its identifier's suffix. Each constant
 * is paired with a static delegate field of a matching XDelegate type, and every field starts out
 * null. Because the delegate fields are static, a handler stored in one of them is shared by every
 * Stub instance in the process rather than owned by one object. Since the class is partial, these
 * private members are reachable from any other declaration of the same Stub class.
 */
namespace C2S
{
	public partial class Stub:Nettention.Proud.RmiStub
	{
		/// <summary>
		/// This constant is marked private explicitly, while the ones below carry no modifier and
		/// so default to private inside a class, giving all of them the same accessibility. Being
		/// const, its value is fixed at compile time and copied into each expression that uses it.
		/// </summary>
		private const string RmiName_GetServerInfo = "GetServerInfo";

		/// <summary>
		/// RmiName_First holds the same text as RmiName_GetServerInfo, so comparing a string with
		/// either constant gives the same result. The getServerInfoDelegate slot follows it. From
		/// here to the end, each constant is directly followed by its own delegate field.
		/// </summary>
		const string RmiName_First      = "GetServerInfo";
		/// <summary>
		/// An explicit null initializer on a static reference field matches its default value.
		/// Until something assigns a handler, invoking this field throws NullReferenceException, so
		/// any caller needs a null check or ?.Invoke first.
		/// </summary>
		private static GetServerInfoDelegate getServerInfoDelegate = null;
		/// <summary>
		/// GetTokenCheck and GetTokenCheckFbGp are different strings with separate slots, so a
		/// handler stored for one is never reached through the other.
		/// </summary>
		const string RmiName_GetTokenCheck = "GetTokenCheck";
		private static GetTokenCheckDelegate getTokenCheckDelegate = null;
		const string RmiName_GetTokenCheckFbGp = "GetTokenCheckFbGp";
		private static GetTokenCheckFbGpDelegate getTokenCheckFbGpDelegate = null;
		const string RmiName_NewAlert = "NewAlert";
		/// <summary>
		/// Assigning with = replaces whatever handler the slot held. Using += instead builds a
		/// multicast invocation list. Because the slot is static, a plain assignment from any
		/// instance also drops handlers that other instances added.
		/// </summary>
		private static NewAlertDelegate newAlertDelegate = null;
		const string RmiName_LoginTStore = "LoginTStore";
		private static LoginTStoreDelegate loginTStoreDelegate = null;
		/// <summary>
		/// A numbered variant such as LoginTStore2 is its own name with its own delegate type and
		/// slot. Binding LoginTStore therefore leaves loginTStore2Delegate null, and the reverse
		/// holds too.
		/// </summary>
		const string RmiName_LoginTStore2 = "LoginTStore2";
		private static LoginTStore2Delegate loginTStore2Delegate = null;
		const string RmiName_ReloginTStore = "ReloginTStore";
		private static ReloginTStoreDelegate reloginTStoreDelegate = null;
		/// <summary>
		/// ReloginTStore2 follows the same rule as LoginTStore2: it is separate from ReloginTStore
		/// in both its string and its slot.
		/// </summary>
		const string RmiName_ReloginTStore2 = "ReloginTStore2";
		private static ReloginTStore2Delegate reloginTStore2Delegate = null;
		const string RmiName_SetTStorePW = "SetTStorePW";
		private static SetTStorePWDelegate setTStorePWDelegate = null;
		const string RmiName_SetTStoreLogout = "SetTStoreLogout";
		private static SetTStoreLogoutDelegate setTStoreLogoutDelegate = null;
		const string RmiName_SetTStoreUnregister = "SetTStoreUnregister";
		private static SetTStoreUnregisterDelegate setTStoreUnregisterDelegate = null;
		/// <summary>
		/// The FbGp login and relogin entries stand apart from the TStore entries above, each with
		/// its own delegate type.
		/// </summary>
		const string RmiName_LoginFbGp = "LoginFbGp";
		private static LoginFbGpDelegate loginFbGpDelegate = null;
		const string RmiName_ReloginFbGp = "ReloginFbGp";
		private static ReloginFbGpDelegate reloginFbGpDelegate = null;
		const string RmiName_RequestVersionInfo = "RequestVersionInfo";
		private static RequestVersionInfoDelegate requestVersionInfoDelegate = null;
		const string RmiName_RequestBannerInfo = "RequestBannerInfo";
		private static RequestBannerInfoDelegate requestBannerInfoDelegate = null;
		/// <summary>
		/// Each Kakao-suffixed entry below has its own string and slot, so every one of them must
		/// be bound on its own; sharing a suffix groups nothing in code.
		/// </summary>
		const string RmiName_RequestFriendKakao = "RequestFriendKakao";
		private static RequestFriendKakaoDelegate requestFriendKakaoDelegate = null;
		const string RmiName_DelFriendKakao = "DelFriendKakao";
		private static DelFriendKakaoDelegate delFriendKakaoDelegate = null;
		const string RmiName_AddFriendKakao = "AddFriendKakao";
		private static AddFriendKakaoDelegate addFriendKakaoDelegate = null;
		const string RmiName_EventFriendKakao = "EventFriendKakao";
		private static EventFriendKakaoDelegate eventFriendKakaoDelegate = null;
		const string RmiName_InviteFriendKakao = "InviteFriendKakao";
		private static InviteFriendKakaoDelegate inviteFriendKakaoDelegate = null;
		const string RmiName_SignupFriendKakao = "SignupFriendKakao";
		private static SignupFriendKakaoDelegate signupFriendKakaoDelegate = null;
		const string RmiName_AddFriendFromFriendKakao = "AddFriendFromFriendKakao";
		private static AddFriendFromFriendKakaoDelegate addFriendFromFriendKakaoDelegate = null;
		const string RmiName_DelFriendFromFriendKakao = "DelFriendFromFriendKakao";
		private static DelFriendFromFriendKakaoDelegate delFriendFromFriendKakaoDelegate = null;
		const string RmiName_SendGiftFriendKakao = "SendGiftFriendKakao";
		private static SendGiftFriendKakaoDelegate sendGiftFriendKakaoDelegate = null;
		/// <summary>
		/// The Katok entries follow the same one-constant, one-slot pattern as the rest.
		/// </summary>
		const string RmiName_SetKatokGiftBlocked = "SetKatokGiftBlocked";
		private static SetKatokGiftBlockedDelegate setKatokGiftBlockedDelegate = null;
		const string RmiName_SetKatokUnregister = "SetKatokUnregister";
		private static SetKatokUnregisterDelegate setKatokUnregisterDelegate = null;
		/// <summary>
		/// GetPushBlocked and SetPushBlocked are a read and write pair held in two independent
		/// slots. Storing a handler for the setter leaves the getter null.
		/// </summary>
		const string RmiName_GetPushBlocked = "GetPushBlocked";
		private static GetPushBlockedDelegate getPushBlockedDelegate = null;
		const string RmiName_SetPushBlocked = "SetPushBlocked";
		private static SetPushBlockedDelegate setPushBlockedDelegate = null;
		const string RmiName_SetDeckNumber = "SetDeckNumber";
		private static SetDeckNumberDelegate setDeckNumberDelegate = null;
		/// <summary>
		/// Login2 is paired with login2Delegate of type Login2Delegate. The field name is the
		/// constant's suffix with its first letter lowered, and the type is the suffix plus
		/// Delegate.
		/// </summary>
		const string RmiName_Login2 = "Login2";
		private static Login2Delegate login2Delegate = null;
		const string RmiName_SetCampSelect = "SetCampSelect";
		private static SetCampSelectDelegate setCampSelectDelegate = null;
		const string RmiName_SetTianaCostumeSelect = "SetTianaCostumeSelect";
		private static SetTianaCostumeSelectDelegate setTianaCostumeSelectDelegate = null;
		const string RmiName_SetTutorialState = "SetTutorialState";
		private static SetTutorialStateDelegate setTutorialStateDelegate = null;
		const string RmiName_GetUserInfo = "GetUserInfo";
		private static GetUserInfoDelegate getUserInfoDelegate = null;
		const string RmiName_SetUserNickName = "SetUserNickName";
		private static SetUserNickNameDelegate setUserNickNameDelegate = null;
		const string RmiName_UpdateBp = "UpdateBp";
		private static UpdateBpDelegate updateBpDelegate = null;
		const string RmiName_RequestFp = "RequestFp";
		private static RequestFpDelegate requestFpDelegate = null;
		const string RmiName_RequestOnActivateUpdate = "RequestOnActivateUpdate";
		private static RequestOnActivateUpdateDelegate requestOnActivateUpdateDelegate = null;
		/// <summary>
		/// Relogin gets its own slot, separate from ReloginTStore and ReloginFbGp above.
		/// </summary>
		const string RmiName_Relogin = "Relogin";
		private static ReloginDelegate reloginDelegate = null;
		const string RmiName_GetMonsterList = "GetMonsterList";
		private static GetMonsterListDelegate getMonsterListDelegate = null;
		const string RmiName_GetMonsterInfo = "GetMonsterInfo";
		private static GetMonsterInfoDelegate getMonsterInfoDelegate = null;
		const string RmiName_MonsterSummon = "MonsterSummon";
		private static MonsterSummonDelegate monsterSummonDelegate = null;
		const string RmiName_GetCollectCoin = "GetCollectCoin";
		private static GetCollectCoinDelegate getCollectCoinDelegate = null;
		const string RmiName_SetMonsterTeam = "SetMonsterTeam";
		private static SetMonsterTeamDelegate setMonsterTeamDelegate = null;
		const string RmiName_SetMonsterTeamDeck = "SetMonsterTeamDeck";
		private static SetMonsterTeamDeckDelegate setMonsterTeamDeckDelegate = null;
		const string RmiName_MonsterTeamReGeneration = "MonsterTeamReGeneration";
		private static MonsterTeamReGenerationDelegate monsterTeamReGenerationDelegate = null;
		/// <summary>
		/// Tracing the naming rule on this pair, the suffix UnLockNewSlot gives the field
		/// unLockNewSlotDelegate and the type UnLockNewSlotDelegate. The inner capital L is kept as
		/// written, which matters when searching for the slot by name.
		/// </summary>
		const string RmiName_UnLockNewSlot = "UnLockNewSlot";
		private static UnLockNewSlotDelegate unLockNewSlotDelegate = null;
		const string RmiName_RemoveMonster = "RemoveMonster";
		private static RemoveMonsterDelegate removeMonsterDelegate = null;
		const string RmiName_MonsterTraining = "MonsterTraining";
		private static MonsterTrainingDelegate monsterTrainingDelegate = null;
		const string RmiName_MonsterReGeneration = "MonsterReGeneration";
		private static MonsterReGenerationDelegate monsterReGenerationDelegate = null;
		const string RmiName_MonsterEvolution = "MonsterEvolution";
		private static MonsterEvolutionDelegate monsterEvolutionDelegate = null;
		const string RmiName_GetMaterialList = "GetMaterialList";
		private static GetMaterialListDelegate getMaterialListDelegate = null;
		const string RmiName_SetMixMonster = "SetMixMonster";
		private static SetMixMonsterDelegate setMixMonsterDelegate = null;
		/// <summary>
		/// MonsterRebornX and MonsterReborn differ by one trailing character in both the string and
		/// the identifiers, so a typo here binds the wrong slot with no compile error as long as
		/// both fields exist.
		/// </summary>
		const string RmiName_MonsterRebornX = "MonsterRebornX";
		private static MonsterRebornXDelegate monsterRebornXDelegate = null;
		const string RmiName_MonsterReborn = "MonsterReborn";
		private static MonsterRebornDelegate monsterRebornDelegate = null;
		const string RmiName_AddMonsterCoin = "AddMonsterCoin";
		private static AddMonsterCoinDelegate addMonsterCoinDelegate = null;
		/// <summary>
		/// The Add entries from here down, each with its own delegate type, do not share a handler
		/// slot.
		/// </summary>
		const string RmiName_AddToken = "AddToken";
		private static AddTokenDelegate addTokenDelegate = null;
		const string RmiName_AddItem = "AddItem";
		private static AddItemDelegate addItemDelegate = null;
		const string RmiName_AddPotion = "AddPotion";
		private static AddPotionDelegate addPotionDelegate = null;
		const string RmiName_AddRecipe = "AddRecipe";
		private static AddRecipeDelegate addRecipeDelegate = null;
		const string RmiName_UseBpPotion = "UseBpPotion";
		private static UseBpPotionDelegate useBpPotionDelegate = null;
		const string RmiName_RefreshBp = "RefreshBp";
		private static RefreshBpDelegate refreshBpDelegate = null;
		const string RmiName_RefreshEnergy = "RefreshEnergy";
		private static RefreshEnergyDelegate refreshEnergyDelegate = null;
		const string RmiName_GetGachaInfo = "GetGachaInfo";
		private static GetGachaInfoDelegate getGachaInfoDelegate = null;
		/// <summary>
		/// PlayGacha, PlayGacha2 and PlayGacha3 are three distinct strings and slots. Each numbered
		/// form needs its own handler assignment.
		/// </summary>
		const string RmiName_PlayGacha = "PlayGacha";
		private static PlayGachaDelegate playGachaDelegate = null;
		const string RmiName_PlayGacha2 = "PlayGacha2";
		private static PlayGacha2Delegate playGacha2Delegate = null;
		const string RmiName_PlayGacha3 = "PlayGacha3";
		private static PlayGacha3Delegate playGacha3Delegate = null;
		const string RmiName_GetFieldInfo = "GetFieldInfo";
		private static GetFieldInfoDelegate getFieldInfoDelegate = null;
		/// <summary>
		/// The five Set...Gem entries are separate slots, so binding one gem setter does not bind
		/// the other four.
		/// </summary>
		const string RmiName_SetAirGem = "SetAirGem";
		private static SetAirGemDelegate setAirGemDelegate = null;
		const string RmiName_SetEarthGem = "SetEarthGem";
		private static SetEarthGemDelegate setEarthGemDelegate = null;
		const string RmiName_SetFireGem = "SetFireGem";
		private static SetFireGemDelegate setFireGemDelegate = null;
		const string RmiName_SetSoulGem = "SetSoulGem";
		private static SetSoulGemDelegate setSoulGemDelegate = null;
		const string RmiName_SetWaterGem = "SetWaterGem";
		private static SetWaterGemDelegate setWaterGemDelegate = null;
		const string RmiName_UpdateEnergy = "UpdateEnergy";
		private static UpdateEnergyDelegate updateEnergyDelegate = null;
		/// <summary>
		/// GetUserProperty and SetUserProperty form another get and set pair with independent
		/// static slots.
		/// </summary>
		const string RmiName_GetUserProperty = "GetUserProperty";
		private static GetUserPropertyDelegate getUserPropertyDelegate = null;
		const string RmiName_SetUserProperty = "SetUserProperty";
		private static SetUserPropertyDelegate setUserPropertyDelegate = null;
		const string RmiName_GetUserAchievement = "GetUserAchievement";
		private static GetUserAchievementDelegate getUserAchievementDelegate = null;
		/// <summary>
		/// These battle entries keep the same layout. A static field written from one thread and
		/// read from another gets an atomic reference swap, but this class adds no locking or
		/// ordering around it.
		/// </summary>
		const string RmiName_JoinBattle = "JoinBattle";
		private static JoinBattleDelegate joinBattleDelegate = null;
		const string RmiName_BattleResult = "BattleResult";
		private static BattleResultDelegate battleResultDelegate = null;
		const string RmiName_TowerClear = "TowerClear";
		private static TowerClearDelegate towerClearDelegate = null;
		const string RmiName_BattleFail = "BattleFail";
		private static BattleFailDelegate battleFailDelegate = null;
		const string RmiName_RaidNotification = "RaidNotification";
		private static RaidNotificationDelegate raidNotificationDelegate = null;
		const string RmiName_CreatePrivateRaid = "CreatePrivateRaid";
		private static CreatePrivateRaidDelegate createPrivateRaidDelegate = null;
		const string RmiName_GetRaidList = "GetRaidList";
		private static GetRaidListDelegate getRaidListDelegate = null;
		const string RmiName_GetRaidInfo = "GetRaidInfo";
		private static GetRaidInfoDelegate getRaidInfoDelegate = null;
		const string RmiName_GetPartInfo = "GetPartInfo";
		private static GetPartInfoDelegate getPartInfoDelegate = null;
		const string RmiName_AttackRaidPart = "AttackRaidPart";
		private static AttackRaidPartDelegate attackRaidPartDelegate = null;
		const string RmiName_GetRaidLog = "GetRaidLog";
		private static GetRaidLogDelegate getRaidLogDelegate = null;
		const string RmiName_GetRaidRanking = "GetRaidRanking";
		private static GetRaidRankingDelegate getRaidRankingDelegate = null;
		/// <summary>
		/// GetWorldRaidRanking and GetWorldRaidRanking2 are kept apart exactly like the other
		/// numbered variants.
		/// </summary>
		const string RmiName_GetWorldRaidRanking = "GetWorldRaidRanking";
		private static GetWorldRaidRankingDelegate getWorldRaidRankingDelegate = null;
		const string RmiName_GetWorldRaidRanking2 = "GetWorldRaidRanking2";
		private static GetWorldRaidRanking2Delegate getWorldRaidRanking2Delegate = null;
		const string RmiName_GetOldRaidList = "GetOldRaidList";
		private static GetOldRaidListDelegate getOldRaidListDelegate = null;
		const string RmiName_GetEventList = "GetEventList";
		private static GetEventListDelegate getEventListDelegate = null;
		const string RmiName_GetEventTowerInfo = "GetEventTowerInfo";
		private static GetEventTowerInfoDelegate getEventTowerInfoDelegate = null;
		const string RmiName_GetOntimeEventInfo = "GetOntimeEventInfo";
		private static GetOntimeEventInfoDelegate getOntimeEventInfoDelegate = null;
		const string RmiName_GetEventTowerRankingList = "GetEventTowerRankingList";
		private static GetEventTowerRankingListDelegate getEventTowerRankingListDelegate = null;
		const string RmiName_GetOldEventTowerList = "GetOldEventTowerList";
		private static GetOldEventTowerListDelegate getOldEventTowerListDelegate = null;
		const string RmiName_GetServerEventDataList = "GetServerEventDataList";
		private static GetServerEventDataListDelegate getServerEventDataListDelegate = null;
		/// <summary>
		/// The quest start, state and end entries are independent slots. Nothing in this class
		/// enforces an order among them.
		/// </summary>
		const string RmiName_SetQuestStart = "SetQuestStart";
		private static SetQuestStartDelegate setQuestStartDelegate = null;
		const string RmiName_SetQuestState = "SetQuestState";
		private static SetQuestStateDelegate setQuestStateDelegate = null;
		const string RmiName_SetQuestEnd = "SetQuestEnd";
		private static SetQuestEndDelegate setQuestEndDelegate = null;
		const string RmiName_QuestAbandon = "QuestAbandon";
		private static QuestAbandonDelegate questAbandonDelegate = null;
		const string RmiName_GetQuestList = "GetQuestList";
		private static GetQuestListDelegate getQuestListDelegate = null;
		const string RmiName_GetDailyQuestList = "GetDailyQuestList";
		private static GetDailyQuestListDelegate getDailyQuestListDelegate = null;
		const string RmiName_SetDailyQuestRefresh = "SetDailyQuestRefresh";
		private static SetDailyQuestRefreshDelegate setDailyQuestRefreshDelegate = null;
		const string RmiName_SetAchievement = "SetAchievement";
		private static SetAchievementDelegate setAchievementDelegate = null;
		const string RmiName_UseCoupon = "UseCoupon";
		private static UseCouponDelegate useCouponDelegate = null;
		const string RmiName_GetUserNewMessageList = "GetUserNewMessageList";
		private static GetUserNewMessageListDelegate getUserNewMessageListDelegate = null;
		const string RmiName_GetFriendList = "GetFriendList";
		private static GetFriendListDelegate getFriendListDelegate = null;
		const string RmiName_SetAddFriendRequest = "SetAddFriendRequest";
		private static SetAddFriendRequestDelegate setAddFriendRequestDelegate = null;
		const string RmiName_GetFriendResponseList = "GetFriendResponseList";
		private static GetFriendResponseListDelegate getFriendResponseListDelegate = null;
		const string RmiName_SetFriendResponse = "SetFriendResponse";
		private static SetFriendResponseDelegate setFriendResponseDelegate = null;
		const string RmiName_SetDelFriend = "SetDelFriend";
		private static SetDelFriendDelegate setDelFriendDelegate = null;
		const string RmiName_GetFriendSearch = "GetFriendSearch";
		private static GetFriendSearchDelegate getFriendSearchDelegate = null;
		/// <summary>
		/// The constant text DclineFriend is spelled the same as its identifiers. Renaming one side
		/// without the others breaks the one-to-one match the rest of the list keeps.
		/// </summary>
		const string RmiName_DclineFriend = "DclineFriend";
		private static DclineFriendDelegate dclineFriendDelegate = null;
		const string RmiName_GetRecommendFriend = "GetRecommendFriend";
		private static GetRecommendFriendDelegate getRecommendFriendDelegate = null;
		const string RmiName_GetBattleFriendList = "GetBattleFriendList";
		private static GetBattleFriendListDelegate getBattleFriendListDelegate = null;
		const string RmiName_GetMessageList = "GetMessageList";
		private static GetMessageListDelegate getMessageListDelegate = null;
		const string RmiName_SendMessage = "SendMessage";
		private static SendMessageDelegate sendMessageDelegate = null;
		const string RmiName_ReadMessage = "ReadMessage";
		private static ReadMessageDelegate readMessageDelegate = null;
		const string RmiName_DeleteMessage = "DeleteMessage";
		private static DeleteMessageDelegate deleteMessageDelegate = null;
		/// <summary>
		/// The gift entries with a trailing 2 use that suffix in the string, the field and the
		/// delegate type alike.
		/// </summary>
		const string RmiName_GetGiftList2 = "GetGiftList2";
		private static GetGiftList2Delegate getGiftList2Delegate = null;
		const string RmiName_RequestGift2 = "RequestGift2";
		private static RequestGift2Delegate requestGift2Delegate = null;
		const string RmiName_RequestAllGift2 = "RequestAllGift2";
		private static RequestAllGift2Delegate requestAllGift2Delegate = null;
		const string RmiName_DeleteGift = "DeleteGift";
		private static DeleteGiftDelegate deleteGiftDelegate = null;
		const string RmiName_GetItemShop = "GetItemShop";
		private static GetItemShopDelegate getItemShopDelegate = null;
		const string RmiName_GetAvailableItemList = "GetAvailableItemList";
		private static GetAvailableItemListDelegate getAvailableItemListDelegate = null;
		const string RmiName_GetOneTimeItem = "GetOneTimeItem";
		private static GetOneTimeItemDelegate getOneTimeItemDelegate = null;
		/// <summary>
		/// BuyItem and BuyPotion are separate purchase slots, each null until assigned.
		/// </summary>
		const string RmiName_BuyItem = "BuyItem";
		private static BuyItemDelegate buyItemDelegate = null;
		const string RmiName_BuyPotion = "BuyPotion";
		private static BuyPotionDelegate buyPotionDelegate = null;
		const string RmiName_GetHSPItemList = "GetHSPItemList";
		private static GetHSPItemListDelegate getHSPItemListDelegate = null;
		/// <summary>
		/// This is the last constant and slot pair in the class, following the same one-name,
		/// one-static-handler layout as every pair above it.
		/// </summary>
		const string RmiName_BuyHSPItem = "BuyHSPItem";
		private static BuyHSPItemDelegate buyHSPItemDelegate = null;

	}
};
