/*
 * Runs a popup where the player picks three main and three support monsters for a deck from a
 * scrolling grid of owned monsters, grouped four to a bundle. Init copies the stored party and all
 * saved decks, builds the bundles and fills them in a chosen sort order. Clicks then move monsters
 * into the two slot arrays, and every stat, formation and leader-bonus readout is recomputed from
 * those arrays. The deck arrows slide the slot panel, save the edited deck into a working copy and
 * load the next one, while Update blinks the bonus figures each frame and Next hands the working
 * decks to UserManager and the server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Derives from popupGameObject; it overrides OnActualPopupAppear and uses the base's
/// isNoNeedToWaitForPacketsDelegate flag and doAnimation call for the tower-battle wait in Update.
/// </summary>
public class PopupMonsterSelect : popupGameObject
{
	private const float gridPanelPositionY = 145f;

	private const float gridPanelClippingCenterY = -190f;

	public const float TEXT_VIEW_WAIT_TIME = 0.5f;

	public const float TEXT_VIEW_FADEIN_TIME = 0.5f;

	public const float TEXT_VIEW_FADEOUT_TIME = 0.5f;

	public const int TEXTURE_PER_ONE_MIX = 10;

	/// <summary>
	/// Same distance that the deck arrow handlers pass as the slide offset: positive for left,
	/// negative for right.
	/// </summary>
	private const float deckMoveDistance = 80f;

	private const int MONSTERS_PER_COUNT = 4;

	/// <summary>
	/// One entry per support slot, holding one tenth of that support monster's stat, truncated;
	/// refreshATKDEFHPText fills them and adds slot j's value onto main slot j.
	/// </summary>
	private int[] supportMonAtkArray = new int[3];

	private int[] supportMonDefArray = new int[3];

	private int[] supportMonHPArray = new int[3];

	/// <summary>
	/// Bonus figures last shown beside each slot; Update redraws them in changing colours during
	/// the blink cycle, so refreshATKDEFHPText must keep them current.
	/// </summary>
	public int[] shownAtkArray = new int[3];

	public int[] shownDefArray = new int[3];

	public int[] shownHPArray = new int[3];

	[SerializeField]
	public GameObject gridPanel;

	[SerializeField]
	public UIGrid monBtnBundleGrid;

	[SerializeField]
	private GameObject monBtnBundle;

	[SerializeField]
	public GameObject btnNext;

	[SerializeField]
	public GameObject btnMainMon;

	[SerializeField]
	public GameObject btnSubMon;

	[SerializeField]
	public GameObject btnFormationInfo;

	[SerializeField]
	private UISlicedSprite btnNextBgSprite;

	[SerializeField]
	public UILabel lblMonSelect;

	[SerializeField]
	private UILabel txtSortOrder;

	[SerializeField]
	private GameObject SubMonsterSelect;

	[SerializeField]
	private GameObject FormationInfo;

	public UILabel lblFormation;

	public UILabel txtFormationInfo;

	public UILabel txtLeaderbonus;

	public TowerInfo selectedTowerFloorInfo;

	[SerializeField]
	private GameObject generalPopupBackground;

	public MainMonsterSelect mms;

	public SubMonsterSelect sms;

	[SerializeField]
	private ConfirmMonsterFormation cmf;

	[SerializeField]
	private BattleFriendList bfl;

	/// <summary>
	/// Picks which panel is active and which branch Update and refreshATKDEFHPText take; FriendMon
	/// is set here only by InitFormationConfirm.
	/// </summary>
	public PopupMonsterSelect.MonSelectState currentMonSelectState;

	/// <summary>
	/// Current phase of the bonus-text blink; together with eyesStartTime it steps WAIT, FADEIN,
	/// FADEOUT and back, 0.5 s each.
	/// </summary>
	private PopupMonsterSelect.TEXT_VIEW_STATUS shownStatus;

	/// <summary>
	/// Start of the current blink phase; reset on each phase change, in Init and in
	/// OnClickBtnMainMon.
	/// </summary>
	private DateTime eyesStartTime;

	/// <summary>
	/// Skill object used only to preview leader bonuses; refreshATKDEFHPText destroys it and builds
	/// a new one from main slot 0 on every call.
	/// </summary>
	private MonsterSkill tempLeaderSkill;

	public bool isSupportMonSelectMode;

	[SerializeField]
	private UILabel lblMainMonster;

	[SerializeField]
	private UILabel lblSubMonster;

	[SerializeField]
	private UISprite mainBattleIcon;

	[SerializeField]
	private UISprite subBattleIcon;

	[SerializeField]
	private UILabel lblMonSelectName;

	[SerializeField]
	private UILabel lblTotalStockNum;

	private Vector4 transformOriPosition;

	private Vector4 uipanelOriClipRange;

	/// <summary>
	/// Chooses the grid layout and whether Update runs the tower-battle packet wait.
	/// </summary>
	public PopupMonsterSelect.CallFromState currentCallFromState = PopupMonsterSelect.CallFromState.Lab;

	/// <summary>
	/// Last formation string built by setTxtFormationInfo, reused when the support view redraws the
	/// label in white.
	/// </summary>
	private string madeStrFormationInfo = string.Empty;

	/// <summary>
	/// Friend leader-skill text that Update fades in the FriendMon state; nothing in this class
	/// assigns it.
	/// </summary>
	public string madeStrFriendFormationInfo = string.Empty;

	/// <summary>
	/// Scratch maps for sendSelectedMonInfo2, mapping monster Guid to party position and ClassID to
	/// owned monster; both are cleared at the start of each send.
	/// </summary>
	private Dictionary<Guid, byte> selectedMonsterDict = new Dictionary<Guid, byte>();

	private Dictionary<int, Monster> tempMonInfoDict = new Dictionary<int, Monster>();

	private List<formationBonus> fbList = new List<formationBonus>();

	/// <summary>
	/// In the tower-battle state, Update waits until every entry here is true before running
	/// doAnimation once.
	/// </summary>
	private bool[] isDelegatedFuncs = new bool[1];

	/// <summary>
	/// Deck being edited; also the key under which UpdateCurrentDeck stores the slots in
	/// currentEditedDeck.
	/// </summary>
	private int currentEditedDeckIndex;

	/// <summary>
	/// Working copy of all decks: deck index to (slot key to monster Guid). Main slots use keys 1
	/// to MonsterPerDeck/2 and supports the keys after them. Deep-copied from UserManager in Init
	/// and handed back by sendSelectedMonInfo.
	/// </summary>
	private Dictionary<byte, Dictionary<byte, Guid>> currentEditedDeck;

	[SerializeField]
	private UIImageButton buttonDeckSelectLeft;

	[SerializeField]
	private UIImageButton buttonDeckSelectRight;

	[SerializeField]
	private GameObject gameObjectSelectMainMonsters;

	/// <summary>
	/// Bundles created by makeDefaultBtnBundle(true); setMonBtnBundle2 and every later refresh
	/// refill these instead of making new ones.
	/// </summary>
	private MonBtnBundle[] monsterInfoGridArray;

	/// <summary>
	/// Counts OnCompleteLoadSelectedMonsterImage calls; the third call ends the deck slide.
	/// </summary>
	private int selectedMonsterImageLoadCompleteCount;

	/// <summary>
	/// Blocks further deck-arrow clicks until the slide ends and the new deck's main slot images
	/// report back.
	/// </summary>
	private bool runningDeckChangeAnimation;

	/// <summary>
	/// Target deck of a slide in progress, read when the tween finishes.
	/// </summary>
	private int nextIndex;

	/// <summary>
	/// The three main slots; index 0 is the leader whose skill drives checkLeaderBonus and
	/// refreshATKDEFHPText. Null means the slot is empty.
	/// </summary>
	private Monster[] _selectedMainMonsters = new Monster[3];

	public Monster[] SelectedMainMonsters
	{
		get
		{
			return this._selectedMainMonsters;
		}
	}

	/// <summary>
	/// The three support slots, paired by index with the main slots when stats are shown.
	/// </summary>
	private Monster[] _selectedSupportMonsters = new Monster[3];

	public Monster[] SelectedSupportMonsters
	{
		get
		{
			return this._selectedSupportMonsters;
		}
	}

	/// <summary>
	/// Empties only the data; unlike clearSelectedSupportMonsters it leaves the slot views as they
	/// are.
	/// </summary>
	public void clearSelectedMainMonsters()
	{
		for (int i = 0; i < 3; i++)
		{
			this.SelectedMainMonsters[i] = null;
		}
	}

	/// <summary>
	/// e.g. slots {A, null, B} give 2; SetNextButtonEnableState uses this to enable or disable
	/// Next.
	/// </summary>
	public int notNullCountSelectedMainMonster()
	{
		int filledSlotCount = 0;
		Monster[] selectedMainMonsters = this.SelectedMainMonsters;
		foreach (Monster monster in selectedMainMonsters)
		{
			if (monster != null)
			{
				filledSlotCount++;
			}
		}
		return filledSlotCount;
	}

	/// <summary>
	/// Compares ClassID, not the Monster reference or its MonsterIDX.
	/// </summary>
	public bool isSelectedMainMonsterExist(int ClassID)
	{
		Monster[] selectedMainMonsters = this.SelectedMainMonsters;
		foreach (Monster monster in selectedMainMonsters)
		{
			if (monster != null && ClassID == monster.ClassID)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Clears the first main slot holding that ClassID and refreshes that slot's view. Returns the
	/// freed index, or -1 when the class is not a main.
	/// </summary>
	public int removeSelectedMainMonster(Monster monInfo)
	{
		if (this.isSelectedMainMonsterExist(monInfo.ClassID))
		{
			for (int i = 0; i < 3; i++)
			{
				if (this.SelectedMainMonsters[i] != null && this.SelectedMainMonsters[i].ClassID == monInfo.ClassID)
				{
					this.SelectedMainMonsters[i] = null;
					this.mms.changeSlotInfo(i, null);
					return i;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Fills the first empty main slot and removes the same class from the support slots, so a
	/// class added here is not also kept as a support. Returns the slot index, or -2 when all three
	/// are full.
	/// </summary>
	public int addSelectedMainMonster(Monster monInfo)
	{
		for (int i = 0; i < 3; i++)
		{
			if (this.SelectedMainMonsters[i] == null)
			{
				this.SelectedMainMonsters[i] = monInfo;
				this.mms.changeSlotInfo(i, null);
				this.removeSelectedSupportMonster(monInfo.ClassID);
				return i;
			}
		}
		return -2;
	}

	/// <summary>
	/// Expected once per main slot after a deck change; on the third call it resets the counter,
	/// snaps the slot panel back to the origin, makes it opaque again and unlocks the deck arrows.
	/// </summary>
	public void OnCompleteLoadSelectedMonsterImage()
	{
		this.selectedMonsterImageLoadCompleteCount++;
		if (this.selectedMonsterImageLoadCompleteCount >= 3)
		{
			this.selectedMonsterImageLoadCompleteCount = 0;
			this.gameObjectSelectMainMonsters.transform.localPosition = new Vector3(0f, 0f, 0f);
			this.gameObjectSelectMainMonsters.GetComponent<UIPanel>().alpha = 1f;
			this.runningDeckChangeAnimation = false;
		}
	}

	/// <summary>
	/// Puts a monster, or null, into the given main slot without checks; del is handed to the slot
	/// view so ChangeCurrentDeck can count finished image loads.
	/// </summary>
	public int addSelectedMainMonster(Monster monInfo, int mainMonPartySlotNum, MTAssetLoading.DelOnDestroy del)
	{
		this.SelectedMainMonsters[mainMonPartySlotNum] = monInfo;
		this.mms.changeSlotInfo(mainMonPartySlotNum, del);
		return mainMonPartySlotNum;
	}

	/// <summary>
	/// Clears both the data and the view of all three support slots.
	/// </summary>
	public void clearSelectedSupportMonsters()
	{
		for (int i = 0; i < 3; i++)
		{
			this.SelectedSupportMonsters[i] = null;
			this.sms.changeSlotInfo(null, i);
		}
	}

	public int notNullCountSelectedSupportMonster()
	{
		int filledSlotCount = 0;
		Monster[] selectedSupportMonsters = this.SelectedSupportMonsters;
		foreach (Monster monster in selectedSupportMonsters)
		{
			if (monster != null)
			{
				filledSlotCount++;
			}
		}
		return filledSlotCount;
	}

	public bool isSelectedSupportMonsterExist(int ClassID)
	{
		Monster[] selectedSupportMonsters = this.SelectedSupportMonsters;
		foreach (Monster monster in selectedSupportMonsters)
		{
			if (monster != null && ClassID == monster.ClassID)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Empties the first support slot with that ClassID, refreshes its view and recomputes the
	/// shown stats. Returns false when no support has that class.
	/// </summary>
	public bool removeSelectedSupportMonster(int ClassID)
	{
		if (this.isSelectedSupportMonsterExist(ClassID))
		{
			for (int i = 0; i < 3; i++)
			{
				if (this.SelectedSupportMonsters[i] != null && ClassID == this.SelectedSupportMonsters[i].ClassID)
				{
					this.SelectedSupportMonsters[i] = null;
					this.sms.changeSlotInfo(null, i);
					this.refreshATKDEFHPText();
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Works as a toggle: a class already in the support list is removed from every matching slot
	/// and -1 is returned; otherwise it goes into the first free slot and that index is returned,
	/// or -2 when all three are full. Each touched slot's main view is refreshed too, but stats are
	/// not recomputed here.
	/// </summary>
	public int addSelectedSupportMonster(Monster monInfo)
	{
		if (this.isSelectedSupportMonsterExist(monInfo.ClassID))
		{
			for (int i = 0; i < 3; i++)
			{
				if (this.SelectedSupportMonsters[i] != null && this.SelectedSupportMonsters[i].ClassID == monInfo.ClassID)
				{
					this.SelectedSupportMonsters[i] = null;
					this.sms.changeSlotInfo(null, i);
					this.mms.changeSlotInfo(i, null);
				}
			}
			return -1;
		}
		for (int j = 0; j < 3; j++)
		{
			if (this.SelectedSupportMonsters[j] == null)
			{
				this.SelectedSupportMonsters[j] = monInfo;
				this.sms.changeSlotInfo(this.SelectedSupportMonsters[j], j);
				this.mms.changeSlotInfo(j, null);
				return j;
			}
		}
		return -2;
	}

	/// <summary>
	/// Puts a monster or null into the given support slot, refreshes its view and recomputes the
	/// shown stats; the index is not range-checked.
	/// </summary>
	public int addSelectedSupportMonster(Monster monInfo, int supportMonSlotNum)
	{
		this.SelectedSupportMonsters[supportMonSlotNum] = monInfo;
		this.sms.changeSlotInfo(this.SelectedSupportMonsters[supportMonSlotNum], supportMonSlotNum);
		this.refreshATKDEFHPText();
		return supportMonSlotNum;
	}

	/// <summary>
	/// Wires the button handlers and records the grid panel's starting position and clip range,
	/// which setGridPanelDefault restores on each later refresh.
	/// </summary>
	private void Start()
	{
		UIEventListener.Get(this.btnNext).onClick = new UIEventListener.VoidDelegate(this.OnClickBtnNext);
		UIEventListener.Get(this.btnFormationInfo).onClick = new UIEventListener.VoidDelegate(this.OnClickBtnFormationInfo);
		UIEventListener.Get(this.btnMainMon).onClick = new UIEventListener.VoidDelegate(this.OnClickBtnMainMon);
		UIEventListener.Get(this.btnSubMon).onClick = new UIEventListener.VoidDelegate(this.OnClickBtnSubMon);
		UIEventListener.Get(this.buttonDeckSelectLeft.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickButtonDeckSelectLeft);
		UIEventListener.Get(this.buttonDeckSelectRight.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickButtonDeckSelectRight);
		this.getGridPanelDefault();
	}

	/// <summary>
	/// Wraps from the first deck to the last; e.g. with a DeckCountMax of 5, deck 0 goes to 4. The
	/// positive offset slides the panel right.
	/// </summary>
	public void OnClickButtonDeckSelectLeft(GameObject gameObject)
	{
		if (this.runningDeckChangeAnimation)
		{
			return;
		}
		this.runningDeckChangeAnimation = true;
		this.nextIndex = this.currentEditedDeckIndex - 1;
		if (this.nextIndex < 0)
		{
			this.nextIndex = MT2.DeckCountMax - 1;
		}
		this.ChangeDeckAnimationStart(80f);
	}

	/// <summary>
	/// Wraps from the last deck back to 0 and slides the panel left with a negative offset.
	/// </summary>
	public void OnClickButtonDeckSelectRight(GameObject gameObject)
	{
		if (this.runningDeckChangeAnimation)
		{
			return;
		}
		this.runningDeckChangeAnimation = true;
		this.nextIndex = this.currentEditedDeckIndex + 1;
		if (this.nextIndex >= MT2.DeckCountMax)
		{
			this.nextIndex = 0;
		}
		this.ChangeDeckAnimationStart(-80f);
	}

	/// <summary>
	/// Hides the support panel during the slide, then tweens the slot panel sideways over 0.3 s
	/// while fading it out over 0.2 s. The tween calls OnDeckChangeAnimationComplete by name on
	/// this object when done, and that swaps in the new deck.
	/// </summary>
	public void ChangeDeckAnimationStart(float offset)
	{
		if (this.currentMonSelectState == PopupMonsterSelect.MonSelectState.SupportMon)
		{
			this.sms.gameObject.SetActive(false);
		}
		TweenPosition tweenPosition = TweenPosition.Begin(this.gameObjectSelectMainMonsters, 0.3f, new Vector3(offset, 0f, 0f));
		tweenPosition.callWhenFinished = "OnDeckChangeAnimationComplete";
		tweenPosition.eventReceiver = base.gameObject;
		TweenAlpha.Begin(this.gameObjectSelectMainMonsters, 0.2f, 0f);
	}

	public void OnDeckChangeAnimationComplete()
	{
		this.ChangeCurrentDeck(this.nextIndex);
	}

	/// <summary>
	/// Starts any manager texture mix that is still waiting, for the case where InitLab was called
	/// without startMixFlag.
	/// </summary>
	public override void OnActualPopupAppear()
	{
		this.startAllMixing();
	}

	/// <summary>
	/// Clearing isNoNeedToWaitForPacketsDelegate makes Update wait for isDelegatedFuncs before it
	/// calls doAnimation. Earlier bundles are removed and the lab panels hidden, leaving the friend
	/// list that bfl.Init prepares.
	/// </summary>
	public void InitTowerBattle(TowerInfo towerInfo)
	{
		this.isNoNeedToWaitForPacketsDelegate = false;
		this.detachMonBtnBundles();
		this.selectedTowerFloorInfo = towerInfo;
		this.currentCallFromState = PopupMonsterSelect.CallFromState.TowerBattle;
		this.generalPopupBackground.SetActive(false);
		this.mms.gameObject.SetActive(false);
		this.sms.gameObject.SetActive(false);
		this.cmf.gameObject.SetActive(false);
		this.bfl.Init();
	}

	/// <summary>
	/// Destroys the previous bundles before Init builds new ones, so bundles from an earlier
	/// opening do not pile up in the grid. With startMixFlag set, startAllMixing runs at once;
	/// otherwise OnActualPopupAppear calls it.
	/// </summary>
	public void InitLab(MT2.SortType sorttype, bool startMixFlag)
	{
		this.detachMonBtnBundles();
		this.monBtnBundleGrid.repositionNow = true;
		this.currentCallFromState = PopupMonsterSelect.CallFromState.Lab;
		this.setTextSortOrder(sorttype);
		this.Init(sorttype);
		this.buttonDeckSelectLeft.gameObject.SetActive(true);
		this.buttonDeckSelectRight.gameObject.SetActive(true);
		if (startMixFlag)
		{
			this.startAllMixing();
		}
	}

	/// <summary>
	/// Starts only manager-type mixes on this object, skipping any whose startCheck is already set.
	/// </summary>
	public void startAllMixing()
	{
		MTTextureMix[] textureMixes = base.gameObject.GetComponents<MTTextureMix>();
		foreach (MTTextureMix mttextureMix in textureMixes)
		{
			if (mttextureMix.runType == MTTextureMix.ATTATCHTYPE.MANAGER && !mttextureMix.startCheck)
			{
				mttextureMix.startMixing();
			}
		}
	}

	/// <summary>
	/// Reads party slots 0 to 5 from UserManager: 0 to 2 go to the main slots, 3 to 5 to support
	/// slots 0 to 2. Must run after setDefault, which empties both arrays.
	/// </summary>
	private void copySelectedMonsterDataToPopupMonsterSelect()
	{
		for (int i = 0; i < 6; i++)
		{
			if (i >= 0 && i <= 2)
			{
				this.SelectedMainMonsters[i] = UserManager.Instance.getPartySlotMonsterInfo(i);
			}
			else
			{
				this.SelectedSupportMonsters[i - 3] = UserManager.Instance.getPartySlotMonsterInfo(i);
			}
		}
	}

	/// <summary>
	/// Shows the text-table entry for the given sort on the sort label; Default and any unlisted
	/// value fall through to the last entry.
	/// </summary>
	private void setTextSortOrder(MT2.SortType sorttype)
	{
		switch (sorttype)
		{
		case MT2.SortType.Attack:
			this.txtSortOrder.text = TextTableManager.Instance.getText(810659);
			break;
		case MT2.SortType.Defence:
			this.txtSortOrder.text = TextTableManager.Instance.getText(810660);
			break;
		case MT2.SortType.HP:
			this.txtSortOrder.text = TextTableManager.Instance.getText(810661);
			break;
		case MT2.SortType.Rarity:
			this.txtSortOrder.text = TextTableManager.Instance.getText(810662);
			break;
		case MT2.SortType.Alignment:
			this.txtSortOrder.text = TextTableManager.Instance.getText(810663);
			break;
		case MT2.SortType.Species:
			this.txtSortOrder.text = TextTableManager.Instance.getText(810664);
			break;
		case MT2.SortType.Summon:
			this.txtSortOrder.text = TextTableManager.Instance.getText(810665);
			break;
		case MT2.SortType.Level:
			this.txtSortOrder.text = TextTableManager.Instance.getText(810666);
			break;
		case MT2.SortType.CoinBox:
			this.txtSortOrder.text = TextTableManager.Instance.getText(810667);
			break;
		default:
			this.txtSortOrder.text = TextTableManager.Instance.getText(810658);
			break;
		}
	}

	/// <summary>
	/// Shows the confirm panel over the general background and switches to FriendMon, so Update
	/// blinks the cmf slot labels instead of the main slots.
	/// </summary>
	public void InitFormationConfirm(Friend friendInfo)
	{
		this.generalPopupBackground.SetActive(true);
		this.mms.gameObject.SetActive(false);
		this.sms.gameObject.SetActive(false);
		this.cmf.gameObject.SetActive(true);
		this.bfl.gameObject.SetActive(false);
		this.currentMonSelectState = PopupMonsterSelect.MonSelectState.FriendMon;
		this.cmf.Init(friendInfo, this.selectedTowerFloorInfo);
	}

	/// <summary>
	/// Copies every owned monster into a new list and sorts that list; UserManager's dictionary is
	/// left as it is. List.Sort is not stable, so ties may come out in any order.
	/// </summary>
	private List<Monster> sortMonInfoList(MT2.SortType sortType)
	{
		List<Monster> monsters = new List<Monster>();
		foreach (KeyValuePair<Guid, Monster> monInfoEntry in UserManager.Instance.monInfo)
		{
			monsters.Add(monInfoEntry.Value);
		}
		// Attack, Defence, HP, Summon and Level sort largest first; Alignment, Species and CoinBox
		// ascend. Default is not sorted here, but both grid fillers turn it into CoinBox first.
		switch (sortType)
		{
		case MT2.SortType.Attack:
			monsters.Sort((Monster x, Monster y) => y.Atk.CompareTo(x.Atk));
			break;
		case MT2.SortType.Defence:
			monsters.Sort((Monster x, Monster y) => y.Def.CompareTo(x.Def));
			break;
		case MT2.SortType.HP:
			monsters.Sort((Monster x, Monster y) => y.Hp.CompareTo(x.Hp));
			break;
		case MT2.SortType.Rarity:
			// Rarity descending, ties broken by Level descending; e.g. two monsters of equal
			// rarity at levels 30 and 12 come out with 30 first.
			monsters.Sort((Monster x, Monster y) => (y.Rarity.CompareTo(x.Rarity) != 0) ? y.Rarity.CompareTo(x.Rarity) : y.Level.CompareTo(x.Level));
			break;
		case MT2.SortType.Alignment:
			// Ascending by Alignment, then Level descending within each alignment; the Species
			// case below works the same way.
			monsters.Sort((Monster x, Monster y) => (x.Alignment.CompareTo(y.Alignment) != 0) ? x.Alignment.CompareTo(y.Alignment) : y.Level.CompareTo(x.Level));
			break;
		case MT2.SortType.Species:
			monsters.Sort((Monster x, Monster y) => (x.Species.CompareTo(y.Species) != 0) ? x.Species.CompareTo(y.Species) : y.Level.CompareTo(x.Level));
			break;
		case MT2.SortType.Summon:
			monsters.Sort((Monster x, Monster y) => y.Slot.CompareTo(x.Slot));
			break;
		case MT2.SortType.Level:
			monsters.Sort((Monster x, Monster y) => y.Level.CompareTo(x.Level));
			break;
		case MT2.SortType.CoinBox:
			// CoinBox orders by ClassID ascending.
			monsters.Sort((Monster x, Monster y) => x.ClassID.CompareTo(y.ClassID));
			break;
		}
		return monsters;
	}

	/// <summary>
	/// Fills the grid four boxes per bundle, creating a new bundle each time boxPosition returns to 0. Its
	/// return value is the number of boxes filled. In support mode, monsters already chosen as main
	/// are left out.
	/// </summary>
	private int setMonBtnBundle(bool isSupportMonBtnBundle, MT2.SortType sorttype, bool mixStartFlag_)
	{
		// Position 0 to 3 inside the current bundle; a new bundle is created each time it comes
		// back to 0.
		int boxPosition = 0;
		int filledBoxCount = 0;
		this.isSupportMonSelectMode = isSupportMonBtnBundle;
		GameObject[] bundleBoxes = null;
		MTTextureMix mttextureMix;
		// With mixStartFlag_ a fresh texture mix replaces the previous one under the same key;
		// otherwise the existing component on this object is reused and reset after filling.
		if (mixStartFlag_)
		{
			MTTextureMix.Instance.destroyPrevTextureMix(base.gameObject, "POPMONSEL");
			mttextureMix = base.gameObject.AddComponent<MTTextureMix>();
			mttextureMix.InitManager("POPMONSEL", 10, true);
		}
		else
		{
			mttextureMix = base.gameObject.GetComponent<MTTextureMix>();
		}
		// Default becomes CoinBox both for sorting and for each box's Init.
		if (sorttype == MT2.SortType.Default)
		{
			sorttype = MT2.SortType.CoinBox;
		}
		List<Monster> sortedMonsters = this.sortMonInfoList(sorttype);
		// Runs up to the owned-slot capacity, not the monster count, so cells after the last
		// monster show the closed image.
		for (int i = 0; i < UserManager.Instance.userInfo.Slot; i++)
		{
			// Support mode skips monsters that sit in a main slot, while empty cells past the list
			// are always kept. With 20 slots, 12 monsters and 3 mains, support mode fills 17
			// cells.
			if (!isSupportMonBtnBundle || i >= sortedMonsters.Count || this.isMonsterSelectedASMainMonster(sortedMonsters[i]) <= -1)
			{
				if (boxPosition == 0)
				{
					GameObject bundleObject = NGUITools.AddChild(this.monBtnBundleGrid.gameObject, this.monBtnBundle);
					bundleObject.GetComponent<MonBtnBundle>().popupCamera = UICamera.mainCamera;
					bundleObject.GetComponent<MonBtnBundle>().popupMain = this;
					bundleBoxes = bundleObject.GetComponent<MonBtnBundle>().BtnMonBoxs;
					boxPosition = 0;
				}
				// Each box registers its image with the texture mix under a key built from ClassID
				// and Evolution before Init, and setPreSelectedMonsterReselect frames it if it
				// already holds a slot.
				if (i < sortedMonsters.Count)
				{
					if (!isSupportMonBtnBundle)
					{
						string atlasKey = string.Format("mb_{0}_{1}", sortedMonsters[i].ClassID, sortedMonsters[i].Evolution);
						string adress = string.Format("{0}mb_{1}_{2}", "monsterBox/monsterBox_Image/", sortedMonsters[i].ClassID, sortedMonsters[i].Evolution);
						mttextureMix.addTextureCustomer(atlasKey, adress);
						bundleBoxes[boxPosition].GetComponent<BtnMonBox>().Init(sortedMonsters[i], sorttype);
						this.setPreSelectedMonsterReselect(PopupMonsterSelect.MonSelectState.MainMon, sortedMonsters[i], bundleBoxes[boxPosition]);
					}
					else if (this.isMonsterSelectedASMainMonster(sortedMonsters[i]) == -1)
					{
						string atlasKey = string.Format("mb_{0}_{1}", sortedMonsters[i].ClassID, sortedMonsters[i].Evolution);
						string adress = string.Format("{0}mb_{1}_{2}", "monsterBox/monsterBox_Image/", sortedMonsters[i].ClassID, sortedMonsters[i].Evolution);
						mttextureMix.addTextureCustomer(atlasKey, adress);
						bundleBoxes[boxPosition].GetComponent<BtnMonBox>().Init(sortedMonsters[i], sorttype);
						this.setPreSelectedMonsterReselect(PopupMonsterSelect.MonSelectState.SupportMon, sortedMonsters[i], bundleBoxes[boxPosition]);
					}
					else
					{
						string closedAtlasKey = "monster_close";
						string closedAdress = string.Format("{0}monster_close", "monsterBox_/monsterBox_Image/");
						mttextureMix.addTextureCustomer(closedAtlasKey, closedAdress);
						bundleBoxes[boxPosition].GetComponent<BtnMonBox>().Init(null, sorttype);
					}
				}
				else
				{
					// Cells past the monster list get the closed image and a null monster.
					string closedAtlasKey = "monster_close";
					string closedAdress = string.Format("{0}monster_close", "monsterBox_/monsterBox_Image/");
					mttextureMix.addTextureCustomer(closedAtlasKey, closedAdress);
					bundleBoxes[boxPosition].GetComponent<BtnMonBox>().Init(null, sorttype);
				}
				bundleBoxes[boxPosition].gameObject.SetActive(true);
				// Wraps after the fourth box so the next kept item opens a new bundle.
				if (boxPosition == 3)
				{
					boxPosition = 0;
				}
				else
				{
					boxPosition++;
				}
				filledBoxCount++;
			}
		}
		// A new mix component is started; a reused one is reset so it picks up the textures added
		// above.
		if (mixStartFlag_)
		{
			mttextureMix.startMixing();
		}
		else
		{
			mttextureMix.resettingMixing();
		}
		// Flags the grid to lay out the bundles again.
		this.monBtnBundleGrid.repositionNow = true;
		return filledBoxCount;
	}

	/// <summary>
	/// This variant reuses the bundles that makeDefaultBtnBundle already built. Cell i is placed at
	/// bundle i / 4, position boxPosition, where boxPosition cycles from 0 to 3.
	/// </summary>
	private int setMonBtnBundle2(bool isSupportMonBtnBundle, MT2.SortType sorttype, bool mixStartFlag_)
	{
		int boxPosition = 0;
		int filledBoxCount = 0;
		this.isSupportMonSelectMode = isSupportMonBtnBundle;
		MTTextureMix mttextureMix;
		if (mixStartFlag_)
		{
			MTTextureMix.Instance.destroyPrevTextureMix(base.gameObject, "POPMONSEL");
			mttextureMix = base.gameObject.AddComponent<MTTextureMix>();
			mttextureMix.InitManager("POPMONSEL", 10, true);
		}
		else
		{
			mttextureMix = base.gameObject.GetComponent<MTTextureMix>();
		}
		if (sorttype == MT2.SortType.Default)
		{
			sorttype = MT2.SortType.CoinBox;
		}
		List<Monster> sortedMonsters = this.sortMonInfoList(sorttype);
		// Count of cells placed so far; it selects the bundle (i / 4) and moves in step with
		// boxPosition, which stays equal to i % 4.
		int i = 0;
		// j walks the sorted list up to the slot capacity while i counts only kept cells, so each
		// skipped main monster puts i one further behind j.
		for (int j = 0; j < UserManager.Instance.userInfo.Slot; j++)
		{
			if (!isSupportMonBtnBundle || j >= sortedMonsters.Count || this.isMonsterSelectedASMainMonster(sortedMonsters[j]) <= -1)
			{
				if (j < sortedMonsters.Count)
				{
					if (!isSupportMonBtnBundle)
					{
						string atlasKey = string.Format("mb_{0}_{1}", sortedMonsters[j].ClassID, sortedMonsters[j].Evolution);
						string adress = string.Format("{0}mb_{1}_{2}", "monsterBox/monsterBox_Image/", sortedMonsters[j].ClassID, sortedMonsters[j].Evolution);
						mttextureMix.addTextureCustomer(atlasKey, adress);
						this.monsterInfoGridArray[i / 4].BtnMonBoxs[boxPosition].GetComponent<BtnMonBox>().Init(sortedMonsters[j], sorttype);
						this.setPreSelectedMonsterReselect(PopupMonsterSelect.MonSelectState.MainMon, sortedMonsters[j], this.monsterInfoGridArray[i / 4].BtnMonBoxs[boxPosition]);
					}
					else if (this.isMonsterSelectedASMainMonster(sortedMonsters[j]) == -1)
					{
						string atlasKey = string.Format("mb_{0}_{1}", sortedMonsters[j].ClassID, sortedMonsters[j].Evolution);
						string adress = string.Format("{0}mb_{1}_{2}", "monsterBox/monsterBox_Image/", sortedMonsters[j].ClassID, sortedMonsters[j].Evolution);
						mttextureMix.addTextureCustomer(atlasKey, adress);
						this.monsterInfoGridArray[i / 4].BtnMonBoxs[boxPosition].GetComponent<BtnMonBox>().Init(sortedMonsters[j], sorttype);
						this.setPreSelectedMonsterReselect(PopupMonsterSelect.MonSelectState.SupportMon, sortedMonsters[j], this.monsterInfoGridArray[i / 4].BtnMonBoxs[boxPosition]);
					}
					else
					{
						string closedAtlasKey = "monster_close";
						string closedAdress = string.Format("{0}monster_close", "monsterBox_/monsterBox_Image/");
						mttextureMix.addTextureCustomer(closedAtlasKey, closedAdress);
						this.monsterInfoGridArray[i / 4].BtnMonBoxs[boxPosition].GetComponent<BtnMonBox>().Init(null, sorttype);
					}
				}
				else
				{
					string closedAtlasKey = "monster_close";
					string closedAdress = string.Format("{0}monster_close", "monsterBox_/monsterBox_Image/");
					mttextureMix.addTextureCustomer(closedAtlasKey, closedAdress);
					this.monsterInfoGridArray[i / 4].BtnMonBoxs[boxPosition].GetComponent<BtnMonBox>().Init(null, sorttype);
				}
				if (boxPosition == 3)
				{
					boxPosition = 0;
				}
				else
				{
					boxPosition++;
				}
				i++;
				filledBoxCount++;
			}
		}
		// Fills the cells left over by skipped main monsters with the closed image; e.g. 20 slots
		// and 3 mains in support mode leave i at 17, so cells 17 to 19 are closed here. In main
		// mode i reaches the capacity and this loop does nothing.
		for (int k = i; k < UserManager.Instance.userInfo.Slot; k++)
		{
			string closedAtlasKey = "monster_close";
			string closedAdress = string.Format("{0}monster_close", "monsterBox_/monsterBox_Image/");
			mttextureMix.addTextureCustomer(closedAtlasKey, closedAdress);
			this.monsterInfoGridArray[k / 4].BtnMonBoxs[k % 4].GetComponent<BtnMonBox>().Init(null, sorttype);
		}
		if (mixStartFlag_)
		{
			mttextureMix.startMixing();
		}
		else
		{
			mttextureMix.resettingMixing();
		}
		this.monBtnBundleGrid.repositionNow = true;
		return filledBoxCount;
	}

	/// <summary>
	/// Creates (createFlag true) or reuses one bundle per four slots, then activates each box
	/// within the slot capacity and clears its selection frame. Boxes past the capacity in the last
	/// bundle keep their prefab state.
	/// </summary>
	private void makeDefaultBtnBundle(bool createFlag)
	{
		GameObject[] bundleBoxes = null;
		int slot = UserManager.Instance.userInfo.Slot;
		// Rounds up: e.g. 10 slots give (9 / 4) + 1 = 3 bundles, and the last one uses only boxes
		// 0 and 1.
		int bundleCount = (slot - 1) / 4 + 1;
		if (createFlag)
		{
			this.monsterInfoGridArray = new MonBtnBundle[bundleCount];
		}
		for (int i = 0; i < bundleCount; i++)
		{
			if (createFlag)
			{
				GameObject bundleObject = NGUITools.AddChild(this.monBtnBundleGrid.gameObject, this.monBtnBundle);
				bundleObject.GetComponent<MonBtnBundle>().popupCamera = UICamera.mainCamera;
				bundleObject.GetComponent<MonBtnBundle>().popupMain = this;
				this.monsterInfoGridArray[i] = bundleObject.GetComponent<MonBtnBundle>();
				bundleBoxes = bundleObject.GetComponent<MonBtnBundle>().BtnMonBoxs;
			}
			else
			{
				bundleBoxes = this.monsterInfoGridArray[i].BtnMonBoxs;
			}
			for (int j = 0; j < bundleBoxes.GetLength(0); j++)
			{
				if (i * 4 + j < slot)
				{
					bundleBoxes[j].gameObject.SetActive(true);
					bundleBoxes[j].GetComponent<BtnMonBox>().setMonsterSelectedFrame(false, 0);
				}
			}
		}
	}

	/// <summary>
	/// Has no body; calling it has no effect.
	/// </summary>
	public void gatherTextureData(int order_, Texture2D madeTexture)
	{
	}

	/// <summary>
	/// Returns the main slot index holding that ClassID, or -1; callers test "&lt;= -1" and "== -1"
	/// for the same not-a-main case.
	/// </summary>
	private int isMonsterSelectedASMainMonster(Monster curMonInfo)
	{
		for (int i = 0; i < 3; i++)
		{
			if (this.SelectedMainMonsters[i] != null)
			{
				if (this.SelectedMainMonsters[i].ClassID == curMonInfo.ClassID)
				{
					return i;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Same lookup for the support slots, returning the slot index or -1.
	/// </summary>
	private int isMonsterSelectedASSupportMonster(Monster curMonInfo)
	{
		for (int i = 0; i < 3; i++)
		{
			if (this.SelectedSupportMonsters[i] != null)
			{
				if (this.SelectedSupportMonsters[i].ClassID == curMonInfo.ClassID)
				{
					return i;
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// Called for each filled box: if that box's monster already holds a slot, it draws the
	/// selected frame with the slot number and writes the monster back into that slot so the slot
	/// view is refreshed. For supports this also recomputes the stats through
	/// addSelectedSupportMonster's slot overload.
	/// </summary>
	private void setPreSelectedMonsterReselect(PopupMonsterSelect.MonSelectState state, Monster btnMonInfo, GameObject btnMonBox)
	{
		switch (state)
		{
		case PopupMonsterSelect.MonSelectState.MainMon:
		{
			int mainSlotIndex = this.isMonsterSelectedASMainMonster(btnMonInfo);
			if (mainSlotIndex >= 0 && mainSlotIndex <= 2)
			{
				btnMonBox.GetComponent<BtnMonBox>().setMonsterSelectedFrame(true, mainSlotIndex);
				this.addSelectedMainMonster(btnMonInfo, mainSlotIndex, null);
			}
			break;
		}
		case PopupMonsterSelect.MonSelectState.SupportMon:
		{
			int supportSlotIndex = this.isMonsterSelectedASSupportMonster(btnMonInfo);
			if (supportSlotIndex >= 0 && supportSlotIndex <= 2)
			{
				btnMonBox.GetComponent<BtnMonBox>().setMonsterSelectedFrame(true, supportSlotIndex);
				this.addSelectedSupportMonster(btnMonInfo, supportSlotIndex);
			}
			break;
		}
		}
	}

	/// <summary>
	/// Sets a fixed grid position and NGUI clip range (centre x, centre y, width, height) for each
	/// caller; other states are left unchanged.
	/// </summary>
	private void setGridPanelPositionDefault(PopupMonsterSelect.CallFromState cfState)
	{
		if (cfState == PopupMonsterSelect.CallFromState.TowerBattle)
		{
			this.gridPanel.transform.localPosition = new Vector3(0f, 130f, 0f);
			this.gridPanel.GetComponent<UIPanel>().clipRange = new Vector4(0f, -172f, 592f, 354f);
		}
		else if (cfState == PopupMonsterSelect.CallFromState.Lab)
		{
			this.gridPanel.transform.localPosition = new Vector3(0f, 373f, 0f);
			this.gridPanel.GetComponent<UIPanel>().clipRange = new Vector4(0f, -290f, 592f, 587f);
		}
	}

	/// <summary>
	/// Runs every frame. The blink cycle rewrites each slot's bonus labels: WAIT shows them in full
	/// colour, and FADEIN and FADEOUT vary one colour channel over 0.5 s each. In TowerBattle it
	/// then checks the packet flags.
	/// </summary>
	private void Update()
	{
		DateTime now = DateTime.Now;
		TimeSpan elapsed = now - this.eyesStartTime;
		switch (this.currentMonSelectState)
		{
		case PopupMonsterSelect.MonSelectState.MainMon:
			switch (this.shownStatus)
			{
			// Until the phase ends, only the formation text is redrawn in green. Once 0.5 s have
			// passed, the phase moves to FADEIN and the labels are written in full yellow for
			// non-negative values or red for negative ones.
			case PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_WAIT:
				if (elapsed >= TimeSpan.FromSeconds(0.5))
				{
					this.eyesStartTime = DateTime.Now;
					this.shownStatus = PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_FADEIN;
					for (int i = 0; i < 3; i++)
					{
						if (this.SelectedMainMonsters[i] != null)
						{
							if (this.shownAtkArray[i] >= 0)
							{
								this.mms.selectMainMonster[i].txt_Attack_Plus.text = string.Format("[FFFF00](+{0})[-]", this.shownAtkArray[i]);
							}
							else
							{
								this.mms.selectMainMonster[i].txt_Attack_Plus.text = string.Format("[FF0000]({0})[-]", this.shownAtkArray[i]);
							}
							if (this.shownDefArray[i] >= 0)
							{
								this.mms.selectMainMonster[i].txt_Defence_Plus.text = string.Format("[FFFF00](+{0})[-]", this.shownDefArray[i]);
							}
							else
							{
								this.mms.selectMainMonster[i].txt_Defence_Plus.text = string.Format("[FF0000]({0})[-]", this.shownDefArray[i]);
							}
							if (this.shownHPArray[i] >= 0)
							{
								this.mms.selectMainMonster[i].txt_Life_Plus.text = string.Format("[FFFF00](+{0})[-]", this.shownHPArray[i]);
							}
							else
							{
								this.mms.selectMainMonster[i].txt_Life_Plus.text = string.Format("[FF0000]({0})[-]", this.shownHPArray[i]);
							}
						}
					}
				}
				this.setTxtFormationInfo(this.fbList, "00FF00", this.currentMonSelectState);
				break;
			case PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_FADEIN:
				if (elapsed >= TimeSpan.FromSeconds(0.5))
				{
					this.eyesStartTime = DateTime.Now;
					this.shownStatus = PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_FADEOUT;
				}
				else
				{
					// Rises from 0 toward 255 over the phase; e.g. at 250 ms, 255 * 250 / 1000 is
					// 63 in integer maths, divided by 0.5 gives 126, hex 7E. Seconds is 0 here
					// because the phase ends at 0.5 s.
					int fadeInAlpha = (int)(255 * (elapsed.Seconds * 1000 + elapsed.Milliseconds) / 1000 / 0.5f);
					string fadeInAlphaHex = string.Format("{0}", fadeInAlpha.ToString("X"));
					// ToString("X") drops leading zeros, so values below 16 get one added to keep
					// a two-digit component; e.g. 10 becomes "0A".
					if (fadeInAlpha < 16)
					{
						fadeInAlphaHex = string.Format("0{0}", fadeInAlpha.ToString("X"));
					}
					// The value fills the red part of an RRGGBB code, so the formation text goes
					// from green to yellow as it rises.
					string fadeInColor = string.Format("{0}FF00", fadeInAlphaHex);
					for (int j = 0; j < 3; j++)
					{
						if (this.SelectedMainMonsters[j] != null)
						{
							if (this.shownAtkArray[j] >= 0)
							{
								// Non-negative bonuses vary red ([xxFF00], green to yellow) and
								// negative ones vary green ([FFxx00], red to yellow).
								this.mms.selectMainMonster[j].txt_Attack_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeInAlphaHex, this.shownAtkArray[j]);
							}
							else
							{
								this.mms.selectMainMonster[j].txt_Attack_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeInAlphaHex, this.shownAtkArray[j]);
							}
							if (this.shownDefArray[j] >= 0)
							{
								this.mms.selectMainMonster[j].txt_Defence_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeInAlphaHex, this.shownDefArray[j]);
							}
							else
							{
								this.mms.selectMainMonster[j].txt_Defence_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeInAlphaHex, this.shownDefArray[j]);
							}
							if (this.shownHPArray[j] >= 0)
							{
								this.mms.selectMainMonster[j].txt_Life_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeInAlphaHex, this.shownHPArray[j]);
							}
							else
							{
								this.mms.selectMainMonster[j].txt_Life_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeInAlphaHex, this.shownHPArray[j]);
							}
						}
					}
					this.setTxtFormationInfo(this.fbList, fadeInColor, this.currentMonSelectState);
				}
				break;
			case PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_FADEOUT:
				if (elapsed >= TimeSpan.FromSeconds(0.5))
				{
					this.eyesStartTime = DateTime.Now;
					this.shownStatus = PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_WAIT;
				}
				else
				{
					// Falls from about 255 toward 0 over the phase; e.g. at 250 ms, 255 * 250 /
					// 1000 / 0.5 is 127.5, truncated to 127, hex 7F.
					int fadeOutAlpha = (int)(255f * (500f - (float)(elapsed.Seconds * 1000 + elapsed.Milliseconds)) / 1000f / 0.5f);
					string fadeOutAlphaHex = string.Format("{0}", fadeOutAlpha.ToString("X"));
					if (fadeOutAlpha < 16)
					{
						fadeOutAlphaHex = string.Format("0{0}", fadeOutAlpha.ToString("X"));
					}
					string fadeOutColor = string.Format("{0}FF00", fadeOutAlphaHex);
					for (int k = 0; k < 3; k++)
					{
						if (this.SelectedMainMonsters[k] != null)
						{
							if (this.shownAtkArray[k] >= 0)
							{
								this.mms.selectMainMonster[k].txt_Attack_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeOutAlphaHex, this.shownAtkArray[k]);
							}
							else
							{
								this.mms.selectMainMonster[k].txt_Attack_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeOutAlphaHex, this.shownAtkArray[k]);
							}
							if (this.shownDefArray[k] >= 0)
							{
								this.mms.selectMainMonster[k].txt_Defence_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeOutAlphaHex, this.shownDefArray[k]);
							}
							else
							{
								this.mms.selectMainMonster[k].txt_Defence_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeOutAlphaHex, this.shownDefArray[k]);
							}
							if (this.shownHPArray[k] >= 0)
							{
								this.mms.selectMainMonster[k].txt_Life_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeOutAlphaHex, this.shownHPArray[k]);
							}
							else
							{
								this.mms.selectMainMonster[k].txt_Life_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeOutAlphaHex, this.shownHPArray[k]);
							}
						}
					}
					this.setTxtFormationInfo(this.fbList, fadeOutColor, this.currentMonSelectState);
				}
				break;
			}
			break;
		// Same cycle, but the figures are those of the support slot with the same index, written
		// onto the main slot labels; a slot with no support shows +0 in green.
		case PopupMonsterSelect.MonSelectState.SupportMon:
			this.txtFormationInfo.text = string.Format("[FFFFFF]{0}", this.madeStrFormationInfo);
			switch (this.shownStatus)
			{
			case PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_WAIT:
				if (elapsed >= TimeSpan.FromSeconds(0.5))
				{
					this.eyesStartTime = DateTime.Now;
					this.shownStatus = PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_FADEIN;
					for (int l = 0; l < 3; l++)
					{
						if (this.SelectedSupportMonsters[l] != null)
						{
							if (this.shownAtkArray[l] >= 0)
							{
								this.mms.selectMainMonster[l].txt_Attack_Plus.text = string.Format("[FFFF00](+{0})[-]", this.shownAtkArray[l]);
							}
							else
							{
								this.mms.selectMainMonster[l].txt_Attack_Plus.text = string.Format("[FF0000]({0})[-]", this.shownAtkArray[l]);
							}
							if (this.shownDefArray[l] >= 0)
							{
								this.mms.selectMainMonster[l].txt_Defence_Plus.text = string.Format("[FFFF00](+{0})[-]", this.shownDefArray[l]);
							}
							else
							{
								this.mms.selectMainMonster[l].txt_Defence_Plus.text = string.Format("[FF0000]({0})[-]", this.shownDefArray[l]);
							}
							if (this.shownHPArray[l] >= 0)
							{
								this.mms.selectMainMonster[l].txt_Life_Plus.text = string.Format("[FFFF00](+{0})[-]", this.shownHPArray[l]);
							}
							else
							{
								this.mms.selectMainMonster[l].txt_Life_Plus.text = string.Format("[FF0000]({0})[-]", this.shownHPArray[l]);
							}
						}
						else
						{
							this.mms.selectMainMonster[l].txt_Attack_Plus.text = "[00FF00](+0)";
							this.mms.selectMainMonster[l].txt_Defence_Plus.text = "[00FF00](+0)";
							this.mms.selectMainMonster[l].txt_Life_Plus.text = "[00FF00](+0)";
						}
					}
				}
				this.setTxtFormationInfo(this.fbList, "00FF00", this.currentMonSelectState);
				break;
			case PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_FADEIN:
				if (elapsed >= TimeSpan.FromSeconds(0.5))
				{
					this.eyesStartTime = DateTime.Now;
					this.shownStatus = PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_FADEOUT;
				}
				else
				{
					int fadeInAlpha = (int)(255 * (elapsed.Seconds * 1000 + elapsed.Milliseconds) / 1000 / 0.5f);
					string fadeInAlphaHex = string.Format("{0}", fadeInAlpha.ToString("X"));
					if (fadeInAlpha < 16)
					{
						fadeInAlphaHex = string.Format("0{0}", fadeInAlpha.ToString("X"));
					}
					string fadeInColor = string.Format("{0}FF00", fadeInAlphaHex);
					for (int m = 0; m < 3; m++)
					{
						if (this.SelectedSupportMonsters[m] != null)
						{
							if (this.shownAtkArray[m] >= 0)
							{
								this.mms.selectMainMonster[m].txt_Attack_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeInAlphaHex, this.shownAtkArray[m]);
							}
							else
							{
								this.mms.selectMainMonster[m].txt_Attack_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeInAlphaHex, this.shownAtkArray[m]);
							}
							if (this.shownDefArray[m] >= 0)
							{
								this.mms.selectMainMonster[m].txt_Defence_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeInAlphaHex, this.shownDefArray[m]);
							}
							else
							{
								this.mms.selectMainMonster[m].txt_Defence_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeInAlphaHex, this.shownDefArray[m]);
							}
							if (this.shownHPArray[m] >= 0)
							{
								this.mms.selectMainMonster[m].txt_Life_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeInAlphaHex, this.shownHPArray[m]);
							}
							else
							{
								this.mms.selectMainMonster[m].txt_Life_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeInAlphaHex, this.shownHPArray[m]);
							}
						}
						else
						{
							this.mms.selectMainMonster[m].txt_Attack_Plus.text = "[00FF00](+0)";
							this.mms.selectMainMonster[m].txt_Defence_Plus.text = "[00FF00](+0)";
							this.mms.selectMainMonster[m].txt_Life_Plus.text = "[00FF00](+0)";
						}
					}
					this.setTxtFormationInfo(this.fbList, fadeInColor, this.currentMonSelectState);
				}
				break;
			case PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_FADEOUT:
				if (elapsed >= TimeSpan.FromSeconds(0.5))
				{
					this.eyesStartTime = DateTime.Now;
					this.shownStatus = PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_WAIT;
				}
				else
				{
					int fadeOutAlpha = (int)(255f * (500f - (float)(elapsed.Seconds * 1000 + elapsed.Milliseconds)) / 1000f / 0.5f);
					string fadeOutAlphaHex = string.Format("{0}", fadeOutAlpha.ToString("X"));
					if (fadeOutAlpha < 16)
					{
						fadeOutAlphaHex = string.Format("0{0}", fadeOutAlpha.ToString("X"));
					}
					string fadeOutColor = string.Format("{0}FF00", fadeOutAlphaHex);
					for (int n = 0; n < 3; n++)
					{
						if (this.SelectedSupportMonsters[n] != null)
						{
							if (this.shownAtkArray[n] >= 0)
							{
								this.mms.selectMainMonster[n].txt_Attack_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeOutAlphaHex, this.shownAtkArray[n]);
							}
							else
							{
								this.mms.selectMainMonster[n].txt_Attack_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeOutAlphaHex, this.shownAtkArray[n]);
							}
							if (this.shownDefArray[n] >= 0)
							{
								this.mms.selectMainMonster[n].txt_Defence_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeOutAlphaHex, this.shownDefArray[n]);
							}
							else
							{
								this.mms.selectMainMonster[n].txt_Defence_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeOutAlphaHex, this.shownDefArray[n]);
							}
							if (this.shownHPArray[n] >= 0)
							{
								this.mms.selectMainMonster[n].txt_Life_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeOutAlphaHex, this.shownHPArray[n]);
							}
							else
							{
								this.mms.selectMainMonster[n].txt_Life_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeOutAlphaHex, this.shownHPArray[n]);
							}
						}
						else
						{
							this.mms.selectMainMonster[n].txt_Attack_Plus.text = "[00FF00](+0)";
							this.mms.selectMainMonster[n].txt_Defence_Plus.text = "[00FF00](+0)";
							this.mms.selectMainMonster[n].txt_Life_Plus.text = "[00FF00](+0)";
						}
					}
					this.setTxtFormationInfo(this.fbList, fadeOutColor, this.currentMonSelectState);
				}
				break;
			}
			break;
		// Blinks the confirm panel's slot labels and the friend leader-skill text instead of the
		// formation label.
		case PopupMonsterSelect.MonSelectState.FriendMon:
			switch (this.shownStatus)
			{
			case PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_WAIT:
				if (elapsed >= TimeSpan.FromSeconds(0.5))
				{
					this.eyesStartTime = DateTime.Now;
					this.shownStatus = PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_FADEIN;
					for (int slotIndex = 0; slotIndex < 3; slotIndex++)
					{
						if (this.SelectedMainMonsters[slotIndex] != null)
						{
							if (this.shownAtkArray[slotIndex] >= 0)
							{
								this.cmf.selectMonsterSlots[slotIndex].txt_Attack_Plus.text = string.Format("[FFFF00](+{0})[-]", this.shownAtkArray[slotIndex]);
							}
							else
							{
								this.cmf.selectMonsterSlots[slotIndex].txt_Attack_Plus.text = string.Format("[FF0000]({0})[-]", this.shownAtkArray[slotIndex]);
							}
							if (this.shownDefArray[slotIndex] >= 0)
							{
								this.cmf.selectMonsterSlots[slotIndex].txt_Defence_Plus.text = string.Format("[FFFF00](+{0})[-]", this.shownDefArray[slotIndex]);
							}
							else
							{
								this.cmf.selectMonsterSlots[slotIndex].txt_Defence_Plus.text = string.Format("[FF0000]({0})[-]", this.shownDefArray[slotIndex]);
							}
							if (this.shownHPArray[slotIndex] >= 0)
							{
								this.cmf.selectMonsterSlots[slotIndex].txt_Life_Plus.text = string.Format("[FFFF00](+{0})[-]", this.shownHPArray[slotIndex]);
							}
							else
							{
								this.cmf.selectMonsterSlots[slotIndex].txt_Life_Plus.text = string.Format("[FF0000]({0})[-]", this.shownHPArray[slotIndex]);
							}
						}
					}
				}
				break;
			case PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_FADEIN:
				if (elapsed >= TimeSpan.FromSeconds(0.5))
				{
					this.eyesStartTime = DateTime.Now;
					this.shownStatus = PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_FADEOUT;
				}
				else
				{
					int fadeInAlpha = (int)(255 * (elapsed.Seconds * 1000 + elapsed.Milliseconds) / 1000 / 0.5f);
					string fadeInAlphaHex = string.Format("{0}", fadeInAlpha.ToString("X"));
					if (fadeInAlpha < 16)
					{
						fadeInAlphaHex = string.Format("0{0}", fadeInAlpha.ToString("X"));
					}
					for (int slotIndex = 0; slotIndex < 3; slotIndex++)
					{
						if (this.shownAtkArray[slotIndex] >= 0)
						{
							this.cmf.selectMonsterSlots[slotIndex].txt_Attack_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeInAlphaHex, this.shownAtkArray[slotIndex]);
						}
						else
						{
							this.cmf.selectMonsterSlots[slotIndex].txt_Attack_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeInAlphaHex, this.shownAtkArray[slotIndex]);
						}
						if (this.shownDefArray[slotIndex] >= 0)
						{
							this.cmf.selectMonsterSlots[slotIndex].txt_Defence_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeInAlphaHex, this.shownDefArray[slotIndex]);
						}
						else
						{
							this.cmf.selectMonsterSlots[slotIndex].txt_Defence_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeInAlphaHex, this.shownDefArray[slotIndex]);
						}
						if (this.shownHPArray[slotIndex] >= 0)
						{
							this.cmf.selectMonsterSlots[slotIndex].txt_Life_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeInAlphaHex, this.shownHPArray[slotIndex]);
						}
						else
						{
							this.cmf.selectMonsterSlots[slotIndex].txt_Life_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeInAlphaHex, this.shownHPArray[slotIndex]);
						}
					}
					// The friend leader-skill text fades with the same red value as the slot
					// labels.
					this.cmf.listBattleFriendList.txtLeaderSkill.text = string.Format("[{0}FF00]{1}", fadeInAlphaHex, this.madeStrFriendFormationInfo);
				}
				break;
			case PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_FADEOUT:
				if (elapsed >= TimeSpan.FromSeconds(0.5))
				{
					this.eyesStartTime = DateTime.Now;
					this.shownStatus = PopupMonsterSelect.TEXT_VIEW_STATUS.VIEW_WAIT;
				}
				else
				{
					int fadeOutAlpha = (int)(255f * (500f - (float)(elapsed.Seconds * 1000 + elapsed.Milliseconds)) / 1000f / 0.5f);
					string fadeOutAlphaHex = string.Format("{0}", fadeOutAlpha.ToString("X"));
					if (fadeOutAlpha < 16)
					{
						fadeOutAlphaHex = string.Format("0{0}", fadeOutAlpha.ToString("X"));
					}
					for (int slotIndex = 0; slotIndex < 3; slotIndex++)
					{
						if (this.shownAtkArray[slotIndex] >= 0)
						{
							this.cmf.selectMonsterSlots[slotIndex].txt_Attack_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeOutAlphaHex, this.shownAtkArray[slotIndex]);
						}
						else
						{
							this.cmf.selectMonsterSlots[slotIndex].txt_Attack_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeOutAlphaHex, this.shownAtkArray[slotIndex]);
						}
						if (this.shownDefArray[slotIndex] >= 0)
						{
							this.cmf.selectMonsterSlots[slotIndex].txt_Defence_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeOutAlphaHex, this.shownDefArray[slotIndex]);
						}
						else
						{
							this.cmf.selectMonsterSlots[slotIndex].txt_Defence_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeOutAlphaHex, this.shownDefArray[slotIndex]);
						}
						if (this.shownHPArray[slotIndex] >= 0)
						{
							this.cmf.selectMonsterSlots[slotIndex].txt_Life_Plus.text = string.Format("[{0}FF00](+{1})[-]", fadeOutAlphaHex, this.shownHPArray[slotIndex]);
						}
						else
						{
							this.cmf.selectMonsterSlots[slotIndex].txt_Life_Plus.text = string.Format("[FF{0}00]({1})[-]", fadeOutAlphaHex, this.shownHPArray[slotIndex]);
						}
					}
					this.cmf.listBattleFriendList.txtLeaderSkill.text = string.Format("[{0}FF00]{1}", fadeOutAlphaHex, this.madeStrFriendFormationInfo);
				}
				break;
			}
			break;
		}
		// In the tower-battle flow, once each isDelegatedFuncs entry is true, the flag is set so
		// this check stops, and doAnimation runs a single time.
		if (this.currentCallFromState == PopupMonsterSelect.CallFromState.TowerBattle)
		{
			if (this.isNoNeedToWaitForPacketsDelegate)
			{
				return;
			}
			// Any false entry ends this frame's check; it is tried again next frame.
			foreach (bool isDelegated in this.isDelegatedFuncs)
			{
				if (!isDelegated)
				{
					return;
				}
			}
			this.isNoNeedToWaitForPacketsDelegate = true;
			this.doAnimation();
		}
	}

	/// <summary>
	/// Writes the slot arrays into currentEditedDeck under currentEditedDeckIndex. A deck with no
	/// main monster is dropped entirely, even if it has supports. Otherwise filled slots are set
	/// and empty ones removed, so keys exist only for occupied slots.
	/// </summary>
	private void UpdateCurrentDeck()
	{
		// Only the first MonsterPerDeck/2 indices count as main slots; the loop stops at the first
		// filled one.
		bool isMainPartyEmpty = true;
		for (int i = 0; i < MT2.MonsterPerDeck; i++)
		{
			if (i < MT2.MonsterPerDeck / 2 && this.SelectedMainMonsters[i] != null)
			{
				isMainPartyEmpty = false;
				break;
			}
		}
		if (isMainPartyEmpty)
		{
			if (this.currentEditedDeck.ContainsKey((byte)this.currentEditedDeckIndex))
			{
				this.currentEditedDeck[(byte)this.currentEditedDeckIndex].Clear();
				this.currentEditedDeck.Remove((byte)this.currentEditedDeckIndex);
			}
			return;
		}
		if (!this.currentEditedDeck.ContainsKey((byte)this.currentEditedDeckIndex))
		{
			Dictionary<byte, Guid> deckSlots = new Dictionary<byte, Guid>();
			this.currentEditedDeck.Add((byte)this.currentEditedDeckIndex, deckSlots);
		}
		// Main slot j is stored under key j + 1.
		for (int j = 0; j < MT2.MonsterPerDeck / 2; j++)
		{
			int mainKey = j + 1;
			if (this.SelectedMainMonsters[j] != null)
			{
				Guid monsterIDX = this.SelectedMainMonsters[j].MonsterIDX;
				if (this.currentEditedDeck[(byte)this.currentEditedDeckIndex].ContainsKey((byte)mainKey))
				{
					this.currentEditedDeck[(byte)this.currentEditedDeckIndex][(byte)mainKey] = monsterIDX;
				}
				else
				{
					this.currentEditedDeck[(byte)this.currentEditedDeckIndex].Add((byte)mainKey, monsterIDX);
				}
			}
			else if (this.currentEditedDeck[(byte)this.currentEditedDeckIndex].ContainsKey((byte)mainKey))
			{
				this.currentEditedDeck[(byte)this.currentEditedDeckIndex].Remove((byte)mainKey);
			}
		}
		for (int k = 0; k < MT2.MonsterPerDeck / 2; k++)
		{
			// Support keys follow the main keys; e.g. with a MonsterPerDeck of 6, supports 0 to 2
			// use keys 4 to 6.
			int supportKey = k + MT2.MonsterPerDeck / 2 + 1;
			if (this.SelectedSupportMonsters[k] != null)
			{
				Guid supportMonsterIDX = this.SelectedSupportMonsters[k].MonsterIDX;
				if (this.currentEditedDeck[(byte)this.currentEditedDeckIndex].ContainsKey((byte)supportKey))
				{
					this.currentEditedDeck[(byte)this.currentEditedDeckIndex][(byte)supportKey] = supportMonsterIDX;
				}
				else
				{
					this.currentEditedDeck[(byte)this.currentEditedDeckIndex].Add((byte)supportKey, supportMonsterIDX);
				}
			}
			else if (this.currentEditedDeck[(byte)this.currentEditedDeckIndex].ContainsKey((byte)supportKey))
			{
				this.currentEditedDeck[(byte)this.currentEditedDeckIndex].Remove((byte)supportKey);
			}
		}
	}

	/// <summary>
	/// UpdateCurrentDeck must run before the index changes, or the edits would be saved under the
	/// new deck. The slots are then cleared and refilled from the working copy.
	/// </summary>
	private void ChangeCurrentDeck(int deckIndex)
	{
		this.UpdateCurrentDeck();
		this.mms.SetLabelCurrentDeckIndex(deckIndex);
		this.currentEditedDeckIndex = deckIndex;
		this.clearSelectedMainMonsters();
		this.clearSelectedSupportMonsters();
		// Removes image loaders left on the slot sprites by the previous deck before new ones are
		// added.
		for (int i = 0; i < 3; i++)
		{
			MTAssetLoading component = this.mms.selectMainMonster[i].Sprite_monsterbox.gameObject.GetComponent<MTAssetLoading>();
			if (component != null)
			{
				NGUITools.Destroy(component);
			}
			component = this.sms.selectSupportMonster[i].textureMonsterBox.gameObject.GetComponent<MTAssetLoading>();
			if (component != null)
			{
				NGUITools.Destroy(component);
			}
		}
		// Set when a main slot was given the load-complete callback; if none was, the arrows are
		// unlocked at the end here, since no image load will call back.
		bool hasMainSlotCallback = false;
		if (this.currentEditedDeck.ContainsKey((byte)this.currentEditedDeckIndex))
		{
			for (int j = 0; j < MT2.MonsterPerDeck; j++)
			{
				int slotKey = j + 1;
				if (this.currentEditedDeck[(byte)this.currentEditedDeckIndex].ContainsKey((byte)slotKey))
				{
					Guid monsterIDX = this.currentEditedDeck[(byte)this.currentEditedDeckIndex][(byte)slotKey];
					// An entry holding an empty Guid is skipped, leaving that slot as cleared
					// above.
					if (!(monsterIDX == Guid.Empty))
					{
						if (j < MT2.MonsterPerDeck / 2)
						{
							this.addSelectedMainMonster(UserManager.Instance.monInfo[monsterIDX], j, new MTAssetLoading.DelOnDestroy(this.OnCompleteLoadSelectedMonsterImage));
							hasMainSlotCallback = true;
						}
						else if (j < MT2.MonsterPerDeck)
						{
							this.addSelectedSupportMonster(UserManager.Instance.monInfo[monsterIDX], j - MT2.MonsterPerDeck / 2);
						}
					}
				}
				else if (j < MT2.MonsterPerDeck / 2)
				{
					// A missing key still goes through the slot overload with null, so each slot
					// view is reset and, for main slots, the load callback is registered.
					this.addSelectedMainMonster(null, j, new MTAssetLoading.DelOnDestroy(this.OnCompleteLoadSelectedMonsterImage));
					hasMainSlotCallback = true;
				}
				else if (j < MT2.MonsterPerDeck)
				{
					this.addSelectedSupportMonster(null, j - MT2.MonsterPerDeck / 2);
				}
			}
		}
		else
		{
			// A deck with no entry at all loads as all-empty slots.
			for (int k = 0; k < MT2.MonsterPerDeck; k++)
			{
				if (k < MT2.MonsterPerDeck / 2)
				{
					this.addSelectedMainMonster(null, k, new MTAssetLoading.DelOnDestroy(this.OnCompleteLoadSelectedMonsterImage));
					hasMainSlotCallback = true;
				}
				else if (k < MT2.MonsterPerDeck)
				{
					this.addSelectedSupportMonster(null, k - MT2.MonsterPerDeck / 2);
				}
			}
		}
		// Recomputes the bonuses for the new deck and switches the grid back to the main-monster
		// view.
		this.checkLeaderBonus();
		this.checkFormationBonus();
		this.OnClickBtnMainMon(null);
		this.refreshMonsterBoxMainMonState(UserManager.Instance.selectedSortType);
		this.SetNextButtonEnableState();
		if (!hasMainSlotCallback)
		{
			this.runningDeckChangeAnimation = false;
		}
	}

	/// <summary>
	/// Next needs at least one main monster; with none, the formation bonus is cleared and its
	/// label blanked to a single space.
	/// </summary>
	public void SetNextButtonEnableState()
	{
		if (this.notNullCountSelectedMainMonster() > 0)
		{
			this.EnableBtnNext();
		}
		else if (this.notNullCountSelectedMainMonster() == 0)
		{
			FormationBonusFactoryManager.Instance.setClearFormationBonus();
			this.txtFormationInfo.text = " ";
			this.DisableBtnNext();
		}
	}

	/// <summary>
	/// Deep-copies source into a new currentEditedDeck, so edits leave the source alone until
	/// sendSelectedMonInfo assigns the copy back. Each Guid is rebuilt from its bytes.
	/// </summary>
	private void CopyDeck(Dictionary<byte, Dictionary<byte, Guid>> source, Dictionary<byte, Dictionary<byte, Guid>> dest)
	{
		if (this.currentEditedDeck != null)
		{
			this.currentEditedDeck.Clear();
			this.currentEditedDeck = null;
		}
		this.currentEditedDeck = new Dictionary<byte, Dictionary<byte, Guid>>();
		foreach (KeyValuePair<byte, Dictionary<byte, Guid>> deckEntry in source)
		{
			this.currentEditedDeck.Add(deckEntry.Key, new Dictionary<byte, Guid>());
			foreach (KeyValuePair<byte, Guid> slotEntry in deckEntry.Value)
			{
				Guid copiedMonsterIDX = new Guid(slotEntry.Value.ToByteArray());
				this.currentEditedDeck[deckEntry.Key].Add(slotEntry.Key, copiedMonsterIDX);
			}
		}
	}

	/// <summary>
	/// Order matters: bundles must exist before setMonBtnBundle2 fills them, and setDefault empties
	/// the slots before the party is copied in so the grid can frame the chosen monsters. The deck
	/// working copy is made afterwards from UserManager.deck.
	/// </summary>
	private void Init(MT2.SortType sorttype)
	{
		int filledBoxCount = 0;
		this.eyesStartTime = DateTime.Now;
		this.makeDefaultBtnBundle(true);
		this.setDefault();
		this.copySelectedMonsterDataToPopupMonsterSelect();
		filledBoxCount = this.setMonBtnBundle2(false, sorttype, true);
		this.mms.gameObject.SetActive(true);
		this.sms.gameObject.SetActive(false);
		this.cmf.gameObject.SetActive(false);
		this.bfl.gameObject.SetActive(false);
		this.FormationInfo.SetActive(true);
		this.lblFormation.text = TextTableManager.Instance.getText(810324);
		this.currentEditedDeckIndex = UserManager.Instance.userInfo.Deck;
		this.CopyDeck(UserManager.Instance.deck, this.currentEditedDeck);
		this.mms.Init();
		this.mms.SetLabelCurrentDeckIndex(this.currentEditedDeckIndex);
		this.checkFormationBonus();
		this.checkLeaderBonus();
		this.lblMonSelectName.text = TextTableManager.Instance.getText(810345);
		// Shows owned monsters over filled cells; in main mode the filled count equals the slot
		// capacity, e.g. "12/20".
		this.lblTotalStockNum.text = string.Format("{0}/{1}", UserManager.Instance.monInfo.Count, filledBoxCount);
		this.mainBattleIcon.gameObject.SetActive(true);
		this.subBattleIcon.gameObject.SetActive(false);
	}

	/// <summary>
	/// Joins the names of used bonuses with "/", skipping unused ones. In MainMon each name gets
	/// colorString; in SupportMon only FormationType 1 does and the rest are white; in FriendMon
	/// all are white. E.g. two used bonuses A and B in MainMon with "00FF00" give
	/// "[00FF00]A[-]/[00FF00]B[-]". The result is also kept in madeStrFormationInfo.
	/// </summary>
	public void setTxtFormationInfo(List<formationBonus> fbList, string colorString, PopupMonsterSelect.MonSelectState selectState)
	{
		string formationInfo = string.Empty;
		this.madeStrFormationInfo = string.Empty;
		// A null list clears the label and leaves madeStrFormationInfo empty.
		if (fbList == null)
		{
			this.txtFormationInfo.text = string.Empty;
			return;
		}
		foreach (formationBonus formationBonus in fbList)
		{
			// The first used bonus starts the string; later ones are appended after a slash.
			if (formationInfo == string.Empty)
			{
				if (formationBonus.USEFLAG)
				{
					if (selectState == PopupMonsterSelect.MonSelectState.MainMon || (selectState == PopupMonsterSelect.MonSelectState.SupportMon && FormationBonusManager.Instance.formationBonusDict[formationBonus.formationID].FormationType == 1))
					{
						formationInfo = new StringBuilder().AppendFormat("[{0}]{1}[-]", colorString, TextTableManager.Instance.getText(FormationBonusManager.Instance[formationBonus.formationID].NameID)).ToString();
					}
					else
					{
						formationInfo = new StringBuilder().AppendFormat("[FFFFFF]{0}[-]", TextTableManager.Instance.getText(FormationBonusManager.Instance[formationBonus.formationID].NameID)).ToString();
					}
				}
			}
			else if (formationBonus.USEFLAG)
			{
				if (selectState == PopupMonsterSelect.MonSelectState.MainMon || (selectState == PopupMonsterSelect.MonSelectState.SupportMon && FormationBonusManager.Instance.formationBonusDict[formationBonus.formationID].FormationType == 1))
				{
					formationInfo = new StringBuilder().AppendFormat("{0}/[{1}]{2}[-]", formationInfo, colorString, TextTableManager.Instance.getText(FormationBonusManager.Instance[formationBonus.formationID].NameID)).ToString();
				}
				else
				{
					formationInfo = new StringBuilder().AppendFormat("{0}/[FFFFFF]{1}[-]", formationInfo, TextTableManager.Instance.getText(FormationBonusManager.Instance[formationBonus.formationID].NameID)).ToString();
				}
			}
		}
		this.txtFormationInfo.text = formationInfo;
		this.madeStrFormationInfo = formationInfo;
	}

	/// <summary>
	/// Rebuilds the bonus list from the current slots, redraws it in white, passes it on for the
	/// detail view and shows the info button only when the list has entries.
	/// </summary>
	public void checkFormationBonus()
	{
		this.fbList = FormationBonusFactoryManager.Instance.setFormationBonusList2(this.SelectedMainMonsters, this.SelectedSupportMonsters);
		this.setTxtFormationInfo(this.fbList, "FFFFFF", this.currentMonSelectState);
		FormationBonusManager.Instance.setFormationBonusDetailInfo(this.fbList);
		if (this.fbList != null && this.fbList.Count > 0)
		{
			this.mms.btnFormationInfo.SetActive(true);
		}
		else
		{
			this.mms.btnFormationInfo.SetActive(false);
		}
	}

	/// <summary>
	/// The leader is main slot 0; its skill's description is put into a text-table format string,
	/// and an empty leader slot blanks the label.
	/// </summary>
	public void checkLeaderBonus()
	{
		if (this.SelectedMainMonsters[0] != null)
		{
			int leaderSkill = this.SelectedMainMonsters[0].LeaderSkill;
			int descriptionID = SkillTableManager.Instance[leaderSkill].DescriptionID;
			string leaderSkillDescription = TextTableManager.Instance.getText(descriptionID);
			this.txtLeaderbonus.text = new StringBuilder().AppendFormat(TextTableManager.Instance.getText(810511), leaderSkillDescription).ToString();
		}
		else
		{
			this.txtLeaderbonus.text = string.Empty;
		}
	}

	/// <summary>
	/// Reuses the existing bundles and refills them in support mode without starting a new texture
	/// mix. The count label shows owned monsters not in a main slot over filled cells; e.g. 12
	/// owned with 3 mains in 20 slots gives "9/17".
	/// </summary>
	public void InitSupportMon(MT2.SortType sortType)
	{
		int filledBoxCount = 0;
		this.makeDefaultBtnBundle(false);
		this.setGridPanelDefault();
		this.monBtnBundleGrid.enabled = false;
		this.monBtnBundleGrid.enabled = true;
		this.monBtnBundleGrid.repositionNow = true;
		filledBoxCount = this.setMonBtnBundle2(true, sortType, false);
		this.setSelectSupportMonBtnNext();
		this.mms.gameObject.SetActive(true);
		this.sms.gameObject.SetActive(true);
		this.cmf.gameObject.SetActive(false);
		this.mms.changeWinForSelectSupportMonster();
		this.checkFormationBonus();
		int monsterCount = this.getMonsterCount(true);
		this.lblTotalStockNum.text = string.Format("{0}/{1}", monsterCount, filledBoxCount);
		this.mainBattleIcon.gameObject.SetActive(false);
		this.subBattleIcon.gameObject.SetActive(true);
	}

	/// <summary>
	/// Saves pending edits, then puts the deck index and working decks into UserManager before the
	/// server call, so UserManager.deck then refers to the same dictionary as currentEditedDeck.
	/// The reply goes to setMonsterTeamDeckDelegate.
	/// </summary>
	public void sendSelectedMonInfo()
	{
		this.UpdateCurrentDeck();
		UserManager.Instance.userInfo.Deck = (byte)this.currentEditedDeckIndex;
		UserManager.Instance.deck = this.currentEditedDeck;
		UserManager.Instance.SetCurrentDeckToMonInfoPartyIndex();
		NetworkManager.Instance.setMonsterTeamDeckDel = new setMonsterTeamDeckDelegate(this.setMonsterTeamDeckDelegate);
		NetworkManager.Instance.GetProxy().SetMonsterTeamDeck(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, UserManager.Instance.accountID, UserManager.Instance.deck, UserManager.Instance.userInfo.Deck);
	}

	/// <summary>
	/// Sends the party as a map from monster Guid to position: 1 to 3 for main slots and 4 to 6 for
	/// support slots.
	/// </summary>
	public void sendSelectedMonInfo2()
	{
		this.selectedMonsterDict.Clear();
		this.tempMonInfoDict.Clear();
		// Keyed by ClassID, so each owned monster must have a distinct ClassID, or Add throws.
		foreach (KeyValuePair<Guid, Monster> monInfoEntry in UserManager.Instance.monInfo)
		{
			this.tempMonInfoDict.Add(monInfoEntry.Value.ClassID, monInfoEntry.Value);
		}
		byte position = 1;
		for (int i = 0; i < 3; i++)
		{
			if (this.SelectedMainMonsters[i] != null)
			{
				Monster mainMonster = this.tempMonInfoDict[this.SelectedMainMonsters[i].ClassID];
				this.selectedMonsterDict.Add(mainMonster.MonsterIDX, position);
			}
			// The position moves on even for an empty slot, so each slot keeps its fixed number;
			// e.g. main slots {A, null, B} give A position 1 and B position 3.
			position += 1;
		}
		position = 4;
		for (int j = 0; j < 3; j++)
		{
			if (this.SelectedSupportMonsters[j] != null)
			{
				Monster supportMonster = this.tempMonInfoDict[this.SelectedSupportMonsters[j].ClassID];
				this.selectedMonsterDict.Add(supportMonster.MonsterIDX, position);
			}
			position += 1;
		}
		NetworkManager.Instance.setMonsterTeamDel = new BattleFailDelegate(this.setMonsterTeamDelegate);
		NetworkManager.Instance.GetProxy().SetMonsterTeam(Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, UserManager.Instance.accountID, this.selectedMonsterDict);
	}

	/// <summary>
	/// Walks children from last to first, so a child leaving the transform does not shift the
	/// indices still to be visited.
	/// </summary>
	public void detachMonBtnBundles()
	{
		int childCount = this.monBtnBundleGrid.gameObject.transform.childCount;
		for (int i = childCount - 1; i >= 0; i--)
		{
			NGUITools.Destroy(this.monBtnBundleGrid.gameObject.transform.GetChild(i).gameObject);
		}
	}

	/// <summary>
	/// In MainMon, Next needs a leader in slot 0 and shows a notice otherwise; from SupportMon the
	/// state goes back to MainMon before sending. FriendMon does nothing here.
	/// </summary>
	public void OnClickBtnNext(GameObject go)
	{
		switch (this.currentMonSelectState)
		{
		case PopupMonsterSelect.MonSelectState.MainMon:
			if (this.isLeaderMonsterSlotEmpty())
			{
				PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810318));
				PWManager.Instance.pwm.executePopupSequence();
			}
			else
			{
				this.currentMonSelectState = PopupMonsterSelect.MonSelectState.MainMon;
				this.sendSelectedMonInfo();
			}
			break;
		case PopupMonsterSelect.MonSelectState.SupportMon:
			this.currentMonSelectState = PopupMonsterSelect.MonSelectState.MainMon;
			this.sendSelectedMonInfo();
			break;
		}
	}

	private void OnClickBtnFormationInfo(GameObject go)
	{
		PWManager.Instance.pwm.AddPopupFormationDesc();
		PWManager.Instance.pwm.executePopupSequence();
	}

	/// <summary>
	/// Removes any main monster that is also in the support list, then redraws the grid in main
	/// mode if it was not already showing it. ChangeCurrentDeck also calls it with null.
	/// </summary>
	private void OnClickBtnMainMon(GameObject go)
	{
		this.eyesStartTime = DateTime.Now;
		for (int i = 0; i < 3; i++)
		{
			if (this.SelectedMainMonsters[i] != null)
			{
				if (this.isSelectedSupportMonsterExist(this.SelectedMainMonsters[i].ClassID))
				{
					this.removeSelectedMainMonster(this.SelectedMainMonsters[i]);
				}
			}
		}
		if (this.currentMonSelectState != PopupMonsterSelect.MonSelectState.MainMon)
		{
			this.refreshMonsterBoxMainMonState(UserManager.Instance.selectedSortType);
		}
		this.mms.sprite_SupportMonTitle.gameObject.SetActive(true);
	}

	/// <summary>
	/// Redraws the grid in the current mode after a sort change.
	/// </summary>
	public void refreshMonsterBox(MT2.SortType sortType)
	{
		if (this.isSupportMonSelectMode)
		{
			this.refreshMonsterBoxSupportMonState(sortType);
		}
		else
		{
			this.refreshMonsterBoxMainMonState(sortType);
		}
	}

	/// <summary>
	/// Captures the panel's position and clip range for setGridPanelDefault to put back.
	/// </summary>
	private void getGridPanelDefault()
	{
		this.transformOriPosition = this.gridPanel.transform.localPosition;
		this.uipanelOriClipRange = this.gridPanel.GetComponent<UIPanel>().clipRange;
	}

	private void setGridPanelDefault()
	{
		this.gridPanel.transform.localPosition = this.transformOriPosition;
		this.gridPanel.GetComponent<UIPanel>().clipRange = this.uipanelOriClipRange;
		this.gridPanel.GetComponent<UIDraggablePanel>().repositionClipping = true;
	}

	/// <summary>
	/// Rebuilds the main-mode grid on the existing bundles and resets labels, icons and bonuses.
	/// The state is set first so the bonus text below uses MainMon colours.
	/// </summary>
	private void refreshMonsterBoxMainMonState(MT2.SortType sortType)
	{
		int filledBoxCount = 0;
		this.currentMonSelectState = PopupMonsterSelect.MonSelectState.MainMon;
		this.makeDefaultBtnBundle(false);
		this.setGridPanelDefault();
		this.monBtnBundleGrid.enabled = false;
		this.monBtnBundleGrid.enabled = true;
		this.monBtnBundleGrid.repositionNow = true;
		filledBoxCount = this.setMonBtnBundle2(false, sortType, false);
		this.mms.gameObject.SetActive(true);
		this.sms.gameObject.SetActive(false);
		this.cmf.gameObject.SetActive(false);
		this.bfl.gameObject.SetActive(false);
		this.FormationInfo.SetActive(true);
		this.lblFormation.text = TextTableManager.Instance.getText(810324);
		this.checkFormationBonus();
		this.checkLeaderBonus();
		this.lblMonSelectName.text = TextTableManager.Instance.getText(810345);
		this.lblTotalStockNum.text = string.Format("{0}/{1}", UserManager.Instance.monInfo.Count, filledBoxCount);
		this.mainBattleIcon.gameObject.SetActive(true);
		this.subBattleIcon.gameObject.SetActive(false);
	}

	/// <summary>
	/// Mirror of OnClickBtnMainMon: drops supports that are also mains, then switches the grid to
	/// support mode if it was not already there.
	/// </summary>
	private void OnClickBtnSubMon(GameObject go)
	{
		for (int i = 0; i < 3; i++)
		{
			if (this.SelectedSupportMonsters[i] != null)
			{
				if (this.isSelectedMainMonsterExist(this.SelectedSupportMonsters[i].ClassID))
				{
					this.removeSelectedSupportMonster(this.SelectedSupportMonsters[i].ClassID);
				}
			}
		}
		if (this.currentMonSelectState != PopupMonsterSelect.MonSelectState.SupportMon)
		{
			this.refreshMonsterBoxSupportMonState(UserManager.Instance.selectedSortType);
		}
		this.mms.sprite_SupportMonTitle.gameObject.SetActive(true);
	}

	/// <summary>
	/// Support picking needs a leader; without one a notice is shown and nothing else changes. The
	/// state becomes SupportMon only after InitSupportMon, the main slot colliders are turned off
	/// so main slots can't be clicked, and refreshATKDEFHPText then takes its support branch.
	/// </summary>
	private void refreshMonsterBoxSupportMonState(MT2.SortType sortType)
	{
		if (this.isLeaderMonsterSlotEmpty())
		{
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810318));
			PWManager.Instance.pwm.executePopupSequence();
		}
		else
		{
			this.InitSupportMon(sortType);
			this.currentMonSelectState = PopupMonsterSelect.MonSelectState.SupportMon;
			this.mms.selectMainMonster[0].GetComponent<BoxCollider>().enabled = false;
			this.mms.selectMainMonster[1].GetComponent<BoxCollider>().enabled = false;
			this.mms.selectMainMonster[2].GetComponent<BoxCollider>().enabled = false;
			this.refreshATKDEFHPText();
			this.txtFormationInfo.text = string.Format("[FFFFFF]{0}", this.madeStrFormationInfo);
			this.lblMonSelectName.text = TextTableManager.Instance.getText(810346);
		}
	}

	/// <summary>
	/// The leader is main slot 0.
	/// </summary>
	private bool isLeaderMonsterSlotEmpty()
	{
		return this.SelectedMainMonsters[0] == null;
	}

	private void setSelectSupportMonBtnNext()
	{
		this.EnableBtnNext();
	}

	/// <summary>
	/// Full-colour background and an active collider; DisableBtnNext greys it to half brightness
	/// and turns the collider off.
	/// </summary>
	public void EnableBtnNext()
	{
		this.btnNextBgSprite.color = new Color(1f, 1f, 1f, 1f);
		this.btnNext.GetComponent<BoxCollider>().enabled = true;
	}

	public void DisableBtnNext()
	{
		this.btnNextBgSprite.color = new Color(0.5f, 0.5f, 0.5f, 1f);
		this.btnNext.GetComponent<BoxCollider>().enabled = false;
	}

	/// <summary>
	/// Besides emptying both slot lists, clears the friend chosen for battle in UserManager.
	/// </summary>
	private void setDefault()
	{
		UserManager.Instance.battleSelectedFriendInfo = null;
		this.clearSelectedMainMonsters();
		this.clearSelectedSupportMonsters();
		this.currentMonSelectState = PopupMonsterSelect.MonSelectState.MainMon;
	}

	public ListBattleFriendList getListBattleFriendList(int index)
	{
		return this.bfl.getListBattleFriendList(index);
	}

	public void confirmBattleReadyForTutorial()
	{
		this.cmf.onClickBtnPopupBattleTutorial();
	}

	/// <summary>
	/// On NoError, stores the deck index and decks the server sent back, then restores the
	/// background and runs setMonsterTeamDelegateSuccess. It returns true on error as well, doing
	/// nothing else.
	/// </summary>
	public bool setMonsterTeamDeckDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Dictionary<byte, Dictionary<byte, Guid>> deckBundle, byte deck)
	{
		errorType errorCode = (errorType)error;
		if (errorCode == errorType.NoError)
		{
			UserManager.Instance.userInfo.Deck = deck;
			UserManager.Instance.deck = deckBundle;
			UserManager.Instance.SetCurrentDeckToMonInfoPartyIndex();
			base.StartCoroutine(PWManager.Instance.pwm.setOriginalBackGround(new copyBackGroundDelegate(this.setMonsterTeamDelegateSuccess)));
		}
		return true;
	}

	/// <summary>
	/// Reply to sendSelectedMonInfo2: on NoError it replaces the owned-monster dictionary with the
	/// server's and updates the lab's party data.
	/// </summary>
	public bool setMonsterTeamDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Dictionary<Guid, Monster> monsterDict)
	{
		errorType errorCode = (errorType)error;
		if (errorCode == errorType.NoError)
		{
			UserManager.Instance.monInfo = monsterDict;
			PWManager.Instance.pwm.labMain.GetComponent<fieldLabTower>().setSelectedMonsterPartyData(monsterDict);
			base.StartCoroutine(PWManager.Instance.pwm.setOriginalBackGround(new copyBackGroundDelegate(this.setMonsterTeamDelegateSuccess)));
		}
		return true;
	}

	/// <summary>
	/// Advances and saves the tutorial when one is running, refreshes the lab's party display, HP
	/// and monster list, then closes the top popup.
	/// </summary>
	private void setMonsterTeamDelegateSuccess()
	{
		if (TutorialManager.Instance.getIsTutorialMode())
		{
			TutorialManager.Instance.progressTutorial();
			TutorialManager.Instance.saveTutorialPosition();
		}
		PWManager.Instance.pwm.labMain.GetComponent<fieldLabTower>().setSelectedMonsterPartySprite(UserManager.Instance.monInfo);
		PWManager.Instance.pwm.popupBattleMonster.GetComponent<popupBattleMonster>().setLeaderSkill();
		PWManager.Instance.pwm.labMain.GetComponent<fieldLabTower>().SelectedPartyMonsterHP();
		PWManager.Instance.pwm.LabMainScript().refreshCurrentOwnMonsters();
		PWManager.Instance.pwm.clearToppestPopup();
	}

	/// <summary>
	/// As a coroutine, delays the grid reposition by 0.01 s.
	/// </summary>
	public IEnumerator monBtnBundleGridRepositionNow()
	{
		yield return new WaitForSeconds(0.01f);
		this.monBtnBundleGrid.Reposition();
		yield break;
	}

	/// <summary>
	/// Refreshes the view of the main slot holding that ClassID; if none matches, -1 is passed on.
	/// </summary>
	public void clearSelectedMainMonsterImage(Monster monInfo)
	{
		int index = -1;
		for (int i = 0; i < 3; i++)
		{
			if (this.SelectedMainMonsters[i] != null && this.SelectedMainMonsters[i].ClassID == monInfo.ClassID)
			{
				index = i;
				break;
			}
		}
		this.mms.changeSlotInfo(index, null);
	}

	/// <summary>
	/// Recomputes each main slot's shown totals and bonus labels. Formation totals add up all used
	/// bonuses, with a separate subtotal for FormationType 1; supports add 10% of their stats to
	/// the paired main slot; the leader skill from slot 0 is applied per slot. In FriendMon no
	/// label is written.
	/// </summary>
	public void refreshATKDEFHPText()
	{
		float formationAtkUp = 0f;
		float formationDefUp = 0f;
		float formationHPUp = 0f;
		float type1FormationAtkUp = 0f;
		float type1FormationDefUp = 0f;
		float type1FormationHPUp = 0f;
		List<formationBonus> formationBonusList = FormationBonusFactoryManager.Instance.setFormationBonusList2(this.SelectedMainMonsters, this.SelectedSupportMonsters);
		foreach (formationBonus formationBonus in formationBonusList)
		{
			if (formationBonus.USEFLAG)
			{
				formationAtkUp += formationBonus.ATK_UP;
				formationDefUp += formationBonus.DEF_UP;
				formationHPUp += formationBonus.HP_UP;
				if (FormationBonusManager.Instance.formationBonusDict[formationBonus.formationID].FormationType == 1)
				{
					type1FormationAtkUp += formationBonus.ATK_UP;
					type1FormationDefUp += formationBonus.DEF_UP;
					type1FormationHPUp += formationBonus.HP_UP;
				}
			}
		}
		for (int i = 0; i < 3; i++)
		{
			if (this.SelectedSupportMonsters[i] != null)
			{
				// e.g. a support Atk of 1234 gives 123.4, truncated to 123.
				this.supportMonAtkArray[i] = (int)((float)this.SelectedSupportMonsters[i].Atk * 0.1f);
				this.supportMonDefArray[i] = (int)((float)this.SelectedSupportMonsters[i].Def * 0.1f);
				this.supportMonHPArray[i] = (int)((float)this.SelectedSupportMonsters[i].Hp * 0.1f);
			}
			else
			{
				this.supportMonAtkArray[i] = 0;
				this.supportMonDefArray[i] = 0;
				this.supportMonHPArray[i] = 0;
			}
		}
		float leaderAtk = 0f;
		float leaderDef = 0f;
		float leaderHP = 0f;
		// Destroyed before a new one is made, so each refresh leaves one skill object.
		if (this.tempLeaderSkill != null)
		{
			UnityEngine.Object.Destroy(this.tempLeaderSkill);
		}
		int leaderSkillID = 0;
		int skillType = 0;
		// With no leader, the skill ID and type stay 0 and getBattleLeaderPlusMonsterSelect adds
		// nothing; a skill missing from the table keeps its ID but uses type 0.
		if (this.SelectedMainMonsters[0] != null)
		{
			leaderSkillID = this.SelectedMainMonsters[0].LeaderSkill;
			if (SkillTableManager.Instance.SkillInfoDict.ContainsKey(leaderSkillID))
			{
				skillType = SkillTableManager.Instance[leaderSkillID].SkillType;
			}
			else
			{
				skillType = 0;
			}
		}
		this.tempLeaderSkill = MonsterSkillFactoryManager.Instance.getSkillTypeClass(skillType, leaderSkillID);
		for (int j = 0; j < 3; j++)
		{
			PopupMonsterSelect.MonSelectState monSelectState = this.currentMonSelectState;
			if (monSelectState != PopupMonsterSelect.MonSelectState.MainMon)
			{
				if (monSelectState == PopupMonsterSelect.MonSelectState.SupportMon)
				{
					if (this.SelectedMainMonsters[j] != null)
					{
						this.tempLeaderSkill.partySlot = j;
						// In the support view the leader bonus is worked out from base stat plus
						// support share. The total shows base + all formation + leader + support,
						// while the plus label shows only support + type-1 formation; e.g. base
						// Atk 500, support 120, formation 50 of which type 1 is 20, leader 62 give
						// 732 and (+140).
						this.getBattleLeaderPlusMonsterSelect(UserManager.Instance.getUserPartyMonsterAtkOnly(this.SelectedMainMonsters[j]) + (float)this.supportMonAtkArray[j], UserManager.Instance.getUserPartyMonsterDefOnly(this.SelectedMainMonsters[j]) + (float)this.supportMonDefArray[j], UserManager.Instance.getUserPartyMonsterHPOnly(this.SelectedMainMonsters[j]) + (float)this.supportMonHPArray[j], this.tempLeaderSkill, out leaderAtk, out leaderDef, out leaderHP);
						this.mms.selectMainMonster[j].txt_Attack.text = string.Format("{0}", UserManager.Instance.getUserPartyMonsterAtkOnly(this.SelectedMainMonsters[j]) + formationAtkUp + leaderAtk + (float)this.supportMonAtkArray[j]).ToString();
						if ((float)this.supportMonAtkArray[j] + type1FormationAtkUp >= 0f)
						{
							this.mms.selectMainMonster[j].txt_Attack_Plus.text = string.Format("[FFFF00](+{0})[-]", (float)this.supportMonAtkArray[j] + type1FormationAtkUp);
						}
						else
						{
							this.mms.selectMainMonster[j].txt_Attack_Plus.text = string.Format("[FF0000]({0})[-]", (float)this.supportMonAtkArray[j] + type1FormationAtkUp);
						}
						this.mms.selectMainMonster[j].txt_Defence.text = string.Format("{0}", UserManager.Instance.getUserPartyMonsterDefOnly(this.SelectedMainMonsters[j]) + formationDefUp + leaderDef + (float)this.supportMonDefArray[j]).ToString();
						if ((float)this.supportMonDefArray[j] + type1FormationDefUp >= 0f)
						{
							this.mms.selectMainMonster[j].txt_Defence_Plus.text = string.Format("[FFFF00](+{0})[-]", (float)this.supportMonDefArray[j] + type1FormationDefUp);
						}
						else
						{
							this.mms.selectMainMonster[j].txt_Defence_Plus.text = string.Format("[FF0000]({0})[-]", (float)this.supportMonDefArray[j] + type1FormationDefUp);
						}
						this.mms.selectMainMonster[j].txt_Life.text = string.Format("{0}", UserManager.Instance.getUserPartyMonsterHPOnly(this.SelectedMainMonsters[j]) + formationHPUp + leaderHP + (float)this.supportMonHPArray[j]).ToString();
						if ((float)this.supportMonHPArray[j] + type1FormationHPUp >= 0f)
						{
							this.mms.selectMainMonster[j].txt_Life_Plus.text = string.Format("[FFFF00](+{0})[-]", (float)this.supportMonHPArray[j] + type1FormationHPUp);
						}
						else
						{
							this.mms.selectMainMonster[j].txt_Life_Plus.text = string.Format("[FF0000]({0})[-]", (float)this.supportMonHPArray[j] + type1FormationHPUp);
						}
						// Kept for Update's blink; the float bonus is truncated when stored.
						this.shownAtkArray[j] = this.supportMonAtkArray[j] + (int)type1FormationAtkUp;
						this.shownDefArray[j] = this.supportMonDefArray[j] + (int)type1FormationDefUp;
						this.shownHPArray[j] = this.supportMonHPArray[j] + (int)type1FormationHPUp;
					}
				}
			}
			else if (this.SelectedMainMonsters[j] == null)
			{
				// An empty main slot in the main view gets blank labels, and its shown values are
				// left unchanged.
				this.mms.selectMainMonster[j].txt_Attack.text = string.Empty;
				this.mms.selectMainMonster[j].txt_Defence.text = string.Empty;
				this.mms.selectMainMonster[j].txt_Life.text = string.Empty;
				this.mms.selectMainMonster[j].txt_Attack_Plus.text = string.Empty;
				this.mms.selectMainMonster[j].txt_Defence_Plus.text = string.Empty;
				this.mms.selectMainMonster[j].txt_Life_Plus.text = string.Empty;
			}
			else
			{
				this.tempLeaderSkill.partySlot = j;
				// Main view: the leader bonus is taken from the base stat only. The total is base
				// + formation + leader and the plus label shows formation + leader in green, or
				// red if negative; e.g. base 500, formation 50, leader 75 give 625 and (+125).
				this.getBattleLeaderPlusMonsterSelect(UserManager.Instance.getUserPartyMonsterAtkOnly(this.SelectedMainMonsters[j]), UserManager.Instance.getUserPartyMonsterDefOnly(this.SelectedMainMonsters[j]), UserManager.Instance.getUserPartyMonsterHPOnly(this.SelectedMainMonsters[j]), this.tempLeaderSkill, out leaderAtk, out leaderDef, out leaderHP);
				this.mms.selectMainMonster[j].txt_Attack.text = string.Format("{0}", UserManager.Instance.getUserPartyMonsterAtkOnly(this.SelectedMainMonsters[j]) + formationAtkUp + leaderAtk).ToString();
				if (formationAtkUp + leaderAtk >= 0f)
				{
					this.mms.selectMainMonster[j].txt_Attack_Plus.text = string.Format("[00FF00](+{0})[-]", formationAtkUp + leaderAtk);
				}
				else
				{
					this.mms.selectMainMonster[j].txt_Attack_Plus.text = string.Format("[FF0000]({0})[-]", formationAtkUp + leaderAtk);
				}
				this.mms.selectMainMonster[j].txt_Defence.text = string.Format("{0}", UserManager.Instance.getUserPartyMonsterDefOnly(this.SelectedMainMonsters[j]) + formationDefUp + leaderDef).ToString();
				if (formationDefUp + leaderDef >= 0f)
				{
					this.mms.selectMainMonster[j].txt_Defence_Plus.text = string.Format("[00FF00](+{0})[-]", formationDefUp + leaderDef);
				}
				else
				{
					this.mms.selectMainMonster[j].txt_Defence_Plus.text = string.Format("[FF0000]({0})[-]", formationDefUp + leaderDef);
				}
				this.mms.selectMainMonster[j].txt_Life.text = string.Format("{0}", UserManager.Instance.getUserPartyMonsterHPOnly(this.SelectedMainMonsters[j]) + formationHPUp + leaderHP).ToString();
				if (formationHPUp + leaderHP >= 0f)
				{
					this.mms.selectMainMonster[j].txt_Life_Plus.text = string.Format("[00FF00](+{0})[-]", formationHPUp + leaderHP);
				}
				else
				{
					this.mms.selectMainMonster[j].txt_Life_Plus.text = string.Format("[FF0000]({0})[-]", formationHPUp + leaderHP);
				}
				this.shownAtkArray[j] = (int)(formationAtkUp + leaderAtk);
				this.shownDefArray[j] = (int)(formationDefUp + leaderDef);
				this.shownHPArray[j] = (int)(formationHPUp + leaderHP);
			}
		}
	}

	/// <summary>
	/// Returns the extra ATK, DEF and HP a leader skill would add. BattleLeaderFlag picks which: 1
	/// ATK, 2 DEF, 3 HP, 4 ATK and DEF, 5 ATK and HP, 6 DEF and HP; any other value, or skill ID 0,
	/// gives zeros.
	/// </summary>
	public void getBattleLeaderPlusMonsterSelect(float tempMonATK, float tempMonDEF, float tempMonHP, MonsterSkill templeaderSkill, out float leaderAtk, out float leaderDef, out float leaderHP)
	{
		leaderAtk = 0f;
		leaderDef = 0f;
		leaderHP = 0f;
		if (templeaderSkill.SkillID == 0)
		{
			return;
		}
		switch (SkillTableManager.Instance[templeaderSkill.SkillID].BattleLeaderFlag)
		{
		case 1:
			leaderAtk = this.getTempLeaderSkillAtkPower(tempMonATK, templeaderSkill);
			break;
		case 2:
			leaderDef = this.getTempLeaderSkillDefPower(tempMonDEF, templeaderSkill);
			break;
		case 3:
			leaderHP = this.getTempLeaderSkillHP(tempMonHP, templeaderSkill);
			break;
		case 4:
			leaderAtk = this.getTempLeaderSkillAtkPower(tempMonATK, templeaderSkill);
			leaderDef = this.getTempLeaderSkillDefPower(tempMonDEF, templeaderSkill);
			break;
		case 5:
			leaderAtk = this.getTempLeaderSkillAtkPower(tempMonATK, templeaderSkill);
			leaderHP = this.getTempLeaderSkillHP(tempMonHP, templeaderSkill);
			break;
		case 6:
			leaderDef = this.getTempLeaderSkillDefPower(tempMonDEF, templeaderSkill);
			leaderHP = this.getTempLeaderSkillHP(tempMonHP, templeaderSkill);
			break;
		}
	}

	/// <summary>
	/// The bonus is the skill-adjusted value minus the input, truncated; e.g. if AdjustAttackPower
	/// turns 500 into 575.5, the result is 75. The DEF and HP helpers below work the same way.
	/// </summary>
	private int getTempLeaderSkillAtkPower(float tempMonATK, MonsterSkill templeaderSkill)
	{
		return (int)(templeaderSkill.AdjustAttackPower(tempMonATK) - tempMonATK);
	}

	private int getTempLeaderSkillDefPower(float tempMonDef, MonsterSkill templeaderSkill)
	{
		return (int)(templeaderSkill.AdjustDefencePower(tempMonDef) - tempMonDef);
	}

	private int getTempLeaderSkillHP(float tempMonHP, MonsterSkill templeaderSkill)
	{
		return (int)(templeaderSkill.AdjustMaxHP(tempMonHP) - tempMonHP);
	}

	/// <summary>
	/// Replaces each leading '0' with '_' up to the first other character; e.g. "0070" gives "__70"
	/// and "000" gives "___". Empty input returns an empty string.
	/// </summary>
	private string getZeroToSpaceString(string strTemp)
	{
		char[] chars = strTemp.ToCharArray(0, strTemp.Length);
		for (int i = 0; i < strTemp.Length; i++)
		{
			if (chars[i].Equals('0'))
			{
				chars[i] = '_';
			}
			else
			{
				break;
			}
		}
		return new string(chars);
	}

	/// <summary>
	/// Calls disableBtnMonBoxsSpriteMonBox on every bundle under the grid.
	/// </summary>
	public void disableAllSpriteLongPress()
	{
		MonBtnBundle[] bundles = this.monBtnBundleGrid.GetComponentsInChildren<MonBtnBundle>();
		foreach (MonBtnBundle bundle in bundles)
		{
			bundle.disableBtnMonBoxsSpriteMonBox();
		}
	}

	/// <summary>
	/// Each sort handler closes the top popup, stores the choice in UserManager so later rebuilds
	/// reuse it, updates the sort label and redraws the grid in the current mode.
	/// </summary>
	public void OnClickBtnAttackSort()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		UserManager.Instance.selectedSortType = MT2.SortType.Attack;
		this.txtSortOrder.text = TextTableManager.Instance.getText(810659);
		this.refreshMonsterBox(MT2.SortType.Attack);
	}

	public void OnClickBtnDefenceSort()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		UserManager.Instance.selectedSortType = MT2.SortType.Defence;
		this.txtSortOrder.text = TextTableManager.Instance.getText(810660);
		this.refreshMonsterBox(MT2.SortType.Defence);
	}

	public void OnClickBtnHPSort()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		UserManager.Instance.selectedSortType = MT2.SortType.HP;
		this.txtSortOrder.text = TextTableManager.Instance.getText(810661);
		this.refreshMonsterBox(MT2.SortType.HP);
	}

	public void OnClickBtnRaritySort()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		UserManager.Instance.selectedSortType = MT2.SortType.Rarity;
		this.txtSortOrder.text = TextTableManager.Instance.getText(810662);
		this.refreshMonsterBox(MT2.SortType.Rarity);
	}

	public void OnClickBtnAlignmentSort()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		UserManager.Instance.selectedSortType = MT2.SortType.Alignment;
		this.txtSortOrder.text = TextTableManager.Instance.getText(810663);
		this.refreshMonsterBox(MT2.SortType.Alignment);
	}

	public void OnClickBtnSpeciesSort()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		UserManager.Instance.selectedSortType = MT2.SortType.Species;
		this.txtSortOrder.text = TextTableManager.Instance.getText(810664);
		this.refreshMonsterBox(MT2.SortType.Species);
	}

	public void OnClickBtnSummonOrderSort()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		UserManager.Instance.selectedSortType = MT2.SortType.Summon;
		this.txtSortOrder.text = TextTableManager.Instance.getText(810665);
		this.refreshMonsterBox(MT2.SortType.Summon);
	}

	public void OnClickBtnLevelSort()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		UserManager.Instance.selectedSortType = MT2.SortType.Level;
		this.txtSortOrder.text = TextTableManager.Instance.getText(810666);
		this.refreshMonsterBox(MT2.SortType.Level);
	}

	public void OnClickBtnCoinBoxSort()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		UserManager.Instance.selectedSortType = MT2.SortType.CoinBox;
		this.txtSortOrder.text = TextTableManager.Instance.getText(810667);
		this.refreshMonsterBox(MT2.SortType.CoinBox);
	}

	/// <summary>
	/// Sets RegenTime to 0 on the monster of any box whose MonsterIDX matches, across all bundles.
	/// </summary>
	public void resetDetailRegenMonster(Guid MonsterIDX_)
	{
		MonBtnBundle[] bundles = this.monBtnBundleGrid.gameObject.GetComponentsInChildren<MonBtnBundle>();
		foreach (MonBtnBundle bundle in bundles)
		{
			foreach (GameObject boxObject in bundle.BtnMonBoxs)
			{
				if (boxObject != null && boxObject.GetComponent<BtnMonBox>().btnMonInfo != null && boxObject.GetComponent<BtnMonBox>().btnMonInfo.MonsterIDX == MonsterIDX_)
				{
					boxObject.GetComponent<BtnMonBox>().btnMonInfo.RegenTime = 0;
				}
			}
		}
	}

	/// <summary>
	/// Counts owned monsters, leaving out those in a main slot when isSupportMonBtnBundle is set.
	/// </summary>
	public int getMonsterCount(bool isSupportMonBtnBundle)
	{
		int monsterCount = 0;
		foreach (KeyValuePair<Guid, Monster> monInfoEntry in UserManager.Instance.monInfo)
		{
			if (!isSupportMonBtnBundle || this.isMonsterSelectedASMainMonster(monInfoEntry.Value) <= -1)
			{
				monsterCount++;
			}
		}
		return monsterCount;
	}

	/// <summary>
	/// Saves pending edits first so they count. Reports a change when the deck index differs, or
	/// when any deck from 0 to DeckCountMax - 1, or any of its slot keys, exists on one side only
	/// or holds a different Guid.
	/// </summary>
	public bool IsDeckChanged()
	{
		this.UpdateCurrentDeck();
		if (UserManager.Instance.userInfo.Deck != this.currentEditedDeckIndex)
		{
			return true;
		}
		Dictionary<byte, Dictionary<byte, Guid>> savedDeck = UserManager.Instance.deck;
		Dictionary<byte, Dictionary<byte, Guid>> editedDeck = this.currentEditedDeck;
		for (int i = 0; i < MT2.DeckCountMax; i++)
		{
			if (savedDeck.ContainsKey((byte)i))
			{
				if (!editedDeck.ContainsKey((byte)i))
				{
					return true;
				}
				// Slot keys here run from 1 to MonsterPerDeck, matching the 1-based keys that
				// UpdateCurrentDeck writes.
				for (int j = 1; j <= MT2.MonsterPerDeck; j++)
				{
					if (savedDeck[(byte)i].ContainsKey((byte)j))
					{
						if (!editedDeck[(byte)i].ContainsKey((byte)j))
						{
							return true;
						}
						if (editedDeck[(byte)i][(byte)j] != savedDeck[(byte)i][(byte)j])
						{
							return true;
						}
					}
					else if (editedDeck[(byte)i].ContainsKey((byte)j))
					{
						return true;
					}
				}
			}
			else if (editedDeck.ContainsKey((byte)i))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// TowerBattle and Lab use different grid layouts, and only TowerBattle runs the packet wait in
	/// Update.
	/// </summary>
	public enum CallFromState
	{
		TowerBattle,
		Lab
	}

	/// <summary>
	/// In FriendMon, Update blinks the confirm panel's labels and refreshATKDEFHPText writes
	/// nothing.
	/// </summary>
	public enum MonSelectState
	{
		MainMon,
		SupportMon,
		FriendMon
	}

	/// <summary>
	/// The three blink phases, each lasting 0.5 s in Update.
	/// </summary>
	private enum TEXT_VIEW_STATUS
	{
		VIEW_WAIT,
		VIEW_FADEIN,
		VIEW_FADEOUT
	}
}
