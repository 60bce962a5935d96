/*
 * Holds the logged-in player's client-side state in one persistent singleton component and keeps
 * it in step with server data. Server consume lists flow through SetConsume or the Get* loaders
 * into the coin, item, recipe, potion, ticket and costume dictionaries. Coin, item and recipe
 * changes also update quest progress, achievements or new-content markers. Party slots in
 * monInfoPartyIndex point into monInfo by GUID. The battle stat methods combine a slot's base
 * stats with formation bonuses, a 10% share from the matching support slot and from the chosen
 * friend, then apply battle buff adjustments. Server reply callbacks registered in Start form a
 * chain that reconciles the Kakao friend lists with the server's copy, resending partial batches
 * until each step finishes.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Nettention.Proud;

public class UserManager : MonoBehaviour
{
	/// <summary>
	/// Only None, Korean and English get explicit values. The later members continue from English,
	/// so Chinese_Simpleified is 2, Chinese_Traditional 3, Japanese 4 and MAX 5. MAX therefore
	/// equals the count of the ordered languages and leaves None out.
	/// </summary>
	public enum LOCALE
	{
		None = 9,
		Korean = 0,
		English = 1,
		Chinese_Simpleified,
		Chinese_Traditional,
		Japanese,
		MAX
	}
	
	public const LOCALE currentDefaultLocale = LOCALE.Korean;
	
	/// <summary>
	/// This one 10% factor applies both to the selected friend's stats and to the support-slot
	/// monster's stats in the max HP, attack and defence sums.
	/// </summary>
	private const float friendSupportPercent = 0.1f;
	
	public	string		userEmail = string.Empty;
	public	string		userPassword = string.Empty;
	public	long		accountID;
	public	string		hashedIDX = string.Empty;
	public	int 		lastSelectServiceType = 9999;
	public	int			reviewFlag = 0;
	public	int 		lastSelectLoginType = 0; // 0 : 아이디로그인 1 :Kakao 2 : GPlus 3 FB
	
	public	string		FbGpUserId;
	public	string		FbGpAccessToken;
	
	/// <summary>
	/// Backing store for userInfo; the setter reads the previous object before it replaces it.
	/// </summary>
	private User		_user;
	/// <summary>
	/// Owned monsters keyed by MonsterIDX. Any non-empty party slot GUID must be a key here,
	/// because the slot accessors index this dictionary directly.
	/// </summary>
	public	Dictionary<System.Guid, Monster> monInfo = new Dictionary<System.Guid, Monster>();
	
	/// <summary>
	/// It has no initializer here, so it must be assigned before MonsterEvolution or
	/// GetMonsterActivated run. It maps a monster ID to the highest evolution stage recorded for
	/// it.
	/// </summary>
	public	Dictionary<int, short>	evolutionList;
	/// <summary>
	/// The outer key is a deck number that is compared with userInfo.Deck. The inner key is a
	/// one-based party position, and SetCurrentDeckToMonInfoPartyIndex copies its GUID into slot
	/// position minus one.
	/// </summary>
	public  Dictionary<byte, Dictionary<byte, Guid>> deck = new Dictionary<byte, Dictionary<byte, Guid>>();
	
	public	bool				isInited = false;
	
	public 	LOCALE				currentLocale	= LOCALE.Korean;
	
	public	bool				dontDestroyAfterChange = false;
	
	public	List<int>			collectCoin = new List<int>(); // 몬스터 도감용
	public	Dictionary<int, Coin>	coins = new Dictionary<int, Coin>(); // 보유 중인 몬스터 코인
	public	Dictionary<int, Property> propDict = new Dictionary<int, Property>();
	public	Guid[] monInfoPartyIndex = new Guid[6]; // 0, 1, 2는 대표로 3, 4, 5는 서브로
	
	public	Dictionary<int, Item> items = new Dictionary<int, Item>(); // 보유 중인 아이템
	public	List<int>			collectItem = new List<int>(); // 유저가 가지고 있는 아이템 목록
	
	public	SortedDictionary<int, QuestManager.Quest> quests = new SortedDictionary<int, QuestManager.Quest>(); // <key: questID>
	
	public	Dictionary<int, Recipe>	recipes = new Dictionary<int, Recipe>(); // 보유 중인 레시피 목록 C_ThreeData.recipe.txt <key: ClassID(레시피ID)>
	
	/// <summary>
	/// When set, 10% of this friend's HP, ATK and DEF is added to each slot's battle stats; null
	/// adds nothing.
	/// </summary>
	public	Friend				battleSelectedFriendInfo = null;
	public 	List<Friend>		friendList = new List<Friend>(); // 유저별 세부 정보(이름, 닉네임, 보유몬스터 등)
	public	List<Messages>		messages = new List<Messages>(); // 수신한 메세지 목록
	
	public	Dictionary<int, Item>	potions = new Dictionary<int, Item>(); // 보유 중인 아이템 몬스터 기력
	public	Dictionary<int, Item>	gachaTickets = new Dictionary<int, Item>(); // 보유 중인 가챠기력
	public	Dictionary<int, Item>	tianaCostumes = new Dictionary<int, Item>(); // 보유 중인 티아나 의상
	
	public	List<Friend>			invitingFriendList = new List<Friend>();
	public	List<long>			inviteFriendList = new List<long>();
	public	List<long>			newMessage = new List<long>();
	public	List<long>			newGift = new List<long>();
	
	public	Dictionary<Guid, MonsterRegenTime>	monSlotRegenTimeDict = new Dictionary<Guid, MonsterRegenTime>(); // 몬스터 재생성 정보
	
	private	MonsterSkill selectedLeaderSkill;
	
	public	Consume	OnTimeEventConsume;
	
	public MT2.SortType selectedSortType = MT2.SortType.Level;
		
	////////////////////////////////////////////////////////
	//// 싱글톤
	private static UserManager				_instance = null;
	
	public User userInfo
	{
		// The first assignment stores the value as it is. Later assignments carry over the
		// previous LastTime and LastBpTime, so a fresh server object cannot reset those timers.
		// When the level differs, the old level and its maximum energy, BP and friend caps are
		// saved first, so other code can compare the values before and after a level-up.
		set
		{
			if (_user == null)
			{
				_user = value;				
			}
			else
			{
				DateTime tempLastTime = _user.LastTime;
				DateTime tempLastBpTime = _user.LastBpTime;
				if (_user.Lv != value.Lv)
				{
					levelBeforeLevelUp = _user.Lv;
					maxEnergyBeforeLevelUp = _user.MaxEnergy;
					maxBpBeforeLevelUp = _user.MaxBp;
					maxFriendBeforeLevelUp = _user.MaxFriend;
				}
				_user = value;
				_user.LastTime = tempLastTime;
				_user.LastBpTime = tempLastBpTime;				
			}			
		}
		get
		{
			return _user;
		}
	}
	
	/// <summary>
	/// The instance is created on first access when none exists: a new GameObject gets the
	/// component, and Awake then keeps it across scene loads. Whichever caller touches Instance
	/// first decides when the object appears.
	/// </summary>
	public static UserManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (new GameObject("UserManager")).AddComponent<UserManager>();
			}
			return _instance;
		}
	}
	
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	
	/// <summary>
	/// Destroys the component held by the static field when the application exits.
	/// </summary>
	void OnApplicationQuit()
	{
		GameObject.Destroy(_instance);
	}

	// Use this for initialization
	void Start()
	{		
		// Guid.Empty is the marker each slot accessor checks before it looks up monInfo, so the
		// six slots start out empty.
		monInfoPartyIndex[0] = System.Guid.Empty;
		monInfoPartyIndex[1] = System.Guid.Empty;
		monInfoPartyIndex[2] = System.Guid.Empty;
		monInfoPartyIndex[3] = System.Guid.Empty;
		monInfoPartyIndex[4] = System.Guid.Empty;
		monInfoPartyIndex[5] = System.Guid.Empty;
		
		// Registers this object's handlers for the four Kakao friend server replies. The
		// reconciliation chain further down depends on them being in place before any friend
		// request is sent.
		NetworkManager.Instance.AddFriendKakaoDel = AddFriendKakaoDelegate;
		NetworkManager.Instance.DelFriendKakaoDel = DelFriendKakaoDelegate;
		NetworkManager.Instance.SignupFriendKakaoDel = SignupFriendKakaoDelegate;
		NetworkManager.Instance.RequestFriendKakaoDel = RequestFriendKakaoDelegate;
	}
	
	// Update is called once per frame
	void Update()
	{	
	}
	
	/// <summary>
	/// Loads coin entries of types 1 to 3 under the dictionary key, replacing any entry under that
	/// key with a fresh Coin. Quest progress is updated for every coin. The new marker is set only
	/// outside initial loading, and only when the key was not present before.
	/// </summary>
	public void GetCoins(Dictionary<int, Consume> consumes, bool isInit = false)
	{
		foreach (KeyValuePair<int, Consume> pair in consumes)
		{
			if (pair.Value.Type == 1 	// monster normal coin
			|| 	pair.Value.Type == 2 	// monster rare coin
			||	pair.Value.Type == 3)	// monster special coin
			{
				Coin	newCoin = new Coin();
				newCoin.ClassID = pair.Value.ClassID;
				newCoin.Count = pair.Value.Count;
				newCoin.ItemIDX = pair.Value.ItemIDX;
				bool bNewCoinAdded = false;
				if (coins.ContainsKey(pair.Key) == true)
				{
					coins.Remove(pair.Key);
				}else
				{
					bNewCoinAdded = true;
				}
				
				coins.Add(pair.Key, newCoin);
				
				ChangeQuestConditionMonsterCoin(newCoin.ClassID);
				
				if (!isInit && bNewCoinAdded)
				{
					NewManager.Instance.SetNew (NewManager.NewType.Coin, newCoin.ClassID);
				}
			}
		}
	}
	
	// 0918 
	public void GetItems(Dictionary<int, Consume> consumes)
	{
		// Handles types 10, 11 and 12. Any existing entry is removed first, and a new one is added
		// only when Count is above zero, so a count of 0 drops the item from items. Quest item
		// conditions are updated in both cases.
		foreach (KeyValuePair<int, Consume> pair in consumes)
		{
			if (pair.Value.Type == 11 	// training item
			|| 	pair.Value.Type == 12 	// exp item
			|| pair.Value.Type == 10)
			{
				Item		newItem = new Item();
				newItem.ClassID = pair.Value.ClassID;
				newItem.Count = pair.Value.Count;
				newItem.ItemIDX = pair.Value.ItemIDX;
				if (items.ContainsKey(pair.Key) == true)
				{
					items.Remove(pair.Key);
				}
				if (newItem.Count > 0)
				{
					items.Add (pair.Key, newItem);
				}
				
				ChangeQuestConditionItem(newItem.ClassID);
			}
		}
	}
	
	// 0918 
	public void GetCollectCoin(Dictionary<byte, List<int>> consumeDict)
	{
		// The list is rebuilt on every call. Each monster coin category from normal through
		// special, used as a byte key, adds its class IDs in category order, and absent categories
		// are skipped.
		collectCoin.Clear();
		for (e_consume i = e_consume.e_normal_monster; i <= e_consume.e_special_monster; ++i)
		{
			if (consumeDict.ContainsKey((byte)i))
			{
				foreach (int classID in consumeDict[(byte)i])
				{
					collectCoin.Add(classID);
				}
			}
		}
	}
	
	// 0918 
	public void GetCollectItem(Dictionary<byte, List<int>> consumeList)
	{
		// Same rebuild as GetCollectCoin, over the category range from training material through
		// exp food.
		collectItem.Clear();
		for (e_consume i = e_consume.e_training_material; i <= e_consume.e_exp_food; ++i)
		{
			if (consumeList.ContainsKey((byte)i))
			{
				foreach (int classID in consumeList[(byte)i])
				{
					collectItem.Add(classID);
				}
			}
		}
	}
	
	/// <summary>
	/// Recipes are consume type 20. An entry under the same key is replaced. The new marker is set
	/// only for keys not seen before, and only when isInit is false.
	/// </summary>
	public void GetRecipes(Dictionary<int, Consume> dicConsume, bool isInit = false)
	{
		foreach (KeyValuePair<int, Consume> pair in dicConsume)
		{
			if (pair.Value.Type == 20)
			{
				Recipe		newRecipe = new Recipe();
				newRecipe.ClassID = pair.Value.ClassID;
				newRecipe.Count = pair.Value.Count;
				newRecipe.ItemIDX = pair.Value.ItemIDX;
				bool bNewRecipeAdded = false;
				if (recipes.ContainsKey(pair.Key) == true)
				{
					recipes.Remove(pair.Key);
				}else
				{
					bNewRecipeAdded = true;
				}
				
				recipes.Add (pair.Key, newRecipe);
				
				if (!isInit && bNewRecipeAdded)
				{
					NewManager.Instance.SetNew (NewManager.NewType.Recipe, newRecipe.ClassID);
				}
			}
		}
	}
	
	/// <summary>
	/// Creates one Quest per QuestInfo and adds it under its quest ID; Add throws on a duplicate
	/// key, so quests must not already hold these IDs. A property with the quest's ID records
	/// progress: -1 marks the quest completed, and 0 or more marks it accepted with that value as
	/// progress. Any other negative value leaves the step unchanged. Quests with no property are
	/// checked for availability instead.
	/// </summary>
	public void InitQuest(bool isCallFromPopupQuestList)
	{
		Dictionary<int, QuestManager.QuestInfo>.Enumerator	enumerator = QuestManager.Instance.questInfoDict.GetEnumerator();
		while (enumerator.MoveNext())
		{
			int							questID = enumerator.Current.Key;
			QuestManager.QuestInfo		questInfo = enumerator.Current.Value;
			QuestManager.Quest			quest = new QuestManager.Quest();
			quest.info = questInfo;
			quests.Add(questID, quest);
			
			if (propDict.ContainsKey(questID))
			{
				Property	info = propDict[questID];
				if (info.Value == -1)
				{
					quest.step = QuestManager.QuestStep.Completed;
				}else if (info.Value >= 0)
				{
					quest.step = QuestManager.QuestStep.Accepted;
					quest.SetQuestProperty(info.Value, isCallFromPopupQuestList);
				}
				
				if (NewManager.Instance.IsNew(NewManager.NewType.Quest, quest.info.questID, true))
				{
					NewManager.Instance.SetNew (NewManager.NewType.Quest, quest.info.questID);
				}
			}else
			{
				quest.CheckQuestAvailable(isCallFromPopupQuestList);
			}
		}
	}
	
	/// <summary>
	/// Re-evaluates only quests that are still Unavailable, so accepted and completed quests keep
	/// their step.
	/// </summary>
	public void CheckQuestAvailable(bool isCallFromPopupQuestList)
	{
		SortedDictionary<int, QuestManager.Quest>.Enumerator	enumerator = quests.GetEnumerator();
		while (enumerator.MoveNext())
		{
			QuestManager.Quest	quest = enumerator.Current.Value;
			if (quest.step == QuestManager.QuestStep.Unavailable)
				quest.CheckQuestAvailable(isCallFromPopupQuestList);
		}
	}
	
	/// <summary>
	/// Passes a cleared tower and floor only to accepted quests of the ClearFloor type. The coin
	/// and item variants below use the same accepted-and-type filter.
	/// </summary>
	public void ChangeQuestConditionFloorClear(int tower, int floor)
	{
		SortedDictionary<int, QuestManager.Quest>.Enumerator	enumerator = quests.GetEnumerator();
		while (enumerator.MoveNext())
		{
			QuestManager.Quest	quest = enumerator.Current.Value;
			if (quest.step == QuestManager.QuestStep.Accepted && quest.info.type == QuestManager.QuestType.ClearFloor)
			{
				quest.ConditionChangedFloorClear(tower, floor);
			}
		}
	}
	
	public void ChangeQuestConditionMonsterCoin(int monsterID)
	{
		SortedDictionary<int, QuestManager.Quest>.Enumerator	enumerator = quests.GetEnumerator();
		while (enumerator.MoveNext())
		{
			QuestManager.Quest	quest = enumerator.Current.Value;
			if (quest.step == QuestManager.QuestStep.Accepted && quest.info.type == QuestManager.QuestType.ObtainMonsterCoin)
			{
				quest.ConditionChangedMonsterCoin(monsterID);
			}
		}		
	}
	
	public void ChangeQuestConditionItem(int itemID)
	{
		SortedDictionary<int, QuestManager.Quest>.Enumerator	enumerator = quests.GetEnumerator();
		while (enumerator.MoveNext())
		{
			QuestManager.Quest	quest = enumerator.Current.Value;
			if (quest.step == QuestManager.QuestStep.Accepted && quest.info.type == QuestManager.QuestType.ObtainItem)
			{
				quest.ConditionChangedItem(itemID);
			}
		}		
	}
	
	// 0918 데일리 퀘스트 리프레시
	public void InitDailyQuestWhole()
	{
		// Resets every Daily quest through Quest.Init, whatever its current step.
		SortedDictionary<int, QuestManager.Quest>.Enumerator	enumerator = quests.GetEnumerator();
		while (enumerator.MoveNext())
		{
			QuestManager.Quest	quest = enumerator.Current.Value;
			if (quest.info.category == QuestManager.QuestCategory.Daily)
			{
				quest.Init();
			}
		}
	}
	
	
	
	public void InitEventQuestWhole()
	{
		SortedDictionary<int, QuestManager.Quest>.Enumerator	enumerator = quests.GetEnumerator();
		while (enumerator.MoveNext())
		{
			QuestManager.Quest	quest = enumerator.Current.Value;
			if (quest.info.category == QuestManager.QuestCategory.Event)
			{
				quest.Init();
			}
		}
	}
	// 0918 데일리 퀘스트를 리프레시하는게 적합한지?
	public bool CanRefreshDailyQuest()
	{
		// Returns false as soon as any daily quest is ready to complete, so a refresh is refused
		// while a daily reward is still waiting to be claimed.
		SortedDictionary<int, QuestManager.Quest>.Enumerator	enumerator = quests.GetEnumerator();
		while (enumerator.MoveNext())
		{
			QuestManager.Quest	quest = enumerator.Current.Value;
			if (quest.info.category == QuestManager.QuestCategory.Daily)
			{
				if (quest.isReadyToComplete) {
					return false;
				}
			}
		}
		
		return true;
	}
	/// <summary>
	/// The local list shadows the quests field, which is why the field is reached through
	/// this.quests. Results come in ascending quest ID order because the source is a sorted
	/// dictionary.
	/// </summary>
	public ArrayList GetAcceptedClearFloorQuestsByTower(int tower)
	{
		ArrayList			quests = new ArrayList();
		SortedDictionary<int, QuestManager.Quest>.Enumerator	enumerator = this.quests.GetEnumerator();
		while (enumerator.MoveNext())
		{
			QuestManager.Quest	quest = enumerator.Current.Value;
			if (quest.step == QuestManager.QuestStep.Accepted && quest.info.type == QuestManager.QuestType.ClearFloor && quest.info.objTower == tower)
			{
				quests.Add(quest);
			}
		}
		return quests;
	}
	
	/////////////////////////////////////////////////////////////////////
	// Consume
	// 획득한 코인과 아이템들은 userInfo에 바로 셋팅한다.
	// 전투로 인한 것과 초기 셋팅시는 셋팅하지 않도록 플래그 인입을 no로 한다.
	public ArrayList SetConsume(Dictionary<int, Consume> consumes, bool isInit = false)
	{
		// Returns one boxed difference per consume, in the dictionary's enumeration order. Each
		// value comes from the single-consume overload.
		ArrayList 		arList = new ArrayList();
		
		Dictionary<int, Consume>.Enumerator enumerator = consumes.GetEnumerator();
		
		while (enumerator.MoveNext())
		{
			Consume data 	= enumerator.Current.Value;
			int newVal 		= SetConsume (data, isInit);
			arList.Add(newVal);
		}
		
		return arList;
	}
	
	/// <summary>
	/// Counts from the server are treated as new totals, and the return value is the change.
	/// Holding 3 of a coin and receiving Count 5 stores 5 and returns 2, while an unseen class ID
	/// returns its full Count. Entries here are keyed by ClassID. Types that match no branch change
	/// nothing and return 0.
	/// </summary>
	public int SetConsume(Consume consume, bool isInit = false)
	{
		int dif = 0;
		
		// 몬스터 코인
		if (consume.Type == 1 || consume.Type == 2 || consume.Type == 3)
		{
			bool bNewCoinAdded = false;
			if (coins.ContainsKey(consume.ClassID))
			{
				// 이미 코인이 존재하는 경우
				Coin coin = coins[consume.ClassID];
				coin.ItemIDX = consume.ItemIDX;
				dif = (consume.Count - coin.Count);
				coin.Count = consume.Count;
			}
			else
			{
				bNewCoinAdded = true;
				// 신규 코인인 경우
				Coin newCoin 	= new Coin();
				newCoin.ClassID = consume.ClassID;
				newCoin.ItemIDX = consume.ItemIDX;
				dif 			= consume.Count;
				newCoin.Count 	= consume.Count;
				coins.Add(newCoin.ClassID, newCoin);				

				// Also records the class ID in collectCoin, so the collection list includes it
				// without a reload.
				if (!collectCoin.Contains(newCoin.ClassID))		// 없으면
				{
 					collectCoin.Add(newCoin.ClassID);
				}
			}

			ChangeQuestConditionMonsterCoin(consume.ClassID);
			
			// Stays 0 when the monster table lacks the class ID, and the race achievement is then
			// checked with species 0.
			int	monsterSpecies = 0;
			if (MonsterInfoManager.Instance.monsterInfoDict.ContainsKey(consume.ClassID))
			{
				monsterSpecies = MonsterInfoManager.Instance.monsterInfoDict[consume.ClassID].Species;
			}
			AchievementManager.Instance.CheckAchievement(AchievementManager.ObjectType.ObtainMonsterCoin, consume.ClassID);
			AchievementManager.Instance.CheckAchievement(AchievementManager.ObjectType.CollectMonsterRace, monsterSpecies);
			
			if (!isInit && bNewCoinAdded)
			{
				NewManager.Instance.SetNew (NewManager.NewType.Coin, consume.ClassID);
			}
			
			
		}else if (consume.Type == 11 || consume.Type == 12 || consume.Type == 10)
		{
			// 유저가 소유한 아이템
			if (items.ContainsKey(consume.ClassID))
			{
				Item	item = items[consume.ClassID];
				item.ItemIDX = consume.ItemIDX;
				dif = (consume.Count - item.Count);
				item.Count = consume.Count;
			}
			else
			{
				Item	newItem = new Item();
				newItem.ClassID = consume.ClassID;
				newItem.ItemIDX = consume.ItemIDX;
				dif = consume.Count;
				newItem.Count = consume.Count;
				items.Add(newItem.ClassID, newItem);
			}

			ChangeQuestConditionItem(consume.ClassID);
			
		} else if (consume.Type == 20) {
			bool	bNewRecipeAdded = false;
			if (recipes.ContainsKey(consume.ClassID) == true)
			{
				// 이미 레시피가 존재하는 경우
				Recipe	recipe = recipes[consume.ClassID];
				recipe.ItemIDX = consume.ItemIDX;
				dif = (consume.Count - recipe.Count);
				recipe.Count = consume.Count;
			}else
			{
				bNewRecipeAdded = true;
				// 신규 레시피인 경우
				Recipe		newRecipe = new Recipe();
				newRecipe.ClassID = consume.ClassID;
				newRecipe.ItemIDX = consume.ItemIDX;
				dif = consume.Count;
				newRecipe.Count = consume.Count;
				recipes.Add(newRecipe.ClassID, newRecipe);
			}
			
			if (!isInit && bNewRecipeAdded)
			{
				NewManager.Instance.SetNew (NewManager.NewType.Recipe, consume.ClassID);
			}
		} else if (consume.Type == 30) {
			// Token is a single total on userInfo, so the difference is taken against it directly.
			dif = consume.Count - userInfo.Token;			
			userInfo.Token = consume.Count;			
		}
		// 1.2 몬스터 기력
		else if (consume.Type == 40 || consume.Type == 41)
		{
			if (potions.ContainsKey(consume.ClassID))
			{
				Item	potion = potions[consume.ClassID];
				potion.ItemIDX = consume.ItemIDX;
				dif = consume.Count - potion.Count;
				potion.Count = consume.Count;
			}
			else
			{
				Item	newItem = new Item();
				newItem.ClassID = consume.ClassID;
				newItem.ItemIDX = consume.ItemIDX;
				dif = consume.Count;
				newItem.Count = consume.Count;
				potions.Add(newItem.ClassID, newItem);
			}
			
			// Only class ID 150000 is mirrored into userInfo.Potion. This happens after the
			// dictionary update, so the two values agree for that potion.
			if (consume.ClassID == 150000)
				 UserManager.Instance.userInfo.Potion = potions[consume.ClassID].Count;
		} 
		// 1.2 가챠기력
		else if (consume.Type == 50)
		{
			if (gachaTickets.ContainsKey(consume.ClassID))
			{
				Item	gachaTicket = gachaTickets[consume.ClassID];
				gachaTicket.ItemIDX = consume.ItemIDX;
				dif = consume.Count - gachaTicket.Count;
				gachaTicket.Count = consume.Count;
			}
			else
			{
				Item	newItem = new Item();
				newItem.ClassID = consume.ClassID;
				newItem.ItemIDX = consume.ItemIDX;
				dif = consume.Count;
				newItem.Count = consume.Count;
				gachaTickets.Add(newItem.ClassID, newItem);
			}
		}
		else if (consume.Type == 51)
		{
			// Adds a fixed FP amount per class ID instead of storing a count; for example, 150007
			// adds 100 and returns 100. During initial loading nothing is added. A class ID
			// outside the listed cases leaves FP unchanged and returns 0.
			if (!isInit)
			{
				switch (consume.ClassID)
				{
				case 150006:
					Instance.userInfo.FP += 50;
					dif = 50;
					break;
				case 150007:
					Instance.userInfo.FP += 100;
					dif = 100;
					break;
				case 150008:
					Instance.userInfo.FP += 200;
					dif = 200;
					break;
				case 150009:
					Instance.userInfo.FP += 500;
					dif = 500;
					break;
				case 150010:
					Instance.userInfo.FP += 1000;
					dif = 1000;
					break;
				case 150011:
					Instance.userInfo.FP += 5;
					dif = 5;
					break;
				case 150012:
					Instance.userInfo.FP += 10;
					dif = 10;
					break;
				case 150013:
					Instance.userInfo.FP += 20;
					dif = 20;
					break;
				}
			}
		} 
		// 1.2 티아나 의상
		else if (consume.Type == 60)
		{
			if (tianaCostumes.ContainsKey(consume.ClassID))
			{
				Item	tianaCostume = tianaCostumes[consume.ClassID];
				tianaCostume.ItemIDX = consume.ItemIDX;
				dif = consume.Count - tianaCostume.Count;
				tianaCostume.Count = consume.Count;
			}
			else
			{
				Item	newItem = new Item();
				newItem.ClassID = consume.ClassID;
				newItem.ItemIDX = consume.ItemIDX;
				dif = consume.Count;
				newItem.Count = consume.Count;
				tianaCostumes.Add(newItem.ClassID, newItem);
			}
		}
		
		return dif;
	}
	
	public	void	SetProperty(Property prop)
	{
		// An existing entry keeps its object and only its Value is overwritten; otherwise the
		// passed object itself is stored.
		if (propDict.ContainsKey(prop.PropertyID))
		{
			propDict[prop.PropertyID].Value = prop.Value;
		}else
		{
			propDict.Add(prop.PropertyID, prop);
		}
	}
	
	public void RemoveProperty(int propID)
	{
		if (propDict.ContainsKey(propID))
		{
			propDict.Remove(propID);
		}
	}
	
	/// <summary>
	/// Returns 0 for an empty slot; a non-empty slot must have its GUID in monInfo.
	/// </summary>
	public	int getPartySlotMonsterCurrentHP(int partySlot)
	{
		if (monInfoPartyIndex[partySlot] == System.Guid.Empty)
			return 0;
		
		return monInfo[monInfoPartyIndex[partySlot]].CurrentHp;
	}
	
	/// <summary>
	/// Replaces any monster with the same MonsterIDX, so the dictionary holds the newest data for
	/// it.
	/// </summary>
	public	void setMonsterInfo(Monster newMonInfo)
	{
		if (monInfo.ContainsKey(newMonInfo.MonsterIDX))
		{
			monInfo.Remove(newMonInfo.MonsterIDX);
		}		
		monInfo.Add(newMonInfo.MonsterIDX, newMonInfo);
	}
	
	public	void setPartySlotMonsterCurrentHP(int partySlot, int currentHP)
	{
		// Caps the value at the computed maximum: with a max of 2180, passing 3000 stores 2180.
		// The battle popup is then updated from the stored value.
		if (currentHP < getUserPartyMonsterMaxHP(partySlot))
			monInfo[monInfoPartyIndex[partySlot]].CurrentHp = currentHP;
		else
			monInfo[monInfoPartyIndex[partySlot]].CurrentHp = getUserPartyMonsterMaxHP(partySlot);
		
		PWManager.Instance.pwm.popupBattleMonster.GetComponent<popupBattleMonster>().setPartyMonsterCurrentHP(UserManager.Instance.getPartySlotMonsterCurrentHP(partySlot),  getUserPartyMonsterMaxHP(partySlot),  partySlot);
		PWManager.Instance.pwm.popupBattleMonster.GetComponent<popupBattleMonster>().setPartyMonstersHPRedCellophan(partySlot);
	}
	
	
	public	void reducePartySlotMonsterCurrentHP(int partySlot, int damage)
	{
		// Floors the result at zero: 100 HP and 120 damage stores 0. The popup's HP display and
		// red overlay are refreshed afterwards.
		if(monInfo[monInfoPartyIndex[partySlot]].CurrentHp - damage > 0)
			monInfo[monInfoPartyIndex[partySlot]].CurrentHp = monInfo[monInfoPartyIndex[partySlot]].CurrentHp - damage;
		else
			monInfo[monInfoPartyIndex[partySlot]].CurrentHp = 0;
		
		PWManager.Instance.pwm.popupBattleMonster.GetComponent<popupBattleMonster>().setPartyMonsterCurrentHP(UserManager.Instance.getPartySlotMonsterCurrentHP(partySlot),  getUserPartyMonsterMaxHP(partySlot),  partySlot);
		PWManager.Instance.pwm.popupBattleMonster.GetComponent<popupBattleMonster>().setPartyMonstersHPRedCellophan(partySlot);
	}
	
	
	
	public	int getPartySlotClassID(int partySlot)
	{
		return monInfo[monInfoPartyIndex[partySlot]].ClassID;
	}
	
	public	Monster getPartySlotMonsterInfo(int partySlot)
	{
		if (monInfoPartyIndex[partySlot] == System.Guid.Empty)
			return null;
			
		return monInfo[monInfoPartyIndex[partySlot]];
	}
	
	/// <summary>
	/// Compares class IDs across all six slots, so a monster of that class counts whether it is a
	/// leader or a support.
	/// </summary>
	public	bool isMonsterInBattleFormation(int monsterClassID)
	{
		for(int i = 0; i < 6; i++ )
		{
			if (Instance.getPartySlotMonsterInfo(i) != null)
			{
				if(Instance.getPartySlotMonsterInfo(i).ClassID == monsterClassID)
					return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Searches every deck, not only the current one.
	/// </summary>
	public bool IsMonsterSetInDeck(System.Guid monsterGUID)
	{
		foreach (KeyValuePair<byte, Dictionary<byte, Guid>> pair in deck)
		{
			if (pair.Value.ContainsValue(monsterGUID))
			{
				return true;
			}
		}
		
		return false;
	}
	
	public bool isMonsterExistMonsterSlot(int monsterClassID)
	{
		foreach(KeyValuePair<Guid, Monster> pair in monInfo)
		{
			if(pair.Value.ClassID == monsterClassID)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// List.Find returns the matching class ID itself, or 0 when nothing matches. The result is
	/// therefore true exactly when a positive class ID equal to the argument is in collectCoin.
	/// </summary>
	public	bool isCoinGetCollected(int classID)
	{
		int coinClassIDIdx = collectCoin.Find(delegate(int classIDTmp){ return classIDTmp == classID; });
		if(coinClassIDIdx > 0)
		{
			return true;
		}
		else 
		{
			return false;
		}
	}

	
	/// <summary>
	/// Returns the leader slot (0 to 2) holding the GUID, or -1. isSupportMonGuidSelected does the
	/// same over slots 3 to 5.
	/// </summary>
	public	int isMainMonGuidSelected(System.Guid monGuid)
	{
		for(int i = 0; i < 3; i++)
		{
			if (monInfoPartyIndex[i] != System.Guid.Empty)
			{
				if(monInfoPartyIndex[i] == monGuid)
				{
					return i;
				}
			}
		}
		return -1;
	}
	
	public	int isSupportMonGuidSelected(System.Guid monGuid)
	{
		for(int i = 3; i < 6; i++)
		{
			if (monInfoPartyIndex[i] != System.Guid.Empty)
			{
				if(monInfoPartyIndex[i] == monGuid)
				{
					return i;
				}
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Returns the given class ID when some owned coin has it, otherwise -1. It searches the
	/// values, so the key the coin was stored under does not matter.
	/// </summary>
	public	int getCoinClassID(int coinClassID)
	{
		foreach (KeyValuePair<int, Coin> pair in coins)
		{
			if (pair.Value.ClassID == coinClassID)
			{
				return pair.Value.ClassID;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Coins without a monster table entry are skipped, and each owned coin counts once.
	/// </summary>
	public int	GetCollectedCoinCount(MT2.MonsterType type)
	{
		int	count = 0;
		foreach (KeyValuePair<int, Coin> pair in coins)
		{
			Coin	coin = pair.Value;
			if (MonsterInfoManager.Instance.monsterInfoDict.ContainsKey(coin.ClassID))
			{
				MonsterInfo	monsterInfo = MonsterInfoManager.Instance.monsterInfoDict[coin.ClassID];
				if (monsterInfo.MonType == (int)type)
				{
					++count;
				}
			}
		}
		return count;
	}
	
	/// <summary>
	/// Walks tower IDs downward from Tower8 to TutorialTier. It returns the first one that has any
	/// property entry, whatever that entry's value, or -1 when none has one.
	/// </summary>
	public int	getClearedLastTowerID()
	{
		for (TowerInfoManager.TowerID towerID = TowerInfoManager.TowerID.Tower8; towerID >= TowerInfoManager.TowerID.TutorialTier; --towerID)
		{
			if (propDict.ContainsKey((int)towerID))
			{
				return (int)towerID;
			}
		}
		
		return -1;
	}
	
	
	public	bool isFriendExist(string friendName)
	{
		foreach(Friend friendInfo in friendList)
		{
			if(friendName == friendInfo.Name)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Subtracts the monster's TC gem costs for each of the five gem types from the player's
	/// totals. setReduceEVCGemByMonster does the same with the EVC costs.
	/// </summary>
	public	void setReduceGemByMonster(Monster monInfo)
	{
		Instance.userInfo.AirGem -= monInfo.TCAir;
		Instance.userInfo.EarthGem -= monInfo.TCEarth;
		Instance.userInfo.FireGem -= monInfo.TCFire;
		Instance.userInfo.SoulGem -= monInfo.TCSoul;
		Instance.userInfo.WaterGem -= monInfo.TCWater;
	}
	
	public	void setReduceEVCGemByMonster(Monster monInfo)
	{
		Instance.userInfo.AirGem -= monInfo.EVCAir;
		Instance.userInfo.EarthGem -= monInfo.EVCEarth;
		Instance.userInfo.FireGem -= monInfo.EVCFire;
		Instance.userInfo.SoulGem -= monInfo.EVCSoul;
		Instance.userInfo.WaterGem -= monInfo.EVCWater;
	}

	/// <summary>
	/// Returns base Hp only, with no bonuses, and 0 for an empty slot. The overloads that take a
	/// Monster return 0 for null.
	/// </summary>
	public	int	getUserPartyMonsterHPOnly(int partySlot)
	{
		if (Instance.monInfoPartyIndex[partySlot] == System.Guid.Empty)
			return 0;
		
		int	resultHP = Instance.monInfo[Instance.monInfoPartyIndex[partySlot]].Hp;
		
		return	resultHP;
	}
	
	public	int	getUserPartyMonsterHPOnly(Monster monInfo)
	{
		if (monInfo == null)
			return 0;
		
		int	resultHP = monInfo.Hp;
		
		return	resultHP;
	}
	
	public	int	getUserPartyMonsterAtkOnly(int partySlot)
	{
		if (Instance.monInfoPartyIndex[partySlot] == System.Guid.Empty)
			return 0;
		
		int	resultHP = Instance.monInfo[Instance.monInfoPartyIndex[partySlot]].Atk;
		
		return	resultHP;
	}
	
	public	int	getUserPartyMonsterAtkOnly(Monster monInfo)
	{
		if (monInfo == null)
			return 0;
		
		int	resultHP = monInfo.Atk;
		
		return	resultHP;
	}
	
	public	int	getUserPartyMonsterDefOnly(int partySlot)
	{
		if (Instance.monInfoPartyIndex[partySlot] == System.Guid.Empty)
			return 0;
		
		int	resultHP = Instance.monInfo[Instance.monInfoPartyIndex[partySlot]].Def;
		
		return	resultHP;
	}
	
	public	int	getUserPartyMonsterDefOnly(Monster monInfo)
	{
		if (monInfo == null)
			return 0;
		
		int	resultHP = monInfo.Def;
		
		return	resultHP;
	}
	
	// 플레이어의 몬스터 파티의 최대 HP구함
	public	int	getUserPartyMonsterMaxHP(int partySlot)
	{
		// 몬스터 파티스롯에 몬스터가 없으면 0을 리턴
		if (Instance.monInfoPartyIndex[partySlot] == System.Guid.Empty)
			return 0;
		
		// The sum is built in this order: base Hp, doubled for an event tower special monster,
		// plus the formation bonus, plus 10% of the support slot's Hp, plus 10% of the friend's
		// HP, then the buff adjustment. Example: Hp 1000 doubled to 2000, bonus 50 gives 2050,
		// support Hp 800 adds 80 and friend HP 500 adds 50, giving 2180 before buffs. Each float
		// share is truncated by the int cast.
		int	resultHP = getUserPartyMonsterHPOnly(partySlot);
		
		// 이벤트 타워 몬스터인 경우
		if (UserManager.Instance.IsEventTowerMonster(Instance.monInfo[Instance.monInfoPartyIndex[partySlot]].ClassID))
			resultHP = resultHP + getUserPartyMonsterHPOnly(partySlot);
		
		// 스킬을 통해 HP UP 값 가져옴
		resultHP = resultHP + FormationBonusFactoryManager.Instance.totalHP_UP;

		// 서포터 몬스터 체력 10 % 계산
		resultHP = resultHP + (int)GetSupportMonsterHPPowerPlus(partySlot);
		
		if (battleSelectedFriendInfo != null)
			resultHP = resultHP + (int)(battleSelectedFriendInfo.HP * friendSupportPercent);
		
		resultHP = (int)BattleBuffManager.Instance.totalAdjustMaxHPUser(partySlot, resultHP);
		
		return resultHP;
	}
	
	public	int getUserPartyMonsterEntireAttackPower(int partySlot)
	{
		// Slots outside 0 to 5 return 0 before any array access.
		if (Instance.monInfoPartyIndex.GetLength(0) - 1 < partySlot || partySlot < 0)
		{
			return 0;
		}
		// 몬스터 파티스롯에 몬스터가 없으면 0을 리턴
		if (Instance.monInfoPartyIndex[partySlot] == System.Guid.Empty)
			return 0;

		
		// 친구 파워 2.1
		int friendPlusAttackPower = 0;
		if (battleSelectedFriendInfo != null)
			friendPlusAttackPower = (int)(battleSelectedFriendInfo.ATK * friendSupportPercent);
		
		// 스킬 더하기 값
		int skillPlusPower = 0;
		
		// 몬스터 공격력 및 기본기력 처리
		int	resultAtk = Instance.getUserPartyMonsterAtkOnly(partySlot) + FormationBonusFactoryManager.Instance.totalATK_UP + (int)GetSupportMonsterAttackPowerPlus(partySlot) + friendPlusAttackPower + skillPlusPower;
		
		// The sum before buffs, for example: Atk 200, formation bonus 20, support Atk 155 gives 15
		// (15.5 truncated), friend ATK 300 gives 30, skill 0, for a total of 265. The buff steps
		// then apply in a fixed order. First comes the slot's own attack adjustment, then the
		// reduction from enemy skills against its alignment, then the bonus against the selected
		// floor's enemy alignment.
		resultAtk = (int)BattleBuffManager.Instance.totalAdjustedDamageWhenUserAttack(partySlot, resultAtk);
		
		// 적의 특정 스킬 영향을 받아서 감소 처리
		resultAtk = (int)BattleBuffManager.Instance.totalAdjustReduceUserAttackPowerByEnemySkill((int)Instance.getPartySlotMonsterInfo(partySlot).Alignment, resultAtk);
		
		// 적의 세력에 따른 공격력 상승 처리(어드밴지 발동에 따른...)
		resultAtk = (int)BattleBuffManager.Instance.totalAdjustAlignmentAttackPlusPowerWhenUserAttack(partySlot, PWManager.Instance.pwm.popupBattleMonster.GetComponent<popupBattleMonster>().getSelectedFloorInfoMonsterAlignment(), resultAtk);
		
		return resultAtk;
	}
	
	/// <summary>
	/// An empty slot gives base defence 0 through getUserPartyMonsterDefOnly, while the formation,
	/// support, friend and buff terms are still applied.
	/// </summary>
	public	int getUserPartyMonsterEntireDefencePower(int partySlot)
	{
		// 친구 Def 2.1
		int friendPlusDefencePower = 0;
		if (battleSelectedFriendInfo != null)
			friendPlusDefencePower = (int)(battleSelectedFriendInfo.DEF * friendSupportPercent);
		
		// 스킬 더하기 값
		int skillPlusPower = 0;
	
		// 몬스터 방어력 처리
		int resultDef = Instance.getUserPartyMonsterDefOnly(partySlot) + FormationBonusFactoryManager.Instance.totalDEF_UP + (int)GetSupportMonsterDefencePowerPlus(partySlot) + friendPlusDefencePower + skillPlusPower;
		
		resultDef = (int)BattleBuffManager.Instance.totalAdjustedDamageWhenUserDefence(partySlot, resultDef);				
		
		resultDef = (int)BattleBuffManager.Instance.totalAdjustAlignmentDefencePlusPowerWhenUserDefence(partySlot, PWManager.Instance.pwm.popupBattleMonster.GetComponent<popupBattleMonster>().getSelectedFloorInfoMonsterAlignment(), resultDef);				
	
		
		return resultDef;
	}

	
	/// <summary>
	/// The support for a slot is the monster three slots later, so slot 0 pairs with 3, 1 with 4
	/// and 2 with 5. An empty support slot gives 0, and support Atk 155 gives 15.5 before the
	/// caller truncates it.
	/// </summary>
	public	float	GetSupportMonsterAttackPowerPlus(int partySlot)
	{
		float powerPlus = 0;
		if (Instance.getPartySlotMonsterInfo(partySlot + 3) != null)
			powerPlus = Instance.getPartySlotMonsterInfo(partySlot + 3).Atk * friendSupportPercent;
		return	powerPlus;
	}
	
	public	float	GetSupportMonsterDefencePowerPlus(int partySlot)
	{
		float powerPlus = 0;
		if (Instance.getPartySlotMonsterInfo(partySlot + 3) != null)
			powerPlus = Instance.getPartySlotMonsterInfo(partySlot + 3).Def * friendSupportPercent;
		return	powerPlus;
	}
	
	public	float	GetSupportMonsterHPPowerPlus(int partySlot)
	{
		float powerPlus = 0;
		if (Instance.getPartySlotMonsterInfo(partySlot + 3) != null)
			powerPlus = Instance.getPartySlotMonsterInfo(partySlot + 3).Hp * friendSupportPercent;
		return	powerPlus;
	}
	
	/// <summary>
	/// True only while the tower screen's eventType is 3, an event tower is set, and the class ID
	/// appears in that tower's SPMonster list. The max HP calculation doubles base HP for such
	/// monsters.
	/// </summary>
	public bool IsEventTowerMonster(int ClassID_)
	{
		if ((PWManager.Instance.pwm.TowerMainScript().eventType == 3) && MT2.Instance.currentEventTower != null)
		{
			foreach (int sp in MT2.Instance.currentEventTower.SPMonster)
			{
				if (ClassID_ == sp)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	// SEpt16
	public void getBattleLeaderPlus(MonsterSkill leaderSkill, out int leaderAtk, out int leaderDef, out int leaderHP)
	{
		// The outputs are zeroed first, so skill ID 0 and unlisted flags return all zeros. Flag 1
		// sets attack, 2 defence, 3 HP, 4 attack and defence, 5 attack and HP, and 6 defence and
		// HP.
		leaderAtk = 0;
		leaderDef = 0;
		leaderHP = 0;
		
		if (leaderSkill.SkillID == 0)
			return;
		
		switch(SkillTableManager.Instance[leaderSkill.SkillID].BattleLeaderFlag)
		{
		case 1:
			leaderAtk = leaderSkill.getLeaderSkillAtkPower();
			break;
		case 2:
			leaderDef = leaderSkill.getLeaderSkillDefPower();
			break;
		case 3:
			leaderHP = leaderSkill.getLeaderSkillHP();
			break;
		case 4:
			leaderAtk = leaderSkill.getLeaderSkillAtkPower();
			leaderDef = leaderSkill.getLeaderSkillDefPower();
			break;
		case 5:
			leaderAtk = leaderSkill.getLeaderSkillAtkPower();
			leaderHP = leaderSkill.getLeaderSkillHP();
			break;
		case 6:
			leaderDef = leaderSkill.getLeaderSkillDefPower();
			leaderHP = leaderSkill.getLeaderSkillHP();
			break;
		}
		
	}
	
	// SEpt16
	public void getBattleFriendLeaderPlus(Friend frInfo, int frLeaderSkillID, out int leaderAtk, out int leaderDef, out int leaderHP)
	{
		// Uses the same flag mapping as getBattleLeaderPlus, but the skill object is built from
		// the skill table's type for the given ID. This version has no early return for ID 0.
		leaderAtk = 0;
		leaderDef = 0;
		leaderHP = 0;
		
		MonsterSkill leaderSkill = MonsterSkillFactoryManager.Instance.getSkillTypeClass(SkillTableManager.Instance[frLeaderSkillID].SkillType, frLeaderSkillID);
		
		switch(SkillTableManager.Instance[frLeaderSkillID].BattleLeaderFlag)
		{
		case 1:
			leaderAtk = leaderSkill.getLeaderSkillAtkPower();
			break;
		case 2:
			leaderDef = leaderSkill.getLeaderSkillDefPower();
			break;
		case 3:
			leaderHP = leaderSkill.getLeaderSkillHP();
			break;
		case 4:
			leaderAtk = leaderSkill.getLeaderSkillAtkPower();
			leaderDef = leaderSkill.getLeaderSkillDefPower();
			break;
		case 5:
			leaderAtk = leaderSkill.getLeaderSkillAtkPower();
			leaderHP = leaderSkill.getLeaderSkillHP();
			break;
		case 6:
			leaderDef = leaderSkill.getLeaderSkillDefPower();
			leaderHP = leaderSkill.getLeaderSkillHP();
			break;
		}
		
	}

	/// <summary>
	/// A tower counts as cleared only when its property value is -1; a missing property or any
	/// other value means not cleared.
	/// </summary>
	public bool	isTowerCleared(int tower)
	{
		if (Instance.propDict.ContainsKey(tower))
		{
			Property	info = Instance.propDict[tower];
			if (info.Value == -1)
			{
				return	true;
			}
		}
		
		return	false;
	}
	
	
	public	bool	CanPlayRaid()
	{
		return	isTowerCleared(1000);		// 임시로 멀티 타워 클리어 여부를 레이드 오픈 조건으로 결정
	}
	
	/// <summary>
	/// The mix and challenge towers unlock when towers 1001 and 1002 are cleared. The material and
	/// event towers unlock by level instead, at 10 and 5.
	/// </summary>
	public	bool	CanPlayMix()
	{
		return	isTowerCleared(1001);
	}
	
	public	bool	CanPlayChallengeTower()
	{
		return	isTowerCleared(1002);
	}
	
	public	bool	CanPlayMaterialTower()
	{
		return	userInfo.Lv >= 10;
	}
	
	public	bool	CanPlayEventTower()
	{
		return userInfo.Lv >= 5;
	}
	
	/// <summary>
	/// Keeps the highest evolution per monster: recording 2 and then 1 leaves 2.
	/// </summary>
	public	void MonsterEvolution(int monsterID, short evolution)
	{
		if (evolutionList.ContainsKey(monsterID))
		{
			if (evolutionList[monsterID] < evolution)
				evolutionList[monsterID] = evolution;
		}
		else
		{
			evolutionList.Add(monsterID, evolution);
		}
	}

	/// <summary>
	/// Returns 0 for a monster with no recorded evolution.
	/// </summary>
	public	int GetMonsterActivated(int monsterID)
	{
		if (evolutionList.ContainsKey(monsterID))
		{
			return	evolutionList[monsterID];
		}
		
		return	0;
	}
	
	public bool isPushNotificationOn = true;
	public bool isRaidNotificationOn = true;
	
	public List<RaidList> currentRaidList = new List<RaidList>();
	public short currentRaidRankRate = 0;
	public int currentRaidRankPos = 0;
	public int currentRaidRankTotalUser = 0;
	public DateTime lastRaidListTime;
	
	/// <summary>
	/// key 값인 kakaouserID를 Friend의 클래스의 hashedTalkUserId와 비교하여 보여주는 것.
	/// </summary>
	public Dictionary<string, KatokFriend> dictServerFriendInfo = new Dictionary<string, KatokFriend>();
	
	/// <summary>
	/// The userInfo setter fills these when a new user object changes the level, holding the values
	/// from just before the change.
	/// </summary>
	public int levelBeforeLevelUp;
	public short maxEnergyBeforeLevelUp;
	public short maxBpBeforeLevelUp;
	public short maxFriendBeforeLevelUp;
	
	public bool isSkipMovie = false;
	
	#region FriendKatokSupport
	
	public short friendAddPoint = 0;
	public DateTime lastKatokFriendSyncTime;
	/// <summary>
	/// True when more than ten minutes have passed since lastKatokFriendSyncTime. That field
	/// defaults to DateTime.MinValue, so the check is true until a sync time is stored.
	/// </summary>
	public bool isNecessaryKakaoFriendSync()
	{
		if((DateTime.Now - lastKatokFriendSyncTime).TotalMinutes > 10)
			return true;
		
		return false;
	}
	
	/// <summary>
	/// Working lists for the friend reconciliation chain. The reply handlers read and trim them, so
	/// they must stay unchanged between sending a request and receiving its reply.
	/// </summary>
	private List<KatokFriend> listRefreshedKatokFriends = new List<KatokFriend>();
	private List<KatokFriend> listDeletedKatokFriends = new List<KatokFriend>();
	private List<KatokFriend> listSignupFriend = new List<KatokFriend>();
	
	#region Delegate
	
	/// <summary>
	/// Starts the chain: the server's friend list replaces dictServerFriendInfo, keyed by
	/// HashedIDX, and a repeated hash would make Add throw. If any Kakao app friends need a server
	/// signup, that request goes first and its reply calls syncKakaoFriendInfo; otherwise syncing
	/// begins at once.
	/// </summary>
	private bool RequestFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error, List<KatokFriend> katokFriends)
	{
		//초기화시켜준다.
		listRefreshedKatokFriends.Clear();
		listDeletedKatokFriends.Clear();
		
		dictServerFriendInfo.Clear();
		
		for(int i = 0;i < katokFriends.Count;i++)
			dictServerFriendInfo.Add(katokFriends[i].HashedIDX, katokFriends[i]);
		
		
		List<KatokFriend> listToSignup = getSignupFriendList();
		if(listToSignup.Count > 0)
			NetworkManager.Instance.GetProxy().SignupFriendKakao(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.userInfo.AccountIDX, listToSignup);
		else
			syncKakaoFriendInfo();
		
		return true;
	}
	
	/// <summary>
	/// KakaoFriends.Instance.appFriends 친구 중에 카카오로부터 로그인 처리를 했어도 
	/// 서버에서 셋팅해주지 않거나 초대 했으나 서버에서 그 친구에게 아니라고 할 수도 있으니까.
	/// </summary>
	/// <returns>
	/// The signup friend list.
	/// </returns>
	private List<KatokFriend> getSignupFriendList()
	{
		// The shared field is cleared and returned itself, so the next call overwrites what an
		// earlier caller holds. It selects app friends with a positive user ID that the server
		// either lists with CanInvite 0 and FriendAccountIDX below 0, or does not list at all.
		// Friends in the second group are converted into new entries.
		listSignupFriend.Clear();
		for(int i = 0; i < KakaoFriends.Instance.appFriends.Count; i++)
		{
			if(dictServerFriendInfo.ContainsKey(KakaoFriends.Instance.appFriends[i].hashedTalkUserId) 
				&& dictServerFriendInfo[KakaoFriends.Instance.appFriends[i].hashedTalkUserId].CanInvite == 0)
			{
				if(Convert.ToInt64(KakaoFriends.Instance.appFriends[i].userid) > 0 
					&& dictServerFriendInfo[KakaoFriends.Instance.appFriends[i].hashedTalkUserId].FriendAccountIDX < 0)
				{
					listSignupFriend.Add(dictServerFriendInfo[KakaoFriends.Instance.appFriends[i].hashedTalkUserId]);
				}
			}
			else if(!dictServerFriendInfo.ContainsKey(KakaoFriends.Instance.appFriends[i].hashedTalkUserId) 
				&& Convert.ToInt64(KakaoFriends.Instance.appFriends[i].userid) > 0)
			{
				int iTempMSGBloced = KakaoFriends.Instance.appFriends[i].messageBlocked ? 1 : 0;
				listSignupFriend.Add(convertKatokFriendInfo(	KakaoFriends.Instance.appFriends[i],
																iTempMSGBloced,
																KakaoFriends.Instance.appFriends[i].hashedTalkUserId));
			}
		}
		
		return listSignupFriend;
	}

	/// <summary>
	/// 1차적으로는 리스트를 비교하여 업데이트 처리를 해준다.
	/// </summary>
	private void syncKakaoFriendInfo()
	{
		//초기화시켜준다.
		listRefreshedKatokFriends.Clear();
		// Both sets are recomputed from the current Kakao lists. With nothing to send, the success
		// delegate is called at once. With refreshed entries, the add request goes first and its
		// reply sends any deletions. Deletions alone go straight to the delete request.
		listDeletedKatokFriends.Clear();
		
		addListRefreshedKatokFriends(KakaoFriends.Instance.friends, 0);
		addListRefreshedKatokFriends(KakaoFriends.Instance.appFriends, 1);
		addDeletedKatokFriends(KakaoFriends.Instance.friends, KakaoFriends.Instance.appFriends);
		
		if(listRefreshedKatokFriends.Count == 0 && listDeletedKatokFriends.Count == 0)
		{
			if(ExternalPlatformManager.Instance.getFriendSuccessDel != null)
				ExternalPlatformManager.Instance.getFriendSuccessDel();
		}
		else if(listRefreshedKatokFriends.Count > 0)
			NetworkManager.Instance.GetProxy().AddFriendKakao(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.userInfo.AccountIDX, listRefreshedKatokFriends);
		else if(listRefreshedKatokFriends.Count == 0 && listDeletedKatokFriends.Count > 0)
			NetworkManager.Instance.GetProxy().DelFriendKakao(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.userInfo.AccountIDX, listDeletedKatokFriends);
	}

	private bool SignupFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error, List<KatokFriend> signupFriends, int numSignup, int classID, short itemCount)
	{
		// After a signup reply, syncing continues exactly as it does when no signup was needed.
		syncKakaoFriendInfo();
		return true;
	}
	
	private bool DelFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error, int delCount)
	{
		//보낸 리스트만한 개체의 숫자면 그만큼 삭제 해준 것이다.
		if(delCount < listDeletedKatokFriends.Count)
		{
			// delCount is how many entries the server handled. Sending 5 and getting 2 back
			// removes the first 2 and resends the other 3. A count at or above the list size ends
			// the chain with the success delegate.
			listDeletedKatokFriends.RemoveRange(0, delCount);
			NetworkManager.Instance.GetProxy().DelFriendKakao(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.userInfo.AccountIDX, listDeletedKatokFriends);
		}
		else if(ExternalPlatformManager.Instance.getFriendSuccessDel != null)
			ExternalPlatformManager.Instance.getFriendSuccessDel();

		return true;
	}
	
	private bool AddFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error, int addCount)
	{
		//보내준 리스트의 카운트와 리프레쉬된 카운트가 같으면 모두 추가나 수정 된 것이다.
		if(addCount < listRefreshedKatokFriends.Count)
		{
			// Same partial-batch handling for additions: sending 4 and getting addCount 1 resends
			// the last 3. Once every entry is added, pending deletions are sent next; otherwise
			// the chain ends with the success delegate.
			listRefreshedKatokFriends.RemoveRange(0, addCount);
			NetworkManager.Instance.GetProxy().AddFriendKakao(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.userInfo.AccountIDX, listRefreshedKatokFriends);
		}
		else if(listDeletedKatokFriends.Count > 0)
		{
			NetworkManager.Instance.GetProxy().DelFriendKakao(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.userInfo.AccountIDX, listDeletedKatokFriends);			
		}
		else if(ExternalPlatformManager.Instance.getFriendSuccessDel != null)
			ExternalPlatformManager.Instance.getFriendSuccessDel();
		
		return true;
	}
	#endregion
	
	/// <summary>
	/// 삭제 처리 되어야 할 카카오 친구 목록 정보에 대한 처리.
	/// 서버에 비교하여 없다면 faiend_accountIDX 가 -1이고 message_blocked가 1이면 되겠찌.
	/// </summary>
	/// <param name='listKakaoFriend'>
	/// List kakao friend.
	/// </param>
	/// <param name='listKakaoAppFriend'>
	/// List kakao app friend.
	/// </param>
	private void addDeletedKatokFriends(List<KakaoFriends.Friend> listKakaoFriend,
											List<KakaoFriends.Friend> listKakaoAppFriend)
	{
		// A copy: dictServerFriendInfo stays the server's list, which the Kakao friend popups show.
		Dictionary<string, KatokFriend> remainingFriendInfo = new Dictionary<string, KatokFriend>(dictServerFriendInfo);
		// Server entries whose hash appears in either Kakao list are dropped from the copy, and
		// whatever remains is queued for deletion.
		for(int i = 0;i < listKakaoFriend.Count;i++)
		{
			if(remainingFriendInfo.ContainsKey(listKakaoFriend[i].hashedTalkUserId))
			{
				remainingFriendInfo.Remove(listKakaoFriend[i].hashedTalkUserId);
			}
		}
		
		for(int j = 0;j < listKakaoAppFriend.Count;j++)
		{
			if(remainingFriendInfo.ContainsKey(listKakaoAppFriend[j].hashedTalkUserId))
			{
				remainingFriendInfo.Remove(listKakaoAppFriend[j].hashedTalkUserId);
			}
		}
		
		if(remainingFriendInfo.Count > 0)
		{
			foreach(KeyValuePair<string, KatokFriend> pair in remainingFriendInfo)
			{
				listDeletedKatokFriends.Add(pair.Value);
			}
		}
	}
	
	/// <summary>
	/// 추가나 수정 처리 되어야 할 카카오 친구 목록 정보에 대한 처리.
	/// </summary>
	/// <param name='listKakaoFriend'>
	/// List kakao friend.
	/// </param>
	private void addListRefreshedKatokFriends(List<KakaoFriends.Friend> listKakaoFriend, byte isAppFriend)
	{
		// Only friends already on the server list are checked, and a null server entry is skipped.
		// An entry is queued when its account ID, nickname, blocked flag or hash differs from the
		// server copy. Friends missing from the server list are not queued here.
		if(listKakaoFriend.Count == 0)
			return;
		
		for(int i = 0;i < listKakaoFriend.Count;i++)
		{
			string hashedIDX 	= listKakaoFriend[i].hashedTalkUserId;
			int iTempMSGBloced = listKakaoFriend[i].messageBlocked ? 1 : 0;
			if(dictServerFriendInfo.ContainsKey(hashedIDX))
			{
				KatokFriend tempFriend = new KatokFriend();
				tempFriend = dictServerFriendInfo[hashedIDX];
				
				KatokFriend katokFriend = dictServerFriendInfo[hashedIDX];
				
				if(katokFriend == null)
					continue;
				
				if(katokFriend.FriendAccountIDX.CompareTo(Convert.ToInt64(listKakaoFriend[i].userid)) == 0
					&& tempFriend.NickName.CompareTo(listKakaoFriend[i].nickname) == 0 
					&& tempFriend.MessageBlocked.CompareTo((byte)iTempMSGBloced) == 0 
					&& tempFriend.HashedIDX.CompareTo(listKakaoFriend[i].hashedTalkUserId) == 0)
				{
					//이 경우는 넘기는 것.
				}
				else
				{
					listRefreshedKatokFriends.Add(convertKatokFriendInfo(listKakaoFriend[i], iTempMSGBloced, hashedIDX));
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// 기타부분 0으로 초기화 처리.
	/// </summary>
	/// <param name='kakaoFriend'>
	/// Kakao friend.
	/// </param>
	/// <param name='blocked'>
	/// Message blocked.
	/// </param>
	/// <param name='hashedTalkUserID'>
	/// Hashed talk user identifier.
	/// </param>
	private KatokFriend convertKatokFriendInfo(KakaoFriends.Friend kakaoFriend, int blocked, string hashedTalkUserID)
	{
		// Only the Kakao fields are filled in. The invite flags are set to 0, the nickname text
		// left empty and the gift date set to the current time.
		KatokFriend katokFriend = new KatokFriend();
		katokFriend.FriendAccountIDX 	= Convert.ToInt64(kakaoFriend.userid);
		katokFriend.NickName 			= kakaoFriend.nickname;
		katokFriend.MessageBlocked 		= (byte)blocked;
		katokFriend.HashedIDX			= kakaoFriend.hashedTalkUserId;
		katokFriend.CanInvite			= 0;			
		katokFriend.SignupInvite		= 0;
		katokFriend.Level				= -1;	//음수면 다시 서버에서 채워넣음
		katokFriend.NickMonta			= string.Empty;
		katokFriend.SendGiftDate		= DateTime.Now;
		
		return katokFriend;
	}
	#endregion
	#region GachaMileage
	
	/// <summary>
	/// Mileage is stored as property 9992, alongside the other properties, and reads as 0 when that
	/// property is absent.
	/// </summary>
	public int GetGachaMileage()
	{
		int iMileage = 0;
		
		if(Instance.propDict.ContainsKey(9992))
		{
			iMileage = Instance.propDict[9992].Value;
		}
		
		return iMileage;
	}

	public void SetGachaMileage(int mileage)
	{
		Property tempProperty = new Property();
		
		tempProperty.PropertyID = 9992;
		tempProperty.Value = mileage;
		
		SetProperty(tempProperty);
	}
	
	/// <summary>
	/// Carries full tens out of the total. A stored 7 plus 5 gives 12, so 2 is stored and 1
	/// returned; a stored 0 plus 25 stores 5 and returns 2. Totals below 10 are stored unchanged
	/// and return 0.
	/// </summary>
	public int AddGachaMileage(int mileage)
	{
		int iResultMileage = GetGachaMileage() + mileage;
		int iOverMileage = 0;
		if(iResultMileage >= 10)
		{
			iOverMileage = iResultMileage / 10;
			iResultMileage = iResultMileage % 10;
		}
		SetGachaMileage(iResultMileage);
		
		return iOverMileage;
	}
	
	#endregion GachaMileage
	
	#region Deck ( Only Hardcord Deck No. 1 )
	
	/// <summary>
	/// Does nothing if the current deck number has no entry. Otherwise all six slots are cleared
	/// first, so positions the deck lacks end up empty. Each one-based position N then fills slot
	/// N-1: position 1 goes to slot 0 and position 6 to slot 5.
	/// </summary>
	public void SetCurrentDeckToMonInfoPartyIndex()
	{
		if (!deck.ContainsKey(userInfo.Deck)) return;
		
		for (int i = 0; i < 6; i++)
			monInfoPartyIndex[i] = Guid.Empty;
		foreach (KeyValuePair<byte, Guid> pair in deck[userInfo.Deck])
			monInfoPartyIndex[pair.Key - 1] = pair.Value;
	}
	#endregion
}
