/*
 * Static helpers that turn monster numbers into display values: level caps, localized evolution,
 * reinforcement and rarity names, experience text, progress bar ratios and consume-type checks.
 * Text comes from TextTableManager by numeric ID, monster data from MonsterInfoManager and
 * MaterialManager, and experience rows from MonsterExpTableManager by level and EXP type.
 * getMonsterExp supplies the in-level experience that both the experience text and the slider
 * ratio build on.
 */
using UnityEngine;
using System.Text;


public class monsterDetailInfo {

	/// <summary>
	/// Base cap for rarity 1 to 5 is 30, 40, 50, 60, 70, plus 10 per reinforce, then clamped to 40,
	/// 60, 80, 90, 100. Example: rarity 3 with reinforce 2 gives 70; rarity 1 with reinforce 2
	/// gives 50, clamped to 40. Any other rarity gets base 0 and no clamp, so the result is
	/// reinforce * 10.
	/// </summary>
	static public int getMaxLevel(int rarity, int reinforce)
	{
		int maxLevel = 0;

		if( rarity == 1 )
		{
			maxLevel = maxLevel + 30;
		}
		else if(rarity == 2 )
		{
			maxLevel = maxLevel + 40;
		}
		else if(rarity == 3 )
		{
			maxLevel = maxLevel + 50;
		}
		else if(rarity == 4 )
		{
			maxLevel = maxLevel + 60;
		}
		else if(rarity == 5 )
		{
			maxLevel = maxLevel + 70;
		}

		maxLevel = maxLevel + ( reinforce * 10 );
		
		if( rarity == 1 )
		{
			if( maxLevel > 40 )
			{
				maxLevel = 40;
			}
		}
		else if(rarity == 2 )
		{
			if( maxLevel > 60 )
			{
				maxLevel = 60;
			}
		}
		else if(rarity == 3 )
		{
			if( maxLevel > 80 )
			{
				maxLevel = 80;
			}
		}
		else if(rarity == 4 )
		{
			if( maxLevel > 90 )
			{
				maxLevel = 90;
			}
		}
		else if(rarity == 5 )
		{
			if( maxLevel > 100 )
			{
				maxLevel = 100;
			}
		}
		return maxLevel;
	}


	/// <summary>
	/// Values 0, 1 and 2 map to their text entries; any other value returns null.
	/// </summary>
	static public string getReinforcementString(byte evol)
	{
		switch(evol)
		{
		case 0:
			return TextTableManager.Instance.getText (810273);
		case 1:
			return TextTableManager.Instance.getText (810274);
		case 2:
			return TextTableManager.Instance.getText (810275);
		default:
			return null;
		}
	}
	static public string getMonsterName(int monClassID)
	{
		// Material IDs are looked up in MaterialManager and all others in MonsterInfoManager; an
		// ID absent from the chosen dictionary returns null before the indexer is used.
		if( MonsterInfoManager.isMaterialMonster (monClassID) )
		{
			if( MaterialManager.Instance.materialInfoDict.ContainsKey(monClassID) == false )
			{
				return null;
			}
			return TextTableManager.Instance.getText(MaterialManager.Instance[monClassID].NameID);
		}
		else
		{
			if( MonsterInfoManager.Instance.monsterInfoDict.ContainsKey(monClassID) == false )
			{
				return null;
			}
			return TextTableManager.Instance.getText(MonsterInfoManager.Instance[monClassID].MonNameTextID);
		}
	}
	static public string getMonsterExpString(Monster monInfo)
	{
		// At max level the text shows the ExpRequires of the Level - 1 entry as both current and
		// required, so it reads as full.
		if( monInfo.Level == monInfo.MaxLevel ) 
		{
			MonsterExpInfo maxExp = MonsterExpTableManager.Instance.getMonsterExpInfo( monInfo.Level - 1 , monInfo.EXPType ); 
			return new StringBuilder().AppendFormat(TextTableManager.Instance.getText(810145), maxExp.ExpRequires, maxExp.ExpRequires).ToString();
		}
		
		float curExp = getMonsterExp(monInfo);
		// Below max level, the current value is the in-level experience and the target is the
		// ExpRequires of the current level's entry.
		MonsterExpInfo monExpTable = MonsterExpTableManager.Instance.getMonsterExpInfo( monInfo.Level, monInfo.EXPType ); 
		return new StringBuilder().AppendFormat(TextTableManager.Instance.getText(810145), curExp, monExpTable.ExpRequires).ToString();
		
	}
	static public float getMonsterExp(Monster monInfo)
	{
		// Subtracts the AccExp of the Level - 1 entry from the total Exp, e.g. Exp 1500 with
		// AccExp 1200 gives 300.
		MonsterExpInfo curMonExpTable = MonsterExpTableManager.Instance.getMonsterExpInfo( monInfo.Level - 1 , monInfo.EXPType ); 
		float curExp = monInfo.Exp - curMonExpTable.AccExp;
		return curExp;
	}

