/*
 * Runs a tower battle against one floor or a relay of floors. Init loads party, friend, leader and
 * enemy skills into BattleBuffManager and starts tweens, chained by callback method names, that
 * end by arming the sliding attack bar. Each press, or auto mode finding the token in the zone,
 * starts coroutines in which the timing winner strikes first, the other side replies, and turnOver
 * applies end-of-turn heals and re-arms input. Zero enemy HP advances the relay or reports a win,
 * a wiped party reports a loss, and server callbacks then queue result popups and restore the
 * tower view.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Nettention.Proud;

/// <summary>
/// Init clears the inherited showBackgroundScreen and playStartEndAnimation flags; the intro and
/// outro here are run by this class's own tween chains.
/// </summary>
public class popupBattleMonster : popupGameObject {
	/// <summary>
	/// Slides along the attack bar in a ping-pong tween; its local x at the moment of a press
	/// decides combo success against the bounds of attackSelectArea.
	/// </summary>
	[SerializeField] public GameObject spriteAttackSelectToken;
	/// <summary>
	/// Its BoxCollider's enabled state is the input gate: it is disabled during an attack, the
	/// intro and relay transitions, and auto mode only fires while it is enabled.
	/// </summary>
	[SerializeField] public GameObject largeBtnForBattle;
	/// <summary>
	/// Its collider is enabled while the party-slot potion buttons are shown; a tap on it closes
	/// that picker without using a potion.
	/// </summary>
	[SerializeField] public GameObject largeBtnForPotionCancel;
	
	/// <summary>
	/// Hidden while the potion picker is open; InitCommonInfo sets its slider value to the floor's
	/// BarWidth divided by the bar background's x scale.
	/// </summary>
	[SerializeField] private UISlider AttackSelectBar;
	
	[SerializeField] private UISlicedSprite attackSelectBarBackGround;
	/// <summary>
	/// Success zone of the timing bar: its local x is the zone centre and its x scale the zone
	/// width, so a press succeeds when the token lies strictly between centre minus and centre plus
	/// half the width.
	/// </summary>
	[SerializeField] private UISlicedSprite attackSelectArea;
	[SerializeField] private UILabel txtEnemyHP;
	[SerializeField] private UILabel txtFloor;
	[SerializeField] private UILabel txtMonName;
	[SerializeField] private UISlider sliderEnemyHP;
	
	[SerializeField] private UITexture textureMonster;
	[SerializeField] private UITexture textureMonsterGlow;
	[SerializeField] private UIPanel panelMonster;
	
	/// <summary>
	/// Five icon and level-mark sprites, filled by isSkillAvailable from the highest used index
	/// downward, so the enemy's skills sit packed at the low indices.
	/// </summary>
	[SerializeField] private UISprite[] enemySkill_Icons;
	[SerializeField] private UISprite[] enemySkillLevel_Icons;
	
	[SerializeField] private GameObject btnPotionMain;
	/// <summary>
	/// One button per party slot; OnBtnPartyPotionClick reads the slot from the clicked button's
	/// btnPotionPartySlot component, not from the array index.
	/// </summary>
	[SerializeField] private GameObject[] btnPotionsPartySlot;
	
	/// <summary>
	/// Enemy skills by skill slot 0 to 4, matching the floor's Skill1 to Skill5. setEnemySkills
	/// stores a factory-made skill in every slot, with SkillID 0 for unused ones, so later loops
	/// can read SkillID from each slot.
	/// </summary>
	[SerializeField] private MonsterSkill[] enemySkills;
	/// <summary>
	/// Per party slot, three skills indexed by evolution stage; entries above the monster's
	/// Evolution carry SkillID 0.
	/// </summary>
	[SerializeField] private MonsterSkill[] userMon0Skills;
	[SerializeField] private MonsterSkill[] userMon1Skills;
	[SerializeField] private MonsterSkill[] userMon2Skills;
	
	/// <summary>
	/// Fallback attack and defence skill components, one per party slot; each is re-initialised
	/// with its slot's monster before it is used.
	/// </summary>
	[SerializeField] private MonsterSkill[] userDefaultAtkSkill;
	[SerializeField] private MonsterSkill[] userDefaultDefSkill;
	
	[SerializeField] private UILabel enemyAttackedSkillName;
	[SerializeField] private UILabel enemyAttackedSkillDamage;
	/// <summary>
	/// HP text per party slot in the form current/max.
	/// </summary>
	[SerializeField] private UILabel[] txtPartyMonstersHP;
	
	/// <summary>
	/// Per-slot red overlay whose height grows with the fraction of HP lost; see
	/// setPartyMonstersHPRedCellophan.
	/// </summary>
	[SerializeField] private UISprite[] spritePartyMonstersHPRedCellophane;
	
	[SerializeField] private PanelBattleEffects panelBattleEffects;
	
	[SerializeField] private UILabel txtPotionCnt;
	[SerializeField] private UILabel lblBattleCount;
	[SerializeField] private UILabel txtBattleCount;
	
	[SerializeField] private alignmentIcons alignmentIconPanel;
	
	[SerializeField] private UISprite spriteScreen;
	[SerializeField] private GameObject parentCamera;
	[SerializeField] private UISprite spriteWhiteScreen;
	
	[SerializeField] private UITexture textureFloorBackGround;
	
	[SerializeField] private GameObject[] skillBtns;
	[SerializeField] private GameObject popupSkill_info;
	[SerializeField] private UILabel txtSkillInfo;
	[SerializeField] private UILabel txtSkillName;
	
	[SerializeField] private UILabel lblPopupTowerName;
	[SerializeField] private UILabel lblPopupWarStart;
	[SerializeField] private UILabel lblPopupBattleInfo;
	[SerializeField] private UIPanel popupBattleStart;
	
	[SerializeField] private GameObject comboLabelObject;
	[SerializeField] private UILabel txtComboJudge;
	[SerializeField] private UILabel txtComboDamagePercent;
	
	[SerializeField] private TextureBattleMonster textureBattleMonster;
	[SerializeField] private TextureBattleMonster textureBattleGlow;
	
	[SerializeField] private GameObject gameObjectMonsterInfoUpper;
	[SerializeField] private GameObject gameObjectSkills;
	[SerializeField] private GameObject gameObjectPotionButton;
	[SerializeField] private GameObject gameObjectControlPanel;
	
	/// <summary>
	/// Start and destination anchors for the intro slide-ins; SetAnimationPosition overwrites the
	/// destinations with the objects' laid-out positions before Init moves the objects to the
	/// starts.
	/// </summary>
	[SerializeField] private Transform transformMonsterInfoUpperStart;
	[SerializeField] private Transform transformMonsterInfoUpperDest;
	[SerializeField] private Transform transformSkillsStart;
	[SerializeField] private Transform transformSkillsDest;
	[SerializeField] private Transform transformPotionButtonStart;
	[SerializeField] private Transform transformPotionButtonDest;
	[SerializeField] private Transform transformPotionButtonStartLeft;
	[SerializeField] private Transform transformPotionButtonDestLeft;
	[SerializeField] private Transform transformControlPanelStart;
	[SerializeField] private Transform transformControlPanelDest;
	
	[SerializeField] private UISprite spriteMonsterCoin;
	
	[SerializeField] private UILabel labelQuestCount;
	
	[SerializeField] private GameObject AnchorBottomField;
	[SerializeField] private GameObject AnchorBottomLab;
	[SerializeField] private GameObject AnchorTop;
	[SerializeField] private GameObject AnchorCenter;
	
	/// <summary>
	/// Prefab spawned under the effects panel when an enemy dies; the instance is kept in
	/// instantiatedParticleMonsterDead so _endBattle can destroy it.
	/// </summary>
	[SerializeField] public GameObject particleMonsterDead;
	private GameObject instantiatedParticleMonsterDead;
	
	/// <summary>
	/// Local y scale of the red HP overlay at full height; a monster with 25% of its HP lost gets
	/// 140 × 0.25 = 35.
	/// </summary>
	private const float redCellHeight = 140f;
	/// <summary>
	/// Share of the friend's ATK, DEF and HP listed as friend support in the log; an ATK of 1234
	/// gives (int)123.4 = 123.
	/// </summary>
	private const float friendSupportPercent = 0.1f;
	
	/// <summary>
	/// Tween durations and delays in seconds for the combo label, screen dim, menu slide, relay
	/// alert and glow. COMBO_FADEIN also times the combo label's fade-out.
	/// </summary>
	public const float popupBattleMonster_COMBO_FADEIN = 0.3f;
	public const float popupBattleMonster_COMBO_SCREEN_STAY = 1.2f;
	public const float popupBattleMonster_COMBO_FADEOUT = 0.3f;
	/// <summary>
	/// Target alpha of the dark screen behind the battle.
	/// </summary>
	public const float popupBattleMonster_SCREEN_ALPHA_DEST = 0.86f;
	public const float popupBattleMonster_BG_FADEIN = 0.6f;
	public const float popupBattleMonster_MENUMOVE_FADEIN = 0.8f;
	public const float popupBattleMonster_POPUPBATTLESTART_DELAY = 1.0f;
	public const float popupBattleMonster_POPUPBATTLESTART_FADEOUT = 0.5f;
	public const float popupBattleMonster_GLOWLIGHT_FADEOUT = 0.2f;
	/// <summary>
	/// Added to a friend skill's ID when it is registered as a buff, so the friend's copy gets a
	/// key distinct from the same skill owned by a party monster or the leader; skill 500 is
	/// registered as 1000500.
	/// </summary>
	public const int FRIEND_SKILL_ADD_NUMBER = 1000000;
	
	public int AttackType { get; set; }
	
	/// <summary>
	/// Token count taken before the TowerClear request, handed to the tower-clear popup next to the
	/// new count.
	/// </summary>
	[HideInInspector] private int prevToken;
	
	/// <summary>
	/// Backing field holding the enemy HP XORed with 65535; read and write it only through
	/// enemyCurHP. Before any assignment it reads back as 65535.
	/// </summary>
	[HideInInspector] private int _enemyCurHp;
	/// <summary>
	/// The setter stores value ^ 65535 and the getter applies the same mask, so the round trip is
	/// exact: 300 is held as 65235 and read as 300.
	/// </summary>
	[HideInInspector] public int enemyCurHP {
		get {
			return _enemyCurHp ^ 65535;
		}
		set {
			_enemyCurHp = value ^ 65535;
		}
	}
	
	/// <summary>
	/// Max HP per party slot captured by setUserHPDataFull at battle start; it is the denominator
	/// of the red overlay.
	/// </summary>
	[HideInInspector] public int[] userMonstersMaxHP;
	/// <summary>
	/// Targeting weight per party slot: 100 for an occupied, living monster and 0 for an empty or
	/// fainted one. It drives the enemy's random target pick and gates cover and turn-end skills.
	/// </summary>
	[HideInInspector] public int[] userMonsterAttackedProbablity;
	
	/// <summary>
	/// selectedFloorInfo is the floor being fought now; selectedFloorInfoOrg is the last entry of
	/// the relay list, whose name, floor, monster and HP go into labels, quests and server reports.
	/// </summary>
	private Tower selectedFloorInfo;
	private Tower selectedFloorInfoOrg;
	/// <summary>
	/// Index of the current floor in relayBattleList.
	/// </summary>
	private int relayBattlePos;
	private int turnCnt;
	/// <summary>
	/// Init sets leftBattleCount to the list size plus 1 and InitCommonInfo decrements it before
	/// each floor, so total − left + 1 numbers floors from 1: with three floors it becomes 3, 2, 1,
	/// shown as 1, 2, 3.
	/// </summary>
	private int leftBattleCount;
	private int totalBattleCount;
	/// <summary>
	/// Next icon index for isSkillAvailable, counted down from the number of non-zero enemy skills
	/// minus one.
	/// </summary>
	private int openedSkillBtnIndex;
	private Friend friendInfo;
	private MonsterSkill leaderSkill;
	private MonsterSkill friendSkill;
	private MonsterSkill userDefaultSkill;
	private MonsterSkill enemyDefaultSkill;
	/// <summary>
	/// Created only in tutorial mode and filled in BattleResultDelegate as the friend offered after
	/// the tutorial battle.
	/// </summary>
	private Friend tianaFriend;
	/// <summary>
	/// Set from the battle reward; chooses the coin or plain variant of DisappearComponents.
	/// </summary>
	private bool isEarnedCoin;
	
	/// <summary>
	/// Consecutive timing hits and the resulting fractional damage modifier applied to every party
	/// attack.
	/// </summary>
	private int comboCount;
	private float comboDamagePercent;
	/// <summary>
	/// Enemy fallback attack and defence skills; InitEnemyMonsterSkills replaces them with fresh
	/// components on each floor.
	/// </summary>
	private MonsterSkill ememyDefaultAtkSkill = new MonsterSkill() ;
	private MonsterSkill enemyDefaultDefSkill = new MonsterSkill() ;
	/// <summary>
	/// Floors of the current battle; Init appends to it and only _endBattle clears it.
	/// </summary>
	private List<Tower> relayBattleList = new List<Tower>();
	/// <summary>
	/// Party monsters keyed by MonsterIDX, rebuilt right before each win or loss report.
	/// </summary>
	private Dictionary<Guid, Monster> selectedMainMonsterDict = new Dictionary<Guid, Monster>();
	/// <summary>
	/// Per-slot results read from the server reply and handed to the experience popup.
	/// </summary>
	private long[] monsterBattleExp = new long[3];
	private long[] monsterAfterBattleHP = new long[3];
	private bool[] monsterLevelUp = new bool[3];
	
	/// <summary>
	/// Pending tower-view refresh, consumed and cleared by _OnFinishedSetTower.
	/// </summary>
	bool setTowerRequestFlag;
	int setTowerCurrentTowerID;
	int setTowerEventType;
	bool setToweris1stFloorScroll;
	
	/// <summary>
	/// Party panel slots; battle mode hides their sub-slots for empty positions.
	/// </summary>
	[SerializeField] private PartyPanelSlot[] partyPanelSlots = new PartyPanelSlot[3]; 
	/// <summary>
	/// While true, Update forces enemy HP down to 1 every frame.
	/// </summary>
	public bool enemyCurHpTo1;
	/// <summary>
	/// When true, Update presses the battle button by itself as soon as the token is inside the
	/// zone.
	/// </summary>
	public bool isAutoBattleMode;
	
	/// <summary>
	/// Adds a combo and sets the bonus to 5% per consecutive hit, replacing any failure penalty:
	/// the third hit in a row gives 3 × 0.05 = 0.15, shown as +15% damage.
	/// </summary>
	private void setComboSuccess() {
		if (comboDamagePercent < 0) {
			comboDamagePercent = 0;
		}
		comboCount++;
		comboDamagePercent = (comboCount * 0.05f);
	}
	
	/// <summary>
	/// A miss resets the count and sets a −20% modifier, which lasts until the next hit or floor
	/// change.
	/// </summary>
	private void setComboFail() {
		comboCount = 0;
		comboDamagePercent = -(0.2f);
	}
	
	
	/// <summary>
	/// Neutral state with no bonus; used when a new relay floor starts and when the battle ends.
	/// </summary>
	private void setComboDefault() {
		comboCount = 0;
		comboDamagePercent = 0f;
	}
	
	
	/// <summary>
	/// Base HP from the floor table, without formation or buff reductions.
	/// </summary>
	public int getSelectedFloorInfoMonsterHP() {
		return selectedFloorInfo.Hp;
	}
	
	public int getSelectedFloorInfoMonsterCurrentHP() {
		return enemyCurHP;
	}
	
	/// <summary>
	/// Enemy defence after BattleBuffManager's adjustment, truncated to int;
	/// getUserAttackTotalDamage passes it to the log.
	/// </summary>
	public int getSelectedFloorInfoMonsterDef() {
		int temp = (int)BattleBuffManager.Instance.totalAdjustedDamageWhenEnemyDefence(selectedFloorInfo.Def);
		return temp;
	}
	
	/// <summary>
	/// Returns −1 when no floor is set, as after _endBattle.
	/// </summary>
	public int getSelectedFloorInfoMonsterAlignment() {
		if (selectedFloorInfo != null) {
			return MonsterInfoManager.Instance[selectedFloorInfo.MonsterID].Alignment;
		}
		return -1;
	}
	
	/// <summary>
	/// Binds the button handlers and routes the server's battle win and loss replies to this
	/// instance.
	/// </summary>
	void Start() {
		UIEventListener.Get(largeBtnForBattle).onPress = OnLargeBtnForBattleClick;
		UIEventListener.Get(largeBtnForPotionCancel).onClick = OnLargeBtnforPotionCancel;
		
		UIEventListener.Get(btnPotionMain).onClick = OnBtnPotionClick;
		
		// Every party potion button shares one handler; the slot is read from the clicked object.
		for (int i = 0; i < 3; i++) {
			UIEventListener.Get(btnPotionsPartySlot[i]).onClick = OnBtnPartyPotionClick;
		}
		
		NetworkManager.Instance.BattleResultDel = BattleResultDelegate;
		NetworkManager.Instance.BattleFailDel = BattleFailDelegate;
	}
	
	/// <summary>
	/// Records the designed positions as tween destinations. The potion position is captured once,
	/// with x == 0 as the not-yet-set marker, so later calls made after the button was moved to its
	/// start do not record the start instead; z is lowered by 10 and the left-hand destination
	/// mirrors x.
	/// </summary>
	void SetAnimationPosition() {
		transformMonsterInfoUpperDest.localPosition = gameObjectMonsterInfoUpper.transform.localPosition;
		transformSkillsDest.localPosition = gameObjectSkills.transform.localPosition;
		if (gameObjectPotionPos.x == 0) {
			gameObjectPotionPos = new Vector3(gameObjectPotionButton.transform.localPosition.x, gameObjectPotionButton.transform.localPosition.y, gameObjectPotionButton.transform.localPosition.z - 10);
		}
		transformPotionButtonDest.localPosition = gameObjectPotionPos;
		transformPotionButtonDestLeft.localPosition = new Vector3(-gameObjectPotionPos.x, gameObjectPotionPos.y, gameObjectPotionPos.z);
	}
	
	[HideInInspector] private Vector3 gameObjectPotionPos = new Vector3(0,0,0);
	[HideInInspector] private Vector3 originalMonsterSize = new Vector3(0,0,0);
	
	private void Update() {
		if (enemyCurHpTo1 && enemyCurHP > 1) {
			// Max uses the formation bonus in ten-thousandths: Hp 5000 with totalOPP_HP_DOWN 1000
			// gives 5000 − 500 = 4500, so the bar reads 1/4500.
			float enemyCurrentMaxHP = selectedFloorInfo.Hp - (selectedFloorInfo.Hp * FormationBonusFactoryManager.Instance.totalOPP_HP_DOWN) / 10000;
			enemyCurHP = 1;
			sliderEnemyHP.sliderValue = enemyCurHP / enemyCurrentMaxHP;
		}
		
		// Auto mode acts only while the button collider is enabled, i.e. while waiting for input;
		// the handler disables the collider, so it fires once per turn and only from inside the
		// zone.
		if (isAutoBattleMode && largeBtnForBattle.GetComponent<BoxCollider>().enabled) {
			float accelLeft = (attackSelectArea.transform.localPosition.x - (attackSelectArea.transform.localScale.x/2));
			float accelRight = (attackSelectArea.transform.localPosition.x + (attackSelectArea.transform.localScale.x/2));
			Vector3 spriteUVPos = spriteAttackSelectToken.transform.localPosition;
			
			if (spriteUVPos.x > accelLeft && spriteUVPos.x < accelRight) {
				OnLargeBtnForBattleClick(null, false);
			}
		}
	}
	
	void Awake()
	{
	}
	
	/// <summary>
	/// Destroys the previous floor's enemy skill components and recreates the fallback attack and
	/// defence components, leaving five empty slots. It must run before InitCommonInfo, which fills
	/// those slots, and it calls clearAllBuffDictWhenEndBattle with false, where _endBattle passes
	/// true.
	/// </summary>
	private void InitEnemyMonsterSkills() {
		foreach (MonsterSkill skill in enemySkills) {
			Destroy(skill);
		}
		Destroy(enemyDefaultDefSkill);
		Destroy(ememyDefaultAtkSkill);
		enemySkills = new MonsterSkill[5];
		
		enemyDefaultDefSkill = gameObject.AddComponent<MonsterSkill>();
		enemyDefaultDefSkill.skillStatus = "ENEMY DEFAULT DEF SKILL";
		
		ememyDefaultAtkSkill = gameObject.AddComponent<MonsterSkill>();
		enemyDefaultDefSkill.skillStatus = "ENEMY DEFAULT ATK SKILL";
		
		// Shared base attack compared with the enemy's chosen skill in _enemyMonsterAttack; the
		// higher power is kept.
		enemyDefaultSkill = MonsterSkillFactoryManager.Instance.getSkillTypeClass(0, 0);
		
		BattleBuffManager.Instance.clearAllBuffDictWhenEndBattle(false);
	}
	
	/// <summary>
	/// Destroys the previous battle's party skill components, allocates three-slot arrays, weights
	/// occupied slots 100 and empty ones 0, and adds fresh fallback attack and defence components
	/// per slot. userMonstersMaxHP is allocated here, so setUserHPDataFull must run after it.
	/// </summary>
	private void InitUserMonsterSkills() {
		foreach (MonsterSkill skill in userMon0Skills) {
			Destroy(skill);
		}
		foreach (MonsterSkill skill in userMon1Skills) {
			Destroy(skill);
		}
		foreach (MonsterSkill skill in userMon2Skills) {
			Destroy(skill);
		}
		foreach (MonsterSkill skill in userDefaultAtkSkill) {
			Destroy(skill);
		}
		foreach (MonsterSkill skill in userDefaultDefSkill) {
			Destroy(skill);
		}
		
		userMon0Skills = new MonsterSkill[3];
		userMon1Skills = new MonsterSkill[3];
		userMon2Skills = new MonsterSkill[3];
		userMonstersMaxHP = new int[3];
		userMonsterAttackedProbablity = new int[3];
		
		if(UserManager.Instance.getPartySlotMonsterInfo(0) != null) {
			userMonsterAttackedProbablity[0] = 100;
		} else {
			userMonsterAttackedProbablity[0] = 0;
		}
		if(UserManager.Instance.getPartySlotMonsterInfo(1) != null) {
			userMonsterAttackedProbablity[1] = 100;
		} else {
			userMonsterAttackedProbablity[1] = 0;
		}
		if(UserManager.Instance.getPartySlotMonsterInfo(2) != null) {
			userMonsterAttackedProbablity[2] = 100;
		} else {
			userMonsterAttackedProbablity[2] = 0;
		}
		
		userDefaultAtkSkill = new MonsterSkill[3];
		userDefaultDefSkill = new MonsterSkill[3];
		
		for (int i = 0; i < 3; i++) {
			userDefaultAtkSkill[i] = gameObject.AddComponent<MonsterSkill>();
			userDefaultDefSkill[i] = gameObject.AddComponent<MonsterSkill>();
			
			enemyDefaultDefSkill.skillStatus = "USER DEFAULT DEF SKILL";
		}
		
		// Base attack compared with the chosen party skill in getUserAttackTotalDamage; the higher
		// power is kept.
		userDefaultSkill = MonsterSkillFactoryManager.Instance.getSkillTypeClass(0, 0);
	}
	
	/// <summary>
	/// Guards against a second press in the same turn; cleared by turnOver and at the end of the
	/// intro.
	/// </summary>
	private bool isLargeBtnPressed;
	
	/// <summary>
	/// Starts a turn: logs it, hides the potion button, disables input and freezes the token, then
	/// tests the token against the zone. A hit raises the combo and starts the party's strike; a
	/// miss applies the penalty and starts the enemy's. The combo label runs as a parallel
	/// coroutine. go and state are not read, so Update calls it with null and false.
	/// </summary>
	public void OnLargeBtnForBattleClick(GameObject go, bool state) {
		if (isLargeBtnPressed) {
			return;
		}
		isLargeBtnPressed = true;
		turnCnt++;
		
		LogBattleTurnCnt();
		btnPotionMain.SetActive(false);
		largeBtnForBattle.GetComponent<BoxCollider>().enabled = false;
		stopFirstAttackSelectBarToken();
		
		Vector3 spriteUVPos = spriteAttackSelectToken.transform.localPosition;
		float accelLeft = (attackSelectArea.transform.localPosition.x - (attackSelectArea.transform.localScale.x/2));
		float accelRight = (attackSelectArea.transform.localPosition.x + (attackSelectArea.transform.localScale.x/2));
		
		// Strict comparison: a token exactly on a zone edge counts as a miss. A zone at x 200 with
		// width 60 accepts 170 < x < 230.
		if (spriteUVPos.x > accelLeft && spriteUVPos.x < accelRight) {
			setComboSuccess();
			StartCoroutine(userMonsterAttack(true));
			StartCoroutine(showComboSuccess());
		} else {
			setComboFail();
			StartCoroutine(enemyMonsterAttack(true));
			StartCoroutine(showComboFail());
		}
	}
	
	/// <summary>
	/// Slides the label up from 100 below centre and fades it in, holds 1.2 s, then fades it out; a
	/// comboDamagePercent of 0.1 is printed as +10% Damage.
	/// </summary>
	private IEnumerator showComboSuccess() {
		comboLabelObject.transform.localPosition = new Vector3(0, -100, 0);
		TweenPosition.Begin(comboLabelObject, popupBattleMonster_COMBO_FADEIN, new Vector3(0, 0, 0));
		
		TweenAlpha.Begin(txtComboDamagePercent.gameObject, popupBattleMonster_COMBO_FADEIN, 1f);
		TweenAlpha.Begin(txtComboJudge.gameObject, popupBattleMonster_COMBO_FADEIN, 1f);
		
		txtComboJudge.text = string.Format("[FFFF00]{0} Combo![-]", comboCount);
		txtComboDamagePercent.text = string.Format("+{0:G7}% Damage", comboDamagePercent * 100);
		yield return new WaitForSeconds(popupBattleMonster_COMBO_SCREEN_STAY);
		
		TweenAlpha.Begin(txtComboDamagePercent.gameObject, popupBattleMonster_COMBO_FADEIN, 0f);
		TweenAlpha.Begin(txtComboJudge.gameObject, popupBattleMonster_COMBO_FADEIN, 0f);
	}
	
	/// <summary>
	/// Slides in from the left and holds 1.8 s (1.2 + 0.3 + 0.3), longer than a success; the −0.2
	/// modifier prints as -20% Damage.
	/// </summary>
	private IEnumerator showComboFail() {
		comboLabelObject.transform.localPosition = new Vector3(-120, 0, 0);
		TweenPosition.Begin(comboLabelObject, popupBattleMonster_COMBO_FADEIN, new Vector3(0, 0, 0));
		TweenAlpha.Begin(txtComboDamagePercent.gameObject, popupBattleMonster_COMBO_FADEIN, 1f);
		TweenAlpha.Begin(txtComboJudge.gameObject, popupBattleMonster_COMBO_FADEIN, 1f);
		
		txtComboJudge.text = "[FF0000]Combo Failed[-]";
		txtComboDamagePercent.text = string.Format("{0:G7}% Damage", comboDamagePercent * 100);
		yield return new WaitForSeconds(popupBattleMonster_COMBO_SCREEN_STAY + popupBattleMonster_COMBO_FADEIN + popupBattleMonster_COMBO_FADEOUT);
		
		TweenAlpha.Begin(txtComboDamagePercent.gameObject, popupBattleMonster_COMBO_FADEIN, 0f);
		TweenAlpha.Begin(txtComboJudge.gameObject, popupBattleMonster_COMBO_FADEIN, 0f);
	}
	
	/// <summary>
	/// Closes the potion picker and restores the bar and battle input; no potion is used.
	/// </summary>
	private void OnLargeBtnforPotionCancel(GameObject go) {
		for (int i = 0; i < 3; i++) {
			btnPotionsPartySlot[i].SetActive(false);
		}
		btnPotionMain.SetActive(true);
		AttackSelectBar.gameObject.SetActive(true);
		largeBtnForPotionCancel.GetComponent<BoxCollider>().enabled = false;
		largeBtnForBattle.GetComponent<BoxCollider>().enabled = true;
	}
	
	/// <summary>
	/// Opens the potion picker unless there are no potions or all three slots are at max HP. Only
	/// slots that are alive and below max get a button, so a fainted monster cannot be healed here.
	/// </summary>
	private void OnBtnPotionClick(GameObject go) {
		if (UserManager.Instance.userInfo.Potion == 0) {
			return ;
		}
		
		if (UserManager.Instance.getPartySlotMonsterCurrentHP(0) == UserManager.Instance.getUserPartyMonsterMaxHP(0) 
			&& UserManager.Instance.getPartySlotMonsterCurrentHP(1) == UserManager.Instance.getUserPartyMonsterMaxHP(1) 
			&& UserManager.Instance.getPartySlotMonsterCurrentHP(2) == UserManager.Instance.getUserPartyMonsterMaxHP(2)
			) {
			return;
		}
		
		btnPotionMain.SetActive(false);
		AttackSelectBar.gameObject.SetActive(false);
		largeBtnForPotionCancel.gameObject.SetActive(true);
		
		for (int i = 0; i < 3; i++) {
			if (UserManager.Instance.getPartySlotMonsterCurrentHP(i) > 0 && UserManager.Instance.getPartySlotMonsterCurrentHP(i) < UserManager.Instance.getUserPartyMonsterMaxHP(i)) {
				btnPotionsPartySlot[i].SetActive(true);
			}
		}
		
		largeBtnForPotionCancel.GetComponent<BoxCollider>().enabled = true;
	}
	
	/// <summary>
	/// Heals the chosen slot by half its max HP, capped at max: max 1000 with current 300 becomes
	/// 800, current 700 becomes 1000. It then closes the picker, re-enables battle input and spends
	/// one potion locally; the remaining count goes to the server with the win or loss report.
	/// </summary>
	private void OnBtnPartyPotionClick(GameObject go) {
		int partySlotNumber = go.GetComponent<btnPotionPartySlot>().partySlotNumber;
		int maxHP = UserManager.Instance.getUserPartyMonsterMaxHP(partySlotNumber);
		int curHP = UserManager.Instance.getPartySlotMonsterCurrentHP(partySlotNumber);
		int addedHP = (int)(maxHP * 0.5);
		int afterHP = (curHP + addedHP);
		if (afterHP >= maxHP) {
			afterHP = maxHP;
		}
		UserManager.Instance.setPartySlotMonsterCurrentHP(partySlotNumber, afterHP);
		EffectManager.Instance.ShowAttackEffect(-1, 90030, -1, false, false, 1, partySlotNumber, (float)(maxHP * 0.5));
		panelBattleEffects.ShowAttackDamage(PanelBattleEffects.Side.MonsterAttack, partySlotNumber, FxAttackDamage.Type.Heal, addedHP);
		SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.UsePotion);
		
		
		for (int i = 0; i < 3; i++) {
			btnPotionsPartySlot[i].SetActive(false);
		}
		AttackSelectBar.gameObject.SetActive(true);
		largeBtnForPotionCancel.GetComponent<BoxCollider>().enabled = false;
		largeBtnForBattle.GetComponent<BoxCollider>().enabled = true;
		
		UserManager.Instance.userInfo.Potion--;
		txtPotionCnt.text = new StringBuilder().AppendFormat("x{0}", UserManager.Instance.userInfo.Potion).ToString();
		
		btnPotionMain.SetActive(true);
	}
	
	/// <summary>
	/// Sets up a battle for a list of floors fought in order, the last being the floor the player
	/// chose. The steps depend on order: skill arrays are allocated before skills are set,
	/// selectedFloorInfoOrg is set before InitCommonInfo reads it, party skills precede the friend
	/// and leader buffs, and LogUserMonsterInfo creates the log file that the later log calls
	/// append to.
	/// </summary>
	public void Init(List<Tower> _towerList, Friend _friendInfo, popupBattleMonsterCloseDelegate closeDelegate, bool isTutorial) {
		int towerImageBgResID = 0;
		PWManager.Instance.pwm.setBattlePartyPanelEnable();
		
		setMonsterBoxBattleMode();
		showBackgroundScreen = false;
		playStartEndAnimation = false;
		
		friendInfo = _friendInfo;
		UserManager.Instance.battleSelectedFriendInfo = _friendInfo;
		
		if (originalMonsterSize.x == 0) {
			originalMonsterSize = panelMonster.gameObject.transform.localScale;
		}
		
		PWManager.Instance.pwm.clearAllPopup();
		// Appends rather than replaces; the list is cleared in _endBattle, so a new Init expects
		// the previous battle to have ended.
		foreach (Tower tower in _towerList) {
			relayBattleList.Add(tower);
		}
		
		int towerName = 0;
		// The name label and quests use the last floor; an event tower takes its name from the
		// event table, a normal one from towerDict, and a missing key leaves text id 0.
		int towerEventType = TowerInfoManager.Instance.GetTowerEventType(relayBattleList[relayBattleList.Count-1].TowerID);
		if (towerEventType == -1) {
			if(TowerInfoManager.Instance.towerDict.ContainsKey(relayBattleList[relayBattleList.Count-1].TowerID)) {
				towerName = TowerInfoManager.Instance.towerDict[relayBattleList[relayBattleList.Count-1].TowerID];
			} else {
			}
		} else {
			if (EventManager.Instance.eventTableDict.ContainsKey(relayBattleList[relayBattleList.Count-1].TowerID))
			{
				towerName = EventManager.Instance.eventTableDict[relayBattleList[relayBattleList.Count-1].TowerID].nameID;
			} else {
			}
		}
		lblPopupTowerName.text = TextTableManager.Instance.getText(towerName) + " " + relayBattleList[relayBattleList.Count-1].Floor + TextTableManager.Instance.getText(810618);
		
		// One more than the floor count because InitCommonInfo decrements before the counter is
		// shown; see leftBattleCount.
		leftBattleCount = _towerList.Count + 1;
		totalBattleCount = _towerList.Count;
		lblPopupBattleInfo.text = string.Format(TextTableManager.Instance.getText(810549), 
			totalBattleCount - leftBattleCount + 1, totalBattleCount);
		
		SoundManager.Instance.PlayBGM(SoundManager.BGM.Battle);
		
		InitEnemyMonsterSkills();
		InitUserMonsterSkills();
		
		isLargeBtnPressed = false;
		
		// This local hides the field of the same name; the field itself is assigned inside
		// InitCommonInfo.
		Tower selectedFloorInfo = relayBattleList[0];

		setOpenedSkillBtnIndexMax(selectedFloorInfo);
		selectedFloorInfoOrg = relayBattleList[relayBattleList.Count-1];
		InitCommonInfo(selectedFloorInfo);
		
		setUserMonsterSkills();
		relayBattlePos = 0;
		setFriendSkill(friendInfo);
		setLeaderSkill();
		
		
		// Runs only at battle start, so party HP carries over between relay floors.
		setUserHPDataFull();
		txtPotionCnt.text = new StringBuilder().AppendFormat("x{0}", UserManager.Instance.userInfo.Potion).ToString();
		
		lblBattleCount.text = TextTableManager.Instance.getText(810342);
		txtBattleCount.text = string.Format(TextTableManager.Instance.getText(810549), 
			totalBattleCount - leftBattleCount + 1, totalBattleCount);
		
		PWManager.Instance.pwm.TowerMainScript().monRecoveryViewFlag = false;
		
		// Event towers use the event table's background resource id and normal towers their
		// TowerID; a missing event entry leaves id 0.
		if (TowerInfoManager.Instance.GetTowerEventType(selectedFloorInfo.TowerID) != -1) {
			if (EventManager.Instance.eventTableDict.ContainsKey(selectedFloorInfo.TowerID)) {
				EventManager.EventTable tempEvent = EventManager.Instance.eventTableDict[selectedFloorInfo.TowerID];
				towerImageBgResID = tempEvent.towerResID;
			} else {
			}
		} else {
			towerImageBgResID = selectedFloorInfo.TowerID;
		}
		
		AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(textureFloorBackGround, string.Format("{0}_towerin", towerImageBgResID), string.Format("Tower/Towerin/{0}_towerin", towerImageBgResID), null);
		
		
		// Tutorial battles disable the potion button.
		if (isTutorial) {
			btnPotionMain.GetComponent<BoxCollider>().enabled = false;
			tianaFriend = new Friend();
		}
		
		// Shows progress for the first accepted quest that counts this floor and stops there;
		// quests tested before it hide the label. With no quests the label keeps its previous
		// state.
		ArrayList tempQuestPuzzleList = UserManager.Instance.GetAcceptedClearFloorQuestsByTower(relayBattleList[relayBattleList.Count-1].TowerID);
		foreach (QuestManager.Quest quest in tempQuestPuzzleList)
		{
			if (quest.IsQuestAvailableFloor(selectedFloorInfoOrg.TowerID, selectedFloorInfoOrg.Floor) != null)
			{
				labelQuestCount.gameObject.SetActive(true);
				string strTower = TextTableManager.Instance.getText(TowerInfoManager.Instance.towerDict[quest.info.objTower]);
				labelQuestCount.text = string.Format(TextTableManager.Instance.getText(810435), strTower, quest.info.objFloor, quest.info.objClearCount);
				// The clear count shown is capped at the target, so 7 clears of a 5-clear quest
				// shows 5/5.
				labelQuestCount.text += string.Format(" {0}/{1}", Mathf.Min(quest.towerClearCount, quest.info.objClearCount), quest.info.objClearCount);
				break;
			}
			else
			{
				labelQuestCount.gameObject.SetActive(false);
			}
		}
		
		// Effects are preloaded for the occupied slots and every floor of the relay.
		List<Monster> curParty = new List<Monster>();
		if (UserManager.Instance.getPartySlotMonsterInfo(0) != null)
			curParty.Add(UserManager.Instance.getPartySlotMonsterInfo(0));
		if (UserManager.Instance.getPartySlotMonsterInfo(1) != null)
			curParty.Add(UserManager.Instance.getPartySlotMonsterInfo(1));
		if (UserManager.Instance.getPartySlotMonsterInfo(2) != null)
			curParty.Add(UserManager.Instance.getPartySlotMonsterInfo(2));
		EffectManager.Instance.LoadEffectsByBattle(curParty, relayBattleList);
		
		
		// Input stays off until OnFinishedStartAnimation.
		largeBtnForBattle.GetComponent<BoxCollider>().enabled = false;
		
		SetAnimationPosition();
		
		gameObjectMonsterInfoUpper.transform.localPosition = transformMonsterInfoUpperStart.localPosition;
		gameObjectSkills.transform.localPosition = transformSkillsStart.localPosition;
		// potionPosition 0 keeps the potion button on its designed side; any other value uses the
		// mirrored left positions.
		if (MT2.Instance.potionPosition == 0) {
			gameObjectPotionButton.transform.localPosition = transformPotionButtonStart.localPosition;
		} else {
			gameObjectPotionButton.transform.localPosition = transformPotionButtonStartLeft.localPosition;
		}

		textureFloorBackGround.alpha = 0f;
		spriteScreen.alpha = 0f;
		
		gameObjectMonsterInfoUpper.GetComponent<UIPanel>().alpha = 0f;
		gameObjectSkills.GetComponent<UIPanel>().alpha = 0f;
		gameObjectPotionButton.GetComponent<UIPanel>().alpha = 0f;
		
		// The monster starts at half size and transparent; AppearMonster scales it back to
		// originalMonsterSize, which is captured once above.
		panelMonster.gameObject.transform.localScale = originalMonsterSize / 2f;
		panelMonster.alpha = 0f;
		textureMonsterGlow.alpha = 0f;
		
		BattleIntroAnimation();
		
		LogUserMonsterInfo();
		LogEnemyMonsterInfo();
		LogFriendSkill();
		LogLeaderSkill();
		LogBuffSkill();
	}
	
	/// <summary>
	/// Moves to the next relay floor: rebuilds enemy skills, resets the combo, clears copycat and
	/// stun state, re-hides the skills panel and starts the relay alert, whose finish callback
	/// calls AppearMonster. Party HP, party skills and the friend and leader buffs carry over.
	/// </summary>
	private void InitRelayBattleNext() {
		relayBattlePos++;
		InitEnemyMonsterSkills();
		
		Tower nextSelectedFloorInfo = relayBattleList[relayBattlePos];
		setOpenedSkillBtnIndexMax(nextSelectedFloorInfo);

		setComboDefault();
		InitCommonInfo(nextSelectedFloorInfo);
		btnPotionMain.SetActive(true);
		
		BattleBuffManager.Instance.setDefaultCopyCatInformation();
		BattleBuffManager.Instance.setDefaultStunData();
		
		largeBtnForBattle.GetComponent<BoxCollider>().enabled = false;
		
		gameObjectSkills.transform.localPosition = transformSkillsStart.localPosition;
		gameObjectSkills.GetComponent<UIPanel>().alpha = 0f;
		
		// Halves the current scale; the plain defeat animation used between floors leaves the
		// scale at originalMonsterSize, so AppearMonster grows it back from half.
		panelMonster.gameObject.transform.localScale /= 2f;
		panelMonster.alpha = 0f;
		
		AppearRelayAlert();// run AppearMonster();
		
		LogEnemyMonsterInfo();
	}
	
	
	/// <summary>
	/// Checks six party positions: an empty position 3–5 hides the sub-slot of panel i − 3 and an
	/// empty position 0–2 that of panel i, so panel 0 is affected by positions 0 and 3.
	/// </summary>
	private void setMonsterBoxBattleMode() {
		for(int i=0;i<6;i++) {
				if(UserManager.Instance.getPartySlotMonsterInfo(i) == null) {
					if(i >= 3) {
						partyPanelSlots[i-3].ShowSubSlot(false);
					} else {
						partyPanelSlots[i].ShowSubSlot(false);
					}
				}
		}
		
	}
	
	/// <summary>
	/// Shows every sub-slot again when the battle ends.
	/// </summary>
	private void setMonsterBoxNormalMode() {
		for(int i=0;i<3;i++) {
			partyPanelSlots[i].ShowSubSlot(true);
		}
	}
	
	/// <summary>
	/// Opens the log file without append, so each battle's log starts empty here; every other log
	/// method reopens it in append mode through the shared writer and closes it again.
	/// </summary>
	private void LogUserMonsterInfo() {
		string user0Info, user0AttackInfo, user0DeffenceInfo, user0HPInfo;
		getUserMonsterSkillInfo(0, userMon0Skills, 
			out user0Info, out user0AttackInfo, out user0DeffenceInfo, out user0HPInfo);
		
		string user1Info, user1AttackInfo, user1DeffenceInfo, user1HPInfo;
		getUserMonsterSkillInfo(1, userMon1Skills, 
			out user1Info, out user1AttackInfo, out user1DeffenceInfo, out user1HPInfo);
		
		string user2Info, user2AttackInfo, user2DeffenceInfo, user2HPInfo;
		getUserMonsterSkillInfo(2, userMon2Skills, 
			out user2Info, out user2AttackInfo, out user2DeffenceInfo, out user2HPInfo);
		
		writer = new StreamWriter(Application.persistentDataPath + "/" + battleLogFileName + ".txt");
		writer.WriteLine(GetLogWriteTime() + TextTableManager.Instance.getText(990000));
		writer.WriteLine(GetLogWriteTime() + user0Info);
		writer.WriteLine(GetLogWriteTime() + user1Info);
		writer.WriteLine(GetLogWriteTime() + user2Info);
		writer.WriteLine(GetLogWriteTime() + TextTableManager.Instance.getText(990021));
		writer.WriteLine(GetLogWriteTime() + user0AttackInfo);
		writer.WriteLine(GetLogWriteTime() + user1AttackInfo);
		writer.WriteLine(GetLogWriteTime() + user2AttackInfo);
		writer.WriteLine(GetLogWriteTime() + TextTableManager.Instance.getText(990022));
		writer.WriteLine(GetLogWriteTime() + user0DeffenceInfo);
		writer.WriteLine(GetLogWriteTime() + user1DeffenceInfo);
		writer.WriteLine(GetLogWriteTime() + user2DeffenceInfo);
		writer.WriteLine(GetLogWriteTime() + TextTableManager.Instance.getText(990023));
		writer.WriteLine(GetLogWriteTime() + user0HPInfo);
		writer.WriteLine(GetLogWriteTime() + user1HPInfo);
		writer.WriteLine(GetLogWriteTime() + user2HPInfo);
		writer.Close();
	}
	
	/// <summary>
	/// Replaces leading '0' characters with '_' up to the first other character: "0070" becomes
	/// "__70" and "000" becomes "___".
	/// </summary>
	private string getZeroToSpaceString(string strTemp) {
		char[] arrayTemp = strTemp.ToCharArray(0, strTemp.Length);
		
		for (int i = 0; i < strTemp.Length; i++) {
			if (arrayTemp[i].Equals('0')) {
				arrayTemp[i] = '_';
			} else {
				break;
			}
		}
		return new string(arrayTemp);
	}
	
	/// <summary>
	/// Builds four log lines for a party slot: name, rarity, evolution and skill names, then ATK,
	/// DEF and HP breakdowns from one template with formation, leader, support-monster,
	/// friend-support and friend-skill parts. An empty slot yields four empty strings. It reads
	/// friendInfo and leaderSkill fields, so both must be set.
	/// </summary>
	private void getUserMonsterSkillInfo(int partySlot, MonsterSkill[] userMonSkills, 
			out string strMonsterInfo, out string strAttackInfo, out string strDefenceInfo, out string strHPInfo) {

		strMonsterInfo 		= string.Empty;
		strAttackInfo 		= string.Empty;
		strDefenceInfo 		= string.Empty;
		strHPInfo 			= string.Empty;
		
		if (UserManager.Instance.getPartySlotMonsterInfo(partySlot) == null) {
			return ;
		}
		
		int leaderSkill_ATK_PLUS = 0;
		int leaderSkill_DEF_PLUS = 0;
		int leaderSkill_HP_PLUS = 0;
		UserManager.Instance.getBattleLeaderPlus(leaderSkill, out leaderSkill_ATK_PLUS, out leaderSkill_DEF_PLUS, out leaderSkill_HP_PLUS);
		
		int friendSkill_ATK_PLUS = 0;
		int friendSkill_DEF_PLUS = 0;
		int friendSkill_HP_PLUS = 0;
		UserManager.Instance.getBattleFriendLeaderPlus(friendInfo, friendInfo.SkillID, out friendSkill_ATK_PLUS, out friendSkill_DEF_PLUS, out friendSkill_HP_PLUS);
		
		// Friend support is 10% of the friend's stats, truncated.
		int friendSupport_ATK_PLUS = (int)(friendInfo.ATK * friendSupportPercent);
		int friendSupport_DEF_PLUS = (int)(friendInfo.DEF * friendSupportPercent);
		int friendSupport_HP_PLUS = (int)(friendInfo.HP * friendSupportPercent);
		
		strMonsterInfo = string.Format(TextTableManager.Instance.getText(990020), 
			monsterDetailInfo.getMonsterName(UserManager.Instance.getPartySlotClassID(partySlot)),
			monsterDetailInfo.getRarityName((byte)UserManager.Instance.getPartySlotMonsterInfo(partySlot).Rarity),
			monsterDetailInfo.getEvolutionString(UserManager.Instance.getPartySlotMonsterInfo(partySlot).Evolution),
			TextTableManager.Instance.getText(SkillTableManager.Instance[userMonSkills[0].SkillID].NameID),
			TextTableManager.Instance.getText(SkillTableManager.Instance[userMonSkills[1].SkillID].NameID),
			TextTableManager.Instance.getText(SkillTableManager.Instance[userMonSkills[2].SkillID].NameID),
			TextTableManager.Instance.getText(SkillTableManager.Instance[leaderSkill.SkillID].NameID),
			TextTableManager.Instance.getText(SkillTableManager.Instance[friendInfo.SkillID].NameID));
		
		//ATK
		int battleATK = UserManager.Instance.getUserPartyMonsterEntireAttackPower(partySlot);
		strAttackInfo = string.Format(TextTableManager.Instance.getText(990030), 
			0, battleATK, FormationBonusFactoryManager.Instance.totalATK_UP, leaderSkill_ATK_PLUS,
			(int)UserManager.Instance.GetSupportMonsterAttackPowerPlus(partySlot), friendSupport_ATK_PLUS, friendSkill_ATK_PLUS);
		
		//DEF
		int battleDEF = UserManager.Instance.getUserPartyMonsterEntireDefencePower(partySlot);
		strDefenceInfo = string.Format(TextTableManager.Instance.getText(990030), 
			0, battleDEF, FormationBonusFactoryManager.Instance.totalDEF_UP, leaderSkill_DEF_PLUS,
			(int)UserManager.Instance.GetSupportMonsterDefencePowerPlus(partySlot), friendSupport_DEF_PLUS, friendSkill_DEF_PLUS);
		
		//HP
		int battleHP = UserManager.Instance.getUserPartyMonsterMaxHP(partySlot);
		strHPInfo = string.Format(TextTableManager.Instance.getText(990030), 
			0, battleHP, FormationBonusFactoryManager.Instance.totalHP_UP, leaderSkill_HP_PLUS,
			(int)UserManager.Instance.GetSupportMonsterHPPowerPlus(partySlot), friendSupport_HP_PLUS, friendSkill_HP_PLUS);
	}
	
	/// <summary>
	/// Appends the current floor's monster stats, formation reductions and skill names; slots with
	/// SkillID 0 print empty names.
	/// </summary>
	private void LogEnemyMonsterInfo() {
		string enemySkill1 = string.Empty;
		if (enemySkills[0].SkillID != 0) {
			enemySkill1 = TextTableManager.Instance.getText(SkillTableManager.Instance[enemySkills[0].SkillID].NameID);
		}
		
		string enemySkill2 = string.Empty;
		if (enemySkills[1].SkillID != 0) {
			enemySkill2 = TextTableManager.Instance.getText(SkillTableManager.Instance[enemySkills[1].SkillID].NameID);
		}
		
		string enemySkill3 = string.Empty;
		if (enemySkills[2].SkillID != 0) {
			enemySkill3 = TextTableManager.Instance.getText(SkillTableManager.Instance[enemySkills[2].SkillID].NameID);
		}
		
		string enemySkill4 = string.Empty;
		if (enemySkills[3].SkillID != 0) {
			enemySkill4 = TextTableManager.Instance.getText(SkillTableManager.Instance[enemySkills[3].SkillID].NameID);
		}
		
		string enemySkill5 = string.Empty;
		if (enemySkills[4].SkillID != 0) {
			enemySkill5 = TextTableManager.Instance.getText(SkillTableManager.Instance[enemySkills[4].SkillID].NameID);
		}

		string str = new StringBuilder().AppendFormat(TextTableManager.Instance.getText(990005), 
				TextTableManager.Instance.getText(MonsterInfoManager.Instance[(int)selectedFloorInfo.MonsterID].MonNameTextID),
				selectedFloorInfo.Rarity,
				selectedFloorInfo.Grade,
				selectedFloorInfo.Atk,
				FormationBonusFactoryManager.Instance.totalOPP_ATK_DOWN,
				selectedFloorInfo.Def,
				FormationBonusFactoryManager.Instance.totalOPP_DEF_DOWN,
				selectedFloorInfo.Hp,
				FormationBonusFactoryManager.Instance.totalOPP_HP_DOWN,
				enemySkill1, 
				enemySkill2, 
				enemySkill3, 
				enemySkill4, 
				enemySkill5)
				.ToString();
		
		writer = new StreamWriter(Application.persistentDataPath + "/" + battleLogFileName + ".txt", true);
		writer.WriteLine(GetLogWriteTime()+ TextTableManager.Instance.getText(990004));
		writer.WriteLine(GetLogWriteTime()+ str);
		writer.Close();
	}
	
	/// <summary>
	/// Appends the turn number; called at each press before the turn runs.
	/// </summary>
	private void LogBattleTurnCnt() {
		writer = new StreamWriter(Application.persistentDataPath + "/" + battleLogFileName + ".txt", true);
		writer.WriteLine(GetLogWriteTime() + new StringBuilder().AppendFormat(TextTableManager.Instance.getText(990006), 
				turnCnt).ToString());
		writer.Close();
	}
	
	/// <summary>
	/// Prepares one floor: counts it, sets enemy HP, updates counters, bar width, name, textures
	/// and skill icons.
	/// </summary>
	private void InitCommonInfo(Tower twInfo) {
		leftBattleCount--;
		selectedFloorInfo = twInfo;
		
		// HP is cut by the formation bonus in ten-thousandths: CurrentHp and Hp of 5000 with
		// totalOPP_HP_DOWN 2000 start at 4000/4000.
		setEnemyCurrentHP(twInfo.CurrentHp - ((twInfo.CurrentHp * FormationBonusFactoryManager.Instance.totalOPP_HP_DOWN) / 10000), 
			twInfo.Hp - ((twInfo.Hp * FormationBonusFactoryManager.Instance.totalOPP_HP_DOWN) / 10000));
		
		lblPopupBattleInfo.text = string.Format(TextTableManager.Instance.getText(810549), 
				totalBattleCount - leftBattleCount + 1, totalBattleCount);
		txtBattleCount.text = string.Format(TextTableManager.Instance.getText(810549), 
				totalBattleCount - leftBattleCount + 1, totalBattleCount);
		
		txtFloor.text = new StringBuilder().AppendFormat("{0}", selectedFloorInfoOrg.Floor).ToString();
		// Bar fill ratio: a BarWidth of 120 on a background with x scale 480 gives 0.25.
		AttackSelectBar.sliderValue = ((float)twInfo.BarWidth / attackSelectBarBackGround.transform.localScale.x);
		
		
		string strMonName;
		
		// The name shown is the chosen floor's monster, wrapped in a text template when this floor
		// fights a different monster.
		TowerInfo towerToTowerInfo = TowerInfo.ConvertTowerToTowerInfo(selectedFloorInfoOrg);
		strMonName = monsterDetailInfo.getMonsterName(towerToTowerInfo.MonID);
		
		// For a floor whose monster differs from the chosen one, a jako texture is picked by
		// battle position: each present category (CBattle, UCBattle, RBattle, LBattle, in that
		// order) not at the current position advances index, and one that is sets stairType 1–4.
		// With CBattle and UCBattle present, the second floor passes CBattle (index 0 → 1) and
		// matches UCBattle, giving jako2. stairType defaults to 1.
		if (selectedFloorInfoOrg.MonsterID != twInfo.MonsterID) {
			int index = 0;
			int stairType = 1;
			
			if (twInfo.CBattle > 0) {
				if (totalBattleCount - leftBattleCount == index) {
					stairType = 1;
				} else {
					index++;
				}
			}
			if (twInfo.UCBattle > 0) {
				if (totalBattleCount - leftBattleCount == index) {
					stairType = 2;
				} else {
					index++;
				}
			}
			if (twInfo.RBattle > 0) {
				if (totalBattleCount - leftBattleCount == index) {
					stairType = 3;
				} else {
					index++;
				}
			}
			if (twInfo.LBattle > 0) {
				if (totalBattleCount - leftBattleCount == index) {
					stairType = 4;
				} else {
					index++;
				}
			}
			txtMonName.text = string.Format(TextTableManager.Instance.getText(810444),
			strMonName);
			
			AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(textureMonster, string.Format("jako{0}", stairType), string.Format("monster/jako{0}", stairType), null);
			AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(textureMonsterGlow, string.Format("jako{0}_glow", stairType), string.Format("monsterGlow/jako{0}_glow", stairType), null);
		} else {
			txtMonName.text = strMonName;
			AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(textureMonster, string.Format("{0}_{1}", twInfo.MonsterID.ToString(), twInfo.Grade.ToString()), string.Format("monster/{0}_{1}", twInfo.MonsterID.ToString(), twInfo.Grade.ToString()), null);
			AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(textureMonsterGlow, string.Format("{0}_{1}_glow", twInfo.MonsterID.ToString(), twInfo.Grade.ToString()), string.Format("monsterGlow/{0}_{1}_glow", twInfo.MonsterID.ToString(), twInfo.Grade.ToString()), null);
		}
		
		#region	//스킬 표시 부분
		
		// Fills enemySkills and the skill icons for this floor.
		setEnemySkills(twInfo);
		
		#endregion
		
		alignmentIconPanel.Init(MonsterInfoManager.Instance[twInfo.MonsterID].Alignment);
	}
	
	/// <summary>
	/// Sets each occupied slot to full HP and records its max; empty Guids and missing monsters are
	/// skipped, leaving their max at 0.
	/// </summary>
	private void setUserHPDataFull() {
		for(int i = 0; i < 3; i++) {
			if(UserManager.Instance.monInfoPartyIndex[i] == System.Guid.Empty) {
				continue;
			}
			if(UserManager.Instance.monInfo[UserManager.Instance.monInfoPartyIndex[i]] == null){
				continue;
			}
			int maxHp = UserManager.Instance.getUserPartyMonsterMaxHP(i);
			UserManager.Instance.setPartySlotMonsterCurrentHP(i, maxHp);
			userMonstersMaxHP[i] = maxHp;
		}
	}
	
	/// <summary>
	/// Stores HP clamped to 0 and to the buff-adjusted max, truncating fractions; the slider and
	/// label use the passed values as given.
	/// </summary>
	public void setEnemyCurrentHP(float curHP, float maxHP) {
		if (curHP > 0) {
			if (curHP >= getEnemyCurrentMaxHP()) {
				enemyCurHP = getEnemyCurrentMaxHP();
			} else {
				enemyCurHP = (int)curHP;
			}
		} else {
			enemyCurHP= 0;
		}
		
		sliderEnemyHP.sliderValue = (curHP / maxHP);
		txtEnemyHP.text = new StringBuilder().AppendFormat("{0}/{1}", curHP, maxHP).ToString();
	}
	
	/// <summary>
	/// Buff-adjusted max based on the table Hp, not on the formation-reduced value.
	/// </summary>
	public int getEnemyCurrentMaxHP() {
		int temp = (int)BattleBuffManager.Instance.totalAdjustMaxHPEnemy(selectedFloorInfo.Hp);
		return temp;
	}
	
	public void setPartyMonsterCurrentHP(float curHP, float maxHP, int partySlot) {
		txtPartyMonstersHP[partySlot].text = new StringBuilder().AppendFormat("{0}/{1}", curHP, maxHP).ToString();
	}
	
	/// <summary>
	/// Only occupied slots get skills; empty slots keep null entries in their arrays.
	/// </summary>
	private void setUserMonsterSkills() {
		if(UserManager.Instance.monInfoPartyIndex[0] != System.Guid.Empty)
			setSkills(userMon0Skills, 0);
		if(UserManager.Instance.monInfoPartyIndex[1] != System.Guid.Empty)
			setSkills(userMon1Skills, 1);
		if(UserManager.Instance.monInfoPartyIndex[2] != System.Guid.Empty)
			setSkills(userMon2Skills, 2);
	}
	
	/// <summary>
	/// Creates the three skill objects for a slot and unlocks them by evolution: evolution 1 keeps
	/// Skill1 and Skill2 and sets the third SkillID to 0. Passive skills are registered with
	/// BattleBuffManager under that slot.
	/// </summary>
	private void setSkills(MonsterSkill[] monSkills, int partySlotNum) {
		int skillID0 = 0;
		int skillID1 = 0;
		int skillID2 = 0;
		if (UserManager.Instance.getPartySlotMonsterInfo(partySlotNum).Evolution == 2) {
			skillID0 = UserManager.Instance.getPartySlotMonsterInfo(partySlotNum).Skill1;
			skillID1 = UserManager.Instance.getPartySlotMonsterInfo(partySlotNum).Skill2;
			skillID2 = UserManager.Instance.getPartySlotMonsterInfo(partySlotNum).Skill3;
		} else if (UserManager.Instance.getPartySlotMonsterInfo(partySlotNum).Evolution == 1) {
			skillID0 = UserManager.Instance.getPartySlotMonsterInfo(partySlotNum).Skill1;
			skillID1 = UserManager.Instance.getPartySlotMonsterInfo(partySlotNum).Skill2;
		} else if (UserManager.Instance.getPartySlotMonsterInfo(partySlotNum).Evolution == 0) {
			skillID0 = UserManager.Instance.getPartySlotMonsterInfo(partySlotNum).Skill1;
		}
		
		monSkills[0] = MonsterSkillFactoryManager.Instance.getSkillTypeClass(SkillTableManager.Instance[skillID0].SkillType, skillID0);
		monSkills[1] = MonsterSkillFactoryManager.Instance.getSkillTypeClass(SkillTableManager.Instance[skillID1].SkillType, skillID1);
		monSkills[2] = MonsterSkillFactoryManager.Instance.getSkillTypeClass(SkillTableManager.Instance[skillID2].SkillType, skillID2);
		
		for (int i = 0; i < 3; i++)
		{
			// Slot i gets its real ID only when i ≤ Evolution; the table's Condition2 becomes the
			// activation moment.
			monSkills[i].SkillID = (i <= UserManager.Instance.getPartySlotMonsterInfo(partySlotNum).Evolution) ? getUserMonSkillID(partySlotNum, i) : 0;
			monSkills[i].skillActivateMoment = (MonsterSkill.SkillActivateMoment)SkillTableManager.Instance[monSkills[i].SkillID].Condition2;
			monSkills[i].partySlot = partySlotNum;
			
			if (SkillTableManager.Instance[monSkills[i].SkillID].Passive == 1) {
				if (partySlotNum == 0) {
					BattleBuffManager.Instance.setBuffSkill(true, 0, monSkills[i].SkillID, monSkills[i]);
				} else if (partySlotNum == 1) {
					BattleBuffManager.Instance.setBuffSkill(true, 1, monSkills[i].SkillID, monSkills[i]);
				} else if (partySlotNum == 2) {
					BattleBuffManager.Instance.setBuffSkill(true, 2, monSkills[i].SkillID, monSkills[i]);
				}
			}
		}
	}
	
	/// <summary>
	/// The leader is party slot 0's monster. The old leader component is removed from the buffs and
	/// destroyed, the new ID is removed too so it is not registered twice, and a passive leader
	/// skill buffs all three slots. Without a slot 0 monster nothing changes.
	/// </summary>
	public void setLeaderSkill() {
		if(UserManager.Instance.monInfoPartyIndex[0] == System.Guid.Empty) {
			return;
		}
		
		if (leaderSkill != null) {
			BattleBuffManager.Instance.removeLeaderSkill(leaderSkill.SkillID);
			Destroy(leaderSkill);
		}
		
		int leaderSkillID = UserManager.Instance.monInfo[UserManager.Instance.monInfoPartyIndex[0]].LeaderSkill;
		BattleBuffManager.Instance.removeLeaderSkill(leaderSkillID);
		leaderSkill = MonsterSkillFactoryManager.Instance.getSkillTypeClass(SkillTableManager.Instance[leaderSkillID].SkillType, leaderSkillID);
		if (SkillTableManager.Instance[leaderSkill.SkillID].Passive == 1) {
			BattleBuffManager.Instance.setBuffSkill(true, 0, leaderSkill.SkillID, leaderSkill);
			BattleBuffManager.Instance.setBuffSkill(true, 1, leaderSkill.SkillID, leaderSkill);
			BattleBuffManager.Instance.setBuffSkill(true, 2, leaderSkill.SkillID, leaderSkill);
		}
	}
	
	/// <summary>
	/// A null friend leaves friendSkill as it was. A passive friend skill is registered for all
	/// three slots under its offset key.
	/// </summary>
	public void setFriendSkill(Friend _friendInfo) {
		if (_friendInfo == null) {
			return;
		}
		
		friendSkill = MonsterSkillFactoryManager.Instance.getSkillTypeClass(SkillTableManager.Instance[_friendInfo.SkillID].SkillType, _friendInfo.SkillID);
		friendSkill.SkillID = _friendInfo.SkillID;
		friendSkill.skillActivateMoment =(MonsterSkill.SkillActivateMoment)SkillTableManager.Instance[_friendInfo.SkillID].Condition2;
			
		if (SkillTableManager.Instance[friendSkill.SkillID].Passive == 1) {
			BattleBuffManager.Instance.setBuffSkill(true, 0, friendSkill.SkillID + FRIEND_SKILL_ADD_NUMBER, friendSkill);
			BattleBuffManager.Instance.setBuffSkill(true, 1, friendSkill.SkillID + FRIEND_SKILL_ADD_NUMBER, friendSkill);
			BattleBuffManager.Instance.setBuffSkill(true, 2, friendSkill.SkillID + FRIEND_SKILL_ADD_NUMBER, friendSkill);
		}
	}
	
	/// <summary>
	/// Appends the friend skill's name and description; friendSkill must be set.
	/// </summary>
	private void LogFriendSkill() {
		writer = new StreamWriter(Application.persistentDataPath + "/" + battleLogFileName + ".txt", true);
		writer.WriteLine(GetLogWriteTime() + TextTableManager.Instance.getText(990019));
		writer.WriteLine(GetLogWriteTime() + TextTableManager.Instance.getText(990031),
				TextTableManager.Instance.getText(SkillTableManager.Instance[friendSkill.SkillID].NameID),
				TextTableManager.Instance.getText(SkillTableManager.Instance[friendSkill.SkillID].DescriptionID));
		writer.Close();
	}
	
	/// <summary>
	/// Appends the leader skill's name and description; leaderSkill must be set.
	/// </summary>
	private void LogLeaderSkill() {
		writer = new StreamWriter(Application.persistentDataPath + "/" + battleLogFileName + ".txt", true);
		writer.WriteLine(GetLogWriteTime() + TextTableManager.Instance.getText(990018));
		writer.WriteLine(GetLogWriteTime() + TextTableManager.Instance.getText(990031),
				TextTableManager.Instance.getText(SkillTableManager.Instance[leaderSkill.SkillID].NameID),
				TextTableManager.Instance.getText(SkillTableManager.Instance[leaderSkill.SkillID].DescriptionID));
		writer.Close();
	}
	
	/// <summary>
	/// Logs each unlocked skill of every occupied slot (indexes 0 to Evolution) and each enemy
	/// skill with a non-zero ID; slot 0 is read without a null check, so it must be occupied.
	/// </summary>
	private void LogBuffSkill() {
		writer = new StreamWriter(Application.persistentDataPath + "/" + battleLogFileName + ".txt", true);
		writer.WriteLine(GetLogWriteTime() + TextTableManager.Instance.getText(990017));
		writer.Close();
		
		for (int i = 0; i <= UserManager.Instance.getPartySlotMonsterInfo(0).Evolution; i++) {
			_LogBuffSkill(UserManager.Instance.monInfo[UserManager.Instance.monInfoPartyIndex[0]].ClassID, userMon0Skills[i].SkillID, true);
		}
		if(UserManager.Instance.getPartySlotMonsterInfo(1) != null) {
			for (int i = 0; i <= UserManager.Instance.getPartySlotMonsterInfo(1).Evolution; i++) {
				_LogBuffSkill(UserManager.Instance.monInfo[UserManager.Instance.monInfoPartyIndex[1]].ClassID, userMon1Skills[i].SkillID, true);
			}
		}
		if(UserManager.Instance.getPartySlotMonsterInfo(2) != null) {
			for (int i = 0; i <= UserManager.Instance.getPartySlotMonsterInfo(2).Evolution; i++) {
				_LogBuffSkill(UserManager.Instance.monInfo[UserManager.Instance.monInfoPartyIndex[2]].ClassID, userMon2Skills[i].SkillID, true);
			}
		}
		for (int i = 0; i < 5; i++) {
			if (enemySkills[i].SkillID != 0) {
				_LogBuffSkill(selectedFloorInfoOrg.MonsterID, enemySkills[i].SkillID, false);
			}
		}
	}
	
	/// <summary>
	/// Names the skill's target by Condition2: for party skills 1, 3, 4, 5 and 6 name the owning
	/// monster, 2, 7, 8 and 9 name the enemy, and any other value gives "Error"; enemy skills are
	/// labelled as hitting all party monsters.
	/// </summary>
	private void _LogBuffSkill(int curPartySlotClassID, int buffSkillID, bool isUserSkill) {
		writer = new StreamWriter(Application.persistentDataPath + "/" + battleLogFileName + ".txt", true);
		
		string buffSkillMonWho = null;
		if (isUserSkill) {
			if (SkillTableManager.Instance[buffSkillID].Condition2 == 1
				|| SkillTableManager.Instance[buffSkillID].Condition2 == 3
				|| SkillTableManager.Instance[buffSkillID].Condition2 == 4
				|| SkillTableManager.Instance[buffSkillID].Condition2 == 5
				|| SkillTableManager.Instance[buffSkillID].Condition2 == 6
				) {
				buffSkillMonWho = TextTableManager.Instance.getText(MonsterInfoManager.Instance[curPartySlotClassID].MonNameTextID);
			} else if (SkillTableManager.Instance[buffSkillID].Condition2 == 2
				|| SkillTableManager.Instance[buffSkillID].Condition2 == 7
				|| SkillTableManager.Instance[buffSkillID].Condition2 == 8
				|| SkillTableManager.Instance[buffSkillID].Condition2 == 9
				) {
				buffSkillMonWho = TextTableManager.Instance.getText(MonsterInfoManager.Instance[selectedFloorInfoOrg.MonsterID].MonNameTextID);
			} else {
				buffSkillMonWho = "Error";
			}
		} else {
			buffSkillMonWho = "All User Monster";
		}
		
		string str = GetLogWriteTime() + new StringBuilder().AppendFormat(TextTableManager.Instance.getText(990014), 
				TextTableManager.Instance.getText(MonsterInfoManager.Instance[curPartySlotClassID].MonNameTextID), 
				TextTableManager.Instance.getText(SkillTableManager.Instance[buffSkillID].NameID), 
				buffSkillMonWho,
				TextTableManager.Instance.getText(SkillTableManager.Instance[buffSkillID].DescriptionID))
				.ToString();
		writer.WriteLine(str);
		writer.Close();
	}
	
	
	/// <summary>
	/// Hides all icons, recounts the skills, then fills from Skill5 down to Skill1 so the icons are
	/// packed from index 0 with Skill1 lowest; passive skills are then added to the enemy buff
	/// dictionary.
	/// </summary>
	private void setEnemySkills(Tower twInfo) {
		setSkillBtnDisabled();
		setOpenedSkillBtnIndexMax(twInfo);
		
		isSkillAvailable(twInfo.Skill5, 4);
		isSkillAvailable(twInfo.Skill4, 3);
		isSkillAvailable(twInfo.Skill3, 2);
		isSkillAvailable(twInfo.Skill2, 1);
		isSkillAvailable(twInfo.Skill1, 0);
		
		isPassiveSkill(twInfo.Skill5, BattleBuffManager.Instance.getEnemyBuffDict());
		isPassiveSkill(twInfo.Skill4, BattleBuffManager.Instance.getEnemyBuffDict());
		isPassiveSkill(twInfo.Skill3, BattleBuffManager.Instance.getEnemyBuffDict());
		isPassiveSkill(twInfo.Skill2, BattleBuffManager.Instance.getEnemyBuffDict());
		isPassiveSkill(twInfo.Skill1, BattleBuffManager.Instance.getEnemyBuffDict());
	}
	
	private void setSkillBtnDisabled() {
		for (int i=0;i<5;i++) {
			skillBtns[i].SetActive(false);
			enemySkill_Icons[i].enabled = false;
			enemySkillLevel_Icons[i].enabled = false;
		}
	}
	
	/// <summary>
	/// Three non-zero skills give 2; none gives −1, so no icon is written.
	/// </summary>
	void setOpenedSkillBtnIndexMax(Tower twInfo) {
		openedSkillBtnIndex = -1;
		
		if (twInfo.Skill1 > 0) {
			openedSkillBtnIndex++;
		}
		if (twInfo.Skill2 > 0) {
			openedSkillBtnIndex++;
		}
		if (twInfo.Skill3 > 0) {
			openedSkillBtnIndex++;
		}
		if (twInfo.Skill4 > 0) {
			openedSkillBtnIndex++;
		}
		if (twInfo.Skill5 > 0) {
			openedSkillBtnIndex++;
		}
	}
	
	/// <summary>
	/// For a non-zero skill, shows its icon at the next index using the level-1 icon: ID 305 at
	/// level 3 uses si_303 with mark_03. Every call, zero ID included, stores a fresh skill object
	/// in enemySkills[skillSlot].
	/// </summary>
	private void isSkillAvailable(int skillID, int skillSlot) {
		
		if (skillID != 0) {
			// skill image
			enemySkill_Icons[openedSkillBtnIndex].spriteName = "si_" + (skillID - (SkillTableManager.Instance[skillID].Level-1));
			enemySkill_Icons[openedSkillBtnIndex].enabled = true;
			// skill level image
			enemySkillLevel_Icons[openedSkillBtnIndex].spriteName = string.Format("mark_0{0}", SkillTableManager.Instance[skillID].Level);
			enemySkillLevel_Icons[openedSkillBtnIndex].enabled = true;
			skillBtns[openedSkillBtnIndex].SetActive(true);
			setSkillBtnOnPress(skillBtns[openedSkillBtnIndex], skillSlot);
			
			openedSkillBtnIndex--;
		}
		
		int skillType = SkillTableManager.Instance[skillID].SkillType;
		MonsterSkill monSkill = MonsterSkillFactoryManager.Instance.getSkillTypeClass(skillType, skillID);
		enemySkills[skillSlot] = monSkill;
		enemySkills[skillSlot].SkillID = skillID;
		enemySkills[skillSlot].skillActivateMoment = (MonsterSkill.SkillActivateMoment)SkillTableManager.Instance[skillID].Condition2;
		monSkill.skillStatus = "MONSTER SKILL : " + skillSlot;
	}
	
	/// <summary>
	/// The icon button gets the handler of the skill slot, not of its icon index, so tooltips show
	/// the right skill after packing.
	/// </summary>
	private void setSkillBtnOnPress(GameObject skillBtn, int skillSlot) {
		switch (skillSlot) {
			case 0:
				UIEventListener.Get(skillBtn).onPress = OnPressSkillBtn0;
				break;
			case 1:
				UIEventListener.Get(skillBtn).onPress = OnPressSkillBtn1;
				break;
			case 2:
				UIEventListener.Get(skillBtn).onPress = OnPressSkillBtn2;
				break;
			case 3:
				UIEventListener.Get(skillBtn).onPress = OnPressSkillBtn3;
				break;
			case 4:
				UIEventListener.Get(skillBtn).onPress = OnPressSkillBtn4;
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// Shows the tooltip for the current floor's Skill1 while held and hides and clears it on
	/// release; the four handlers below do the same for Skill2 to Skill5.
	/// </summary>
	private void OnPressSkillBtn0(GameObject go, bool state) {
		if (state) {
			popupSkill_info.SetActive(true);
			txtSkillName.text = TextTableManager.Instance.getText(SkillTableManager.Instance[selectedFloorInfo.Skill1].NameID);
			txtSkillInfo.text = TextTableManager.Instance.getText(SkillTableManager.Instance[selectedFloorInfo.Skill1].DescriptionID);
		} else {
			popupSkill_info.SetActive(false);
			txtSkillName.text = string.Empty;
			txtSkillInfo.text = string.Empty;
		}
	}
	
	private void OnPressSkillBtn1(GameObject go, bool state) {
		if (state) {
			popupSkill_info.SetActive(true);
			txtSkillName.text = TextTableManager.Instance.getText(SkillTableManager.Instance[selectedFloorInfo.Skill2].NameID);
			txtSkillInfo.text = TextTableManager.Instance.getText(SkillTableManager.Instance[selectedFloorInfo.Skill2].DescriptionID);
		} else {
			popupSkill_info.SetActive(false);
			txtSkillName.text = string.Empty;
			txtSkillInfo.text = string.Empty;
		}
	}
	
	private void OnPressSkillBtn2(GameObject go, bool state) {
		if (state) {
			popupSkill_info.SetActive(true);
			txtSkillName.text = TextTableManager.Instance.getText(SkillTableManager.Instance[selectedFloorInfo.Skill3].NameID);
			txtSkillInfo.text = TextTableManager.Instance.getText(SkillTableManager.Instance[selectedFloorInfo.Skill3].DescriptionID);
		} else {
			popupSkill_info.SetActive(false);
			txtSkillName.text = string.Empty;
			txtSkillInfo.text = string.Empty;
		}
	}
	
	private void OnPressSkillBtn3(GameObject go, bool state) {
		if (state) {
			popupSkill_info.SetActive(true);
			txtSkillName.text = TextTableManager.Instance.getText(SkillTableManager.Instance[selectedFloorInfo.Skill4].NameID);
			txtSkillInfo.text = TextTableManager.Instance.getText(SkillTableManager.Instance[selectedFloorInfo.Skill4].DescriptionID);
		} else {
			popupSkill_info.SetActive(false);
			txtSkillName.text = string.Empty;
			txtSkillInfo.text = string.Empty;
		}
	}
	
	private void OnPressSkillBtn4(GameObject go, bool state) {
		if (state) {
			popupSkill_info.SetActive(true);
			txtSkillName.text = TextTableManager.Instance.getText(SkillTableManager.Instance[selectedFloorInfo.Skill5].NameID);
			txtSkillInfo.text = TextTableManager.Instance.getText(SkillTableManager.Instance[selectedFloorInfo.Skill5].DescriptionID);
		} else {
			popupSkill_info.SetActive(false);
			txtSkillName.text = string.Empty;
			txtSkillInfo.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Adds a new instance only when the table marks it passive and the ID is not already a key; an
	/// existing entry is kept.
	/// </summary>
	private void isPassiveSkill(int skillID, Dictionary<int, MonsterSkill> buffDict) {
		int skillType = SkillTableManager.Instance[skillID].SkillType;
		MonsterSkill monSkill = MonsterSkillFactoryManager.Instance.getSkillTypeClass(skillType, skillID);
		if (SkillTableManager.Instance[monSkill.SkillID].Passive == 1 && !buffDict.ContainsKey(skillID)) {
			buffDict.Add(skillID, monSkill);
		}
	}
	
	/// <summary>
	/// Restarts the token at x −30 and ping-pongs it 572 units right to 542, with the tween
	/// duration adjusted by buffs from the floor's BarSpeed. StopAllCoroutines first halts every
	/// coroutine on this component.
	/// </summary>
	private void initFirstAttackSelectBarToken(float velocity) {
		StopAllCoroutines();
		float time = BattleBuffManager.Instance.totalAdjustFirstAttackSelectCoinSpeedWhenUserAttack(0, velocity);
		
		spriteAttackSelectToken.transform.localPosition = new Vector3(-30f, spriteAttackSelectToken.transform.localPosition.y, spriteAttackSelectToken.transform.localPosition.z);
		Vector3 vDest = new Vector3(spriteAttackSelectToken.transform.localPosition.x + 572f, spriteAttackSelectToken.transform.localPosition.y, spriteAttackSelectToken.transform.localPosition.z);
		
		TweenPosition.Begin(spriteAttackSelectToken, time, vDest).style = UITweener.Style.PingPong;
	}
	
	/// <summary>
	/// A zero-length Once tween at the current position replaces the ping-pong, freezing the token
	/// where it is.
	/// </summary>
	public void stopFirstAttackSelectBarToken() {
		TweenPosition.Begin(spriteAttackSelectToken, 0f, spriteAttackSelectToken.transform.localPosition).style = UITweener.Style.Once;
	}
	
	/// <summary>
	/// Runs the enemy's strike; when isFirstAttack is true the party then replies, otherwise the
	/// turn ends.
	/// </summary>
	private IEnumerator enemyMonsterAttack(bool isFirstAttack) {
		// A stunned enemy skips its strike but still hands the turn on.
		if (BattleBuffManager.Instance.isEnemyStunned) {
			if (isFirstAttack) {
				yield return StartCoroutine(userMonsterAttack(false));
			} else {
				yield return StartCoroutine(turnOver());
			}
			yield break;
		}
		
		MonsterSkill enemyAttackSkill = null;
		// An accelerated enemy uses its fallback attack carrying the party's last attack skill ID.
		if (!BattleBuffManager.Instance.isEnemyAccel) {
			enemyAttackSkill = GetEnemyAttackSkill(isFirstAttack);
		} else {
			ememyDefaultAtkSkill.init(null, selectedFloorInfo, isFirstAttack, -1);
			enemyAttackSkill = ememyDefaultAtkSkill;
			enemyAttackSkill.SkillID = BattleBuffManager.Instance.lastestUserAttackSkillID;
		}
		
		// The target is picked once and reused by the single hit and the accelerated repeat.
		int defenceUserMonSlot = GetSelectedDefenceUserMonSlot();
		
		// An entire attack hits each occupied slot in order; the last-attack flags are true only
		// for the highest slot in the layouts 0, 0–1 and 0–1–2, and only a last attack plays the
		// effect and the 2 s pause.
		if (BattleBuffManager.Instance.isEnemyEntireAttack) {
			bool isPartySlot0LastAttack = false;
			bool isPartySlot1LastAttack = false;
			bool isPartySlot2LastAttack = false;
			
			if (UserManager.Instance.getPartySlotMonsterInfo(0) != null && UserManager.Instance.getPartySlotMonsterInfo(1) == null && UserManager.Instance.getPartySlotMonsterInfo(2) == null) {
				isPartySlot0LastAttack = true;
			}
			if (UserManager.Instance.getPartySlotMonsterInfo(0) != null && UserManager.Instance.getPartySlotMonsterInfo(1) != null && UserManager.Instance.getPartySlotMonsterInfo(2) == null){
				isPartySlot1LastAttack = true;
			}
			if (UserManager.Instance.getPartySlotMonsterInfo(0) != null && UserManager.Instance.getPartySlotMonsterInfo(1) != null && UserManager.Instance.getPartySlotMonsterInfo(2) != null) {
				isPartySlot2LastAttack = true;
			}
			
			if (UserManager.Instance.getPartySlotMonsterInfo(0) != null) {
				yield return StartCoroutine(_enemyMonsterAttack(enemyAttackSkill, isFirstAttack, false, 0, isPartySlot0LastAttack));
			}
			if (UserManager.Instance.getPartySlotMonsterInfo(1) != null) {
				yield return StartCoroutine(_enemyMonsterAttack(enemyAttackSkill, isFirstAttack, false, 1, isPartySlot1LastAttack));
			}
			if (UserManager.Instance.getPartySlotMonsterInfo(2) != null) {
				yield return StartCoroutine(_enemyMonsterAttack(enemyAttackSkill, isFirstAttack, false, 2, isPartySlot2LastAttack));
			}
		} else {
			yield return StartCoroutine(_enemyMonsterAttack(enemyAttackSkill, isFirstAttack, false, defenceUserMonSlot, true));
		}
		
		// An accelerated enemy strikes a second time at the same target.
		if (BattleBuffManager.Instance.isEnemyAccel) {
			yield return StartCoroutine(_enemyMonsterAttack(enemyAttackSkill, isFirstAttack, true, defenceUserMonSlot, true));
		}
		
		if (isFirstAttack) {
			yield return StartCoroutine(userMonsterAttack(false));
		} else {
			yield return StartCoroutine(turnOver());
		}
	}
	
	/// <summary>
	/// Resolves one enemy hit: takes the stronger of the chosen skill and the base attack, finds
	/// the defending skill, applies alignment, subtracts the damage from the defender's slot,
	/// applies the blood-sucking heal to the enemy and draws the hit while the enemy lives.
	/// </summary>
	private IEnumerator _enemyMonsterAttack(MonsterSkill enemyAttackSkill, bool isFirstAttack, bool isAccelMode, int defenceUserMonSlot, bool isLastAttack) {
		enemyAttackSkill.enemyAttack(defenceUserMonSlot);
		
		enemyDefaultSkill.init(null, selectedFloorInfo, 0, false, false, -1);
		enemyDefaultSkill.enemyAttack(defenceUserMonSlot);
		
		// If the base attack is higher it replaces the skill's power, with 10% more on a first
		// strike: base 200 over skill 150 gives 220.
		if (enemyDefaultSkill.attackPower > enemyAttackSkill.attackPower) {
			enemyAttackSkill.attackPower = enemyDefaultSkill.attackPower;
			if (enemyAttackSkill.isFirstAttack) {
				enemyAttackSkill.attackPower = enemyAttackSkill.attackPower * 1.1f;
			}
		}
		
		MonsterSkill userDefenceSkill = null;
		// Against an enemy skill the party defends only with its fallback defence; a plain enemy
		// attack lets defence skills activate and records the slot so an accelerated repeat reuses
		// it.
		if (enemyAttackSkill.SkillID > 0) {
			userDefaultDefSkill[defenceUserMonSlot].init(UserManager.Instance.getPartySlotMonsterInfo(defenceUserMonSlot), selectedFloorInfo, isFirstAttack, defenceUserMonSlot);
			userDefenceSkill = userDefaultDefSkill[defenceUserMonSlot];
		} else if (!isAccelMode) {
			BattleBuffManager.Instance.lastedEnemyAttackedUserSlot = defenceUserMonSlot;
			userDefenceSkill = GetUserDefenceSkill(isFirstAttack, defenceUserMonSlot);
		} else {
			// A repeated hit goes to the slot chosen for the first hit, which the branch above
			// recorded.
			userDefenceSkill = GetUserDefenceSkill(isFirstAttack, BattleBuffManager.Instance.lastedEnemyAttackedUserSlot);
		}
		
		// Alignment and all later steps use userDefenceSkill.partySlot, which is the covering
		// monster's slot when CheckCoverColleagueDamageSkill returned a skill.
		enemyAttackSkill.attackPower = BattleBuffManager.Instance.totalAdjustAlignmentAttackPlusPowerWhenEnemyAttack((int)UserManager.Instance.getPartySlotMonsterInfo(userDefenceSkill.partySlot).Alignment, enemyAttackSkill.attackPower);
		
		int totalDamage = (int)userDefenceSkill.userDefence(enemyAttackSkill);
		LogBattleResult(enemyAttackSkill, userDefenceSkill, selectedFloorInfo.MonsterID, UserManager.Instance.getPartySlotMonsterInfo(userDefenceSkill.partySlot).ClassID, totalDamage, 
			UserManager.Instance.getUserPartyMonsterEntireDefencePower(userDefenceSkill.partySlot), true);
		
		int currentHP = UserManager.Instance.getPartySlotMonsterCurrentHP(userDefenceSkill.partySlot);
		// HP floors at 0: 300 HP taking 450 damage becomes 0.
		int addedDamageHP = currentHP - totalDamage;
		if (addedDamageHP < 0) {
			addedDamageHP = 0;
		}
		UserManager.Instance.setPartySlotMonsterCurrentHP(userDefenceSkill.partySlot, addedDamageHP);
		
		int bloodSuckingAddHP = 0;
		int totalAddedHP = 0;
		// A blood-sucking enemy skill adds damage × Moderator / 10000 to enemy HP: 400 damage with
		// Moderator 2500 adds 100.
		if (checkBloodSuckingSkill(enemyAttackSkill, totalDamage, out bloodSuckingAddHP, out totalAddedHP, false)) {
			enemyCurHP += bloodSuckingAddHP;
		}
		
		BattleBuffManager.Instance.lastestEnemyAttackDamage = totalDamage;
		
		if (enemyCurHP > 0) {
			yield return StartCoroutine(drawEnemyAttack(enemyAttackSkill, userDefenceSkill, totalDamage, isLastAttack));	
		}
		
		if (checkUserDefeat()) {
			yield break;
		}
	}
	
	/// <summary>
	/// Loss check: all three slots at 0 HP or less. It reports the loss with the chosen floor's
	/// monster, HP and remaining potions, ends the battle, restores the background, deactivates
	/// this object, which stops its coroutines, and queues the defeat popup.
	/// </summary>
	private bool checkUserDefeat() {
		if (UserManager.Instance.getPartySlotMonsterCurrentHP(0) <= 0 && 
			UserManager.Instance.getPartySlotMonsterCurrentHP(1) <= 0 && 
			UserManager.Instance.getPartySlotMonsterCurrentHP(2) <= 0) {
				
			selectedMainMonsterDict.Clear();
			for (int i = 0; i < 3; i++) {
				if (UserManager.Instance.getPartySlotMonsterInfo(i) != null) {
					selectedMainMonsterDict.Add(UserManager.Instance.getPartySlotMonsterInfo(i).MonsterIDX,
						UserManager.Instance.getPartySlotMonsterInfo(i));
				}
			}
			NetworkManager.Instance.GetProxy().BattleFail(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, selectedFloorInfoOrg.MonsterID, selectedFloorInfoOrg.Hp, UserManager.Instance.userInfo.Potion, selectedMainMonsterDict);
			
			endBattle();

			StartCoroutine(PWManager.Instance.pwm.setOriginalBackGround(null));
			gameObject.SetActive(false);
			PWManager.Instance.pwm.AddPopupBattleDefeat(selectedFloorInfoOrg);
			PWManager.Instance.pwm.executePopupSequence();
			
			return true;	
		} else {
			return false;
		}
	}
	
	/// <summary>
	/// Draws an enemy hit: camera shake, 0.3 s white flash, the optional attack effect, red damage
	/// number and hit animation, the blood-sucking heal number, then the HP text and overlay.
	/// </summary>
	private IEnumerator drawEnemyAttack(MonsterSkill enemyAttackSkill, MonsterSkill userDefenceSkill, float totalDamage, bool displayAttackEffect) {
		bool isMiss = false;
		// Zero damage counts as a miss only when no defence skill was used; zero damage against a
		// defence skill still shows a 0 damage number.
		if (totalDamage == 0 && userDefenceSkill.SkillID == 0) {
			isMiss = true;
		}
		bool isCritical = enemyAttackSkill.isCritical;
		int attackType = MonsterInfoManager.Instance[selectedFloorInfo.MonsterID].AttackType;
		int attackSkillID = enemyAttackSkill.SkillID;
		int defenceSkillID = userDefenceSkill.SkillID;
		int partySlot = userDefenceSkill.partySlot;
		
		// screen wave effect
		iTween.ShakePosition(parentCamera, iTween.Hash("amount", new Vector3(0.1f, 0.1f, 0), "time", 0.5f));
		// screen white effect
		spriteWhiteScreen.alpha = 1f;
		TweenAlpha.Begin(spriteWhiteScreen.gameObject, 0.3f, 0f);
		
		if (displayAttackEffect) {
			EffectManager.Instance.ShowAttackEffect(attackType
												, attackSkillID
												, defenceSkillID
												, isMiss
												, isCritical
												, 1
												, partySlot
												, totalDamage);
		}
		
		if (!isMiss) {
			panelBattleEffects.ShowAttackDamage(PanelBattleEffects.Side.MonsterAttack, partySlot, FxAttackDamage.Type.Red, (int)totalDamage);
			partyPanelSlots[partySlot].Hit();
		}
		
		int totalAddedHP = 0;
		int bloodSuckingAddHP = 0;
		if (checkBloodSuckingSkill(enemyAttackSkill, totalDamage, out bloodSuckingAddHP, out totalAddedHP, false)) {
			panelBattleEffects.ShowAttackDamage(PanelBattleEffects.Side.PlayerAttack, partySlot, FxAttackDamage.Type.Heal, bloodSuckingAddHP);
		}
		
		int maxHP = UserManager.Instance.getUserPartyMonsterMaxHP(partySlot);
		int currentHP = UserManager.Instance.getPartySlotMonsterCurrentHP(partySlot);
		setPartyMonsterCurrentHP(currentHP, maxHP, partySlot);
		setPartyMonstersHPRedCellophan(userDefenceSkill.partySlot);
		
		// Only the last hit waits 2 s; the others move on after one frame.
		if (displayAttackEffect) {
			yield return new WaitForSeconds(2f);
		} else {
			yield return null;
		}
		
		// A fainted monster's weight drops to 0, so it is no longer targeted and its cover and
		// turn-end skills stop.
		if (UserManager.Instance.getPartySlotMonsterCurrentHP(userDefenceSkill.partySlot) == 0) {
			userMonsterAttackedProbablity[userDefenceSkill.partySlot] = 0;
		}
	}
	
	/// <summary>
	/// A provoke overrides the random pick; −1 means neither produced a slot.
	/// </summary>
	public int GetSelectedDefenceUserMonSlot() {
		int tempSlotNum = provokeGetSelectedDefenceUserMonSlot();
		if (tempSlotNum != -1) {
			return tempSlotNum;
		}
		
		tempSlotNum = normalGetSelectedDefenceUserMonSlot();
		if (tempSlotNum != -1) {
			return tempSlotNum;
		}
		
		return -1;
	}
	
	/// <summary>
	/// Shared across instances for target rolls.
	/// </summary>
	private static System.Random attackedSlotRandom = new System.Random();
	
	/// <summary>
	/// Weighted pick without a cumulative table: each slot is taken with its weight over the weight
	/// still remaining. Weights 100, 100, 0 give slot 0 when the roll in [0, 200) is below 100;
	/// otherwise the roll in [0, 100) is always below slot 1's 100. With all weights 0, Next(0, 0)
	/// returns 0, nothing matches, and −1 is returned.
	/// </summary>
	public int normalGetSelectedDefenceUserMonSlot () {
		int totalPercent = 0;
		int userMonSlotNum = 3;
		
		for(int i=0; i < userMonSlotNum; i++) {
			totalPercent = totalPercent + userMonsterAttackedProbablity[i];
		}

		for(int i=0; i < userMonSlotNum; i++) {
			int rndNum = attackedSlotRandom.Next(0, totalPercent);
			
			if(userMonsterAttackedProbablity[i] > rndNum) {
				return i;
			}
			totalPercent -= userMonsterAttackedProbablity[i];
		}
		
		
		//Error Return
		return -1;
	}
	
	/// <summary>
	/// Consumes the provoke: the flag and slot are reset, so only the next target pick is
	/// redirected.
	/// </summary>
	private int provokeGetSelectedDefenceUserMonSlot() {
		if (!BattleBuffManager.Instance.isEnemyProvoked) {
			return -1;
		}
		BattleBuffManager.Instance.isEnemyProvoked = false;
		int slotNum = BattleBuffManager.Instance.provokeUserMonsterPartySlot;
		BattleBuffManager.Instance.provokeUserMonsterPartySlot = -1;
		return slotNum;
	}
	
	private MonsterSkill GetUserDefenceSkill(bool isFirstAttack, int preAcceledSlot) {
		return _GetUserDefenceSkill(isFirstAttack, preAcceledSlot);
	}
	
	/// <summary>
	/// Defence priority: an active, non-passive friend skill whose Condition2 is 2, then the same
	/// for the leader skill, then the defending slot's own choice, which a colleague's cover skill
	/// can take over.
	/// </summary>
	private MonsterSkill _GetUserDefenceSkill(bool isFirstAttack, int defenceUserMonSlot) {
		
		if (friendSkill != null && friendSkill.SkillID > 0 && SkillTableManager.Instance[friendSkill.SkillID].Condition2 == 2 
			&& friendSkill.isActivated() && SkillTableManager.Instance[friendSkill.SkillID].Passive == 0){
			friendSkill.init(UserManager.Instance.getPartySlotMonsterInfo(defenceUserMonSlot), selectedFloorInfo, friendSkill.SkillID, isFirstAttack, true, defenceUserMonSlot);
			return friendSkill;
		} else if (leaderSkill != null && leaderSkill.SkillID > 0 && SkillTableManager.Instance[leaderSkill.SkillID].Condition2 == 2 
			&& leaderSkill.isActivated() && SkillTableManager.Instance[leaderSkill.SkillID].Passive == 0) {
			leaderSkill.init(UserManager.Instance.getPartySlotMonsterInfo(defenceUserMonSlot), selectedFloorInfo, leaderSkill.SkillID, isFirstAttack, true, defenceUserMonSlot);
			return leaderSkill;
		} else {
			MonsterSkill result = GetNormalUserDefenceSkill(isFirstAttack, defenceUserMonSlot);
			
			MonsterSkill preCheckedSkill = CheckCoverColleagueDamageSkill(result);
			if (preCheckedSkill != null) {
				return preCheckedSkill;//전우피해를 덮어씌우탸..
			} else {
				return result;
			}
		}
	}
	
	/// <summary>
	/// Finds a living colleague's cover skill (type 3017, cast to CoverColleagueDamageByPercent) to
	/// defend for the targeted slot. Skill index 2 is searched first, and at each index slots 0, 1,
	/// 2 in order, skipping the defender's own slot; if slot 2 has one at index 2 and slot 1 at
	/// index 1, slot 2's wins. The match is used only if its isActivated returns true.
	/// </summary>
	private MonsterSkill CheckCoverColleagueDamageSkill(MonsterSkill userDefenceSkill) {//CoverColleagueDamageByPercent
		CoverColleagueDamageByPercent ccsd = null;
		
		//3진속방->2진속방->1진속방(그레인피어) : 나중에 특별히 진수 높은놈이 선방되도록 할거면 아래 order 변수값 변경. 이렇게 해야 최종타겟 다를떄도 적용될거야 
		for(int order=2; order>=0; order--){
			// The weight check comes first, so an empty slot, whose weight is 0, is not
			// dereferenced.
			if(userMonsterAttackedProbablity[0] > 0 && UserManager.Instance.getPartySlotMonsterInfo(0).Evolution >= order &&
				userDefenceSkill.partySlot != 0 &&
				userMon0Skills[order].SkillID != 0 &&
				userMon0Skills[order].skillActivateMoment == MonsterSkill.SkillActivateMoment.Defence &&
				SkillTableManager.Instance[userMon0Skills[order].SkillID].SkillType == 3017) {
				ccsd = userMon0Skills[order] as CoverColleagueDamageByPercent ;
				break ;
			} else if(userMonsterAttackedProbablity[1] > 0 && UserManager.Instance.getPartySlotMonsterInfo(1).Evolution >= order &&
				userDefenceSkill.partySlot != 1 &&
				userMon1Skills[order].SkillID != 0 &&
				userMon1Skills[order].skillActivateMoment == MonsterSkill.SkillActivateMoment.Defence &&
				SkillTableManager.Instance[userMon1Skills[order].SkillID].SkillType == 3017) {
				ccsd = userMon1Skills[order] as CoverColleagueDamageByPercent ;
				break ;
			} else if(userMonsterAttackedProbablity[2] > 0 && UserManager.Instance.getPartySlotMonsterInfo(2).Evolution >= order &&
				userDefenceSkill.partySlot != 2 &&
				userMon2Skills[order].SkillID != 0 &&
				userMon2Skills[order].skillActivateMoment == MonsterSkill.SkillActivateMoment.Defence &&
				SkillTableManager.Instance[userMon2Skills[order].SkillID].SkillType == 3017) {
				ccsd = userMon2Skills[order] as CoverColleagueDamageByPercent ;
				break ;
			} else {
				ccsd=null ;
			}
		}//e-for order
		
		
		// The skill is marked as defending from another slot before isActivated is called.
		if(ccsd!=null && ccsd.partySlot != userDefenceSkill.partySlot) {
			ccsd.isCreatedFromOtherSlotMonsterDefence = true;
			
			if (ccsd.isActivated()) {
				return ccsd;
			} else
				return null; }
		else 
			return null ;
	}
	
	/// <summary>
	/// Any slot other than 0–2 returns null.
	/// </summary>
	private MonsterSkill GetNormalUserDefenceSkill(bool isFirstAttack, int defenceUserMonSlot) {
		MonsterSkill result = null;
		
		switch (defenceUserMonSlot) {
			case 0:
				result = _getUserDefenceSkill(userMon0Skills, 0, isFirstAttack);
				break;
			case 1:
				result = _getUserDefenceSkill(userMon1Skills, 1, isFirstAttack);
				break;
			case 2:
				result = _getUserDefenceSkill(userMon2Skills, 2, isFirstAttack);
				break;
		}
		return result;
	}
	
	/// <summary>
	/// Per-slot defence choice: a friend or leader skill with the Defence moment that activates
	/// takes over and is moved to this slot; otherwise the slot's own skills are tried from its
	/// highest evolution index; else the fallback defence is initialised for this slot. The friend
	/// and leader skills are single shared objects, so setting partySlot changes them for every
	/// later use.
	/// </summary>
	private MonsterSkill _getUserDefenceSkill(MonsterSkill[] userSkills, int partySlot, bool isFirstAttack) {
		if (friendSkill != null && friendSkill.SkillID > 0 && friendSkill.skillActivateMoment == MonsterSkill.SkillActivateMoment.Defence && friendSkill.isActivated()) {
			MonsterSkill temp = friendSkill;
			temp.partySlot = partySlot;
			return temp;
		} else if (leaderSkill != null && leaderSkill.SkillID > 0 && leaderSkill.skillActivateMoment == MonsterSkill.SkillActivateMoment.Defence && leaderSkill.isActivated()) {
			MonsterSkill temp = leaderSkill;
			temp.partySlot = partySlot;
			return leaderSkill;
		}
		
		for (int i = UserManager.Instance.monInfo[UserManager.Instance.monInfoPartyIndex[partySlot]].Evolution; i >= 0; i--) {
			if (userSkills[i].SkillID > 0 && userSkills[i].skillActivateMoment == MonsterSkill.SkillActivateMoment.Defence
				&& userSkills[i].isActivated()) {
				userSkills[i].partySlot = partySlot;
				return userSkills[i];
			}
		}
	
		userDefaultDefSkill[partySlot].init(UserManager.Instance.getPartySlotMonsterInfo(partySlot), selectedFloorInfo, isFirstAttack, partySlot);
		return userDefaultDefSkill[partySlot];
	}
	
	/// <summary>
	/// Returns −1 for a skill slot outside 0–2 or when the monster lookup throws.
	/// </summary>
	private int getUserMonSkillID(int partySlot, int skillSlot) {
		int skillID = -1;
		try {
			switch (skillSlot) {
				case 2:
					skillID = UserManager.Instance.monInfo[UserManager.Instance.monInfoPartyIndex[partySlot]].Skill3;
					break;
				case 1:
					skillID = UserManager.Instance.monInfo[UserManager.Instance.monInfoPartyIndex[partySlot]].Skill2;
					break;
				case 0:
					skillID = UserManager.Instance.monInfo[UserManager.Instance.monInfoPartyIndex[partySlot]].Skill1;
					break;
				default:
					break;
			}
		} catch (Exception) {
		}
		return skillID;
	}
	
	/// <summary>
	/// Tries enemy skills from Skill5 down to Skill1 and uses the first Attack-moment skill whose
	/// isActivated returns true, re-initialised for this strike; otherwise the fallback attack.
	/// </summary>
	private MonsterSkill GetEnemyAttackSkill(bool isFirstAttack) {
		for (int i = 4; i >= 0; i--) {
			if (enemySkills[i].SkillID != 0 && enemySkills[i].skillActivateMoment == MonsterSkill.SkillActivateMoment.Attack && enemySkills[i].isActivated())
			{
				enemySkills[i].init(null, selectedFloorInfo, enemySkills[i].SkillID, isFirstAttack, false, -1);
				return enemySkills[i];
			}
		}
		
		ememyDefaultAtkSkill.init(null, selectedFloorInfo, isFirstAttack, -1);
		return ememyDefaultAtkSkill;
	}
	
	/// <summary>
	/// Maps skill slot 0–4 to the floor's Skill1–Skill5; other values give −1.
	/// </summary>
	private int getEnemySkillID(int skillSlot) {
		switch (skillSlot) {
			case 4:
				return selectedFloorInfo.Skill5;
			case 3:
				return selectedFloorInfo.Skill4;
			case 2:
				return selectedFloorInfo.Skill3;
			case 1:
				return selectedFloorInfo.Skill2;
			case 0:
				return selectedFloorInfo.Skill1;
			default:
				return -1;
		}
	}
	
	/// <summary>
	/// Each living, unstunned slot attacks in order 0, 1, 2, with a second attack if accelerated.
	/// Enemy defeat is checked after every attack and ends the chain there, leaving input disabled
	/// for the defeat or relay animation. When isFirstAttack is true the enemy then replies;
	/// otherwise the turn ends.
	/// </summary>
	private IEnumerator userMonsterAttack(bool isFirstAttack) {
		//	BATTLE SCENE __ USER START
		if (UserManager.Instance.getPartySlotMonsterCurrentHP(0) > 0 && !BattleBuffManager.Instance.isUserStunnedSlot0) {	
			yield return StartCoroutine(getUserAttackTotalDamage(userMon0Skills, 0, isFirstAttack, false));
			if (checkEnemyDefeat()) {
				yield break;
			}
			if (BattleBuffManager.Instance.isUserSlot0Accel) {
				yield return StartCoroutine(getUserAttackTotalDamage(userMon0Skills, 0, isFirstAttack, true));
			}
			if (checkEnemyDefeat()) {
				yield break;
			}
		}
		
		
		if (UserManager.Instance.getPartySlotMonsterCurrentHP(1) > 0 && !BattleBuffManager.Instance.isUserStunnedSlot1) {	
			yield return StartCoroutine(getUserAttackTotalDamage(userMon1Skills, 1, isFirstAttack, false));
			if (checkEnemyDefeat()) {
				yield break;
			}
			if (BattleBuffManager.Instance.isUserSlot1Accel) {
				yield return StartCoroutine(getUserAttackTotalDamage(userMon1Skills, 1, isFirstAttack, true));
			}
			if (checkEnemyDefeat()) {
				yield break;
			}
		}

		if (UserManager.Instance.getPartySlotMonsterCurrentHP(2) > 0 && !BattleBuffManager.Instance.isUserStunnedSlot2) {	
			yield return StartCoroutine(getUserAttackTotalDamage(userMon2Skills, 2, isFirstAttack, false));
			if (checkEnemyDefeat()) { 
				yield break;
			}
			if (BattleBuffManager.Instance.isUserSlot2Accel) {
				yield return StartCoroutine(getUserAttackTotalDamage(userMon2Skills, 2, isFirstAttack, true));
			}
			if (checkEnemyDefeat()) {
				yield break;
			}
		}
		
		if (isFirstAttack) {
			yield return StartCoroutine(enemyMonsterAttack(false));
		} else {
			yield return StartCoroutine(turnOver());
		}
		//	END USER MONSTER ACTION
	}
	
	/// <summary>
	/// Requires HP of exactly 0, which the clamp in setEnemyCurrentHP produces. If another relay
	/// floor follows, the plain defeat animation starts; on the last floor the win is sent and the
	/// popup waits for BattleResultDelegate.
	/// </summary>
	private bool checkEnemyDefeat() {
		if (enemyCurHP == 0) {
			if (relayBattleList.Count - 1 > relayBattlePos) {
				DisappearComponents(false);
				return true;
			} else {
				sendBattleResultToServer();
				return true;
			}
		} else {
			return false;
		}
	}
	
	/// <summary>
	/// Reports the win with the remaining potions and the party monsters keyed by MonsterIDX.
	/// </summary>
	private void sendBattleResultToServer() {
		selectedMainMonsterDict.Clear();
		for (int i = 0; i < 3; i++) {
			if (UserManager.Instance.getPartySlotMonsterInfo(i) != null) {
				selectedMainMonsterDict.Add(UserManager.Instance.getPartySlotMonsterInfo(i).MonsterIDX,
				UserManager.Instance.getPartySlotMonsterInfo(i));
			}
		}
		NetworkManager.Instance.GetProxy().BattleResult(HostID.HostID_Server, RmiContext.SecureReliableSend, UserManager.Instance.accountID, UserManager.Instance.userInfo.Potion, selectedMainMonsterDict);
	}
	
	/// <summary>
	/// Resolves one party attack: choose the skill, choose the enemy's defence, keep the higher of
	/// skill and base power, apply the combo, compute damage, log it, record it for copycat use,
	/// apply the blood-sucking heal, then draw, which is where enemy HP drops.
	/// </summary>
	private IEnumerator getUserAttackTotalDamage(MonsterSkill[] userSkills, int partySlot, bool isFirstAttack, bool isAccelMode) {
		MonsterSkill userSlotAttackSkill = null;
		
		if (!isAccelMode) {
			userSlotAttackSkill = getUserAttackSkill(userSkills, partySlot, isFirstAttack); //어떤 스킬이 발동될까?
		} else {
			// An accelerated repeat uses the slot's fallback attack carrying the ID of the last
			// recorded attack skill.
			userDefaultAtkSkill[partySlot].init(UserManager.Instance.getPartySlotMonsterInfo(partySlot), selectedFloorInfo, isFirstAttack, partySlot);
			userSlotAttackSkill = userDefaultAtkSkill[partySlot];
			userSlotAttackSkill.SkillID = BattleBuffManager.Instance.lastestUserAttackSkillID;
		}
		
		MonsterSkill enemyDefenceSkill = null;
		// The enemy can answer a plain attack (SkillID 0) with a defence skill; a party skill
		// meets the fallback defence.
		if (userSlotAttackSkill.SkillID == 0) {
			enemyDefenceSkill = getEnemyDefenceSkill(enemySkills, isFirstAttack); 
		} else if (userSlotAttackSkill.SkillID > 0) {
			enemyDefaultDefSkill.init(null, selectedFloorInfo, isFirstAttack, -1);
			enemyDefenceSkill = enemyDefaultDefSkill;
		}
		userSlotAttackSkill.userAttack();	//유저가 쓰는 스킬인. 기본or스킬 정보 계산.
		
		userDefaultSkill.partySlot = userSlotAttackSkill.partySlot;
		userDefaultSkill.userAttack();
		
		if (userDefaultSkill.attackPower > userSlotAttackSkill.attackPower) {
			userSlotAttackSkill.attackPower = userDefaultSkill.attackPower;
		}
		//콤보
		userSlotAttackSkill.attackPower = userSlotAttackSkill.attackPower + (userSlotAttackSkill.attackPower * comboDamagePercent);
		int ClassID = UserManager.Instance.monInfo[UserManager.Instance.monInfoPartyIndex[partySlot]].ClassID;
		
		float totalDamage = enemyDefenceSkill.enemyDefence(userSlotAttackSkill, selectedFloorInfo);
		LogBattleResult(userSlotAttackSkill, enemyDefenceSkill, ClassID, (int)selectedFloorInfo.MonsterID, totalDamage, getSelectedFloorInfoMonsterDef(), false);
		
		checkCopyCatSkillData(totalDamage, userSlotAttackSkill.SkillID, partySlot);
		
		int bloodSuckingAddHP = 0;
		int totalAddedHP = 0;
		// Sets the attacker's HP to current + damage × Moderator / 10000, as computed by
		// checkBloodSuckingSkill.
		if (checkBloodSuckingSkill(userSlotAttackSkill, totalDamage, out bloodSuckingAddHP, out totalAddedHP, true)) {
			UserManager.Instance.setPartySlotMonsterCurrentHP(userSlotAttackSkill.partySlot, totalAddedHP);
		}
		
		yield return StartCoroutine(drawUserAttack(userSlotAttackSkill, enemyDefenceSkill, totalDamage));
	}
	
	private void checkCopyCatSkillData(float totalDamage, int skillID, int partySlot) {
		BattleBuffManager.Instance.lastestUserAttackDamage = totalDamage;
		BattleBuffManager.Instance.lastestUserAttackSkillID = skillID;
	}
	
	/// <summary>
	/// For skill type 3025 returns true with addHP = damage × Moderator × 0.0001, truncated, and
	/// totalAddedHP = the attacker's current HP plus addHP (party slot HP for a party attack, enemy
	/// HP otherwise); 800 damage at Moderator 1500 adds 120. Any other type returns false, addHP 0
	/// and the current HP. The draw methods call it again only to display the heal.
	/// </summary>
	private bool checkBloodSuckingSkill(MonsterSkill attackSkill, float totalDamage, out int addHP, out int totalAddedHP, bool isUserAttack) {
		if (SkillTableManager.Instance[attackSkill.SkillID].SkillType == 3025) {
			if (isUserAttack) {
				addHP = (int)(totalDamage * (SkillTableManager.Instance[attackSkill.SkillID].Moderator * 0.0001));
				totalAddedHP = UserManager.Instance.getPartySlotMonsterCurrentHP(attackSkill.partySlot)+ addHP;
			} else {
				addHP = (int)(totalDamage * (SkillTableManager.Instance[attackSkill.SkillID].Moderator * 0.0001));
				totalAddedHP = enemyCurHP + addHP;
			}
			return true;
		}
		
		if (isUserAttack) {
			totalAddedHP = UserManager.Instance.getPartySlotMonsterCurrentHP(attackSkill.partySlot);
		} else {
			totalAddedHP = enemyCurHP;
		}
		addHP = 0;
		return false;
	}
	
	/// <summary>
	/// Appends the hit to the log. originDamage is the power before defence (×1.5 on a critical)
	/// plus the defence-ignoring part minus the damage dealt, i.e. what defence absorbed: 1000
	/// power critical, nothing ignored, 900 dealt gives 600.
	/// </summary>
	private void LogBattleResult(MonsterSkill attackMonSkill, MonsterSkill defenceMonSkill, 
			int attackMonClassID, 
			int defenceMonClassID, 
			float totalDamage, 
			int defenceMonDEF, 
			bool isEnemyAttack) {
		
		writer = new StreamWriter(Application.persistentDataPath + "/" + battleLogFileName + ".txt", true);
		float originDamage = 0;
		
		if (attackMonSkill.isCritical) {
			originDamage = attackMonSkill.attackPower + (attackMonSkill.attackPower *0.5f) + attackMonSkill.attackPowerDefenceIgnore - totalDamage;
		} else if (!attackMonSkill.isCritical) {
			originDamage = attackMonSkill.attackPower + attackMonSkill.attackPowerDefenceIgnore - totalDamage;
		}
		
		// A defence skill gets its own header line naming the defender and the skill.
		if (defenceMonSkill.SkillID > 0) {
			writer.WriteLine(GetLogWriteTime() + TextTableManager.Instance.getText(990015));
			writer.WriteLine(GetLogWriteTime() + TextTableManager.Instance.getText(990016),
					TextTableManager.Instance.getText(MonsterInfoManager.Instance[defenceMonClassID].MonNameTextID),
					TextTableManager.Instance.getText(SkillTableManager.Instance[defenceMonSkill.SkillID].NameID));
		}
		
		// The cases are tested in order: plain hit, plain critical, zero-damage miss for any
		// skill, then skill hit.
		if (attackMonSkill.SkillID == 0 && totalDamage > 0 && !attackMonSkill.isCritical) {
			writer.WriteLine(GetLogWriteTime() + TextTableManager.Instance.getText(990007));
			writer.WriteLine(GetLogWriteTime() + new StringBuilder().AppendFormat(TextTableManager.Instance.getText(990008),//"StandBy STData： [{0}='{1}'| DEF={2}p] {3}p hit. [Residue {4}]",
					TextTableManager.Instance.getText(MonsterInfoManager.Instance[attackMonClassID].MonNameTextID),
					TextTableManager.Instance.getText(MonsterInfoManager.Instance[defenceMonClassID].MonNameTextID),
					(int)totalDamage,
					(int)originDamage)
					.ToString());
		} else if (attackMonSkill.SkillID == 0 && totalDamage > 0 && attackMonSkill.isCritical) {
			writer.WriteLine(GetLogWriteTime() + TextTableManager.Instance.getText(990007));
			writer.WriteLine(GetLogWriteTime() + new StringBuilder().AppendFormat(TextTableManager.Instance.getText(990010),//"Critical StandBy STData： [{0}='{1}' | DEF={2}p] {3}p hit. [Residue {4}]",
					TextTableManager.Instance.getText(MonsterInfoManager.Instance[attackMonClassID].MonNameTextID),
					TextTableManager.Instance.getText(MonsterInfoManager.Instance[defenceMonClassID].MonNameTextID),
					(int)totalDamage,
					(int)originDamage)
					.ToString());
		} else if (attackMonSkill.SkillID >= 0 && totalDamage == 0) {
			writer.WriteLine(GetLogWriteTime() + TextTableManager.Instance.getText(990007));
			writer.WriteLine(GetLogWriteTime() + new StringBuilder().AppendFormat(TextTableManager.Instance.getText(990009),//"StandBy STData： [{0}='{1}'] miss.",
					TextTableManager.Instance.getText(MonsterInfoManager.Instance[attackMonClassID].MonNameTextID),
					TextTableManager.Instance.getText(MonsterInfoManager.Instance[defenceMonClassID].MonNameTextID))
					.ToString());
		} else if (attackMonSkill.SkillID > 0 && totalDamage > 0) {
			writer.WriteLine(GetLogWriteTime() + TextTableManager.Instance.getText(990011));
			writer.WriteLine(GetLogWriteTime() + new StringBuilder().AppendFormat(TextTableManager.Instance.getText(990012),//"상태이상 [{0}='{1}' | -・효과대상='{2}' | 대미지={3}p | 잔량={4}p]",
					MonsterInfoManager.Instance[attackMonClassID].Name, 
					TextTableManager.Instance.getText(SkillTableManager.Instance[attackMonSkill.SkillID].NameID),
					TextTableManager.Instance.getText(MonsterInfoManager.Instance[defenceMonClassID].MonNameTextID),
					(int)totalDamage,
					(int)originDamage)
					.ToString());
		}
		writer.Close();
	}
	
	/// <summary>
	/// Subtracts the damage from enemy HP through setEnemyCurrentHP, which clamps at 0, then plays
	/// the effect: zero damage with no enemy defence skill is a miss with an evade animation, and
	/// zero damage never shows a critical. Waits 2 s.
	/// </summary>
	private IEnumerator drawUserAttack(MonsterSkill selectedUserSkill, MonsterSkill enemyDefeceSkill, float totalDamage) {
		int totalDamageInt = (int)totalDamage;
		// The slider's max is the formation-reduced HP.
		float maxHP = selectedFloorInfo.Hp - ((selectedFloorInfo.Hp * FormationBonusFactoryManager.Instance.totalOPP_HP_DOWN) / 10000);
		setEnemyCurrentHP(enemyCurHP - totalDamageInt, maxHP);
		
		bool isMiss = false;
		if (totalDamageInt == 0 && enemyDefeceSkill.SkillID == 0) {
			isMiss = true;
		}
		bool isCritical = selectedUserSkill.isCritical;
		int attackType = (int)selectedUserSkill.mInfo.AttackType;
		int attackSkillID = selectedUserSkill.SkillID;
		int defenceSkillID = enemyDefeceSkill.SkillID;
		int partySlot = selectedUserSkill.partySlot;
		
		if (totalDamageInt == 0) {
			isCritical = false;
		}
		
		EffectManager.Instance.ShowAttackEffect(attackType,
											attackSkillID,
											defenceSkillID,
											isMiss,
											isCritical,
											0,
											partySlot,
											totalDamageInt);
		partyPanelSlots[partySlot].Attack();
		if (!isMiss) {
			panelBattleEffects.ShowAttackDamage(PanelBattleEffects.Side.PlayerAttack, partySlot, FxAttackDamage.Type.White, totalDamageInt);
			textureBattleMonster.Hit();
			textureBattleGlow.Hit();
		} else {
			textureBattleMonster.Evade();
			textureBattleGlow.Evade();
		}
		
		int totalAddedHP = 0;
		int bloodSuckingAddHP = 0;
		if (checkBloodSuckingSkill(selectedUserSkill, totalDamageInt, out bloodSuckingAddHP, out totalAddedHP, true)) {
			panelBattleEffects.ShowAttackDamage(PanelBattleEffects.Side.MonsterAttack, partySlot, FxAttackDamage.Type.Heal, bloodSuckingAddHP);
		}
		
		yield return new WaitForSeconds(2f);
	}
	
	/// <summary>
	/// Attack priority: an active, non-passive friend skill with Condition2 1, then the leader
	/// skill likewise, then the slot's own Attack-moment skills from the highest unlocked index,
	/// then the fallback attack. Candidates are tried in this order, and the first whose
	/// isActivated returns true is initialised for this slot and has DoSomething called.
	/// </summary>
	private MonsterSkill getUserAttackSkill(MonsterSkill[] userSkills, int partySlot, bool isFirstAttack) {
		if (friendSkill != null && friendSkill.SkillID > 0 
			&& SkillTableManager.Instance[friendSkill.SkillID].Condition2 == 1 
			&& friendSkill.isActivated() && SkillTableManager.Instance[friendSkill.SkillID].Passive == 0){
			friendSkill.init(UserManager.Instance.getPartySlotMonsterInfo(partySlot), selectedFloorInfo, friendSkill.SkillID, isFirstAttack, true, partySlot);
			((MonsterSkill)friendSkill).DoSomething();
			return friendSkill;
		} else if (leaderSkill != null && leaderSkill.SkillID > 0 && SkillTableManager.Instance[leaderSkill.SkillID].Condition2 == 1 
			&& leaderSkill.isActivated() && SkillTableManager.Instance[leaderSkill.SkillID].Passive == 0) {
			leaderSkill.init(UserManager.Instance.getPartySlotMonsterInfo(partySlot), selectedFloorInfo, leaderSkill.SkillID, isFirstAttack, true, partySlot);
			((MonsterSkill)leaderSkill).DoSomething();
			return leaderSkill;
		} 
		
		for (int i = UserManager.Instance.monInfo[UserManager.Instance.monInfoPartyIndex[partySlot]].Evolution; i >= 0; i--) {
			if (userSkills[i].SkillID > 0 && userSkills[i].skillActivateMoment == MonsterSkill.SkillActivateMoment.Attack && userSkills[i].isActivated()) {
				userSkills[i].init(UserManager.Instance.getPartySlotMonsterInfo(partySlot), selectedFloorInfo, userSkills[i].SkillID, isFirstAttack, true, partySlot);
				((MonsterSkill)userSkills[i]).DoSomething();
				return userSkills[i];
			}
		}
		
		userDefaultAtkSkill[partySlot].init(UserManager.Instance.getPartySlotMonsterInfo(partySlot), selectedFloorInfo, isFirstAttack, partySlot);
		return userDefaultAtkSkill[partySlot];
	}

	/// <summary>
	/// Picks the enemy's Defence-moment skill from Skill5 down that activates, else the
	/// re-initialised fallback defence. The parameter hides the field of the same name; callers
	/// pass that field.
	/// </summary>
	private MonsterSkill getEnemyDefenceSkill(MonsterSkill[] enemySkills, bool isFirstAttack) {
		for (int i = 4; i >= 0; i--) {
			if (enemySkills[i].SkillID != 0
					&& enemySkills[i].skillActivateMoment == MonsterSkill.SkillActivateMoment.Defence
					&& enemySkills[i].isActivated()) {
				return enemySkills[i];
			}
		}
		
		enemyDefaultDefSkill.init(null, selectedFloorInfo, isFirstAttack, -1);
		return enemyDefaultDefSkill;
	}
	
	/// <summary>
	/// Ends a turn: turn-end skills for the enemy, then the party; if any fired, waits 1 s and
	/// hides their labels. StopAllCoroutines then stops every coroutine on this component,
	/// including the heal draws and the chain that reached here; the statements after it still run
	/// because a coroutine halts only at its next yield. Input is re-armed and per-turn stun,
	/// accel, copycat and entire-attack states are reset.
	/// </summary>
	private IEnumerator turnOver() {
		bool isEnemyTurnOverView = EnemyTurnOver();
		bool isUserTurnOverView = UserTurnOver();
		
		if (isEnemyTurnOverView || isUserTurnOverView) {
			yield return new WaitForSeconds(1f);
			for (int i = 0; i < 3; i++) {
				PWManager.Instance.pwm.TowerMainScript().userMonstersSkillLabel[i].gameObject.SetActive(false);
				PWManager.Instance.pwm.TowerMainScript().userMonstersAttackedHPText[i].gameObject.SetActive(false);
			}
			enemyAttackedSkillName.gameObject.SetActive(false);
			enemyAttackedSkillDamage.gameObject.SetActive(false);
		}

		StopAllCoroutines();
		
		largeBtnForBattle.GetComponent<BoxCollider>().enabled = true;
		initFirstAttackSelectBarToken(selectedFloorInfo.BarSpeed);
		isLargeBtnPressed = false;
		btnPotionMain.SetActive(true);
		
		BattleBuffManager.Instance.setBuffManagerPreStockSkillDict();
		BattleBuffManager.Instance.clearBuffManagerPreStockSkillDict();
		BattleBuffManager.Instance.setDefaultStunData();
		BattleBuffManager.Instance.setDefaultAccelData();
		BattleBuffManager.Instance.setDefaultCopyCatInformation();
		BattleBuffManager.Instance.setDefaultEnemyEntireAttack();
		
		yield return null;
	}
	
	/// <summary>
	/// Applies the first enemy TurnEnd skill that activates. If HP equals the table Hp, nothing
	/// heals and false is returned without checking later skills. Otherwise the buff-adjusted heal
	/// is capped at the formation-reduced max: max 4500, HP 4300 and heal 500 give 4500.
	/// </summary>
	private bool EnemyTurnOver() {
		for (int i = 0; i < 5; i++) {
			if (enemySkills[i].skillActivateMoment == MonsterSkill.SkillActivateMoment.TurnEnd && enemySkills[i].isActivated()) {
				if (selectedFloorInfo.Hp == enemyCurHP) {
					return false;
				} else {
					enemySkills[i].init(null, selectedFloorInfo, enemySkills[i].SkillID, false, false, -1);
					float healHP = enemySkills[i].enemyTurnOver();
					
					healHP = BattleBuffManager.Instance.totalAdjustedHPWhenEnemyHPRecovery(healHP);
					
					float maxHp = selectedFloorInfo.Hp -(selectedFloorInfo.Hp * FormationBonusFactoryManager.Instance.totalOPP_HP_DOWN / 10000);
					if (enemyCurHP + healHP > maxHp) {
						enemyCurHP = (int)maxHp;
					} else {
						enemyCurHP = enemyCurHP + (int)healHP;
					}
					
					setEnemyCurrentHP(enemyCurHP, maxHp);
					LogBattleHealing(healHP, (int)selectedFloorInfo.MonsterID, enemySkills[i]);
					StartCoroutine(drawEnemyTurnOver(enemySkills[i], healHP));
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Only positive heals are logged.
	/// </summary>
	private void LogBattleHealing(float healHP, int healMonsterID, MonsterSkill healMonSkill) {
		if (healHP > 0) {
			writer = new StreamWriter(Application.persistentDataPath + "/" + battleLogFileName + ".txt", true);
			writer.WriteLine(GetLogWriteTime() + new StringBuilder().AppendFormat(TextTableManager.Instance.getText(990011)).ToString());
			writer.WriteLine(GetLogWriteTime() + new StringBuilder().AppendFormat(TextTableManager.Instance.getText(990013),//"버프 [{0}='{1}' | 효과대상='{2}' | 회복={3}p]",
					TextTableManager.Instance.getText(MonsterInfoManager.Instance[healMonsterID].MonNameTextID),
					TextTableManager.Instance.getText(SkillTableManager.Instance[healMonSkill.SkillID].NameID),
					TextTableManager.Instance.getText(MonsterInfoManager.Instance[healMonsterID].MonNameTextID),
					healHP)
					.ToString());
			writer.Close();
		}
	}

	/// <summary>
	/// Shows the heal at position 0 with a side flag of 1, the same flag enemy hits use, then waits
	/// 1.5 s.
	/// </summary>
	private IEnumerator drawEnemyTurnOver(MonsterSkill enemyTurnEndSkill, float healHP) {
		int skillID = enemyTurnEndSkill.SkillID;
		int partySlot = 0;
		
		EffectManager.Instance.ShowAttackEffect(-1
		, skillID
		, -1
		, false
		, false
		, 1
		, partySlot
		, healHP);
		panelBattleEffects.ShowAttackDamage(PanelBattleEffects.Side.PlayerAttack, partySlot, FxAttackDamage.Type.Heal, (int)healHP);
		
		yield return new WaitForSeconds(1.5f);
		yield return null;
	}
	
	/// <summary>
	/// Each slot is checked separately, so all three can heal in the same turn end; returns true if
	/// any did.
	/// </summary>
	private bool UserTurnOver() {
		bool isTurnOver = false;
		
		bool slot0 = checkUserPartySlotTurnOverSkills(userMon0Skills, 0);
		bool slot1 = checkUserPartySlotTurnOverSkills(userMon1Skills, 1);
		bool slot2 = checkUserPartySlotTurnOverSkills(userMon2Skills, 2);
		
		if (!slot0 && !slot1 && !slot2) {
			isTurnOver = false;
		} else {
			isTurnOver = true;
		}
		return isTurnOver;
	}
	
	/// <summary>
	/// Skips fainted or zero-weight slots. The highest unlocked TurnEnd skill that activates heals
	/// through userTurnOver, which also chooses the target slot; the heal is buff-adjusted and
	/// capped at that slot's max, so 900 of 1000 plus 300 gives 1000. At most one skill per slot
	/// acts.
	/// </summary>
	private bool checkUserPartySlotTurnOverSkills(MonsterSkill[] userSkills, int partySlot) {
		if (UserManager.Instance.getPartySlotMonsterCurrentHP(partySlot) == 0 || userMonsterAttackedProbablity[partySlot] == 0) {
			return false;
		}
		for (int i = UserManager.Instance.monInfo[UserManager.Instance.monInfoPartyIndex[partySlot]].Evolution; i >= 0; i--) {
			if (userSkills[i].skillActivateMoment == MonsterSkill.SkillActivateMoment.TurnEnd && userSkills[i].isActivated()) {
				MonsterSkill userSkill = userSkills[i];
				int userSlot = 0; 
				float totalDamage = userSkill.userTurnOver(out userSlot);
				userSkill.partySlot = userSlot;
				
				totalDamage = BattleBuffManager.Instance.totalAdjustedHPWhenUserHPRecovery(userSlot, totalDamage);
				
				float maxHP = UserManager.Instance.getUserPartyMonsterMaxHP(userSlot);
				float hp = 0.0f;
				if (UserManager.Instance.getPartySlotMonsterCurrentHP(userSlot) + totalDamage > maxHP) {
					hp = maxHP;
				} else {
					hp = UserManager.Instance.getPartySlotMonsterCurrentHP(userSlot) + totalDamage;
				}
				UserManager.Instance.setPartySlotMonsterCurrentHP(userSlot, (int)hp);
				LogBattleHealing(totalDamage, UserManager.Instance.getPartySlotClassID(userSlot), userSkill);
				StartCoroutine(drawUserTurnOver(userSkill, totalDamage));	
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Shows the heal on the target slot, refreshes its HP text and red overlay, and waits 1.5 s.
	/// </summary>
	private IEnumerator drawUserTurnOver(MonsterSkill userTurnOverSkill, float totalDamage) {
		int skillID = userTurnOverSkill.SkillID;
		int partySlot = userTurnOverSkill.partySlot;
		
		EffectManager.Instance.ShowAttackEffect(-1
		, skillID
		, -1
		, false
		, false
		, 0
		, partySlot
		, totalDamage);
		panelBattleEffects.ShowAttackDamage(PanelBattleEffects.Side.MonsterAttack, partySlot, FxAttackDamage.Type.Heal, (int)totalDamage);
		
		int maxHP = UserManager.Instance.getUserPartyMonsterMaxHP(userTurnOverSkill.partySlot);
		setPartyMonsterCurrentHP(UserManager.Instance.getPartySlotMonsterCurrentHP(userTurnOverSkill.partySlot), maxHP, userTurnOverSkill.partySlot);
		setPartyMonstersHPRedCellophan(userTurnOverSkill.partySlot);
		yield return new WaitForSeconds(1.5f);
		yield return null;
	}

	/// <summary>
	/// Scales the overlay by the fraction lost: 600 of 1000 HP gives 0.4 and a y scale of 56. At
	/// full HP the fraction is 0 and the overlay is hidden without rescaling. The slot's
	/// userMonstersMaxHP must be non-zero.
	/// </summary>
	public void setPartyMonstersHPRedCellophan(int partySlot) {
		float redCellScale = 1 - ((float)UserManager.Instance.getPartySlotMonsterCurrentHP(partySlot) / (float)userMonstersMaxHP[partySlot]);
		
		if (redCellScale <= 0) {
			redCellScale = 0.01f;
			spritePartyMonstersHPRedCellophane[partySlot].enabled = false;
		} else {
			spritePartyMonstersHPRedCellophane[partySlot].gameObject.transform.localScale = new Vector3(spritePartyMonstersHPRedCellophane[partySlot].gameObject.transform.localScale.x, redCellHeight * redCellScale, spritePartyMonstersHPRedCellophane[partySlot].gameObject.transform.localScale.z);
			spritePartyMonstersHPRedCellophane[partySlot].enabled = true;
		}
	}
	
	private void endBattle() {
		_endBattle();
	}
	
	/// <summary>
	/// Resets everything for the next battle: party panels, music, friend choice, HP overlays and
	/// labels at full, targeting weights at 100 for every slot, potion buttons, buffs and per-turn
	/// states, combo, relay list and counters, the leader buff, the current floor, the death
	/// particle and loaded effects.
	/// </summary>
	private void _endBattle() {//한번만 돌아야 함.
		//..몬스터박스 해제
		setMonsterBoxNormalMode();
		
		SoundManager.Instance.PlayBGM(SoundManager.BGM.Tower);
		
		int maxHP = 0;
		
		UserManager.Instance.battleSelectedFriendInfo = null;
		
		for (int i = 0; i < 3; i++) {
			spritePartyMonstersHPRedCellophane[i].gameObject.transform.localScale = new Vector3(spritePartyMonstersHPRedCellophane[i].gameObject.transform.localScale.x, 0.01f, spritePartyMonstersHPRedCellophane[i].gameObject.transform.localScale.z);
			if (UserManager.Instance.monInfoPartyIndex[i] != System.Guid.Empty) {
				maxHP = UserManager.Instance.getUserPartyMonsterMaxHP(i);
				txtPartyMonstersHP[i].text = new StringBuilder().AppendFormat("{0}/{1}", (int)maxHP, (int)maxHP).ToString();
			}
			userMonsterAttackedProbablity[i] = 100;
			
			btnPotionsPartySlot[i].SetActive(false);
		}
		
		enemyAttackedSkillName.gameObject.SetActive(false);
		enemyAttackedSkillDamage.gameObject.SetActive(false);
		labelQuestCount.gameObject.SetActive(false);
		
		btnPotionMain.SetActive(true);
		BattleBuffManager.Instance.clearAllBuffDictWhenEndBattle(true);
		BattleBuffManager.Instance.setDefaultStunData();
		BattleBuffManager.Instance.setDefaultAccelData();
		BattleBuffManager.Instance.setDefaultCopyCatInformation();
		BattleBuffManager.Instance.setDefaultEnemyEntireAttack();

		setComboDefault();
		
		relayBattleList.Clear();
		relayBattlePos = 0;
		turnCnt = 0;
		openedSkillBtnIndex = 0;
		
		// Re-registers the leader skill after clearAllBuffDictWhenEndBattle(true).
		setLeaderSkill();
		
		selectedFloorInfo = null;
		
		if(instantiatedParticleMonsterDead != null) {
			Destroy(instantiatedParticleMonsterDead);
		}
		EffectManager.Instance.ReleaseEffects();
	}
	
	/// <summary>
	/// Handles the server's win reply. On Success it refreshes user and party data, queues result
	/// popups, updates tower progress and starts the defeat animation, either directly or after a
	/// TowerClear reply. Any other error code changes nothing. Returns true in every case.
	/// </summary>
	private bool BattleResultDelegate(HostID remote, RmiContext rmiContext, short error
		, byte lastFloor, Consume reward, bool levelUp, User user
		, int raidID, int monsterID, Friend friend, Dictionary<System.Guid, Monster> monsters, Dictionary<int, Consume> lvlupReward) {
		isEarnedCoin = false;
		setTowerRequestFlag = false;
		
		errorType Error = (errorType)error;
		
		switch (Error) {
		case errorType.Success:
			TutorialManager.Instance.saveTutorialPosition();
			// Gained experience is the server's total minus the local one, taken before userInfo
			// is replaced.
			long earnedExp = user.Exp - UserManager.Instance.userInfo.Exp;
			UserManager.Instance.userInfo = user;
			
			DateTime time = DateTime.Now;
			// Energy and BP refill times are set to now plus the seconds the server reports.
			UserManager.Instance.userInfo.LastTime = time + TimeSpan.FromSeconds(UserManager.Instance.userInfo.EnergySecond);
			UserManager.Instance.userInfo.LastBpTime = time + TimeSpan.FromSeconds(UserManager.Instance.userInfo.BpSecond);
			
			for (int i = 0; i < 3; i++) {
				monsterLevelUp[i] = false;
			}
			
			// A level-up is detected by comparing the server's level with the local copy before
			// setMonsterInfo overwrites it; experience and post-battle HP are stored per slot for
			// the popup.
			for (int i = 0; i < 3; i++) {
				if (UserManager.Instance.getPartySlotMonsterInfo(i) == null) {
					continue;
				} else if (monsters.ContainsKey(UserManager.Instance.getPartySlotMonsterInfo(i).MonsterIDX)) {
					if (monsters[UserManager.Instance.getPartySlotMonsterInfo(i).MonsterIDX].Level > UserManager.Instance.getPartySlotMonsterInfo(i).Level) {
						monsterLevelUp[i] = true;
					}
					monsterBattleExp[i] = monsters[UserManager.Instance.getPartySlotMonsterInfo(i).MonsterIDX].Exp - UserManager.Instance.getPartySlotMonsterInfo(i).Exp;
					monsterAfterBattleHP[i] = monsters[UserManager.Instance.getPartySlotMonsterInfo(i).MonsterIDX].Hp;
					
					UserManager.Instance.setMonsterInfo(monsters[UserManager.Instance.getPartySlotMonsterInfo(i).MonsterIDX]);
				}
			}
			
			PWManager.Instance.pwm.LabMainScript().refreshCurrentOwnMonsters();
			
			// An exception anywhere in this block skips the remaining popups and the reward
			// update, and processing continues below.
			try {
				bool isRaidResult = false;
				
				// A raid result needs both raidID and monsterID non-zero and no tutorial.
				if (raidID != 0 && monsterID != 0 && !TutorialManager.Instance.getIsTutorialMode()) {
					isRaidResult = true;
				} else {
					isRaidResult = false;
				}
				
				//레이전투결과수령 팝업 추가
				if (isRaidResult) {
					PWManager.Instance.pwm.AddPopupBattleResultRaid(raidID);
				}
				
				// A friend invitation is offered when the reply names a friend and the friend list
				// has room.
				if (friend.ClassID != 0 && UserManager.Instance.userInfo.MaxFriend > UserManager.Instance.userInfo.CurrentFriend 
					&& !TutorialManager.Instance.getIsTutorialMode()) {
					PWManager.Instance.pwm.AddPopupFriendInvitation(false, friend, null, true);
				}
				
				if (TutorialManager.Instance.getIsTutorialMode()) {
					tianaFriend.ClassID = 29999;
					tianaFriend.Level = 1;
					tianaFriend.Name = TextTableManager.Instance.getText(1129999);
					tianaFriend.SkillID = 90360;
					tianaFriend.MonsterLevel = 1;
					tianaFriend.LoginDate = System.DateTime.Now - TimeSpan.FromMinutes(1);
					PWManager.Instance.pwm.AddPopupFriendInvitation(false, tianaFriend, null, true);
				}
				
				// On a user level-up outside the tutorial, a review prompt is queued at levels 15
				// and 40 while reviewFlag is 0, followed by the level-up popup.
				if (levelUp && !TutorialManager.Instance.getIsTutorialMode()) {
					if(UserManager.Instance.reviewFlag == 0) {
						if (UserManager.Instance.userInfo.Lv == 15 || UserManager.Instance.userInfo.Lv == 40) {
							PWManager.Instance.pwm.AddPopupCommon(false, TextTableManager.Instance.getText(810720)
									, MT2.Instance.OnClickReviewOk, null);
						}
					}
					PWManager.Instance.pwm.AddPopupLevelUP(true, UserManager.Instance.levelBeforeLevelUp, UserManager.Instance.maxEnergyBeforeLevelUp, UserManager.Instance.maxBpBeforeLevelUp, UserManager.Instance.maxFriendBeforeLevelUp, lvlupReward);
				}
				
				// Event towers whose new progress is a reward floor get a notice.
				if (TowerInfoManager.Instance.GetTowerEventType(selectedFloorInfoOrg.TowerID) != -1) {// 이벤트타워
					if (PWManager.Instance.pwm.TowerMainScript().IsRewardFloor(selectedFloorInfoOrg.TowerID, UserManager.Instance.propDict[selectedFloorInfoOrg.TowerID].Value)) {
						string tempStr = string.Format(TextTableManager.Instance.getText(810333), UserManager.Instance.propDict[selectedFloorInfoOrg.TowerID].Value);
						PWManager.Instance.pwm.AddPopupCommonConfirm(string.Format(TextTableManager.Instance.getText(810621), tempStr), true);
					}
				}
				
				PWManager.Instance.pwm.AddPopupObtainExp(earnedExp, monsterLevelUp, monsterBattleExp, true);
				
				// A monster coin shows only the count added: a server count of 3 with 1 already
				// held shows 2. Other rewards show as one item.
				if (reward.ClassID > 0 && monsterDetailInfo.isMonsterCoin((e_consume)reward.Type)) {
					int alreadyHas = 0;
					if (UserManager.Instance.coins.ContainsKey(reward.ClassID)) {
						alreadyHas = UserManager.Instance.coins[reward.ClassID].Count;
					}
					PWManager.Instance.pwm.AddPopupObtainMonsterCoin(reward.ClassID, reward.Count - alreadyHas, true);
					isEarnedCoin = true;
				} else if (reward.ClassID > 0 && reward.Type > 0) {
					PWManager.Instance.pwm.AddPopupObtainItem(reward, 1, true);
					isEarnedCoin = false;
				}

				// The reward is stored locally after its popup is queued.
				if (reward.ClassID > 0) {
					UserManager.Instance.SetConsume(reward, false);
				}
				
			} catch (Exception) {
				
			}
			
			
			// When the last tower's progress is positive and the server sets lastFloor to 1, a
			// normal tower asks the server for TowerClear and leaves the defeat animation to
			// TowerClearDelegate; an event tower schedules the tower refresh and starts the defeat
			// animation now.
			if (UserManager.Instance.propDict[UserManager.Instance.userInfo.LastTower].Value > 0 && lastFloor == 1) {
				int temp = TowerInfoManager.Instance.GetTowerEventType(selectedFloorInfoOrg.TowerID);
				if (temp == -1) {
					prevToken = UserManager.Instance.userInfo.Token;
					NetworkManager.Instance.TowerClearDel = TowerClearDelegate;
					NetworkManager.Instance.GetProxy().TowerClear(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, UserManager.Instance.userInfo.LastTower, UserManager.Instance.userInfo.LastFloor);
				} else {
					PWManager.Instance.pwm.TowerMainScript().saveTowerYPos();
					setTowerRequestFlag = true;
					setTowerCurrentTowerID = UserManager.Instance.userInfo.LastTower;
					setTowerEventType = temp;
					setToweris1stFloorScroll = false;
					DisappearComponents(isEarnedCoin);
				}
			} else {
				// Otherwise, except for event type 3, progress advances by one when LastFloor
				// equals the stored Value: Value 4 with LastFloor 4 becomes 5. Event type 3
				// increments the chosen tower's progress and requests its event info. Both
				// schedule a refresh of the last tower and start the defeat animation.
				int temp = TowerInfoManager.Instance.GetTowerEventType(selectedFloorInfoOrg.TowerID);
				if (temp != 3) {
					if (UserManager.Instance.userInfo.LastFloor == UserManager.Instance.propDict[UserManager.Instance.userInfo.LastTower].Value) {
						int value = UserManager.Instance.propDict[UserManager.Instance.userInfo.LastTower].Value;
						UserManager.Instance.propDict[UserManager.Instance.userInfo.LastTower].Value = value+1;
					}
					
					PWManager.Instance.pwm.TowerMainScript().saveTowerYPos();
				} else {
					UserManager.Instance.propDict[selectedFloorInfoOrg.TowerID].Value++;
					PWManager.Instance.pwm.TowerMainScript().RequestEventTowerInfo(selectedFloorInfoOrg.TowerID, (short)UserManager.Instance.propDict[selectedFloorInfoOrg.TowerID].Value);
				}
				setTowerRequestFlag = true;
				setTowerCurrentTowerID = UserManager.Instance.userInfo.LastTower;
				setTowerEventType = temp;
				setToweris1stFloorScroll = false;
				DisappearComponents(isEarnedCoin);
			}
			
			DlgRoot.Instance.UpdatePlayerBPPanel();
			DlgRoot.Instance.UpdatePlayerStatus();
			
			DlgRoot.Instance.tm.objectPotionPanel.gameObject.SetActive(true);
			DlgRoot.Instance.UpdatePlayerPotionPanel();
			
			// Quest and achievement progress use the chosen floor.
			UserManager.Instance.ChangeQuestConditionFloorClear(selectedFloorInfoOrg.TowerID, selectedFloorInfoOrg.Floor);
			UserManager.Instance.CheckQuestAvailable(false);
			
			AchievementManager.Instance.CheckAchievement(AchievementManager.ObjectType.ClearMonster, selectedFloorInfoOrg.MonsterID);
			break;
		default:
			break;
		}
		
		return true;
	}
	
	/// <summary>
	/// Handles the loss reply: on Success it stores each party monster's server copy, flags the
	/// tower view to show recovery and refreshes the panels; other codes change nothing.
	/// </summary>
	private bool BattleFailDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<System.Guid, Monster> monsters) {
		errorType Error = (errorType)error;
		
		switch (Error) {
		case errorType.Success:
			PWManager.Instance.pwm.TowerMainScript().monRecoveryViewFlag = true;
			for (int i = 0; i < 3; i++) {
				if (UserManager.Instance.getPartySlotMonsterInfo(i) == null) {
					continue;
				} else if (monsters.ContainsKey(UserManager.Instance.getPartySlotMonsterInfo(i).MonsterIDX)) {
					monsterBattleExp[i] = monsters[UserManager.Instance.getPartySlotMonsterInfo(i).MonsterIDX].Exp - UserManager.Instance.getPartySlotMonsterInfo(i).Exp;
					monsterAfterBattleHP[i] = monsters[UserManager.Instance.getPartySlotMonsterInfo(i).MonsterIDX].Hp;
					
					UserManager.Instance.setMonsterInfo(monsters[UserManager.Instance.getPartySlotMonsterInfo(i).MonsterIDX]);
				}
			}
			
			DlgRoot.Instance.UpdatePlayerBPPanel();
			
			DlgRoot.Instance.tm.objectPotionPanel.gameObject.SetActive(true);
			DlgRoot.Instance.UpdatePlayerPotionPanel();
			
			PWManager.Instance.pwm.LabMainScript().refreshCurrentOwnMonsters();
			break;
		default:
			break;
		}
		
		return true;
	}
	
	/// <summary>
	/// Log file name without extension, under Application.persistentDataPath; it must be set before
	/// Init, which creates the file.
	/// </summary>
	[HideInInspector] public string battleLogFileName;
	/// <summary>
	/// Shared by all log methods; each opens, writes and closes it within one call.
	/// </summary>
	[HideInInspector] private StreamWriter writer;
	
	/// <summary>
	/// Advances the local progress Value for the chosen tower: it holds the next floor, and −1
	/// marks a fully cleared tower. With 10 floors, clearing floor 4 at Value 4 gives 5 and
	/// clearing floor 10 gives −1; a Value already beyond the next floor, or −1, is kept. A missing
	/// entry is created.
	/// </summary>
	private void UpdateLocalPropertyTowerProgress() {
		int towerId = selectedFloorInfoOrg.TowerID;
		int floor = selectedFloorInfoOrg.Floor;
		bool isClearTower = false;
		
		if (floor == TowerInfoManager.Instance[towerId].Count) {
			isClearTower = true;
		}
		
		System.Collections.Generic.Dictionary<int, Property> dict = UserManager.Instance.propDict;
		if (dict.ContainsKey(towerId)) {
			Property prop = dict[towerId];
			if (prop.Value != -1) {
				if (prop.Value < floor + 1) {
					if (isClearTower) {
						prop.Value = -1;
					} else {
						prop.Value = floor + 1;
					}
				}
			}
		} else {
			Property prop = new Property();
			prop.PropertyID = towerId;
			if (isClearTower) {
				prop.Value = -1;
			} else {
				prop.Value = floor + 1;
			}
			dict.Add(prop.PropertyID, prop);
		}
	}
	
	/// <summary>
	/// Prefix in the form [yy/MM/dd HH:mm:ss] followed by two tabs, in local time.
	/// </summary>
	private string GetLogWriteTime() {
		DateTime now = DateTime.Now;
		string temp = now.ToString("[yy/MM/dd HH:mm:ss]\t\t");
		return temp;
	}
	
	public Tower getSelectedFloorInfoOrg() {
		return selectedFloorInfoOrg;
	}
	
	/// <summary>
	/// Handles the TowerClear reply. On Success it marks the chosen tower cleared (−1), stores the
	/// new token count and the server's property, runs tower-specific unlocks and reports, queues a
	/// cutscene for the next tower and the tower-clear popup with old and new tokens, and starts
	/// the defeat animation. A normal tower then schedules a refresh of the next tower if it
	/// exists, else the current one, with setToweris1stFloorScroll true.
	/// </summary>
	private bool TowerClearDelegate(HostID remote, RmiContext rmiContext, short error, Consume token, Property prop) {
		setTowerRequestFlag = false;
		
		errorType Error = (errorType)error;
		
		switch (Error) {
		case errorType.Success:
			Property Temp = new Property();
			Temp.PropertyID = selectedFloorInfoOrg.TowerID;
			Temp.Value = -1;
			UserManager.Instance.userInfo.Token = token.Count;
			DlgRoot.Instance.UpdatePlayerStatus();
			UserManager.Instance.SetProperty(Temp);
			UserManager.Instance.SetProperty(prop);
			
			// Towers 1000 and 1001 each queue a feature unlock popup and set a button lock; with
			// the matching spec flags on, the clear is also reported through the Android activity,
			// and for 1000 through MT2 as well.
			if (selectedFloorInfoOrg.TowerID == 1000) {				
				if (MT2.Instance.specs.SDK_ADBRIX_001) {
					//adbrix
					AndroidJNI.AttachCurrentThread();
					AndroidJavaClass unityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject activity = unityActivity.GetStatic<AndroidJavaObject>("currentActivity");
					activity.Call("sendIgawAdbrixRetention", "toweronecomplete");
				}
				
				if (MT2.Instance.specs.SDK_FOX_001) {
					MT2.Instance.FOXSendLtv(MT2.FOXLtvType.ClearTower_01);
				}

				PWManager.Instance.pwm.AddPopupLock(PopupLock.Type.Raid, true, true);
				
				PWManager.Instance.pwm.labMain.GetComponent<fieldLabTower>().SetRaidButtonLock();// lock_raid 활성
				
			} else if (selectedFloorInfoOrg.TowerID == 1001) {// 레이드 타워 ON
				
				if (MT2.Instance.specs.SDK_ADBRIX_001) {
					//adbrix
					AndroidJNI.AttachCurrentThread();
					AndroidJavaClass unityActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject activity = unityActivity.GetStatic<AndroidJavaObject>("currentActivity");
					activity.Call("sendIgawAdbrixRetention", "towertwocomplete");
				}
				
				PWManager.Instance.pwm.AddPopupLock(PopupLock.Type.Mix, true, true);
				
				PWManager.Instance.pwm.labMain.GetComponent<fieldLabTower>().SetMixButtonLock();
			}
			
			// With its spec flag on, every tower clear is also reported through MT2.
			if (MT2.Instance.specs.SDK_UPSIGHT_001) {
				MT2.Instance.UpsightReportCustomEvent(MT2.UpsightCustomEvent.ClearTower, selectedFloorInfoOrg.TowerID);
			}
			
			// The next tower ID is the current floor's TowerID plus one; only an existing, normal
			// tower gets the cutscene.
			int cutSceneTowerID = selectedFloorInfo.TowerID+1;
			if (TowerInfoManager.Instance.towerDict.ContainsKey(cutSceneTowerID)) {
				if (TowerInfoManager.Instance.GetTowerEventType(cutSceneTowerID) == -1) {
					PWManager.Instance.pwm.AddpopupCutsceneTower(cutSceneTowerID);
				}
			}
			
			PWManager.Instance.pwm.AddPopupTowerClear(selectedFloorInfoOrg.TowerID, token, prevToken);
			DisappearComponents(isEarnedCoin);
			
			if (TowerInfoManager.Instance.GetTowerEventType(selectedFloorInfoOrg.TowerID) == -1) {
				PWManager.Instance.pwm.TowerMainScript().saveTowerYPos();
				setTowerRequestFlag = true;
				if (TowerInfoManager.Instance.towerDict.ContainsKey(cutSceneTowerID)) {
					setTowerCurrentTowerID = UserManager.Instance.userInfo.LastTower + 1;
				}
				else {
					setTowerCurrentTowerID = UserManager.Instance.userInfo.LastTower;
				}
				setTowerEventType = -1;
				setToweris1stFloorScroll = true;
			}	
			break;
		default:
			break;
		}
		
		return true;
	}
	
	/// <summary>
	/// On success chains a property fetch whose reply replaces the whole property dictionary.
	/// </summary>
	private bool setUserPropertyDelegate(HostID remote, RmiContext rmiContext, short error) {
		errorType Error = (errorType)error;
		
		switch (Error) {        
		case errorType.Success:
			NetworkManager.Instance.getUserPropertyDel = getUserPropertyDelegate;
			NetworkManager.Instance.GetProxy().GetUserProperty(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
			break;
		default:
			break;
		}
		
		return true;
	}
	
	/// <summary>
	/// Replaces propDict with the server's copy on success.
	/// </summary>
	private bool getUserPropertyDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<int, Property> props) {
		errorType Error = (errorType)error;
		
		switch (Error) {
		case errorType.Success:
			UserManager.Instance.propDict = props;
			break;
		default:
			break;
		}
		return true;
	}
	
	/// <summary>
	/// Starts the intro chain: dims the screen to 0.86 alpha and fades in the background over 0.6
	/// s. The dim's finish calls AppearComponents by name, as every callWhenFinished link in these
	/// chains does, so renaming a callback method must be matched in these strings.
	/// </summary>
	public void BattleIntroAnimation() {
		TweenAlpha tweenAlpha = TweenAlpha.Begin(spriteScreen.gameObject, popupBattleMonster_BG_FADEIN, popupBattleMonster_SCREEN_ALPHA_DEST);
		tweenAlpha.eventReceiver = gameObject;
		tweenAlpha.callWhenFinished = "AppearComponents";
		
		TweenAlpha.Begin(textureFloorBackGround.gameObject, popupBattleMonster_BG_FADEIN, 1f);
	}
	
	/// <summary>
	/// Slides in the top info and the potion button. A single-floor battle shows the monster at
	/// once; a relay waits for the potion fade and then shows the relay alert.
	/// </summary>
	public void AppearComponents() {
		TweenPosition.Begin(gameObjectMonsterInfoUpper, popupBattleMonster_MENUMOVE_FADEIN, transformMonsterInfoUpperDest.localPosition);
		TweenAlpha.Begin(gameObjectMonsterInfoUpper, popupBattleMonster_MENUMOVE_FADEIN, 1f);

		if (MT2.Instance.potionPosition == 0) {
			TweenPosition.Begin(gameObjectPotionButton, popupBattleMonster_MENUMOVE_FADEIN, transformPotionButtonDest.localPosition);
		} else {
			TweenPosition.Begin(gameObjectPotionButton, popupBattleMonster_MENUMOVE_FADEIN, transformPotionButtonDestLeft.localPosition);
		}
		
		TweenAlpha tweenAlpha = TweenAlpha.Begin(gameObjectPotionButton, popupBattleMonster_MENUMOVE_FADEIN, 1f);
		if (totalBattleCount == 1) {
			AppearMonster();
		} else {
			tweenAlpha.eventReceiver = gameObject;
			tweenAlpha.callWhenFinished = "AppearRelayAlert";
		}
	}
	
	/// <summary>
	/// Shows the battle-start popup for 1 s, fades it over 0.5 s, then calls AppearMonster;
	/// InitRelayBattleNext also uses it between floors.
	/// </summary>
	public void AppearRelayAlert() {
		popupBattleStart.gameObject.SetActive(true);
		popupBattleStart.alpha = 1f;
		TweenAlpha tweenAlpha = TweenAlpha.Begin(popupBattleStart.gameObject, popupBattleMonster_POPUPBATTLESTART_FADEOUT, 0f);
		tweenAlpha.from = 1f;
		tweenAlpha.delay = popupBattleMonster_POPUPBATTLESTART_DELAY;
		tweenAlpha.eventReceiver = gameObject;
		tweenAlpha.callWhenFinished = "AppearMonster";
	}
	
	/// <summary>
	/// Hides the popup, slides in the skill icons and grows the monster back to
	/// originalMonsterSize; the scale tween's finish calls AppearMonster2.
	/// </summary>
	public void AppearMonster() {
		popupBattleStart.gameObject.SetActive(false);
		TweenPosition.Begin(gameObjectSkills, popupBattleMonster_MENUMOVE_FADEIN, transformSkillsDest.transform.localPosition);
		TweenAlpha.Begin(gameObjectSkills, popupBattleMonster_MENUMOVE_FADEIN, 1f);
		
		TweenScale tweenScale = TweenScale.Begin(panelMonster.gameObject, popupBattleMonster_MENUMOVE_FADEIN, originalMonsterSize);
		tweenScale.eventReceiver = gameObject;
		tweenScale.callWhenFinished = "AppearMonster2"; 
		
		TweenAlpha.Begin(panelMonster.gameObject, popupBattleMonster_MENUMOVE_FADEIN, 1f);
		
		SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.EnemyShown);
	}
	
	#region original
	/// <summary>
	/// Fades in the glow over 0.2 s, then calls OnFinishedStartAnimation.
	/// </summary>
	public void AppearMonster2() {
		TweenAlpha tweenAlpha = TweenAlpha.Begin(textureMonsterGlow.gameObject, popupBattleMonster_GLOWLIGHT_FADEOUT, 1f);
		tweenAlpha.eventReceiver = gameObject;
		tweenAlpha.callWhenFinished = "OnFinishedStartAnimation";
	}
	
	
	/// <summary>
	/// End of the intro: starts the glow loop and the token, enables battle input and clears the
	/// press guard; in tutorial mode it also notifies the tutorial board.
	/// </summary>
	public void OnFinishedStartAnimation() {
		textureMonsterGlow.gameObject.GetComponent<MonsterGlow>().StartGlowAnimation();
		initFirstAttackSelectBarToken(selectedFloorInfo.BarSpeed);
		largeBtnForBattle.GetComponent<BoxCollider>().enabled = true;
		
		if (TutorialManager.Instance.getIsTutorialMode()) {
			PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().OnFinishedBattleIntroAnimation();
		}
		isLargeBtnPressed = false;
	}
	#endregion
	
	/// <summary>
	/// Plays the enemy's defeat. With a coin, the monster shrinks to a tenth and fades, the current
	/// floor's coin sprite fades in, and the finish comes after 2.7 s; without, the monster only
	/// fades and the finish comes after 1.9 s. The background stays at full alpha when another
	/// relay floor follows and fades out otherwise; its finish calls OnFinishedEndAnimation.
	/// </summary>
	public void DisappearComponents(bool convertCoin) {
		
		if (convertCoin) {
			TweenAlpha tweenAlpha = TweenAlpha.Begin(gameObjectSkills, 0.5f, 0f);
			tweenAlpha.delay = popupBattleMonster_GLOWLIGHT_FADEOUT;
			// The particle instance is recorded so _endBattle can destroy it.
			instantiatedParticleMonsterDead = NGUITools.AddChild(panelBattleEffects.gameObject, particleMonsterDead);
			
			TweenScale tweenScale = TweenScale.Begin(panelMonster.gameObject, 0.5f, originalMonsterSize/10f);
			tweenScale.delay = popupBattleMonster_GLOWLIGHT_FADEOUT;

			TweenAlpha tweenAlpha2 = TweenAlpha.Begin(panelMonster.gameObject, 1f, 0f);
			tweenAlpha2.delay = popupBattleMonster_GLOWLIGHT_FADEOUT;

			TweenAlpha.Begin(textureMonsterGlow.gameObject, popupBattleMonster_GLOWLIGHT_FADEOUT, 0f);
			
			popupSkill_info.SetActive(false);
			
			Tower tower = relayBattleList[relayBattlePos];
			MT2.SetMonsterCoinSpriteWithoutFrame(spriteMonsterCoin, (int)tower.MonsterID, (MT2.EvolutionType)tower.Grade);
			spriteMonsterCoin.gameObject.SetActive(true);
			spriteMonsterCoin.alpha = 0f;
			TweenAlpha tweenAlpha3 = TweenAlpha.Begin(spriteMonsterCoin.gameObject, popupBattleMonster_GLOWLIGHT_FADEOUT, 1f);
			tweenAlpha3.delay = popupBattleMonster_BG_FADEIN;
			
			float destAlpha = 0f;
			if (relayBattleList.Count - 1 > relayBattlePos) {
				destAlpha = 1f;
			}
			
			float duration = 2.7f;
			
			TweenAlpha tweenAlpha2BG = TweenAlpha.Begin(textureFloorBackGround.gameObject, duration, destAlpha);
			tweenAlpha2BG.eventReceiver = gameObject;
			tweenAlpha2BG.callWhenFinished = "OnFinishedEndAnimation";
			
			SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.CoinGet);
		} else {
			TweenAlpha tweenAlpha = TweenAlpha.Begin(gameObjectSkills, 0.5f, 0f);
			tweenAlpha.delay = popupBattleMonster_GLOWLIGHT_FADEOUT;
			
			instantiatedParticleMonsterDead = NGUITools.AddChild(panelBattleEffects.gameObject, particleMonsterDead);
			
			TweenAlpha tweenAlpha2 = TweenAlpha.Begin(panelMonster.gameObject, 0.5f, 0f);
			tweenAlpha2.delay = popupBattleMonster_GLOWLIGHT_FADEOUT;
			
			TweenAlpha.Begin(textureMonsterGlow.gameObject, popupBattleMonster_GLOWLIGHT_FADEOUT, 0f);
			
			popupSkill_info.SetActive(false);
			
			float destAlpha = 0f;
			if (relayBattleList.Count - 1 > relayBattlePos) {
				destAlpha = 1f;
			}
			
			float duration = 1.9f;
			
			TweenAlpha tweenAlpha2BG = TweenAlpha.Begin(textureFloorBackGround.gameObject, duration, destAlpha);
			tweenAlpha2BG.eventReceiver = gameObject;
			tweenAlpha2BG.callWhenFinished = "OnFinishedEndAnimation";
			
			SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.CoinNo);
		}
	}
	
	/// <summary>
	/// Either starts the next relay floor, or ends the battle and hands control back to the tower
	/// view.
	/// </summary>
	public void OnFinishedEndAnimation() {
		PWManager.Instance.pwm.TowerMainScript().monRecoveryViewFlag = true;
		spriteMonsterCoin.gameObject.SetActive(false);
		
		if (relayBattleList.Count - 1 > relayBattlePos) {
			InitRelayBattleNext();
			OnFinishedSetTower();
		} else {
			endBattle();
			doSomething();
		}
	}
	
	/// <summary>
	/// Calls the tower main close delegate, then runs the queued popups with OnFinishedSetTower as
	/// their finish callback.
	/// </summary>
	private void doSomething() {
		PWManager.Instance.pwm.TowerMainScript().closeDelegate.Invoke();
		if (PWManager.Instance.pwm.popupSequenceList.Count > 0) {
			PWManager.Instance.pwm.executePopupSequenceWithDelegate(OnFinishedSetTower); 
		}
	}
	
	/// <summary>
	/// Starts the coroutine by its name string.
	/// </summary>
	public void OnFinishedSetTower() {
		StartCoroutine("_OnFinishedSetTower");
	}
	
	/// <summary>
	/// Waits for the end of the frame, resets the popup's position and, if a refresh is pending,
	/// rebuilds the tower view; that call's callback restores the background and then deactivates
	/// this object.
	/// </summary>
	private IEnumerator _OnFinishedSetTower() {
		yield return new WaitForEndOfFrame();
		
		gameObject.transform.localPosition = new Vector3(0, 0, -90);

		if (setTowerRequestFlag) {
			PWManager.Instance.pwm.TowerMain.GetComponent<towerMain>().setTowerWithDelegate(setTowerCurrentTowerID, setTowerEventType, setToweris1stFloorScroll, setOriginalBackGround);
			setTowerRequestFlag = false;
		}
	}
	
	private void setOriginalBackGround() {
		StartCoroutine(PWManager.Instance.pwm.setOriginalBackGround(setActiveFalse));
	}
	
	private void setActiveFalse() {
		gameObject.SetActive(false);
		gameObject.transform.localPosition = new Vector3(0, 0, -90);
	}
}
