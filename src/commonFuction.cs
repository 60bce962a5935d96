/*
 * Fills a monster slot widget (portrait textures, background, frame and alignment, rarity and
 * species icons) from monster data. Each overload builds a Monster from a different source record,
 * copying class ID and evolution and, where the source has them, enhance, reborn and the three
 * type fields read from MonsterInfoManager by class ID, then forwards to the Monster overload.
 * That overload first schedules atlas loads for each supplied sprite, then draws an empty slot
 * when the monster is null, or otherwise picks textures and sprite names from the monster's
 * fields.
 */
using UnityEngine;
using Nettention.Proud;
public class commonFuction {

	static public void SetMonsterBox( bool isBigMonsterBox, Messages msg, UITexture mbTexture, UITexture mbTexture_, UISprite mbBG, UISprite mbFrame,
	                                 UISprite mbAlignment, UISprite mbRarity, UISprite mbSpecies)
	{
		// Only class ID, evolution and enhance are copied, and the alignment, rarity and species
		// sprites are forwarded as null, so this overload leaves those icons untouched even when
		// they are passed in.
		Monster monInfo = new Monster();
		monInfo.ClassID = msg.classID;
		monInfo.Evolution = msg.Evolution;
		monInfo.Enhance = msg.Enhance;
		
		SetMonsterBox(isBigMonsterBox, monInfo, mbTexture ,mbTexture_, mbBG, mbFrame, null, null, null, null);
	}

	static public void SetMonsterBox( bool isBigMonsterBox, Friend frInfo, UITexture mbTexture, UITexture mbTexture_, UISprite mbBG, UISprite mbFrame,
	                                 UISprite mbAlignment, UISprite mbRarity, UISprite mbSpecies)
	{
		// Reborn is copied too, so a reborn friend gets the reborn frame; alignment, rarity and
		// species come from the monster table entry for the friend's class ID.
		Monster monInfo = new Monster();
		monInfo.ClassID = frInfo.ClassID;
		monInfo.Evolution = frInfo.Evolution;
		monInfo.Enhance = frInfo.Enhance;
		monInfo.Reborn = frInfo.Reborn;
		monInfo.Alignment = (Monster.e_alignment)MonsterInfoManager.Instance[frInfo.ClassID].Alignment;
		monInfo.Rarity = (Monster.e_rarity)MonsterInfoManager.Instance[frInfo.ClassID].Rarity;
		monInfo.Species = (Monster.e_species)MonsterInfoManager.Instance[frInfo.ClassID].Species;
		SetMonsterBox(isBigMonsterBox, monInfo, mbTexture ,mbTexture_ ,mbBG, mbFrame, mbAlignment, mbRarity, mbSpecies, null);
	}
	
	static public void SetMonsterBox( bool isBigMonsterBox, TowerInfo twInfo, UITexture mbTexture, UITexture mbTexture_, UISprite mbBG, UISprite mbFrame,
	                                 UISprite mbAlignment, UISprite mbRarity, UISprite mbSpecies)
	{
		// The tower grade becomes the evolution used in the portrait texture name; enhance and
		// reborn are not set here.
		Monster monInfo = new Monster();
		monInfo.ClassID = twInfo.MonID;
		monInfo.Evolution = (byte)twInfo.Grade;
		monInfo.Alignment = (Monster.e_alignment)MonsterInfoManager.Instance[twInfo.MonID].Alignment;
		monInfo.Rarity = (Monster.e_rarity)MonsterInfoManager.Instance[twInfo.MonID].Rarity;
		monInfo.Species = (Monster.e_species)MonsterInfoManager.Instance[twInfo.MonID].Species;
		SetMonsterBox(isBigMonsterBox, monInfo, mbTexture ,mbTexture_ ,mbBG, mbFrame, mbAlignment, mbRarity, mbSpecies, null);
	}

	static public void SetMonsterBox( bool isBigMonsterBox, RaidRankItem raidRankItem, UITexture mbTexture, UITexture mbTexture_, UISprite mbBG, UISprite mbFrame,
	                                 UISprite mbAlignment, UISprite mbRarity, UISprite mbSpecies)
	{
		// Rank entries carry only a monster ID, so evolution is fixed at 0 and the base-form
		// portrait is loaded.
		Monster monInfo = new Monster();
		monInfo.ClassID = raidRankItem.MonsterID;
		monInfo.Evolution = 0;
		monInfo.Alignment = (Monster.e_alignment)MonsterInfoManager.Instance[raidRankItem.MonsterID].Alignment;
		monInfo.Rarity = (Monster.e_rarity)MonsterInfoManager.Instance[raidRankItem.MonsterID].Rarity;
		monInfo.Species = (Monster.e_species)MonsterInfoManager.Instance[raidRankItem.MonsterID].Species;
		SetMonsterBox(isBigMonsterBox, monInfo, mbTexture ,mbTexture_ ,mbBG, mbFrame, mbAlignment, mbRarity, mbSpecies, null);
	}
	