	static public float getMonsterSliderValue(Monster monInfo)
	{
		// Max level returns a full bar; otherwise the ratio is in-level experience over the
		// current level's requirement, e.g. 300 of 600 gives 0.5.
		if( monInfo.Level == monInfo.MaxLevel ) 
		{
			return 1;
		}
		
		float curExp = getMonsterExp(monInfo);
		MonsterExpInfo monExpTable = MonsterExpTableManager.Instance.getMonsterExpInfo( monInfo.Level, monInfo.EXPType ); 
		return curExp / monExpTable.ExpRequires;
	}

	/// <summary>
	/// Same 0 to 2 mapping as getReinforcementString with different text entries; other values
	/// return null.
	/// </summary>
	static public string getEvolutionString(byte evol)
	{
		switch(evol)
		{
		case 0:
			return TextTableManager.Instance.getText (810267);
		case 1:
			return TextTableManager.Instance.getText (810268);
		case 2:
			return TextTableManager.Instance.getText (810269);
		default:
			return null;
		}
	}

	static public string getRarityName( byte Rarity )
	{
		// Unknown rarity values return the empty string, unlike the evolution and reinforcement
		// helpers, which return null.
		string sRetValue = string.Empty;
		switch( Rarity )
		{
		case 1:
			sRetValue = TextTableManager.Instance.getText (810288);
			break;
		case 2:
			sRetValue = TextTableManager.Instance.getText (810289);
			break;
		case 3:
			sRetValue = TextTableManager.Instance.getText (810290);
			break;
		case 4:
			sRetValue = TextTableManager.Instance.getText (810291);
			break;
		case 5:
			sRetValue = TextTableManager.Instance.getText (810292);
			break;
		default:
			break;
		}
		return sRetValue;
	}

	static public bool isMonsterCoin(e_consume type)
	{
		// Normal, event and mix monster consume types count as monster coins.
		if( type == e_consume.e_normal_monster 
		   || type == e_consume.e_event_monster
		   || type == e_consume.e_mix_monster)
		{
			return true;
		}
		return false;
	}

	static public bool isItem(e_consume type)
	{
		// Only training, evolution and reinforce materials count as items; potions, tokens,
		// recipes and tickets have their own checks.
		if( type == e_consume.e_training_material
		   || type == e_consume.e_evolution_material
		   || type == e_consume.e_reinforce_material)
		{
			return true;
		}
		return false;
	}
	
	static public bool isRecipe(e_consume type)
	{
		if( type == e_consume.e_recipe )
		{
			return true;
		}
		return false;
	}
	
	static public bool isToken(e_consume type)
	{
		if( type == e_consume.e_token )
		{
			return true;
		}
		return false;
	}
	
	static public bool isPotion(e_consume type)
	{
		if( type == e_consume.e_bp_potion || type == e_consume.e_hp_potion)
		{
			return true;
		}
		return false;
	}
	
	static public bool isGachaTicket(e_consume type)
	{
		if( type == e_consume.e_gacha_ticket )
		{
			return true;
		}
		return false;
	}
	
	static public bool isFriendPoint(e_consume type)
	{
		if( type == e_consume.e_friend_point )
		{
			return true;
		}
		return false;
	}
	
	static public bool isTiana(e_consume type)
	{
		if( type == e_consume.e_tiana )
		{
			return true;
		}
		return false;
	}

	static public int getTowerIDByMonsterClassID( int monsterID )
	{
		// The tower ID is the SpriteNumber of the monster table entry for this class ID.
		MonsterInfo mTable = MonsterInfoManager.Instance[monsterID];
		return mTable.SpriteNumber;
	}
}
