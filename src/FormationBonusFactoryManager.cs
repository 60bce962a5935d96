/*
 * Works out which formation bonuses a lineup of up to six monsters earns and sums their stat
 * changes. setFormationBonusList copies the lineup into slot0MonInfo and tests each definition in
 * FormationBonusManager.Instance.formationBonusDict against it. Each definition that is met adds a
 * formationBonus to fbList, a met bonus naming another met one as PrevID switches that one's
 * USEFLAG off, and the totals add only flagged entries. The list, slots and totals are reset on
 * every call, and the returned list is that same fbList, so the next call clears and refills it.
 */
using UnityEngine;
using System.Collections.Generic;

public class FormationBonusFactoryManager : MonoBehaviour {

	private static FormationBonusFactoryManager _instance = null;

	public static FormationBonusFactoryManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject("FormationBonusFactoryManager").AddComponent<FormationBonusFactoryManager>();
			}
			return _instance;
		}
	}

	//constant
	public const int MONSTER_TOTAL_COUNT = 3;
	/// <summary>
	/// Size of the slot array. Formation type 1 checks all six slots; type 0 and any other type
	/// check only the first MONSTER_TOTAL_COUNT (3).
	/// </summary>
	public const int MONSTER_FULL_COUNT = 6;



	//property
	List<formationBonus> fbList = new List<formationBonus>();

	//main member variable
	Monster[] slot0MonInfo = new Monster[MONSTER_FULL_COUNT];

	/// <summary>
	/// Running sums written by setTotalFormationBonusValue; they are zeroed at the start of each
	/// setFormationBonusList call, so they reflect only the latest lineup.
	/// </summary>
	public int totalATK_UP { get; set; }
	public int totalDEF_UP { get; set; }
	public int totalHP_UP { get; set; }
	public int totalOPP_ATK_DOWN { get; set; }
	public int totalOPP_DEF_DOWN { get; set; }
	public int totalOPP_HP_DOWN { get; set; }

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	}

	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	void OnApplicationQuit()
	{
		Destroy(_instance);
	}

	/// <summary>
	/// Empties the bonus list and zeroes all six totals; setFormationBonusList does this itself
	/// before evaluating.
	/// </summary>
	public void setClearFormationBonus()
	{
		fbList.Clear();
		totalATK_UP = 0;
		totalDEF_UP = 0;
		totalHP_UP = 0;
		totalOPP_ATK_DOWN = 0;
		totalOPP_DEF_DOWN = 0;
		totalOPP_HP_DOWN = 0;

	}

	/// <summary>
	/// Packs the main monsters into the first slots and the sub monsters after them, so with three
	/// of each the mains sit in slots 0 to 2, the slots that type 0 formations check. More than six
	/// combined throws IndexOutOfRangeException; fewer leave the remaining slots null.
	/// </summary>
	public List<formationBonus> setFormationBonusList2(Monster[] SelectedMainMonsters, Monster[] SelectedSubMonsters)
	{
		int i = 0;

		Monster[] SelectedAllMonsters = new Monster[MONSTER_FULL_COUNT];

		foreach(Monster mon in SelectedMainMonsters)
		{
			SelectedAllMonsters[i] = mon;
			i++;
		}

		foreach(Monster mon in SelectedSubMonsters)
		{
			SelectedAllMonsters[i] = mon;
			i++;
		}

		return setFormationBonusList(SelectedAllMonsters);
	}

	public List<formationBonus> setFormationBonusList(Monster[] SelectedMainMonsters)
	{

		//init
		int i = 0;
		// Copies at most six entries. Extra entries in a longer array are ignored, and a shorter
		// array has its remaining slots set to null below, so no monster from an earlier call
		// carries over.
		for(; i < MONSTER_FULL_COUNT && i < SelectedMainMonsters.GetLength(0) ; i++)
		{
			slot0MonInfo[i] = SelectedMainMonsters[i];
		}

		for(; i < MONSTER_FULL_COUNT ; i++)
		{
			slot0MonInfo[i] = null;
		}

		setClearFormationBonus();

		//list size equal with FormationBonusManager.Instance.formationBonusDict	
		foreach(KeyValuePair<int, FormationBonusManager.FormationBonusInfo> val in FormationBonusManager.Instance.formationBonusDict)
		{
			// For each definition: check_coun is how many slots and condition entries are read,
			// check_formationCondition turns false on the first failed condition, and
			// check_Condition marks slots already used to meet a condition so one monster cannot
			// count twice.
			int check_coun;

			bool check_formationCondition = true;
			bool check_subCondition = false;
			bool[] check_Condition = new bool[MONSTER_FULL_COUNT];

			FormationBonusManager.FormationBonusInfo tempFB = val.Value;

			if(tempFB.FormationType == 0)//formation type is main
			{
				check_coun = MONSTER_TOTAL_COUNT;
			}
			else if(tempFB.FormationType == 1)//formation type is sub
			{
				check_coun = MONSTER_FULL_COUNT;
			}
			else
			{
				check_coun = MONSTER_TOTAL_COUNT;
			}

			// Conditions and MonIDs are indexed by the condition number i up to check_coun, so
			// each definition needs at least that many entries. A failure is noticed at the top of
			// the next pass, which ends the loop there; a failure on the last condition ends the
			// loop normally.
			for(i = 0 ; i < check_coun ; i++)
			{
				//condition check
				//  if a condition failed : break
				if(!check_formationCondition)
					break;

				// Each matching case claims the first unclaimed non-null slot that meets it, in
				// slot order, so matching is greedy by condition order. With conditions RARE then
				// monster ID 101, and slots 0 (RARE, ID 101) and 1 (RARE, ID 202), RARE takes slot
				// 0 and the ID condition finds no free slot. Code 0 and any code without a case
				// impose nothing.
				switch(tempFB.Conditions[i])
				{

					//condition check for each id
				case 0:

					break;
					//몬스터ID
				case 99:
					// Code 99 compares the slot's ClassID with MonIDs[i]; MonIDs is read only for
					// this code.
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {

						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && tempFB.MonIDs[i] == slot0MonInfo[j].ClassID)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}

					break;
					//레어도
				case 1:
					// Codes 1 to 5 test Rarity (COMMON, UNCOMMON, RARE, LEGEND, UNIQUE), 6 to 11
					// test Species, 12 to 14 test Alignment, 15 to 22 test Tier 1 to 8, 27 tests
					// Tier 9, and 23 to 25 test Potential. All of them use the same
					// claim-first-free-slot loop.
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {

						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Rarity == Monster.e_rarity.COMMON)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}

					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}

					break;
				case 2:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) 
					{

						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Rarity == Monster.e_rarity.UNCOMMON)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}

					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}

					break;
				case 3:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {

						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Rarity == Monster.e_rarity.RARE)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 4:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {

						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Rarity == Monster.e_rarity.LEGEND)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 5:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {

						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Rarity == Monster.e_rarity.UNIQUE)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
					//종족
				case 6:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Species == Monster.e_species.HUMANOID)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}


					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}

					break;
				case 7:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Species == Monster.e_species.UNDEAD)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 8:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Species == Monster.e_species.WILDBEAST)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 9:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Species == Monster.e_species.IMOTAL)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 10:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Species == Monster.e_species.SPIRIT)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 11:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Species == Monster.e_species.ANCIENT)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
					//성향
				case 12:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Alignment == Monster.e_alignment.GOOD)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 13:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Alignment == Monster.e_alignment.NEUTRAL)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 14:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Alignment == Monster.e_alignment.EVIL)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
					//몬스터 티어
				case 15:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Tier == (int)FELT_EnumMonsterTier.TIER_1)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 16:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Tier == (int)FELT_EnumMonsterTier.TIER_2)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 17:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Tier == (int)FELT_EnumMonsterTier.TIER_3)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 18:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Tier == (int)FELT_EnumMonsterTier.TIER_4)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 19:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Tier == (int)FELT_EnumMonsterTier.TIER_5)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}

					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 20:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Tier == (int)FELT_EnumMonsterTier.TIER_6)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}
					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 21:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Tier == (int)FELT_EnumMonsterTier.TIER_7)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}
					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 22:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Tier == (int)FELT_EnumMonsterTier.TIER_8)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}
					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				// Code 27 maps to TIER_9, out of sequence with codes 15 to 22 for tiers 1 to 8.
				case 27:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) 
					{
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Tier == (int)FELT_EnumMonsterTier.TIER_9)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}
					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
					//character type
				case 23:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) 
					{
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Potential == Monster.e_potential.ATTACK)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}
					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 24:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Potential == Monster.e_potential.DEFENCE)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}
					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				case 25:
					check_subCondition = false;
					for(int j = 0 ; j < check_coun ; j++) {
						if(check_Condition[j])
							continue;

						if(slot0MonInfo[j] != null && slot0MonInfo[j].Potential == Monster.e_potential.BALANCE)
						{
							check_Condition[j] = true;
							check_subCondition = true;
							break;
						}
					}
					if(!check_subCondition) 
					{
						check_formationCondition = false;
					}
					break;
				// Compares slot i, the slot with the same index as the condition, against slot 0's
				// Level instead of searching. At i 0 it compares slot 0 with itself and passes
				// whenever slot 0 holds a monster. It marks slot i claimed but ignores earlier
				// claims, and a null slot 0 or slot i fails.
				case 26:
					//same level
					if(slot0MonInfo[0] != null && slot0MonInfo[i] != null &&  slot0MonInfo[i].Level == slot0MonInfo[0].Level)
					{
						check_Condition[i] = true;
					}
					else
					{
						check_formationCondition = false;
					}
					break;
				}
			}

			// Only definitions whose every condition held become list entries, in the dictionary's
			// enumeration order.
			if(check_formationCondition)
			{
				formationBonus fb = new formationBonus();
				//formation info set
				fb.init(tempFB); 


				fbList.Add(fb);
			}

		}

		//upper formatoin bonus and low formation bonus pick
		foreach(formationBonus forinfo in fbList)
		{

			// A met bonus with a nonzero PrevID switches off the met bonus it names, so in a chain
			// all lower steps are dropped: if A names B, B names C, and all three are met, only A
			// keeps USEFLAG. A PrevID pointing at a bonus that was not met changes nothing.
			if(FormationBonusManager.Instance.formationBonusDict[forinfo.formationID].PrevID != 0)
			{
				int prevformationid =  FormationBonusManager.Instance.formationBonusDict[forinfo.formationID].PrevID;
				foreach(formationBonus fbsearch in fbList)
				{
					if(fbsearch.formationID == prevformationid)
					{
						fbsearch.USEFLAG = false;
					}
				}
			}

		}

		// Totals are summed after the USEFLAG pass, so superseded bonuses contribute nothing.
		setTotalFormationBonusValue();

		return fbList;
	}

	/// <summary>
	/// Adds onto the current totals rather than assigning them, which relies on
	/// setClearFormationBonus having zeroed them earlier in the same call.
	/// </summary>
	private void setTotalFormationBonusValue()
	{
		foreach(formationBonus fbtemp in fbList)
		{
			if(fbtemp.USEFLAG == true)
			{
				totalATK_UP += fbtemp.ATK_UP;
				totalDEF_UP += fbtemp.DEF_UP;
				totalHP_UP += fbtemp.HP_UP;
				totalOPP_ATK_DOWN += fbtemp.OPP_ATK_DOWN;
				totalOPP_DEF_DOWN += fbtemp.OPP_DEF_DOWN;
				totalOPP_HP_DOWN += fbtemp.OPP_HP_DOWN;
			}
		}

	}

}
