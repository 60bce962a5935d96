/*
 * A single Unity component, kept across scene loads, runs the game client's ProudNet connection.
 * SetNetClient must run before Connect. It points the stub's reply slots at private handlers here,
 * and most of those handlers hide a network-wait popup and then pass their arguments unchanged to
 * a public callback property that screen code assigns beforehand. Other code sends requests
 * through the C2S.Proxy returned by GetProxy, which raises that popup. Update pumps the client
 * each frame, and replies and connection events are handled there. OnJoinServerComplete steers the
 * sequence: the first successful join asks for server info, and later ones either re-log in or ask
 * for version info.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using C2S;
using S2C;
using UnityEngine;

public class NetworkManager : MonoBehaviour
{
	#region property

	#region instance

	/// <summary>
	/// The one manager that Instance hands out. Only the Instance getter and OnApplicationQuit
	/// write this field, so a NetworkManager placed in a scene by other means is never the one
	/// returned here.
	/// </summary>
	private static NetworkManager _instance = null;
	/// <summary>
	/// Lazily creates the manager on first access. Callers across the game reach the client, proxy
	/// and callbacks only through this property.
	/// </summary>
	public static NetworkManager Instance
	{
		get
		{
			// Unity's overloaded == also reports a destroyed component as null. So after the
			// manager is destroyed, or after OnApplicationQuit clears the field, the next access
			// builds a fresh manager with a new client, proxy and stub and with every callback
			// unset.
			if (_instance == null)
			{
				// A new GameObject is created at the scene root, which is what DontDestroyOnLoad
				// in Awake needs to keep it across scene loads.
				GameObject obj = new GameObject("NetworkManager");
				// AddComponent runs Awake at once on the new active object, so DontDestroyOnLoad
				// applies before the getter returns. Start, which sets internalToken, runs later,
				// before the component's first Update.
				_instance = obj.AddComponent<NetworkManager>();
			}
			return _instance;
		}
	}
	#endregion

	#region callback

	/// <summary>
	/// Each callback below is a private backing field with a plain get/set property and nothing
	/// else. The handlers further down invoke these without any null check, so a reply whose
	/// callback is unset throws a NullReferenceException while it is being dispatched. A property
	/// holds one delegate value, so assigning with = replaces any earlier listener.
	/// </summary>
	private GetServerInfoDelegate _getServerInfoDel;
	public GetServerInfoDelegate getServerDel { get { return _getServerInfoDel; } set { _getServerInfoDel = value; } }

	/// <summary>
	/// Filled by Login2Delegate with all twelve reply values. That handler neither shows nor hides
	/// the network popup.
	/// </summary>
	private login2Delegate _login2Del;
	public login2Delegate login2Del { get { return _login2Del; } set { _login2Del = value; } }

	/// <summary>
	/// Same argument list as login2Del. ReloginDelegate fills it from r_Relogin, the reply to the
	/// Relogin that OnJoinServerComplete sends on reconnect when lastSelectLoginType is 3.
	/// </summary>
	private reloginDelegate _reloginDel;
	public reloginDelegate reloginDel { get { return _reloginDel; } set { _reloginDel = value; } }

	/// <summary>
	/// Filled by FieldDataDelegate from r_FieldData: five shorts named after elements, then energy,
	/// maxEnergy and rechargeTime, in that order.
	/// </summary>
	private fieldInfoDelegate _fieldInfoDel;
	public fieldInfoDelegate fieldInfoDel { get { return _fieldInfoDel; } set { _fieldInfoDel = value; } }

	/// <summary>
	/// Receives only energy, maxEnergy and rechargeTime after the error code, the same tail that
	/// fieldInfoDel gets without the five element values.
	/// </summary>
	private AddGemDelegate _addGemDel;
	public AddGemDelegate AddGemDel { get { return _addGemDel; } set { _addGemDel = value; } }

	private SetTutorialStateDelegate _setTutorialStateDel;
	public SetTutorialStateDelegate setTutorialStateDel { get { return _setTutorialStateDel; } set { _setTutorialStateDel = value; } }

	private userInfoDelegate _userInfoDel;
	public userInfoDelegate userInfoDel { get { return _userInfoDel; } set { _userInfoDel = value; } }

	private monsterCoinDelegate _monsterCoinDel;
	/// <summary>
	/// The stub's r_MonsterCoin reply ends up here through MonsterCoinDelegate, with an item Guid,
	/// a class id and a count.
	/// </summary>
	public monsterCoinDelegate monsterCoinDel { get { return _monsterCoinDel; } set { _monsterCoinDel = value; } }

	private addTokenDelegate _addTokenDel;
	/// <summary>
	/// Fed from the stub slot r_Token through TokenDelegate. The callback name carries an add
	/// prefix that neither the slot nor the handler has.
	/// </summary>
	public addTokenDelegate addTokenDel { get { return _addTokenDel; } set { _addTokenDel = value; } }

	private addPotionDelegate _addPotionDel;
	/// <summary>
	/// Fed from r_Potion through PotionDelegate, with the potion count after the error code.
	/// </summary>
	public addPotionDelegate addPotionDel { get { return _addPotionDel; } set { _addPotionDel = value; } }

	private monsterSummonDelegate _monsterSummonDel;
	public monsterSummonDelegate monsterSummonDel { get { return _monsterSummonDel; } set { _monsterSummonDel = value; } }

	/// <summary>
	/// Called only from SetNameDelegate. It shares the SetUserNickNameDelegate type with
	/// SetUserNickNameDel further down.
	/// </summary>
	private SetUserNickNameDelegate _setNickNameDel;
	public SetUserNickNameDelegate setNickNameDel { get { return _setNickNameDel; } set { _setNickNameDel = value; } }

	/// <summary>
	/// Fed from the stub slot r_CollectCoin, whose name has no Get prefix, through the handler
	/// getCollectCoinDelegate.
	/// </summary>
	private getCollectCoinDelegate _getCollectCoinDel;
	public getCollectCoinDelegate getCollectCoinDel { get { return _getCollectCoinDel; } set { _getCollectCoinDel = value; } }

	private getUserPropertyDelegate _getUserPropertyDel;
	public getUserPropertyDelegate getUserPropertyDel { get { return _getUserPropertyDel; } set { _getUserPropertyDel = value; } }

	private setUserPropertyDelegate _setUserPropertyDel;
	public setUserPropertyDelegate setUserPropertyDel { get { return _setUserPropertyDel; } set { _setUserPropertyDel = value; } }

	private GetUserAchievementDelegate _getUserAchievementDel;
	public GetUserAchievementDelegate GetUserAchievementDel { get { return _getUserAchievementDel; } set { _getUserAchievementDel = value; } }

	/// <summary>
	/// Typed as BattleFailDelegate, so its listener takes the same arguments as BattleFailDel: an
	/// error code and a Guid-keyed Monster dictionary. setMonsterTeamDelegate fills it from the
	/// r_SetMonsterTeam reply.
	/// </summary>
	private BattleFailDelegate _setMonsterTeamDel;
	public BattleFailDelegate setMonsterTeamDel { get { return _setMonsterTeamDel; } set { _setMonsterTeamDel = value; } }

	/// <summary>
	/// deckBundle is a byte-keyed map of byte-keyed Guid maps. It is passed through together with
	/// the deck byte, both exactly as the server sent them.
	/// </summary>
	private setMonsterTeamDeckDelegate _setMonsterTeamDeckDel;
	public setMonsterTeamDeckDelegate setMonsterTeamDeckDel { get { return _setMonsterTeamDeckDel; } set { _setMonsterTeamDeckDel = value; } }

	/// <summary>
	/// Invoked by setMonsterStateDelegate. That handler is the one in the team group that leaves
	/// the network popup as it is.
	/// </summary>
	private setMonsterStateDelegate _setMonsterStateDel;
	public setMonsterStateDelegate setMonsterStateDel { get { return _setMonsterStateDel; } set { _setMonsterStateDel = value; } }

	/// <summary>
	/// Fed from the stub slot r_UnLockNewSlot, spelled with a capital L. The reply carries only the
	/// error code and a User.
	/// </summary>
	private setUnLockNewSlotDelegate _setUnLockNewSlotDel;
	public setUnLockNewSlotDelegate setUnLockNewSlotDel { get { return _setUnLockNewSlotDel; } set { _setUnLockNewSlotDel = value; } }

	private RemoveMonsterDelegate _removeMonsterDel;
	public RemoveMonsterDelegate RemoveMonsterDel { get { return _removeMonsterDel; } set { _removeMonsterDel = value; } }

	private UpdateEnergyDelegate _updateEnergyDel;
	public UpdateEnergyDelegate UpdateEnergyDel { get { return _updateEnergyDel; } set { _updateEnergyDel = value; } }

	private JoinBattleDelegate _joinBattleDel;
	public JoinBattleDelegate JoinBattleDel { get { return _joinBattleDel; } set { _joinBattleDel = value; } }

	private BattleResultDelegate _battleResultDel;
	public BattleResultDelegate BattleResultDel { get { return _battleResultDel; } set { _battleResultDel = value; } }    

	/// <summary>
	/// Training, reinforcement and evolution callbacks all take a before monster, an after monster
	/// and a consume map. Their handlers keep bMonster ahead of aMonster.
	/// </summary>
	private MonsterTrainingDelegate _monsterTrainingDel;
	public MonsterTrainingDelegate MonsterTrainingDel { get { return _monsterTrainingDel; } set { _monsterTrainingDel = value; } }

	private MonsterReinforcementDelegate _monsterReinforcementDel;
	public MonsterReinforcementDelegate MonsterReinforcementDel { get { return _monsterReinforcementDel; } set { _monsterReinforcementDel = value; } }

	private MonsterEvolutionDelegate _monsterEvolutionDel;
	public MonsterEvolutionDelegate MonsterEvolutionDel { get { return _monsterEvolutionDel; } set { _monsterEvolutionDel = value; } }

	private SetMixMonsterDelegate _setMixMonsterDel;
	public SetMixMonsterDelegate SetMixMonsterDel { get { return _setMixMonsterDel; } set { _setMixMonsterDel = value; } }

	/// <summary>
	/// Spelled as in the stub's r_DclineFriend slot. The reply carries only the error code.
	/// </summary>
	private DclineFriendDelegate _DclineFriendDel;
	public DclineFriendDelegate DclineFriendDel { get { return _DclineFriendDel; } set { _DclineFriendDel = value; } }

	/// <summary>
	/// Receives a byte-keyed map of int lists from r_RaidNotification, after the popup is hidden.
	/// </summary>
	private RaidNotificationDelegate _raidNotificationDel;
	public RaidNotificationDelegate RaidNotificationDel { get { return _raidNotificationDel; } set { _raidNotificationDel = value; } }

	private CreatePrivateRaidDelegate _createPrivateRaidDel;
	public CreatePrivateRaidDelegate CreatePrivateRaidDel { get { return _createPrivateRaidDel; } set { _createPrivateRaidDel = value; } }

	private GetRaidListDelegate _getRaidListDel;
	public GetRaidListDelegate GetRaidListDel { get { return _getRaidListDel; } set { _getRaidListDel = value; } }

	private GetRaidInfoDelegate _getRaidInfoDel;
	public GetRaidInfoDelegate GetRaidInfoDel { get { return _getRaidInfoDel; } set { _getRaidInfoDel = value; } }

	private GetPartInfoDelegate _getPartInfoDel;
	public GetPartInfoDelegate GetPartInfoDel { get { return _getPartInfoDel; } set { _getPartInfoDel = value; } }

	private AttackRaidPartDelegate _attackRaidPartDel;
	public AttackRaidPartDelegate AttackRaidPartDel { get { return _attackRaidPartDel; } set { _attackRaidPartDel = value; } }

	private GetRaidLogDelegate _getRaidLogDel;
	public GetRaidLogDelegate GetRaidLogDel { get { return _getRaidLogDel; } set { _getRaidLogDel = value; } }

	private GetRaidRankingDelegate _getRaidRankingDel;
	public GetRaidRankingDelegate GetRaidRankingDel { get { return _getRaidRankingDel; } set { _getRaidRankingDel = value; } }

	/// <summary>
	/// Ranking pages arrive as pos, totalDamage, curpage and totalpage, followed by the
	/// RaidRankItem list, and are handed on in that order.
	/// </summary>
	private GetWorldRaidRanking2Delegate _getWorldRaidRanking2Del;
	public GetWorldRaidRanking2Delegate GetWorldRaidRanking2Del { get { return _getWorldRaidRanking2Del; } set { _getWorldRaidRanking2Del = value; } }

	private GetOldRaidListDelegate _getOldRaidListDel;
	public GetOldRaidListDelegate GetOldRaidListDel { get { return _getOldRaidListDel; } set { _getOldRaidListDel = value; } }

	/// <summary>
	/// Event tower ranking pages mirror the raid ranking layout, but carry floor where the raid
	/// version has totalDamage.
	/// </summary>
	private GetEventTowerRankingListDelegate _getEventTowerRankingListDel;
	public GetEventTowerRankingListDelegate GetEventTowerRankingListDel { get { return _getEventTowerRankingListDel; } set { _getEventTowerRankingListDel = value; } }

	private GetOldEventTowerListDelegate _getOldEventTowerListDel;
	public GetOldEventTowerListDelegate GetOldEventTowerListDel { get { return _getOldEventTowerListDel; } set { _getOldEventTowerListDel = value; } }

	private SetQuestStartDelegate _setQuestStartDel;
	public SetQuestStartDelegate SetQuestStartDel { get { return _setQuestStartDel; } set { _setQuestStartDel = value; } }

	private SetQuestStateDelegate _setQuestStateDel;
	public SetQuestStateDelegate SetQuestStateDel { get { return _setQuestStateDel; } set { _setQuestStateDel = value; } }

	private SetQuestEndDelegate _setQuestEndDel;
	public SetQuestEndDelegate SetQuestEndDel { get { return _setQuestEndDel; } set { _setQuestEndDel = value; } }

	private QuestAbandonDelegate _questAbandonDel;
	public QuestAbandonDelegate QuestAbandonDel { get { return _questAbandonDel; } set { _questAbandonDel = value; } }

	private GetQuestListDelegate _getQuestListDel;
	public GetQuestListDelegate GetQuestListDel { get { return _getQuestListDel; } set { _getQuestListDel = value; } }

	private GetDailyQuestListDelegate _getDailyQuestListDel;
	public GetDailyQuestListDelegate GetDailyQuestListDel { get { return _getDailyQuestListDel; } set { _getDailyQuestListDel = value; } }

	private SetDailyQuestRefreshDelegate _setDailyQuestRefreshDel;
	public SetDailyQuestRefreshDelegate SetDailyQuestRefreshDel { get { return _setDailyQuestRefreshDel; } set { _setDailyQuestRefreshDel = value; } }

	private GetGachaInfoDelegate _getGachaInfoDel;
	public GetGachaInfoDelegate GetGachaInfoDel { get { return _getGachaInfoDel; } set { _getGachaInfoDel = value; } }

	/// <summary>
	/// Three gacha callbacks match three stub replies. PlayGachaDel gets a single Consume,
	/// PlayGacha2Del a List of Consume, and PlayGacha3Del that list plus mileage and a reward class
	/// id and count, each with the gachaID.
	/// </summary>
	private PlayGachaDelegate _playGachaDel;
	public PlayGachaDelegate PlayGachaDel { get { return _playGachaDel; } set { _playGachaDel = value; } }

	private PlayGacha2Delegate _playGacha2Del;
	public PlayGacha2Delegate PlayGacha2Del { get { return _playGacha2Del; } set { _playGacha2Del = value; } }

	private PlayGacha3Delegate _playGacha3Del;
	public PlayGacha3Delegate PlayGacha3Del { get { return _playGacha3Del; } set { _playGacha3Del = value; } }

	private TowerClearDelegate _towerClearDel;
	public TowerClearDelegate TowerClearDel { get { return _towerClearDel; } set { _towerClearDel = value; } }

	private BattleFailDelegate _battleFailDel;
	public BattleFailDelegate BattleFailDel { get { return _battleFailDel; } set { _battleFailDel = value; } }

	/// <summary>
	/// Filled by a handler that checks pwm before hiding the popup, so this callback also runs in
	/// scenes where pwm is not set.
	/// </summary>
	private GetUserNewMessageListDelegate _GetUserNewMessageListDel;
	public GetUserNewMessageListDelegate GetUserNewMessageListDel { get { return _GetUserNewMessageListDel; } set { _GetUserNewMessageListDel = value; } }

	private GetFriendListDelegate _GetFriendListDel;
	public GetFriendListDelegate GetFriendListDel { get { return _GetFriendListDel; } set { _GetFriendListDel = value; } }

	/// <summary>
	/// The name is spelled Frined in the handler, the callback type and the property alike. The
	/// callback receives a User after the error code.
	/// </summary>
	private FrinedSendBPDelegate _FrinedSendBPDel;
	public FrinedSendBPDelegate FrinedSendBPDel { get { return _FrinedSendBPDel; } set { _FrinedSendBPDel = value; } }

	private SetAddFriendRequestDelegate _SetAddFriendRequestDel;
	public SetAddFriendRequestDelegate SetAddFriendRequestDel { get { return _SetAddFriendRequestDel; } set { _SetAddFriendRequestDel = value; } }

	private GetFriendResponseListDelegate _GetFriendResponseListDel;
	public GetFriendResponseListDelegate GetFriendResponseListDel { get { return _GetFriendResponseListDel; } set { _GetFriendResponseListDel = value; } }

	private SetFriendResponseDelegate _SetFriendResponseDel;
	public SetFriendResponseDelegate SetFriendResponseDel { get { return _SetFriendResponseDel; } set { _SetFriendResponseDel = value; } }

	private SetDelFriendDelegate _SetDelFriendDel;
	public SetDelFriendDelegate SetDelFriendDel { get { return _SetDelFriendDel; } set { _SetDelFriendDel = value; } }

	private GetFriendSearchDelegate _GetFriendSearchDel;
	public GetFriendSearchDelegate GetFriendSearchDel { get { return _GetFriendSearchDel; } set { _GetFriendSearchDel = value; } }

	private GetMessageListDelegate _GetMessageListDel;
	public GetMessageListDelegate GetMessageListDel { get { return _GetMessageListDel; } set { _GetMessageListDel = value; } }

	private SendMessageDelegate _SendMessageDel;
	public SendMessageDelegate SendMessageDel { get { return _SendMessageDel; } set { _SendMessageDel = value; } }

	private ReadMessageDelegate _ReadMessageDel;
	public ReadMessageDelegate ReadMessageDel { get { return _ReadMessageDel; } set { _ReadMessageDel = value; } }

	private DeleteMessageDelegate _DeleteMessageDel;
	public DeleteMessageDelegate DeleteMessageDel { get { return _DeleteMessageDel; } set { _DeleteMessageDel = value; } }

	/// <summary>
	/// Gift list, single-gift and all-gift callbacks are fed from the stub's r_GetGiftList2,
	/// r_RequestGift2 and r_RequestAllGift2 slots. Only the delete callback comes from an
	/// unsuffixed slot, r_DeleteGift.
	/// </summary>
	private GetGiftListDelegate _GetGiftListDel;
	public GetGiftListDelegate GetGiftListDel { get { return _GetGiftListDel; } set { _GetGiftListDel = value; } }

	private RequestGiftDelegate _RequestGiftDel;
	public RequestGiftDelegate RequestGiftDel { get { return _RequestGiftDel; } set { _RequestGiftDel = value; } }

	private RequestAllGiftDelegate _RequestAllGiftDel;
	public RequestAllGiftDelegate RequestAllGiftDel { get { return _RequestAllGiftDel; } set { _RequestAllGiftDel = value; } }

	private DeleteGiftDelegate _DeleteGiftDel;
	public DeleteGiftDelegate DeleteGiftDel { get { return _DeleteGiftDel; } set { _DeleteGiftDel = value; } }

	private GetMonsterInfoDelegate _GetMonsterInfoDel;
	public GetMonsterInfoDelegate GetMonsterInfoDel { get { return _GetMonsterInfoDel; } set { _GetMonsterInfoDel = value; } }

	private UpdateBPDelegate _UpdateBPDel;
	public UpdateBPDelegate UpdateBPDel { get { return _UpdateBPDel; } set { _UpdateBPDel = value; } }

	private SetCampSelectDelegate _setCampSelectDel;
	public SetCampSelectDelegate SetCampSelectDel { get { return _setCampSelectDel; } set { _setCampSelectDel = value; } }

	private SetTianaCostumeSelectDelegate _SetTianaCostumeSelectDel;
	public SetTianaCostumeSelectDelegate SetTianaCostumeSelectDel { get { return _SetTianaCostumeSelectDel; } set { _SetTianaCostumeSelectDel = value; } }

	/// <summary>
	/// The wired r_SetUserNickName reply reaches this callback, not setNickNameDel, although both
	/// use the SetUserNickNameDelegate type.
	/// </summary>
	private SetUserNickNameDelegate _SetUserNickNameDel;
	public SetUserNickNameDelegate SetUserNickNameDel { get { return _SetUserNickNameDel; } set { _SetUserNickNameDel = value; } }

	private ItemDelegate _ItemDel;
	public ItemDelegate ItemDel { get { return _ItemDel; } set { _ItemDel = value; } }

	private MonsterReGenerationDelegate _MonsterReGenerationDel;
	public MonsterReGenerationDelegate MonsterReGenerationDel { get { return _MonsterReGenerationDel; } set { _MonsterReGenerationDel = value; } }

	private MonsterRebornDelegate _MonsterRebornDel;
	public MonsterRebornDelegate MonsterRebornDel { get { return _MonsterRebornDel; } set { _MonsterRebornDel = value; } }

	/// <summary>
	/// Fed by r_ShortMessage2. Unlike most callbacks, its arguments begin with displayTime, type
	/// and msgType instead of an error code.
	/// </summary>
	private ShortMessageDelegate _ShortMessageDel;
	public ShortMessageDelegate ShortMessageDel { get { return _ShortMessageDel; } set { _ShortMessageDel = value; } }

	private GetItemShopDelegate _GetItemShopDel;
	public GetItemShopDelegate GetItemShopDel { get { return _GetItemShopDel; } set { _GetItemShopDel = value; } }

	private BuyItemDelegate _BuyItemDel;
	public BuyItemDelegate BuyItemDel { get { return _BuyItemDel; } set { _BuyItemDel = value; } }

	private BuyPotionDelegate _BuyPotionDel;
	public BuyPotionDelegate BuyPotionDel { get { return _BuyPotionDel; } set { _BuyPotionDel = value; } }

	private GetAvailableItemListDelegate _GetAvailableItemListDel;
	public GetAvailableItemListDelegate GetAvailableItemListDel { get { return _GetAvailableItemListDel; } set { _GetAvailableItemListDel = value; } }

	/// <summary>
	/// The backing field is named _NewAlert, without the Del suffix its property has. The reply
	/// carries a flag byte and a long idx and no error code.
	/// </summary>
	private NewAlertDelegate _NewAlert;
	public NewAlertDelegate NewAlertDel { get { return _NewAlert; } set { _NewAlert = value; } }

	private UseBpPotionDelegate _UseBpPotionDel;
	public UseBpPotionDelegate UseBpPotionDel { get { return _UseBpPotionDel; } set { _UseBpPotionDel = value; } }

	private RefreshEnergyDelegate _RefreshEnergyDel;
	public RefreshEnergyDelegate RefreshEnergyDel { get { return _RefreshEnergyDel; } set { _RefreshEnergyDel = value; } }

	private RefreshBpDelegate _RefreshBpDel;
	public RefreshBpDelegate RefreshBpDel { get { return _RefreshBpDel; } set { _RefreshBpDel = value; } }

	private GetEventListDelegate _GetEventListDel;
	public GetEventListDelegate GetEventListDel { get { return _GetEventListDel; } set { _GetEventListDel = value; } }

	private GetEventTowerInfoDelegate _GetEventTowerInfoDel;
	public GetEventTowerInfoDelegate GetEventTowerInfoDel { get { return _GetEventTowerInfoDel; } set { _GetEventTowerInfoDel = value; } }

	private SetAchievementDelegate _SetAchievementDel;
	public SetAchievementDelegate SetAchievementDel { get { return _SetAchievementDel; } set { _SetAchievementDel = value; } }

	private GetBattleFriendListDelegate _GetBattleFriendListDel;
	public GetBattleFriendListDelegate GetBattleFriendListDel { get { return _GetBattleFriendListDel; } set { _GetBattleFriendListDel = value; } }

	/// <summary>
	/// Property GetOntimeEventInfoDel and field _GetOnTimeEventInfoDel differ in the case of T. The
	/// handler and the stub slot use the Ontime spelling.
	/// </summary>
	private GetOntimeEventInfoDelegate _GetOnTimeEventInfoDel;
	public GetOntimeEventInfoDelegate GetOntimeEventInfoDel { get { return _GetOnTimeEventInfoDel; } set { _GetOnTimeEventInfoDel = value; } }

	/// <summary>
	/// LoginFbGpDel and ReloginFbGpDel receive the Login2 argument list plus deckBundle at the end,
	/// thirteen values in all.
	/// </summary>
	private LoginFbGpDelegate _LoginFbGpDel;
	public LoginFbGpDelegate LoginFbGpDel { get { return _LoginFbGpDel; } set { _LoginFbGpDel = value; } }

	private ReloginFbGpDelegate _ReloginFbGpDel;
	public ReloginFbGpDelegate ReloginFbGpDel { get { return _ReloginFbGpDel; } set { _ReloginFbGpDel = value; } }

	/// <summary>
	/// RequestFriendKakaoDel, DelFriendKakaoDel, AddFriendKakaoDel and SignupFriendKakaoDel are fed
	/// by handlers that leave the network popup untouched. The invite, event, add-from, delete-from
	/// and send-gift callbacks are fed by handlers that hide it first.
	/// </summary>
	private RequestFriendKakaoDelegate _RequestFriendKakaoDel;
	public RequestFriendKakaoDelegate RequestFriendKakaoDel { get { return _RequestFriendKakaoDel; } set { _RequestFriendKakaoDel = value; } }

	private DelFriendKakaoDelegate _DelFriendKakaoDel;
	public DelFriendKakaoDelegate DelFriendKakaoDel { get { return _DelFriendKakaoDel; } set { _DelFriendKakaoDel = value; } }

	private AddFriendKakaoDelegate _AddFriendKakaoDel;
	public AddFriendKakaoDelegate AddFriendKakaoDel { get { return _AddFriendKakaoDel; } set { _AddFriendKakaoDel = value; } }

	private UseCouponDelegate _UseCouponDel;
	public UseCouponDelegate UseCouponDel { get { return _UseCouponDel; } set { _UseCouponDel = value; } }

	private EventFriendKakaoDelegate _EventFriendKakaoDel;
	public EventFriendKakaoDelegate EventFriendKakaoDel { get { return _EventFriendKakaoDel; } set { _EventFriendKakaoDel = value; } }

	private InviteFriendKakaoDelegate _InviteFriendKakaoDel;
	public InviteFriendKakaoDelegate InviteFriendKakaoDel { get { return _InviteFriendKakaoDel; } set { _InviteFriendKakaoDel = value; } }

	private SignupFriendKakaoDelegate _SignupFriendKakaoDel;
	public SignupFriendKakaoDelegate SignupFriendKakaoDel { get { return _SignupFriendKakaoDel; } set { _SignupFriendKakaoDel = value; } }

	private AddFriendFromFriendKakaoDelegate _AddFriendFromFriendKakaoDel;
	public AddFriendFromFriendKakaoDelegate AddFriendFromFriendKakaoDel { get { return _AddFriendFromFriendKakaoDel; } set { _AddFriendFromFriendKakaoDel = value; } }

	private DelFriendFromFriendKakaoDelegate _DelFriendFromFriendKakaoDel;
	public DelFriendFromFriendKakaoDelegate DelFriendFromFriendKakaoDel { get { return _DelFriendFromFriendKakaoDel; } set { _DelFriendFromFriendKakaoDel = value; } }

	private SendGiftFriendKakaoDelegate _SendGiftFriendKakaoDel;
	public SendGiftFriendKakaoDelegate SendGiftFriendKakaoDel { get { return _SendGiftFriendKakaoDel; } set { _SendGiftFriendKakaoDel = value; } }

	/// <summary>
	/// The non-reconnect path in OnJoinServerComplete sends RequestVersionInfo, and its reply lands
	/// in this callback.
	/// </summary>
	private RequestVersionInfoDelegate _RequestVersionInfoDel;
	public RequestVersionInfoDelegate RequestVersionInfoDel { get { return _RequestVersionInfoDel; } set { _RequestVersionInfoDel = value; } }

	private RequestBannerInfoDelegate _RequestBannerInfoDel;
	public RequestBannerInfoDelegate RequestBannerInfoDel { get { return _RequestBannerInfoDel; } set { _RequestBannerInfoDel = value; } }

	private GetServerEventDataListDelegate _GetServerEventDataListDel;
	public GetServerEventDataListDelegate GetServerEventDataListDel { get { return _GetServerEventDataListDel; } set { _GetServerEventDataListDel = value; } }

	private SetKatokGiftBlockedDelegate _SetKatokGiftBlockedDel;
	public SetKatokGiftBlockedDelegate SetKatokGiftBlockedDel { get { return _SetKatokGiftBlockedDel; } set { _SetKatokGiftBlockedDel = value; } }

	private SetKatokUnregisterDelegate _SetKatokUnregisterDel;
	public SetKatokUnregisterDelegate SetKatokUnregisterDel { get { return _SetKatokUnregisterDel; } set { _SetKatokUnregisterDel = value; } }

	private GetPushBlockedDelegate _GetPushBlockedDel;
	public GetPushBlockedDelegate GetPushBlockedDel { get { return _GetPushBlockedDel; } set { _GetPushBlockedDel = value; } }

	private SetPushBlockedDelegate _SetPushBlockedDel;
	public SetPushBlockedDelegate SetPushBlockedDel { get { return _SetPushBlockedDel; } set { _SetPushBlockedDel = value; } }

	/// <summary>
	/// Receives a Guid argument named internalToken from the server. This handler passes it on and
	/// does not compare it with the manager's own internalToken field.
	/// </summary>
	private GetTokenCheckFbGpDelegate _GetTokenCheckFbGpDel;
	public GetTokenCheckFbGpDelegate GetTokenCheckFbGpDel { get { return _GetTokenCheckFbGpDel; } set { _GetTokenCheckFbGpDel = value; } }

	/// <summary>
	/// LoginTStoreDel and ReloginTStoreDel get the Login2 argument list, and the 2 variants add
	/// deckBundle. ReloginTStore2 is the request OnJoinServerComplete sends on reconnect for the
	/// Japan service type.
	/// </summary>
	private LoginTStoreDelegate _LoginTStoreDel;
	public LoginTStoreDelegate LoginTStoreDel { get { return _LoginTStoreDel; } set { _LoginTStoreDel = value; } }

	private ReloginTStoreDelegate _ReloginTStoreDel;
	public ReloginTStoreDelegate ReloginTStoreDel { get { return _ReloginTStoreDel; } set { _ReloginTStoreDel = value; } }

	private LoginTStore2Delegate _LoginTStore2Del;
	public LoginTStore2Delegate LoginTStore2Del { get { return _LoginTStore2Del; } set { _LoginTStore2Del = value; } }

	private ReloginTStore2Delegate _ReloginTStore2Del;
	public ReloginTStore2Delegate ReloginTStore2Del { get { return _ReloginTStore2Del; } set { _ReloginTStore2Del = value; } }

	private SetTStorePWDelegate _SetTStorePWDel;
	public SetTStorePWDelegate SetTStorePWDel { get { return _SetTStorePWDel; } set { _SetTStorePWDel = value; } }

	private SetTStoreLogoutDelegate _SetTStoreLogoutDel;
	public SetTStoreLogoutDelegate SetTStoreLogoutDel { get { return _SetTStoreLogoutDel; } set { _SetTStoreLogoutDel = value; } }

	private SetTStoreUnregisterDelegate _SetTStoreUnregisterDel;
	public SetTStoreUnregisterDelegate SetTStoreUnregisterDel { get { return _SetTStoreUnregisterDel; } set { _SetTStoreUnregisterDel = value; } }

	private GetOneTimeItemDelegate _GetOneTimeItemDel;
	public GetOneTimeItemDelegate GetOneTimeItemDel { get { return _GetOneTimeItemDel; } set { _GetOneTimeItemDel = value; } }

	#endregion

	/// <summary>
	/// Created with the component and never reassigned, so SetNetClient, Connect, Disconnect and
	/// Update all act on this one client. A manager rebuilt by the Instance getter gets a new one.
	/// </summary>
	private NetClient netClient = new NetClient();
	/// <summary>
	/// Request side of the link. GetProxy hands it out, and SetNetClient attaches it to netClient.
	/// </summary>
	private C2S.Proxy c2sProxy = new C2S.Proxy();
	/// <summary>
	/// Reply side of the link. Its r_ slots are the delegates that SetNetClient fills before
	/// attaching it to netClient.
	/// </summary>
	private S2C.Stub s2cStub = new S2C.Stub();

	private ushort _serverPort;
	/// <summary>
	/// Writing serverPort also copies the value into SHOW_SERVER_PORT. The copy goes one way only,
	/// so setting SHOW_SERVER_PORT does not change where Connect goes.
	/// </summary>
	public ushort serverPort
	{
		get { return _serverPort; }
		set { _serverPort = value; SHOW_SERVER_PORT = value; }
	}
    public bool[] separator;
    public int SHOW_SERVER_PORT;
    public ExternalDelegate kakaoFriendExtSuccessDel;
    public ExternalDelegate kakaoFriendExtErrorDel;
    private string _serverIP;
    /// <summary>
    /// Same one-way mirroring as serverPort: Connect reads serverIP, and SHOW_SERVER_IP only
    /// follows it.
    /// </summary>
    public string serverIP
    {
        get { return _serverIP; }
        set { _serverIP = value; SHOW_SERVER_IP = value; }
    }
    public string SHOW_SERVER_IP = string.Empty;
	/// <summary>
	/// False until the first successful join. OnJoinServerComplete reads it to tell the gateway
	/// join, which asks for server info, apart from later joins. Within this class, only the
	/// failure branch without pwm resets it.
	/// </summary>
	public bool isGateWayServerConnected = false;
    /// <summary>
    /// On a successful join after the gateway, true means re-log in and false means ask for version
    /// info. On a failed join, false also makes OnJoinServerComplete drop a connection that is
    /// still open. Nothing in this class sets it.
    /// </summary>
    public bool isReconnect = false;
    /// <summary>
    /// Sent with Relogin, ReloginFbGp, ReloginTStore2 and RequestVersionInfo. It stays 0 unless
    /// other code writes it.
    /// </summary>
    public byte deviceKind = 0;

	#region Init Code, App, Edit Here

	public int GameNo = 0;
	public string GameID = "YOUR_GAME_ID";
	public string APIVersion = "1.3";
	public string AlphaZone_KR = "http://alpha-httpgw.hangame.com:18080/hsp/httpgw/nomad.json?";

	#endregion

	/// <summary>
	/// Replaced by a new random Guid in Start, so each app run sends a different value with every
	/// relogin request in OnJoinServerComplete. HideInInspector keeps the public field out of the
	/// Inspector.
	/// </summary>
	[HideInInspector] public Guid internalToken = Guid.Empty;

	#endregion

	#region system
	
	/// <summary>
	/// Runs as soon as the Instance getter adds the component.
	/// </summary>
	void Awake()
	{
		// DontDestroyOnLoad on the component keeps its whole GameObject, so the client, its
		// connection and the assigned callbacks survive scene changes.
		DontDestroyOnLoad(this);
	}

	void OnApplicationQuit()
	{
		// Clearing the static field makes the next Instance access build a new manager instead of
		// returning the one being torn down.
		NetworkManager._instance = null;
	}

	#endregion

	#region init

    void Start()
	{
        // Start runs before the first Update, and so before the first FrameMove, which is where
        // OnJoinServerComplete gets called. The token therefore exists before any relogin can be
        // sent.
        internalToken = System.Guid.NewGuid();
	}

	/// <summary>
	/// Wires the client in three steps: detach proxy and stub, set the connection-event handlers
	/// and the reply slots, then attach proxy and stub again. Call it before Connect; calling it
	/// again redoes the whole wiring with the same proxy and stub objects.
	/// </summary>
	public void SetNetClient()
	{
		// Detaching first keeps a second call from leaving proxy and stub attached twice. The
		// attach calls at the end of the method put them back.
		netClient.DetachProxy(c2sProxy);
		netClient.DetachStub(s2cStub);

		// A finished join attempt, successful or not, goes to OnJoinServerComplete, and a lost
		// connection goes to OnLeaveServer.
		netClient.JoinServerCompleteHandler = OnJoinServerComplete;
		netClient.LeaveServerHandler = OnLeaveServer;
		// The error, warning and information handlers have empty bodies, so those notices change
		// nothing here.
		netClient.ErrorHandler = OnError;
        netClient.WarningHandler = OnWarning;
        netClient.InformationHandler = OnInformation;

		// From here on, each line replaces one r_ slot with a handler of this class. The handler
		// usually has the slot's name without r_, with the exceptions noted below.
		s2cStub.r_GetServerInfo = new S2C.Stub.r_GetServerInfoDelegate(this.GetServerInfoDelegate);
		s2cStub.r_Login2 = new S2C.Stub.r_Login2Delegate(this.Login2Delegate);
        s2cStub.r_Relogin = new S2C.Stub.r_ReloginDelegate(this.ReloginDelegate);
        s2cStub.r_SetTutorialState = new S2C.Stub.r_SetTutorialStateDelegate(this.SetTutorialStateDelegate);
								
		s2cStub.r_MonsterCoin = new S2C.Stub.r_MonsterCoinDelegate(this.MonsterCoinDelegate);
		s2cStub.r_Token = new S2C.Stub.r_TokenDelegate(this.TokenDelegate);
		s2cStub.r_Potion = new S2C.Stub.r_PotionDelegate(this.PotionDelegate);
		s2cStub.r_MonsterSummon = new S2C.Stub.r_MonsterSummonDelegate(this.MonsterSummonDelegate);
        s2cStub.r_FieldData = new S2C.Stub.r_FieldDataDelegate(this.FieldDataDelegate);
        s2cStub.r_AddGem = new S2C.Stub.r_AddGemDelegate(this.AddGemDelegate);
        s2cStub.r_UserInfo = new S2C.Stub.r_UserInfoDelegate(this.UserInfoDelegate);
        // r_CollectCoin goes to getCollectCoinDelegate, a handler named with a lower-case get
        // prefix.
        s2cStub.r_CollectCoin = new S2C.Stub.r_CollectCoinDelegate(this.getCollectCoinDelegate);
        s2cStub.r_GetUserProperty = new S2C.Stub.r_GetUserPropertyDelegate(this.getUserPropertyDelegate);
        s2cStub.r_SetUserProperty = new S2C.Stub.r_SetUserPropertyDelegate(this.setUserPropertyDelegate);
        s2cStub.r_GetUserAchievement = new S2C.Stub.r_GetUserAchievementDelegate(this.GetUserAchievementDelegate);
		// r_SetMonsterTeam goes to setMonsterTeamDelegate, which forwards to a callback of type
		// BattleFailDelegate.
		s2cStub.r_SetMonsterTeam = new S2C.Stub.r_SetMonsterTeamDelegate(this.setMonsterTeamDelegate);
        s2cStub.r_SetMonsterTeamDeck = new S2C.Stub.r_SetMonsterTeamDeckDelegate(this.setMonsterTeamDeckDelegate);
        s2cStub.r_UnLockNewSlot = new S2C.Stub.r_UnLockNewSlotDelegate(this.setUnLockNewSlotDelegate);
        s2cStub.r_RemoveMonster = new S2C.Stub.r_RemoveMonsterDelegate(this.RemoveMonsterDelegate);
        s2cStub.r_UpdateEnergy = new S2C.Stub.r_UpdateEnergyDelegate(this.UpdateEnergyDelegate);
        s2cStub.r_JoinBattle = new S2C.Stub.r_JoinBattleDelegate(this.JoinBattleDelegate);
		s2cStub.r_BattleResult = new S2C.Stub.r_BattleResultDelegate(this.BattleResultDelegate);
        s2cStub.r_MonsterTraining = new S2C.Stub.r_MonsterTrainingDelegate(this.MonsterTrainingDelegate);
        s2cStub.r_MonsterEvolution = new S2C.Stub.r_MonsterEvolutionDelegate(this.MonsterEvolutionDelegate);
		s2cStub.r_SetMixMonster = new S2C.Stub.r_SetMixMonsterDelegate(this.SetMixMonsterDelegate);
		// The slot r_UpdateBp, with a lower-case p, goes to UpdateBPDelegate.
		s2cStub.r_UpdateBp = new S2C.Stub.r_UpdateBpDelegate(this.UpdateBPDelegate);

		s2cStub.r_RaidNotification = new S2C.Stub.r_RaidNotificationDelegate(this.RaidNotificationDelegate);
        s2cStub.r_CreatePrivateRaid = new S2C.Stub.r_CreatePrivateRaidDelegate(this.CreatePrivateRaidDelegate);
        s2cStub.r_GetRaidList = new S2C.Stub.r_GetRaidListDelegate(this.GetRaidListDelegate);
        s2cStub.r_GetRaidInfo = new S2C.Stub.r_GetRaidInfoDelegate(this.GetRaidInfoDelegate);
        s2cStub.r_GetPartInfo = new S2C.Stub.r_GetPartInfoDelegate(this.GetPartInfoDelegate);
        s2cStub.r_AttackRaidPart = new S2C.Stub.r_AttackRaidPartDelegate(this.AttackRaidPartDelegate);
		s2cStub.r_GetRaidLog = new S2C.Stub.r_GetRaidLogDelegate(this.GetRaidLogDelegate);
        s2cStub.r_GetRaidRanking = new S2C.Stub.r_GetRaidRankingDelegate(this.GetRaidRankingDelegate);
        s2cStub.r_GetWorldRaidRanking2 = new S2C.Stub.r_GetWorldRaidRanking2Delegate(this.GetWorldRaidRanking2Delegate);
		s2cStub.r_GetOldRaidList = new S2C.Stub.r_GetOldRaidListDelegate(this.GetOldRaidListDelegate);
		s2cStub.r_GetEventTowerRankingList = new S2C.Stub.r_GetEventTowerRankingListDelegate(this.GetEventTowerRankingListDelegate);
		s2cStub.r_GetOldEventTowerList = new S2C.Stub.r_GetOldEventTowerListDelegate(this.GetOldEventTowerListDelegate);
		s2cStub.r_SetQuestStart = new S2C.Stub.r_SetQuestStartDelegate(this.SetQuestStartDelegate);
		s2cStub.r_SetQuestState = new S2C.Stub.r_SetQuestStateDelegate(this.SetQuestStateDelegate);
		s2cStub.r_SetQuestEnd = new S2C.Stub.r_SetQuestEndDelegate(this.SetQuestEndDelegate);
		s2cStub.r_QuestAbandon = new S2C.Stub.r_QuestAbandonDelegate(this.QuestAbandonDelegate);
		s2cStub.r_GetQuestList = new S2C.Stub.r_GetQuestListDelegate(this.GetQuestListDelegate);
		s2cStub.r_GetDailyQuestList = new S2C.Stub.r_GetDailyQuestListDelegate(this.GetDailyQuestListDelegate);
		s2cStub.r_SetDailyQuestRefresh = new S2C.Stub.r_SetDailyQuestRefreshDelegate(this.SetDailyQuestRefreshDelegate);

		s2cStub.r_GetGachaInfo = new S2C.Stub.r_GetGachaInfoDelegate(this.GetGachaInfoDelegate);
		s2cStub.r_PlayGacha = new S2C.Stub.r_PlayGachaDelegate(this.PlayGachaDelegate);
		s2cStub.r_PlayGacha2 = new S2C.Stub.r_PlayGacha2Delegate(this.PlayGacha2Delegate);
		s2cStub.r_PlayGacha3 = new S2C.Stub.r_PlayGacha3Delegate(this.PlayGacha3Delegate);

		s2cStub.r_TowerClear = new S2C.Stub.r_TowerClearDelegate(this.TowerClearDelegate);
		s2cStub.r_BattleFail = new S2C.Stub.r_BattleFailDelegate(this.BattleFailDelegate);

		s2cStub.r_GetUserNewMessageList = new S2C.Stub.r_GetUserNewMessageListDelegate(this.GetUserNewMessageListDelegate);
		s2cStub.r_GetFriendList = new S2C.Stub.r_GetFriendListDelegate(this.GetFriendListDelegate);
		s2cStub.r_SetAddFriendRequest = new S2C.Stub.r_SetAddFriendRequestDelegate(this.SetAddFriendRequestDelegate);
		s2cStub.r_GetFriendResponseList = new S2C.Stub.r_GetFriendResponseListDelegate(this.GetFriendResponseListDelegate);
		s2cStub.r_SetFriendResponse = new S2C.Stub.r_SetFriendResponseDelegate(this.SetFriendResponseDelegate);
		s2cStub.r_SetDelFriend = new S2C.Stub.r_SetDelFriendDelegate(this.SetDelFriendDelegate);
		s2cStub.r_GetFriendSearch = new S2C.Stub.r_GetFriendSearchDelegate(this.GetFriendSearchDelegate);
		s2cStub.r_GetMessageList = new S2C.Stub.r_GetMessageListDelegate(this.GetMessageListDelegate);
		s2cStub.r_SendMessage = new S2C.Stub.r_SendMessageDelegate(this.SendMessageDelegate);
		s2cStub.r_ReadMessage = new S2C.Stub.r_ReadMessageDelegate(this.ReadMessageDelegate);
		s2cStub.r_DeleteMessage = new S2C.Stub.r_DeleteMessageDelegate(this.DeleteMessageDelegate);
		// These three replies come through the stub's 2-suffixed slots but feed handlers and
		// callbacks named without the 2.
		s2cStub.r_GetGiftList2 = new S2C.Stub.r_GetGiftList2Delegate(this.GetGiftListDelegate);
		s2cStub.r_RequestGift2 = new S2C.Stub.r_RequestGift2Delegate(this.RequestGiftDelegate);
		s2cStub.r_RequestAllGift2 = new S2C.Stub.r_RequestAllGift2Delegate(this.RequestAllGiftDelegate);
		s2cStub.r_DeleteGift = new S2C.Stub.r_DeleteGiftDelegate(this.DeleteGiftDelegate);
		s2cStub.r_GetMonsterInfo = new S2C.Stub.r_GetMonsterInfoDelegate(this.GetMonsterInfoDelegate);
		s2cStub.r_SetCampSelect = new S2C.Stub.r_SetCampSelectDelegate(this.SetCampSelectDelegate);
		s2cStub.r_SetTianaCostumeSelect = new S2C.Stub.r_SetTianaCostumeSelectDelegate(this.SetTianaCostumeSelectDelegate);
		s2cStub.r_SetUserNickName = new S2C.Stub.r_SetUserNickNameDelegate(this.SetUserNickNameDelegate);
		s2cStub.r_Item = new S2C.Stub.r_ItemDelegate(this.ItemDelegate);
		s2cStub.r_DclineFriend = new S2C.Stub.r_DclineFriendDelegate(this.DclineFriendDelegate);
		s2cStub.r_GetItemShop = new S2C.Stub.r_GetItemShopDelegate(this.GetItemShopDelegate);
		s2cStub.r_BuyItem = new S2C.Stub.r_BuyItemDelegate(this.BuyItemDelegate);
		s2cStub.r_BuyPotion = new S2C.Stub.r_BuyPotionDelegate(this.BuyPotionDelegate);
		s2cStub.r_GetAvailableItemList = new S2C.Stub.r_GetAvailableItemListDelegate(this.GetAvailableItemListDelegate);
		s2cStub.r_NewAlert = new S2C.Stub.r_NewAlertDelegate(this.NewAlertDelegate);
		s2cStub.r_UseBpPotion = new S2C.Stub.r_UseBpPotionDelegate(this.UseBpPotionDelegate);
		s2cStub.r_RefreshEnergy = new S2C.Stub.r_RefreshEnergyDelegate(this.RefreshEnergyDelegate);
		s2cStub.r_RefreshBp = new S2C.Stub.r_RefreshBpDelegate(this.RefreshBpDelegate);
		s2cStub.r_GetEventList = new S2C.Stub.r_GetEventListDelegate(this.GetEventListDelegate);
		s2cStub.r_GetEventTowerInfo = new S2C.Stub.r_GetEventTowerInfoDelegate(this.GetEventTowerInfoDelegate);
		s2cStub.r_SetAchievement = new S2C.Stub.r_SetAchievementDelegate(this.SetAchievementDelegate);
		s2cStub.r_GetBattleFriendList = new S2C.Stub.r_GetBattleFriendListDelegate(this.GetBattleFriendListDelegate);
		s2cStub.r_MonsterReGeneration = new S2C.Stub.r_MonsterReGenerationDelegate(this.MonsterReGenerationDelegate);
		s2cStub.r_MonsterReborn = new S2C.Stub.r_MonsterRebornDelegate(this.MonsterRebornDelegate);
		// r_ShortMessage2 also feeds a handler named without the 2.
		s2cStub.r_ShortMessage2 = new S2C.Stub.r_ShortMessage2Delegate(this.ShortMessageDelegate);
		s2cStub.r_GetOntimeEventInfo = new S2C.Stub.r_GetOntimeEventInfoDelegate(this.GetOntimeEventInfoDelegate);
		s2cStub.r_LoginFbGp = new S2C.Stub.r_LoginFbGpDelegate(this.LoginFbGpDelegate);
		s2cStub.r_ReloginFbGp = new S2C.Stub.r_ReloginFbGpDelegate(this.ReloginFbGpDelegate);
        s2cStub.r_RequestFriendKakao = new S2C.Stub.r_RequestFriendKakaoDelegate(this.RequestFriendKakaoDelegate);
        s2cStub.r_AddFriendKakao = new S2C.Stub.r_AddFriendKakaoDelegate(this.AddFriendKakaoDelegate);
        s2cStub.r_DelFriendKakao = new S2C.Stub.r_DelFriendKakaoDelegate(this.DelFriendKakaoDelegate);
        s2cStub.r_UseCoupon = new S2C.Stub.r_UseCouponDelegate(this.UseCouponDelegate);
		s2cStub.r_EventFriendKakao = new S2C.Stub.r_EventFriendKakaoDelegate(this.EventFriendKakaoDelegate);
		s2cStub.r_InviteFriendKakao = new S2C.Stub.r_InviteFriendKakaoDelegate(this.InviteFriendKakaoDelegate);
		s2cStub.r_SignupFriendKakao = new S2C.Stub.r_SignupFriendKakaoDelegate(this.SignupFriendKakaoDelegate);
		s2cStub.r_AddFriendFromFriendKakao = new S2C.Stub.r_AddFriendFromFriendKakaoDelegate(this.AddFriendFromFriendKakaoDelegate);
		s2cStub.r_DelFriendFromFriendKakao = new S2C.Stub.r_DelFriendFromFriendKakaoDelegate(this.DelFriendFromFriendKakaoDelegate);
		s2cStub.r_SendGiftFriendKakao = new S2C.Stub.r_SendGiftFriendKakaoDelegate(this.SendGiftFriendKakaoDelegate);
		s2cStub.r_RequestVersionInfo = new S2C.Stub.r_RequestVersionInfoDelegate(this.RequestVersionInfoDelegate);
		s2cStub.r_RequestBannerInfo = new S2C.Stub.r_RequestBannerInfoDelegate(this.RequestBannerInfoDelegate);
		s2cStub.r_GetServerEventDataList = new S2C.Stub.r_GetServerEventDataListDelegate(this.GetServerEventDataListDelegate);
		s2cStub.r_SetKatokGiftBlocked = new S2C.Stub.r_SetKatokGiftBlockedDelegate(this.SetKatokGiftBlockedDelegate);
		// Written without this., which refers to the same instance method.
		s2cStub.r_SetKatokUnregister = new S2C.Stub.r_SetKatokUnregisterDelegate(SetKatokUnregisterDelegate);
		s2cStub.r_GetPushBlocked = new S2C.Stub.r_GetPushBlockedDelegate(this.GetPushBlockedDelegate);
		s2cStub.r_SetPushBlocked = new S2C.Stub.r_SetPushBlockedDelegate(this.SetPushBlockedDelegate);
		s2cStub.r_GetTokenCheckFbGp = new S2C.Stub.r_GetTokenCheckFbGpDelegate(this.GetTokenCheckFbGpDelegate);
		s2cStub.r_LoginTStore = new S2C.Stub.r_LoginTStoreDelegate(this.LoginTStoreDelegate);
		s2cStub.r_ReloginTStore = new S2C.Stub.r_ReloginTStoreDelegate(this.ReloginTStoreDelegate);
		s2cStub.r_LoginTStore2 = new S2C.Stub.r_LoginTStore2Delegate(this.LoginTStore2Delegate);
		s2cStub.r_ReloginTStore2 = new S2C.Stub.r_ReloginTStore2Delegate(this.ReloginTStore2Delegate);
		s2cStub.r_SetTStorePW = new S2C.Stub.r_SetTStorePWDelegate(this.SetTStorePWDelegate);
		s2cStub.r_SetTStoreLogout = new S2C.Stub.r_SetTStoreLogoutDelegate(this.SetTStoreLogoutDelegate);
		s2cStub.r_SetTStoreUnregister = new S2C.Stub.r_SetTStoreUnregisterDelegate(this.SetTStoreUnregisterDelegate);
		s2cStub.r_GetOneTimeItem = new S2C.Stub.r_GetOneTimeItemDelegate(this.GetOneTimeItemDelegate);

		// Attaching comes last, after every slot above has been filled.
		netClient.AttachProxy(c2sProxy);
		netClient.AttachStub(s2cStub);
	}

	#endregion

	#region network method

	// If networking has established, this method must be called for netClient.FrameMove occur in main thread.
	void Update()
	{
		// FrameMove hands queued replies and connection events to the handlers wired in
		// SetNetClient. None of them runs on a frame where Update does not, such as while the
		// component is disabled.
		netClient.FrameMove();
	}

	/// <summary>
	/// Returns the client's answer to starting the attempt; the outcome of the join arrives later
	/// through OnJoinServerComplete. serverIP and serverPort are read at call time, so set them
	/// before calling.
	/// </summary>
	public bool Connect()
	{
		NetConnectionParam param = new NetConnectionParam();
        // The server compares this protocol version with its own, so the value changes only
        // together with the server's.
        param.protocolVersion = new System.Guid("{0x2632cba5,0xa1d2,0x4ac4,{0xa9,0xce,0xa7,0x24,0xa1,0xcb,0xa7,0xc0}}");
		param.serverPort = serverPort;
		param.serverIP = serverIP;        

		return netClient.Connect(param);
	}

	/// <summary>
	/// Closes the client's connection; OnJoinServerComplete also calls this after a failed first
	/// attempt.
	/// </summary>
	public void Disconnect()
	{
		netClient.Disconnect();
	}

	/// <summary>
	/// OnJoinServerComplete uses this to decide whether a failed attempt still needs Disconnect.
	/// </summary>
	public bool IsConnected()
	{
		return netClient.HasServerConnection;
	}

	/// <summary>
	/// When pwm exists, every request sent through the returned proxy first raises the network
	/// popup, and the reply handlers hide it again. Where pwm is null the proxy comes back with no
	/// popup. If a caller gets the proxy but sends nothing, the popup stays up until some later
	/// reply hides it.
	/// </summary>
	public C2S.Proxy GetProxy()
	{
        if (PWManager.Instance.pwm != null) PWManager.Instance.pwm.ShowPopupNetwork();

		return c2sProxy;
	}

	/// <summary>
	/// Hands out the same stub that SetNetClient fills, so code that writes to its r_ slots
	/// replaces the handlers here.
	/// </summary>
	public S2C.Stub GetStub()
	{
		return s2cStub;
	}

	/// <summary>
	/// Reply to the GetServerInfo request that OnJoinServerComplete sends after the first join. It
	/// passes ip and port on to getServerDel without hiding the popup. Like every handler in this
	/// class, it returns true whatever the callback did.
	/// </summary>
	bool GetServerInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, string ip, int port)
	{
		getServerDel(remote, rmiContext, error, ip, port);

		return true;
	}

    /// <summary>
    /// Forwards all twelve reply values in order and leaves the network popup as it is, unlike most
    /// handlers.
    /// </summary>
    bool Login2Delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,short> collectionList, System.Collections.Generic.Dictionary<int,Consume> consumes, System.Collections.Generic.Dictionary<int,Property> props, bool bQuest, short fp)
	{
		login2Del(remote, rmiContext, error, notice, user, monsters, consumeList, collectionList, consumes, props, bQuest, fp);

		return true;
	}

    /// <summary>
    /// Same twelve values as Login2Delegate, fed from r_Relogin, and the popup is likewise left
    /// alone.
    /// </summary>
    bool ReloginDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int, short> collectionList, System.Collections.Generic.Dictionary<int, Consume> consumes, System.Collections.Generic.Dictionary<int, Property> props, bool bQuest, short fp)
    {
        reloginDel(remote, rmiContext, error, notice, user, monsters, consumeList, collectionList, consumes, props, bQuest, fp);

        return true;
    }

    /// <summary>
    /// Hides the popup, then hands the name to setNickNameDel. Like the other unguarded handlers,
    /// it dereferences pwm directly.
    /// </summary>
    bool SetNameDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, string name)
    {
        PWManager.Instance.pwm.HidePopupNetwork();

        setNickNameDel(remote, rmiContext, error, name);

        return true;
    }

	/// <summary>
	/// This is the pattern for most handlers below: hide the popup, then forward every argument in
	/// order. PWManager.Instance.pwm is dereferenced without a check, so these handlers need pwm to
	/// be set. The ones wrapped in an if guard also run without it.
	/// </summary>
	bool MonsterCoinDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Guid itemID, int classID, int itemCount)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		monsterCoinDel(remote, rmiContext, error, itemID, classID, itemCount);

		return true;
	}

	/// <summary>
	/// r_Token feeds addTokenDel with only the token count after the error code.
	/// </summary>
	bool TokenDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, int tokenCount)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		addTokenDel(remote, rmiContext, error, tokenCount);

		return true;
	}

    /// <summary>
    /// r_Potion feeds addPotionDel with only the potion count after the error code.
    /// </summary>
    bool PotionDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, int potionCount)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

        addPotionDel(remote, rmiContext, error, potionCount);

		return true;
	}

	/// <summary>
	/// Forwards a single Monster, named monsters, together with the User.
	/// </summary>
	bool MonsterSummonDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Monster monsters, User user)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		monsterSummonDel(remote, rmiContext, error, monsters, user);

		return true;
	}

    /// <summary>
    /// The values after error pass through in their declared order: the five element shorts first,
    /// then energy, maxEnergy and rechargeTime.
    /// </summary>
    bool FieldDataDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, short air, short earth, short fire, short soul, short water, short energy, short maxEnergy, int rechargeTime)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

        fieldInfoDel(remote, rmiContext, error, air, earth, fire, soul, water, energy, maxEnergy, rechargeTime);

        return true;
    }

    /// <summary>
    /// Passes only the three energy values after error to AddGemDel.
    /// </summary>
    bool AddGemDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, short energy, short maxEnergy, int rechargeTime)
    {
        PWManager.Instance.pwm.HidePopupNetwork();

        AddGemDel(remote, rmiContext, error, energy, maxEnergy, rechargeTime);

        return true;
    }

    /// <summary>
    /// Takes no reply data, calls no callback and simply returns true.
    /// </summary>
    bool FieldDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
	{
		return true;
	}

    /// <summary>
    /// Passes the User along with the consume list, the consume map and the property map, in the
    /// same order the stub supplied them.
    /// </summary>
    bool SetTutorialStateDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,Consume> consumes, System.Collections.Generic.Dictionary<int,Property> props)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		setTutorialStateDel(remote, rmiContext, error, user, consumeList, consumes, props);

		return true;
	}

	/// <summary>
	/// A User-only reply forwarded to userInfoDel after the popup is hidden.
	/// </summary>
	bool UserInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		userInfoDel(remote, rmiContext, error, user);

		return true;
	}

    /// <summary>
    /// Forwards the consume list and the consume map to getCollectCoinDel.
    /// </summary>
    bool getCollectCoinDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int, Consume> consumes)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		getCollectCoinDel(remote, rmiContext, error, consumeList, consumes);
	
		return true;
	}

    /// <summary>
    /// Forwards the int-keyed Property map to getUserPropertyDel.
    /// </summary>
    bool getUserPropertyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int, Property> props)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		getUserPropertyDel(remote, rmiContext, error, props);
	
		return true;
	}

    /// <summary>
    /// Carries only the error code, which setUserPropertyDel receives after the popup is hidden.
    /// </summary>
    bool setUserPropertyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

        setUserPropertyDel(remote, rmiContext, error);
	
		return true;
	}

	/// <summary>
	/// Achievements arrive as an int-keyed Property map, the same shape that the user property and
	/// quest list replies use.
	/// </summary>
	bool GetUserAchievementDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int, Property> props)
	{
		PWManager.Instance.pwm.HidePopupNetwork();

		GetUserAchievementDel(remote, rmiContext, error, props);

		return true;
	}

    /// <summary>
    /// Leaves the popup as it is, unlike the other team handlers, and forwards the User and the
    /// Guid-keyed monster map.
    /// </summary>
    bool setMonsterStateDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters)
    {
        setMonsterStateDel(remote, rmiContext, error, user, monsters);

        return true;
    }

    /// <summary>
    /// The team reply's monster map reaches setMonsterTeamDel, whose type is BattleFailDelegate.
    /// </summary>
    bool setMonsterTeamDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<System.Guid, Monster> monster)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		setMonsterTeamDel(remote, rmiContext, error, monster);

		return true;
	}

	/// <summary>
	/// Passes deckBundle and the selected deck byte unchanged to setMonsterTeamDeckDel.
	/// </summary>
	bool setMonsterTeamDeckDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, System.Guid>> deckBundle, byte deck)
	{
		PWManager.Instance.pwm.HidePopupNetwork();

		setMonsterTeamDeckDel(remote, rmiContext, error, deckBundle, deck);

		return true;
	}

	/// <summary>
	/// Forwards the updated User after the slot unlock.
	/// </summary>
	bool setUnLockNewSlotDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

        setUnLockNewSlotDel(remote, rmiContext, error, user);

		return true;
	}

    /// <summary>
    /// Forwards the User that the remove-monster reply carries.
    /// </summary>
    bool RemoveMonsterDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

        RemoveMonsterDel(remote, rmiContext, error, user);

        return true;
    }

    /// <summary>
    /// Forwards the User that the energy update reply carries.
    /// </summary>
    bool UpdateEnergyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

        UpdateEnergyDel(remote, rmiContext, error, user);

        return true;
    }

    /// <summary>
    /// Hands the User and the List of Tower to JoinBattleDel.
    /// </summary>
    bool JoinBattleDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user, System.Collections.Generic.List<Tower> tower)
    {
		PWManager.Instance.pwm.HidePopupNetwork();

		JoinBattleDel(remote, rmiContext, error, user, tower);
		return true;
	}

	/// <summary>
	/// Forwards twelve values in order, from lastFloor through lvlupReward, including the raidID,
	/// monsterID and friend fields.
	/// </summary>
	bool BattleResultDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, byte lastFloor, Consume reward, bool levelUp, User user, int raidID, int monsterID, Friend friend, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters, System.Collections.Generic.Dictionary<int, Consume> lvlupReward)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

        BattleResultDel(remote, rmiContext, error, lastFloor, reward, levelUp, user, raidID, monsterID, friend, monsters, lvlupReward);

		return true;
	}

	/// <summary>
	/// bMonster and aMonster keep their order, followed by the consume map.
	/// </summary>
	bool MonsterTrainingDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Monster bMonster, Monster aMonster, System.Collections.Generic.Dictionary<int, Consume> consumes)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

        MonsterTrainingDel(remote, rmiContext, error, bMonster, aMonster, consumes);

		return true;
	}

    /// <summary>
    /// Same shape as the training handler, forwarding to MonsterReinforcementDel.
    /// </summary>
    bool MonsterReinforcementDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Monster bMonster, Monster aMonster, System.Collections.Generic.Dictionary<int, Consume> consumes)
    {
        PWManager.Instance.pwm.HidePopupNetwork();
        MonsterReinforcementDel(remote, rmiContext, error, bMonster, aMonster, consumes);
        return true;
    }

    /// <summary>
    /// Same shape again, forwarding to MonsterEvolutionDel.
    /// </summary>
    bool MonsterEvolutionDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Monster bMonster, Monster aMonster, System.Collections.Generic.Dictionary<int, Consume> consumes)
    {
        PWManager.Instance.pwm.HidePopupNetwork();

        MonsterEvolutionDel(remote, rmiContext, error, bMonster, aMonster, consumes);

        return true;
    }

	/// <summary>
	/// Passes the consume list, the consume map and the classid int to SetMixMonsterDel.
	/// </summary>
	bool SetMixMonsterDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,Consume> consumes, int classid)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		SetMixMonsterDel(remote, rmiContext, error, consumeList, consumes, classid);

		return true;
	}

	/// <summary>
	/// Forwards the byte-keyed raid map after hiding the popup.
	/// </summary>
	bool RaidNotificationDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, 
        System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<int>> raidList)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		RaidNotificationDel(remote, rmiContext, error, raidList);

		return true;
	}

	/// <summary>
	/// Passes one RaidList and its List of Parts to CreatePrivateRaidDel.
	/// </summary>
	bool CreatePrivateRaidDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, RaidList raidList, System.Collections.Generic.List<Parts> raidParts)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

        CreatePrivateRaidDel(remote, rmiContext, error, raidList, raidParts);

		return true;
	}

	/// <summary>
	/// One of the guarded handlers: because it checks pwm first, a raid list reply in a scene
	/// without pwm still reaches GetRaidListDel.
	/// </summary>
	bool GetRaidListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, short rank, System.Collections.Generic.List<RaidList> raidList, int pos, int totalUser)
	{
        if (PWManager.Instance.pwm != null) PWManager.Instance.pwm.HidePopupNetwork();

		GetRaidListDel(remote, rmiContext, error, rank, raidList, pos, totalUser);

		return true;
	}

	/// <summary>
	/// Nine values after the context go through in order, from raidList to totalUser.
	/// </summary>
	bool GetRaidInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, RaidList raidList, byte phase, System.Collections.Generic.List<Parts> raidParts, short ptg, int pos, int totalUser)
	{
        PWManager.Instance.pwm.HidePopupNetwork();
		GetRaidInfoDel(remote, rmiContext, error, raidList, phase, raidParts, ptg, pos, totalUser);
		return true;
	}

	/// <summary>
	/// Forwards a Parts value and a List of string named friends.
	/// </summary>
	bool GetPartInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Parts part, System.Collections.Generic.List<string> friends)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		GetPartInfoDel(remote, rmiContext, error, part, friends);

		return true;
	}

	/// <summary>
	/// Fourteen values in all. isFirstAttack is a byte, not a bool, and is passed through as one.
	/// </summary>
	bool AttackRaidPartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, bool isLevelUp, User user, int damage, int exp, Parts part, byte raidState, 
		System.Collections.Generic.Dictionary<int, Consume> lvlupReward, byte isFirstAttack, short ptg, int pos, int totalUser)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		AttackRaidPartDel(remote, rmiContext, error, isLevelUp, user, damage, exp, part, raidState, lvlupReward, isFirstAttack, ptg, pos, totalUser);

		return true;
	}

	/// <summary>
	/// Forwards the log string unchanged.
	/// </summary>
	bool GetRaidLogDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, string log)
    {
        PWManager.Instance.pwm.HidePopupNetwork();

        GetRaidLogDel(remote, rmiContext, error, log);

        return true;
    }

	/// <summary>
	/// Forwards the rank short.
	/// </summary>
	bool GetRaidRankingDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, short rank)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		GetRaidRankingDel(remote, rmiContext, error, rank);
		return true;
	}

	/// <summary>
	/// Hands on a page of raid ranking with its position and total damage.
	/// </summary>
	bool GetWorldRaidRanking2Delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, int pos, long totalDamage, int curpage, int totalpage, System.Collections.Generic.List<RaidRankItem> rankingList)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		GetWorldRaidRanking2Del(remote, rmiContext, error, pos, totalDamage, curpage, totalpage, rankingList);

		return true;
	}

	/// <summary>
	/// Forwards the List of RaidListItem.
	/// </summary>
	bool GetOldRaidListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.List<RaidListItem> raidList)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		GetOldRaidListDel(remote, rmiContext, error, raidList);

		return true;
	}

	/// <summary>
	/// Hands on a page of event tower ranking with pos and floor.
	/// </summary>
	bool GetEventTowerRankingListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, int pos, int floor, int curpage, int totalpage, System.Collections.Generic.List<TowerRankItem> rankingList)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		GetEventTowerRankingListDel(remote, rmiContext, error, pos, floor, curpage, totalpage, rankingList);

		return true;
	}

	/// <summary>
	/// Forwards the List of EventTowerItem.
	/// </summary>
	bool GetOldEventTowerListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.List<EventTowerItem> towerList)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		GetOldEventTowerListDel(remote, rmiContext, error, towerList);

		return true;
	}

	/// <summary>
	/// Quest start, state and abandon replies each carry one Property, forwarded after the popup is
	/// hidden.
	/// </summary>
	bool SetQuestStartDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Property property)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		SetQuestStartDel(remote, rmiContext, error, property);
	
		return true;
	}

	bool SetQuestStateDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Property property)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		SetQuestStateDel(remote, rmiContext, error, property);
	
		return true;
	}

	/// <summary>
	/// Forwards six values after error, from levelUp through lvlupReward, to SetQuestEndDel.
	/// </summary>
	bool SetQuestEndDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, bool levelUp, User user, Consume consume, Property property, System.Collections.Generic.Dictionary<int, Consume> lvlupReward)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		SetQuestEndDel(remote, rmiContext, error, levelUp, user, consume, property, lvlupReward);
	
		return true;
	}

	bool QuestAbandonDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Property prop)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		QuestAbandonDel(remote, rmiContext, error, prop);
	
		return true;
	}

	/// <summary>
	/// Forwards the int-keyed Property map of quests.
	/// </summary>
	bool GetQuestListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int, Property> props)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		GetQuestListDel(remote, rmiContext, error, props);
	
		return true;
	}

	/// <summary>
	/// Guarded, so the daily quest list is also delivered where pwm is not set.
	/// </summary>
	bool GetDailyQuestListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int, Property> props)
	{
		if (PWManager.Instance.pwm != null) PWManager.Instance.pwm.HidePopupNetwork();

		GetDailyQuestListDel(remote, rmiContext, error, props);
	
		return true;
	}

	/// <summary>
	/// Passes the User and the refreshed Property map.
	/// </summary>
	bool SetDailyQuestRefreshDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user, System.Collections.Generic.Dictionary<int, Property> props)
	{
        PWManager.Instance.pwm.HidePopupNetwork();
		
		SetDailyQuestRefreshDel(remote, rmiContext, error, user, props);
	
		return true;
	}

    /// <summary>
    /// Forwards the User to GetGachaInfoDel.
    /// </summary>
    bool GetGachaInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user)
    {
        PWManager.Instance.pwm.HidePopupNetwork();

        GetGachaInfoDel(remote, rmiContext, error, user);

        return true;
    }
    
    /// <summary>
    /// Single-result gacha: one Consume plus the gachaID.
    /// </summary>
    bool PlayGachaDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Consume consume, int gachaID)
    {
        PWManager.Instance.pwm.HidePopupNetwork();

        PlayGachaDel(remote, rmiContext, error, consume, gachaID);

        return true;
    }

    /// <summary>
    /// Multi-result gacha: a List of Consume plus the gachaID.
    /// </summary>
    bool PlayGacha2Delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.List<Consume> consumeList, int gachaID)
    {
        PWManager.Instance.pwm.HidePopupNetwork();

        PlayGacha2Del(remote, rmiContext, error, consumeList, gachaID);

        return true;
    }

	/// <summary>
	/// Adds mileage, rewardClassID and rewardCount after the list and gachaID.
	/// </summary>
	bool PlayGacha3Delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.List<Consume> consumeList, int gachaID, int mileage, int rewardClassID, int rewardCount)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		PlayGacha3Del(remote, rmiContext, error, consumeList, gachaID, mileage, rewardClassID, rewardCount);
		return true;
	}

	/// <summary>
	/// Forwards a Consume named token and a Property.
	/// </summary>
	bool TowerClearDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Consume token, Property prop)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		TowerClearDel(remote, rmiContext, error, token, prop);
	
		return true;
	}

    /// <summary>
    /// Fed by r_BattleFail and forwards the Guid-keyed monster map to BattleFailDel.
    /// </summary>
    bool BattleFailDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		BattleFailDel(remote, rmiContext, error, monsters);
	
		return true;
	}

	/// <summary>
	/// Guarded check on pwm, then forwards friendCount and three List of long values.
	/// </summary>
	bool GetUserNewMessageListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, int friendCount, System.Collections.Generic.List<long> newMessage, System.Collections.Generic.List<long> newGift, System.Collections.Generic.List<long> inviteFriendList)
	{        
        if( PWManager.Instance.pwm != null )
            PWManager.Instance.pwm.HidePopupNetwork();

		GetUserNewMessageListDel(remote, rmiContext, error, friendCount, newMessage, newGift, inviteFriendList);

		return true;
	}

    /// <summary>
    /// Guarded, so the friend list also arrives where pwm is not set.
    /// </summary>
    bool GetFriendListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.List<Friend> friends)
	{
        if (PWManager.Instance.pwm != null)
            PWManager.Instance.pwm.HidePopupNetwork();

		GetFriendListDel(remote, rmiContext, error, friends);
	
		return true;
	}

    /// <summary>
    /// Forwards a User after hiding the popup. Note the spelling Frined.
    /// </summary>
    bool FrinedSendBPDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		FrinedSendBPDel(remote, rmiContext, error, user);
	
		return true;
	}

    /// <summary>
    /// Forwards the error code only.
    /// </summary>
    bool SetAddFriendRequestDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		SetAddFriendRequestDel(remote, rmiContext, error);
	
		return true;
	}

	/// <summary>
	/// Guarded like the friend list handler, forwarding the List of Friend.
	/// </summary>
	bool GetFriendResponseListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.List<Friend> friends)
	{
        if (PWManager.Instance.pwm != null)
            PWManager.Instance.pwm.HidePopupNetwork();

		GetFriendResponseListDel(remote, rmiContext, error, friends);
	
		return true;
	}

	/// <summary>
	/// Forwards the User after a friend response.
	/// </summary>
	bool SetFriendResponseDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		SetFriendResponseDel(remote, rmiContext, error, user);
	
		return true;
	}

	/// <summary>
	/// Forwards the User after a friend is deleted.
	/// </summary>
	bool SetDelFriendDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

        SetDelFriendDel(remote, rmiContext, error, user);
	
		return true;
	}

	/// <summary>
	/// Unguarded, unlike the friend list handlers, so a search reply needs pwm to be set.
	/// </summary>
	bool GetFriendSearchDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.List<Friend> friends)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

        GetFriendSearchDel(remote, rmiContext, error, friends);
	
		return true;
	}

	/// <summary>
	/// Messages arrive as a long-keyed map plus totalRow.
	/// </summary>
	bool GetMessageListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<long,Messages> messages, int totalRow)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		GetMessageListDel(remote, rmiContext, error, messages, totalRow);
	
		return true;
	}

	/// <summary>
	/// Forwards the error code only.
	/// </summary>
	bool SendMessageDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		SendMessageDel(remote, rmiContext, error);
	
		return true;
	}

	/// <summary>
	/// The read reply carries no error code; only remote and rmiContext are forwarded.
	/// </summary>
	bool ReadMessageDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

        ReadMessageDel(remote, rmiContext);
		
		return true;
	}

	/// <summary>
	/// Forwards the error code only.
	/// </summary>
	bool DeleteMessageDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		DeleteMessageDel(remote, rmiContext, error);
	
		return true;
	}

	/// <summary>
	/// Fed by r_GetGiftList2: a long-keyed Gift map plus totalRow.
	/// </summary>
	bool GetGiftListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<long, Gift> gifts, int totalRow)
	{
		PWManager.Instance.pwm.HidePopupNetwork();

		GetGiftListDel(remote, rmiContext, error, gifts, totalRow);
	
		return true;
	}

	/// <summary>
	/// Fed by r_RequestGift2: an int-keyed Consume map.
	/// </summary>
	bool RequestGiftDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int,Consume> gifts)
	{
		PWManager.Instance.pwm.HidePopupNetwork();

		RequestGiftDel(remote, rmiContext, error, gifts);
	
		return true;
	}

	/// <summary>
	/// Fed by r_RequestAllGift2: the Consume map plus a List of long named excludeGifts.
	/// </summary>
	bool RequestAllGiftDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int,Consume> gifts, System.Collections.Generic.List<long> excludeGifts)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		RequestAllGiftDel(remote, rmiContext, error, gifts, excludeGifts);
	
		return true;
	}

	/// <summary>
	/// Fed by the unsuffixed r_DeleteGift slot and forwards the error code only.
	/// </summary>
	bool DeleteGiftDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		DeleteGiftDel(remote, rmiContext, error);
	
		return true;
	}

    /// <summary>
    /// Fed by r_UpdateBp and forwards the User.
    /// </summary>
    bool UpdateBPDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user)
	{
        PWManager.Instance.pwm.HidePopupNetwork();
		
        UpdateBPDel(remote, rmiContext, error, user);
		
		return true;
	}

	/// <summary>
	/// Forwards the selected Monster.
	/// </summary>
	bool SetCampSelectDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Monster monster)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		SetCampSelectDel(remote, rmiContext, error, monster);
	
		return true;
	}

	/// <summary>
	/// Forwards costumeID as an int.
	/// </summary>
	bool SetTianaCostumeSelectDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, int costumeID)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		SetTianaCostumeSelectDel(remote, rmiContext, error, costumeID);
	
		return true;
	}

	/// <summary>
	/// The reply of r_SetUserNickName, delivered to SetUserNickNameDel.
	/// </summary>
	bool SetUserNickNameDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, string nickName)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		SetUserNickNameDel(remote, rmiContext, error, nickName);
	
		return true;
	}

	/// <summary>
	/// Forwards a Consume named Token.
	/// </summary>
	bool MonsterReGenerationDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Consume Token)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		MonsterReGenerationDel(remote, rmiContext, error, Token);
	
		return true;
	}

	/// <summary>
	/// Forwards the List of ShopItem.
	/// </summary>
	bool GetItemShopDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.List<ShopItem> items)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		GetItemShopDel(remote, rmiContext, error, items);
	
		return true;
	}

	/// <summary>
	/// Item and potion purchases both return a User and a Consume.
	/// </summary>
	bool BuyItemDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user, Consume consume)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		BuyItemDel(remote, rmiContext, error, user, consume);
	
		return true;
	}

	bool BuyPotionDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user, Consume consume)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		BuyPotionDel(remote, rmiContext, error, user, consume);
	
		return true;
	}

	/// <summary>
	/// Forwards the available List of ShopItem.
	/// </summary>
	bool GetAvailableItemListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.List<ShopItem> items)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		GetAvailableItemListDel(remote, rmiContext, error, items);
	
		return true;
	}

	/// <summary>
	/// Hides the popup even though this reply carries only a flag and an idx, with no error code.
	/// </summary>
	bool NewAlertDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, byte flag, long idx)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		NewAlertDel(remote, rmiContext, flag, idx);
	
		return true;
	}

	/// <summary>
	/// Forwards bp as a short and the consumed potion.
	/// </summary>
	bool UseBpPotionDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, short bp, Consume consume)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		UseBpPotionDel(remote, rmiContext, error, bp, consume);
	
		return true;
	}

	/// <summary>
	/// Forwards the token int and the energy short.
	/// </summary>
	bool RefreshEnergyDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, int token, short energy)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		RefreshEnergyDel(remote, rmiContext, error, token, energy);
	
		return true;
	}

	/// <summary>
	/// Forwards the token int and the bp short.
	/// </summary>
	bool RefreshBpDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, int token, short bp)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		RefreshBpDel(remote, rmiContext, error, token, bp);
	
		return true;
	}

    /// <summary>
    /// Forwards a single Monster.
    /// </summary>
    bool GetMonsterInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Monster monster)
    {
        PWManager.Instance.pwm.HidePopupNetwork();

        GetMonsterInfoDel(remote, rmiContext, error, monster);

        return true;
    }

	/// <summary>
	/// Guarded, so the event list also arrives where pwm is not set.
	/// </summary>
	bool GetEventListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int,EventInfo> events)
	{
        if( PWManager.Instance.pwm != null ) PWManager.Instance.pwm.HidePopupNetwork();

		GetEventListDel(remote, rmiContext, error, events);
	
		return true;
	}

	/// <summary>
	/// Guarded; forwards a Tower along with ptg, pos and totalUser.
	/// </summary>
	bool GetEventTowerInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Tower tower, short ptg, int pos, int totalUser)
	{
        if( PWManager.Instance.pwm != null ) PWManager.Instance.pwm.HidePopupNetwork();
        
        GetEventTowerInfoDel(remote, rmiContext, error, tower, ptg, pos, totalUser);	

		return true;
	}

	/// <summary>
	/// Forwards the Property, the step and complete bytes and the ap int.
	/// </summary>
	bool SetAchievementDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Property property, byte step, byte complete, int ap)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		SetAchievementDel(remote, rmiContext, error, property, step, complete, ap);
	
		return true;
	}

	/// <summary>
	/// Forwards a Consume to ItemDel.
	/// </summary>
	bool ItemDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Consume consume)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		ItemDel(remote, rmiContext, error, consume);
	
		return true;
	}

	/// <summary>
	/// Fed by r_DclineFriend; forwards the error code only.
	/// </summary>
	bool DclineFriendDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error)
	{
        PWManager.Instance.pwm.HidePopupNetwork();
        DclineFriendDel(remote, rmiContext, error);
		return true;
	}

	/// <summary>
	/// Forwards the List of Friend offered for battle.
	/// </summary>
	bool GetBattleFriendListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.List<Friend> friends)
	{
        PWManager.Instance.pwm.HidePopupNetwork();

		GetBattleFriendListDel(remote, rmiContext, error, friends);
	
		return true;
	}

	/// <summary>
	/// Forwards the reborn Monster and a Consume named Token.
	/// </summary>
	bool MonsterRebornDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Monster monster, Consume Token)
	{
        PWManager.Instance.pwm.HidePopupNetwork();
        
        MonsterRebornDel(remote, rmiContext, error, monster, Token);
		
        return true;
	}

	/// <summary>
	/// Hides the popup on any short message, even though it is not a reply with an error code. pwm
	/// must be set.
	/// </summary>
	bool ShortMessageDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short displayTime, byte type, short msgType, System.Collections.Generic.List<string> values)
	{
        PWManager.Instance.pwm.HidePopupNetwork();
        
        ShortMessageDel(remote, rmiContext, displayTime, type, msgType, values);
		
        return true;
	}

	/// <summary>
	/// Guarded, then forwards a Consume.
	/// </summary>
	bool GetOntimeEventInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Consume consume)
	{
		if (PWManager.Instance.pwm != null) PWManager.Instance.pwm.HidePopupNetwork();

		GetOntimeEventInfoDel(remote, rmiContext, error, consume);

		return true;
	}

	/// <summary>
	/// Neither hides nor shows the popup, and forwards thirteen values: the Login2 twelve plus
	/// deckBundle.
	/// </summary>
	bool LoginFbGpDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,short> collectionList, System.Collections.Generic.Dictionary<int,Consume> consumes, System.Collections.Generic.Dictionary<int,Property> props, bool bQuest, short fp, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.Dictionary<byte,System.Guid>> deckBundle)
	{
		LoginFbGpDel(remote, rmiContext, error, notice, user, monsters, consumeList, collectionList, consumes, props, bQuest, fp, deckBundle);

		return true;
	}

	/// <summary>
	/// Unlike LoginFbGpDelegate, this one hides the popup first. It is the reply to the ReloginFbGp
	/// sent on reconnect for login types 1 and 2.
	/// </summary>
	bool ReloginFbGpDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int, short> collectionList, System.Collections.Generic.Dictionary<int, Consume> consumes, System.Collections.Generic.Dictionary<int, Property> props, bool bQuest, short fp, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, System.Guid>> deckBundle)
	{
		PWManager.Instance.pwm.HidePopupNetwork();

		ReloginFbGpDel(remote, rmiContext, error, notice, user, monsters, consumeList, collectionList, consumes, props, bQuest, fp, deckBundle);

		return true;
	}

    /// <summary>
    /// Leaves the popup untouched and forwards the List of KatokFriend.
    /// </summary>
    bool RequestFriendKakaoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.List<KatokFriend> katokFriends)
    {
        RequestFriendKakaoDel(remote, rmiContext, error, katokFriends);

        return true;
    }

    /// <summary>
    /// Leaves the popup untouched and forwards delCount.
    /// </summary>
    bool DelFriendKakaoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, int delCount)
    {
        DelFriendKakaoDel(remote, rmiContext, error, delCount);

        return true;
    }

    /// <summary>
    /// Leaves the popup untouched and forwards addCount.
    /// </summary>
    bool AddFriendKakaoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, int addCount)
    {
        AddFriendKakaoDel(remote, rmiContext, error, addCount);

        return true;
    }

    /// <summary>
    /// Forwards the item int and the count short.
    /// </summary>
    bool UseCouponDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, int item, short count)
    {
        PWManager.Instance.pwm.HidePopupNetwork();

        UseCouponDel(remote, rmiContext, error, item, count);

        return true;
    }

	/// <summary>
	/// Forwards numInvite and numSignup.
	/// </summary>
	bool EventFriendKakaoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, int numInvite, int numSignup)
    {
        PWManager.Instance.pwm.HidePopupNetwork();

		EventFriendKakaoDel(remote, rmiContext, error, numInvite, numSignup);

        return true;
    }

    /// <summary>
    /// Forwards the invited friend along with numInvite, classID and itemCount.
    /// </summary>
    bool InviteFriendKakaoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, KatokFriend katokFriend, int numInvite, int classID, short itemCount)
    {
        PWManager.Instance.pwm.HidePopupNetwork();

        InviteFriendKakaoDel(remote, rmiContext, error, katokFriend, numInvite, classID, itemCount);

        return true;
    }


    /// <summary>
    /// Leaves the popup untouched and forwards the signup friend list with its counts.
    /// </summary>
    bool SignupFriendKakaoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.List<KatokFriend> signupFriends, int numSignup, int classID, short itemCount)
    {
        SignupFriendKakaoDel(remote, rmiContext, error, signupFriends, numSignup, classID, itemCount);

        return true;
    }

    /// <summary>
    /// Forwards friendKakaoIDX as a long.
    /// </summary>
    bool AddFriendFromFriendKakaoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, long friendKakaoIDX)
    {
        PWManager.Instance.pwm.HidePopupNetwork();

        AddFriendFromFriendKakaoDel(remote, rmiContext, error, friendKakaoIDX);

        return true;
    }

    /// <summary>
    /// Forwards friendKakaoIDX as a long.
    /// </summary>
    bool DelFriendFromFriendKakaoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, long friendKakaoIDX)
    {
        PWManager.Instance.pwm.HidePopupNetwork();

        DelFriendFromFriendKakaoDel(remote, rmiContext, error, friendKakaoIDX);

        return true;
    }

    /// <summary>
    /// Forwards friendKakaoIDX, the checkBlock byte, classID and itemCount.
    /// </summary>
    bool SendGiftFriendKakaoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, long friendKakaoIDX, byte checkBlock, int classID, short itemCount)
    {
        PWManager.Instance.pwm.HidePopupNetwork();

        SendGiftFriendKakaoDel(remote, rmiContext, error, friendKakaoIDX, checkBlock, classID, itemCount);

        return true;
    }

	/// <summary>
	/// Calls the callback before hiding the popup, so the popup is still up while
	/// RequestVersionInfoDel runs. The hide is guarded and skipped where pwm is null.
	/// </summary>
	bool RequestVersionInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, byte device, string version, byte newVersion)
    {
        RequestVersionInfoDel(remote, rmiContext, error, device, version, newVersion);
        if (PWManager.Instance.pwm != null) PWManager.Instance.pwm.HidePopupNetwork();
        return true;
    }

    /// <summary>
    /// From here through SetPushBlockedDelegate, each handler calls its callback first and then
    /// hides the popup without a guard. The popup therefore stays up while the callback runs, and
    /// pwm must be set.
    /// </summary>
    bool RequestBannerInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.List<BannerInfo> bannerList)
    {
        RequestBannerInfoDel(remote, rmiContext, error, bannerList);
        PWManager.Instance.pwm.HidePopupNetwork();
        return true;
    }

    bool GetServerEventDataListDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Collections.Generic.List<ServerEventData> serverEventDataList)
    {
        GetServerEventDataListDel(remote, rmiContext, error, serverEventDataList);
        PWManager.Instance.pwm.HidePopupNetwork();
        return true;
    }

    bool SetKatokGiftBlockedDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, long accountIDX, byte katokGiftBlocked)
    {
        SetKatokGiftBlockedDel(remote, rmiContext, error, accountIDX, katokGiftBlocked);
        PWManager.Instance.pwm.HidePopupNetwork();
        return true;
    }

    bool SetKatokUnregisterDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, long accountIDX)
    {
        SetKatokUnregisterDel(remote, rmiContext, error, accountIDX);
        PWManager.Instance.pwm.HidePopupNetwork();
        return true;
    }

    bool GetPushBlockedDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, long accountIDX, byte pushBlocked)
    {
        GetPushBlockedDel(remote, rmiContext, error, accountIDX, pushBlocked);
        PWManager.Instance.pwm.HidePopupNetwork();
        return true;
    }

    bool SetPushBlockedDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, long accountIDX, byte pushBlocked)
    {
        SetPushBlockedDel(remote, rmiContext, error, accountIDX, pushBlocked);
        PWManager.Instance.pwm.HidePopupNetwork();
        return true;
    }

	/// <summary>
	/// Neither shows nor hides the popup; it forwards the Guid and accountIDX.
	/// </summary>
	bool GetTokenCheckFbGpDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, System.Guid internalToken, long accountIDX)
    {
        GetTokenCheckFbGpDel(remote, rmiContext, error, internalToken, accountIDX);
        return true;
    }

	/// <summary>
	/// Callback first, then a guarded hide, so this login reply also works where pwm is null.
	/// </summary>
	bool LoginTStoreDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,short> collectionList, System.Collections.Generic.Dictionary<int,Consume> consumes, System.Collections.Generic.Dictionary<int,Property> props, bool bQuest, short fp)
	{
		LoginTStoreDel (remote, rmiContext, error, notice, user, monsters, consumeList, collectionList, consumes, props, bQuest, fp);
		if (PWManager.Instance.pwm != null) PWManager.Instance.pwm.HidePopupNetwork();
		return true;
	}

	/// <summary>
	/// Callback first, then an unguarded hide, so pwm must be set.
	/// </summary>
	bool ReloginTStoreDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,short> collectionList, System.Collections.Generic.Dictionary<int,Consume> consumes, System.Collections.Generic.Dictionary<int,Property> props, bool bQuest, short fp)
	{
		ReloginTStoreDel (remote, rmiContext, error, notice, user, monsters, consumeList, collectionList, consumes, props, bQuest, fp);
		PWManager.Instance.pwm.HidePopupNetwork();
		return true;
	}

	/// <summary>
	/// Same order and guard as LoginTStoreDelegate, with deckBundle added.
	/// </summary>
	bool LoginTStore2Delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,short> collectionList, System.Collections.Generic.Dictionary<int,Consume> consumes, System.Collections.Generic.Dictionary<int,Property> props, bool bQuest, short fp, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.Dictionary<byte,System.Guid>> deckBundle)
	{
		LoginTStore2Del (remote, rmiContext, error, notice, user, monsters, consumeList, collectionList, consumes, props, bQuest, fp, deckBundle);
		if (PWManager.Instance.pwm != null) PWManager.Instance.pwm.HidePopupNetwork();
		return true;
	}

	/// <summary>
	/// The reply to the ReloginTStore2 sent on reconnect; callback first, then an unguarded hide.
	/// </summary>
	bool ReloginTStore2Delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, string notice, User user, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.List<int>> consumeList, System.Collections.Generic.Dictionary<int,short> collectionList, System.Collections.Generic.Dictionary<int,Consume> consumes, System.Collections.Generic.Dictionary<int,Property> props, bool bQuest, short fp, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.Dictionary<byte,System.Guid>> deckBundle)
	{
		ReloginTStore2Del (remote, rmiContext, error, notice, user, monsters, consumeList, collectionList, consumes, props, bQuest, fp, deckBundle);
		PWManager.Instance.pwm.HidePopupNetwork();
		return true;
	}

	/// <summary>
	/// The password, logout and unregister replies each carry accountIDX. Each calls its callback
	/// first, then hides the popup without a guard.
	/// </summary>
	bool SetTStorePWDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, long accountIDX)
	{
		SetTStorePWDel (remote, rmiContext, error, accountIDX);
		PWManager.Instance.pwm.HidePopupNetwork();
		return true;
	}

	bool SetTStoreLogoutDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, long accountIDX)
	{
		SetTStoreLogoutDel (remote, rmiContext, error, accountIDX);
		PWManager.Instance.pwm.HidePopupNetwork();
		return true;
	}

	bool SetTStoreUnregisterDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, long accountIDX)
	{
		SetTStoreUnregisterDel (remote, rmiContext, error, accountIDX);
		PWManager.Instance.pwm.HidePopupNetwork();
		return true;
	}

	/// <summary>
	/// Prices arrive as strings and pass through unchanged, with expireTime as an int. The callback
	/// runs first and the popup is hidden after.
	/// </summary>
	bool GetOneTimeItemDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, string productID, int classID, int count, string price, string discountPrice, int bonusItemClassID, short bonusItemCount, int expireTime)
	{
		GetOneTimeItemDel(remote, rmiContext, error, productID, classID, count, price, discountPrice, bonusItemClassID, bonusItemCount, expireTime);
		PWManager.Instance.pwm.HidePopupNetwork();
		return true;
	}

	/// <summary>
	/// Runs from FrameMove when a join attempt ends. It holds the connection sequence, steered by
	/// isGateWayServerConnected and isReconnect.
	/// </summary>
	void OnJoinServerComplete(Nettention.Proud.ErrorInfo info, Nettention.Proud.ByteArray replyFromServer)
	{
		// Any errorType other than Ok takes the failure branch.
		if (info.errorType == Nettention.Proud.ErrorType.Ok)
		{
			// The first successful join asks the gateway for server info, and the reply goes to
			// getServerDel.
			if (!isGateWayServerConnected)
			{
				// Sent through Instance.GetProxy, so the popup appears if pwm exists. The int
				// argument is passed as written.
				Instance.GetProxy().GetServerInfo(HostID.HostID_Server, RmiContext.ReliableSend, 1234);
				// Set right after the send, so every later successful join takes the else path
				// below.
				isGateWayServerConnected = true;
			}
			else
			{
				// On later successful joins, a set isReconnect means re-log in with the stored
				// identity; otherwise the normal flow begins with version info.
				if (isReconnect)
				{
					// The Japan service type always re-logs in through ReloginTStore2 with the
					// stored email and password, whatever lastSelectLoginType holds.
					if (MT2.Instance.serviceType == MT2.ServiceType.Japan)
					{
						Instance.GetProxy().ReloginTStore2(HostID.HostID_Server, RmiContext.SecureReliableSend, "123456", Instance.internalToken, UserManager.Instance.userEmail, UserManager.Instance.userPassword, Instance.deviceKind, MT2.Instance.pushIdentifier);
					}
					else
					{
						// Other service types branch on lastSelectLoginType: 3 uses Relogin with
						// the account index, while 1 and 2 use ReloginFbGp and differ only in the
						// token passed. For example, a value of 4 sends nothing, so no relogin
						// reply ever arrives.
						if (UserManager.Instance.lastSelectLoginType == (byte)3)
						{
							Instance.GetProxy().Relogin(HostID.HostID_Server, RmiContext.SecureReliableSend, "123456", Instance.internalToken, UserManager.Instance.userInfo.AccountIDX, deviceKind);
						}
						else if (UserManager.Instance.lastSelectLoginType == (byte)1)
						{
							// Type 1 reads FB.AccessToken at this moment, while type 2 uses the
							// token stored on UserManager.
							Instance.GetProxy().ReloginFbGp(HostID.HostID_Server, RmiContext.SecureReliableSend, FB.AccessToken, Instance.internalToken, UserManager.Instance.userInfo.AccountIDX, Instance.deviceKind, MT2.Instance.pushIdentifier);
						}
						else if (UserManager.Instance.lastSelectLoginType == (byte)2)
						{
							Instance.GetProxy().ReloginFbGp(HostID.HostID_Server, RmiContext.SecureReliableSend, UserManager.Instance.FbGpAccessToken, Instance.internalToken, UserManager.Instance.userInfo.AccountIDX, Instance.deviceKind, MT2.Instance.pushIdentifier);
						}
					}
				}
				else
				{
					// The reply reaches RequestVersionInfoDel through RequestVersionInfoDelegate.
					// deviceKind and MT2.Instance.gameVersion are sent as they stand.
					Instance.GetProxy().RequestVersionInfo(HostID.HostID_Server, RmiContext.ReliableSend, 0, Instance.deviceKind, MT2.Instance.gameVersion);
				}
			}
		}
		else
		{
			// On a failed join with pwm set, the game goes straight back to the title scene.
			// isGateWayServerConnected keeps its value on this path.
			if (PWManager.Instance.pwm != null)
			{
				MT2.LoadTitleSceneFromFieldLabTowerScene();
			}
			else
			{
				// Without pwm, clearing the flag makes the next successful join start again with
				// GetServerInfo.
				isGateWayServerConnected = false;

				// GameObject.Find returns only active objects, so a PopupLogin that is already
				// hidden is simply not found.
				GameObject obj = GameObject.Find("PopupLogin");
				if (obj != null)
				{
					obj.SetActive(false);
				}

				// Each lookup is null-checked, so a scene without TitleMain or its script shows no
				// failure text.
				GameObject titleMain = GameObject.Find("TitleMain");
				if (titleMain != null)
				{
					TitleMain script = titleMain.GetComponent<TitleMain>();
					if (script != null)
					{
						script.setStartBtnOff();
						script.sayLoadingBalloon();
						script.lblSpeech.text = "CANT CONNECT SERVER";
					}
				}
			}

			// After a failed attempt that is not a reconnect, a connection still reported open is
			// closed. During a reconnect this step is skipped.
			if (isReconnect == false)
			{
				if (Instance.IsConnected())
				{
					Instance.Disconnect();
				}
			}
		}
	}

	/// <summary>
	/// A dropped connection shows the retry popup, which goes back to the title. A scene without pwm
	/// (the title, the loading) has no such popup and goes back to the title at once.
	/// </summary>
	void OnLeaveServer(Nettention.Proud.ErrorInfo errorInfo)
	{
		if (PWManager.Instance.pwm == null)
		{
			MT2.LoadTitleSceneFromFieldLabTowerScene();
			return;
		}
        // Needs pwm.popupUpdate to carry a PopupUpdate component, because the call goes straight
        // to it.
        PWManager.Instance.pwm.popupUpdate.GetComponent<PopupUpdate>().ShowCommonPopupRetryFromDisconnect();
	}

    /// <summary>
    /// Forwards to the lab main script's OnQuitPopupYes, so pwm must be set.
    /// </summary>
    void OnClosedPopupOnLeaveServerYes()
    {
        PWManager.Instance.pwm.LabMainScript().OnQuitPopupYes();
    }

	/// <summary>
	/// Registered as netClient.ErrorHandler. With an empty body, reported errors change no state
	/// here, and the join outcome still comes through OnJoinServerComplete.
	/// </summary>
	void OnError(Nettention.Proud.ErrorInfo errorInfo)
	{
	}

	/// <summary>
	/// Registered as the warning handler; warnings change nothing here.
	/// </summary>
	void OnWarning(Nettention.Proud.ErrorInfo errorInfo)
	{
	}

	/// <summary>
	/// Registered as the information handler; information notices change nothing here.
	/// </summary>
	void OnInformation(Nettention.Proud.ErrorInfo errorInfo)
	{
	}

	#endregion
}