	static public void SetMonsterBox( bool isBigMonsterBox, TowerRankItem towerRankItem, UITexture mbTexture, UITexture mbTexture_, UISprite mbBG, UISprite mbFrame,
	                                 UISprite mbAlignment, UISprite mbRarity, UISprite mbSpecies)
	{
		// Same as the raid rank overload: evolution 0 and type fields from the monster table.
		Monster monInfo = new Monster();
		monInfo.ClassID = towerRankItem.MonsterID;
		monInfo.Evolution = 0;
		monInfo.Alignment = (Monster.e_alignment)MonsterInfoManager.Instance[towerRankItem.MonsterID].Alignment;
		monInfo.Rarity = (Monster.e_rarity)MonsterInfoManager.Instance[towerRankItem.MonsterID].Rarity;
		monInfo.Species = (Monster.e_species)MonsterInfoManager.Instance[towerRankItem.MonsterID].Species;
		SetMonsterBox(isBigMonsterBox, monInfo, mbTexture ,mbTexture_ ,mbBG, mbFrame, mbAlignment, mbRarity, mbSpecies, null);
	}

	/// <summary>
	/// del is forwarded to the mbTexture load for the empty slot and for regular monsters; every
	/// other texture and atlas load here gets null.
	/// </summary>
	static public void SetMonsterBox( bool isBigMonsterBox, 
	                                 Monster monInfo, 
	                                 UITexture mbTexture,
	                                 UITexture mbTexture_, 
	                                 UISprite mbBG,
	                                 UISprite mbFrame,
	                                 UISprite mbAlignment = null, 
	                                 UISprite mbRarity = null, 
	                                 UISprite mbSpecies = null, 
	                                 MTAssetLoading.DelOnDestroy del = null)
	{
		// Each supplied sprite first gets its atlas scheduled with a default sprite name; the
		// branches below then set the name for the actual monster or empty slot.
		if( mbBG != null )
		{
			AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule (mbBG, "monsterImageAtlas", "Field/monsterImageAtlas/monsterImageAtlas", "monster_slot_00",
			                                                                     null);
		}
		if( mbFrame != null )
		{
			AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule (mbFrame, "monsterboxAtlas", "Field/monsterImageAtlas/monsterboxAtlas",
			                                                                     "monsternext-03", null);
		}
		if( mbAlignment != null )
		{
			AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule (mbAlignment, "monsterboxAtlas", "Field/monsterImageAtlas/monsterboxAtlas",
			                                                                     "icon_dark", null);
		}
		if( mbRarity != null )
		{
			AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule (mbRarity, "monsterboxAtlas", "Field/monsterImageAtlas/monsterboxAtlas",
			                                                                     "icon_rarity common", null);
		}
		if( mbSpecies != null )
		{
			AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule (mbSpecies, "monsterboxAtlas", "Field/monsterImageAtlas/monsterboxAtlas",
			                                                                     "icon_ancient", null);
		}
		
		// A null monster draws an empty slot: the closed-slot texture, the secondary texture
		// hidden, the default background, a frame chosen by box size and all three icons disabled.
		if( monInfo == null )
		{
			if( mbTexture != null )
			{
				AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule( mbTexture, "monster_close", "monsterBox_/monsterBox_Image/monster_close", del);
				mbTexture.enabled = true;
			}
			if( mbTexture_ != null )
			{
				mbTexture_.gameObject.SetActive(false);
			}
			if( mbBG != null )
			{
				mbBG.spriteName = "monster_slot_00";
			}
			if( mbFrame != null )
			{
				if( isBigMonsterBox )
				{
					mbFrame.spriteName = "monster-03";
				}
				else
				{
					mbFrame.spriteName = "monster_line_02";
				}
			}
			if( mbAlignment != null )
			{
				mbAlignment.enabled = false;
			}
			if( mbRarity != null )
			{
				mbRarity.enabled = false;
			}
			if( mbSpecies != null )
			{
				mbSpecies.enabled = false;
			}
		}
		else
		{
			// Icons are re-enabled because a reused widget may have been disabled by an earlier
			// empty-slot call.
			if( mbAlignment != null )
			{
				mbAlignment.enabled = true;
			}
			if( mbRarity != null )
			{
				mbRarity.enabled = true;
			}
			if( mbSpecies != null )
			{
				mbSpecies.enabled = true;
			}
			// Class 29999 loads a fixed texture from the monsterBox_ folder into mbTexture only,
			// leaving mbTexture_ as it was.
			if( monInfo.ClassID == 29999 )
			{
				string tianaPath = string.Format ("{0}mb_tiana_dark", "monsterBox_/monsterBox_Image/");
				AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(mbTexture, "mb_tiana_dark", tianaPath, null);
			}
			else
			{
				// Example: ClassID 1203 at Evolution 2 gives name "mb_1203_2" and path
				// "monsterBox/monsterBox_Image/mb_1203_2"; both textures load this same asset.
				string texName = string.Format ("mb_{0}_{1}", monInfo.ClassID, monInfo.Evolution);
				string texPath = string.Format ("{0}mb_{1}_{2}", "monsterBox/monsterBox_Image/", monInfo.ClassID, monInfo.Evolution);
				
				if( mbTexture != null ) {
					AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(mbTexture, texName, texPath, del);
				}
				if( mbTexture_ != null ) {
					AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(mbTexture_, texName, texPath, null);
					// The secondary texture is reactivated because the empty-slot path deactivates
					// it.
					mbTexture_.gameObject.SetActive(true);
				}
			}
			if( mbBG != null )
			{
				// Any positive enhance picks the alternate background; zero or less keeps the
				// default.
				if( monInfo.Enhance > 0 ){
					mbBG.spriteName = "monster_slot_01";
				} else {
					mbBG.spriteName = "monster_slot_00";
				}
			}
			
			if( mbFrame != null )
			{
				// A frame already showing "monster-04" is never replaced here; otherwise a
				// positive reborn count picks the reborn frame for the box size and anything else
				// picks the normal frame.
				if( monInfo.Reborn > 0 && mbFrame.spriteName != "monster-04" )
				{
					if( isBigMonsterBox )
					{
						mbFrame.spriteName = "monsternext-03";
					}
					else
					{
						mbFrame.spriteName = "monster_line_03";
					}
				}
				else if (mbFrame.spriteName != "monster-04")
				{
					if( isBigMonsterBox )
					{
						mbFrame.spriteName = "monster-03";
					}
					else
					{
						mbFrame.spriteName = "monster_line_02";
					}
				}
			}
			if( mbAlignment != null )
			{

				// Here and for rarity and species below, a value matching none of the listed cases
				// leaves the sprite name from the atlas load or an earlier call.
				if( monInfo.Alignment == Monster.e_alignment.EVIL )
				{
					mbAlignment.spriteName = "icon_dark";
				}
				else if(monInfo.Alignment == Monster.e_alignment.GOOD )
				{
					mbAlignment.spriteName = "icon_light";
				}
				else if(monInfo.Alignment == Monster.e_alignment.NEUTRAL )
				{
					mbAlignment.spriteName = "icon_neutrality";
				}
			}
			if( mbRarity != null )
			{
				if( monInfo.Rarity == Monster.e_rarity.COMMON )
				{
					mbRarity.spriteName = "icon_rarity common";
				}
				else if(monInfo.Rarity == Monster.e_rarity.UNCOMMON )
				{
					mbRarity.spriteName = "icon_rarity uncommon";
				}
				else if(monInfo.Rarity == Monster.e_rarity.RARE )
				{
					mbRarity.spriteName = "icon_rarity rare";
				}
				else if(monInfo.Rarity == Monster.e_rarity.LEGEND )
				{
					mbRarity.spriteName = "icon_rarity legend";
				}
				else if(monInfo.Rarity == Monster.e_rarity.UNIQUE )
				{
					mbRarity.spriteName = "icon_rarity unique";
				}
			}
			if( mbSpecies != null )
			{
				if( monInfo.Species == Monster.e_species.ANCIENT )
				{
					mbSpecies.spriteName = "icon_ancient";
				}
				else if(monInfo.Species == Monster.e_species.HUMANOID )
				{
					mbSpecies.spriteName = "icon_humanoid";
				}
				else if(monInfo.Species == Monster.e_species.IMOTAL )
				{
					mbSpecies.spriteName = "icon_immortal";
				}
				else if(monInfo.Species == Monster.e_species.SPIRIT )
				{
					mbSpecies.spriteName = "icon_spirit";
				}
				else if(monInfo.Species == Monster.e_species.UNDEAD )
				{
					mbSpecies.spriteName = "icon_undead";
				}
				else if(monInfo.Species == Monster.e_species.WILDBEAST )
				{
					mbSpecies.spriteName = "icon_wild beast";
				}
			}
		}
	}

}
