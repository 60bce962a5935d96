/*
 * Shows one main party slot: the monster box, its stat totals with the friend bonus applied, and
 * how much each stat gains from the friend. Init measures that gain by reading party stats,
 * selecting the friend and its skill, reading again, then clearing both; the differences are
 * returned through out parameters. Update then keeps a regeneration timer overlay in step with
 * UserManager and, for event tower monsters, pulses the event label's colour.
 */
using UnityEngine;
using System;

public class SelectMonster_Slot : MonoBehaviour {
	/// <summary>
	/// Duration in seconds of each pulse phase.
	/// </summary>
	public const float TEXT_VIEW_FADEIN_TIME = 0.5f;
	public const float TEXT_VIEW_FADEOUT_TIME = 0.5f;
	
	/// <summary>
	/// Phases of the event label colour pulse; Init starts in VIEW_FADEIN.
	/// </summary>
	private enum TEXT_VIEW_STATUS	// 확률 표시 텍스트 현재 상태(현재 사용중인 확률표시 방식 : 변동 표시)
	{
		VIEW_WAIT,		VIEW_FADEIN,		VIEW_FADEOUT
	}
	
	
	[SerializeField]
	private UITexture Sprite_monsterbox;
	
	[SerializeField]
	private UILabel txt_Attack;
	
	[SerializeField]
	private UILabel txt_Defence;
		
	[SerializeField]
	private UILabel txt_Life;
	 
	[SerializeField]
	public UILabel txt_Attack_Plus;
	
	[SerializeField]
	public UILabel txt_Defence_Plus;
	
	[SerializeField]
	public UILabel txt_Life_Plus;
	
	[SerializeField]
	private GameObject MonRecovery;

	// 다국어 처리,, 몬스터 회복중..
	[SerializeField]
	private UILabel  lblRecoveryTime;


	[SerializeField]
	private UILabel txtRecoveryTime;
	
	[SerializeField]
	private UISprite sprite_Alignment;
	
	[SerializeField]
	private UISprite sprite_MonsterBG;
	
	[SerializeField]
	private UISprite Sprite_monsterFrame;
	
	[SerializeField]
	private UISprite sprite_Rarity;
	
	[SerializeField]
	private UISprite sprite_species;
	
	[SerializeField]
	private UILabel txtEventDouble;
	
	/// <summary>
	/// Party slot shown, 0 to 2, set in Init and read by Update every frame.
	/// </summary>
	private int slotNumber;
	
	private TEXT_VIEW_STATUS shownStatus;
	/// <summary>
	/// Start time of the current pulse phase.
	/// </summary>
	private DateTime eyesStartTime;
	

	void Update()
	{		
		// Empty slot: nothing to update.
		if (UserManager.Instance.getPartySlotMonsterInfo(slotNumber) == null)
		{
			return;
		}
		
		// The overlay shows only while RegenTime is above zero and a timer entry exists for the
		// monster's MonsterIDX.
		if(	UserManager.Instance.getPartySlotMonsterInfo(slotNumber).RegenTime > 0)
		{
			if(UserManager.Instance.monSlotRegenTimeDict.ContainsKey(UserManager.Instance.getPartySlotMonsterInfo(slotNumber).MonsterIDX))
			{
				MonRecovery.SetActive(true);
				txtRecoveryTime.text = UserManager.Instance.monSlotRegenTimeDict[UserManager.Instance.getPartySlotMonsterInfo(slotNumber).MonsterIDX].strRecoveryTime;
			}
			else
			{
				MonRecovery.SetActive(false);
			}

		}
		else if (MonRecovery.activeSelf)
		{
			MonRecovery.SetActive(false);
		}

		
		if(UserManager.Instance.IsEventTowerMonster(UserManager.Instance.getPartySlotMonsterInfo(slotNumber).ClassID))
		{
			// Elapsed time in the current phase. Seconds plus Milliseconds covers it exactly,
			// because a phase lasts under a second.
			DateTime now = DateTime.Now;
			TimeSpan timeSpan = now - eyesStartTime;
			switch(shownStatus)
			{
				case TEXT_VIEW_STATUS.VIEW_FADEIN :
					if(timeSpan >= TimeSpan.FromSeconds(TEXT_VIEW_FADEIN_TIME))
					{
						eyesStartTime = DateTime.Now;
						shownStatus = TEXT_VIEW_STATUS.VIEW_FADEOUT;
					}
					else
					{
						// Scales elapsed time to 0 to 255, using integer steps until the final
						// division: 250 ms gives 255*250/1000 = 63, then 63/0.5 = 126, which is
						// hex 7E. The value becomes the green byte of an NGUI colour tag, moving
						// the text from red toward yellow. Values under 16 get a leading zero to
						// keep six hex digits.
						int doubleAlpha = (int)(255 * (timeSpan.Seconds*1000+timeSpan.Milliseconds)/1000/TEXT_VIEW_FADEIN_TIME);
						string hex = string.Format("{0}", doubleAlpha.ToString("X"));
						if(doubleAlpha < 16)
							hex = string.Format("0{0}", doubleAlpha.ToString("X"));
						
						txtEventDouble.text = string.Format("[FF{0}00]{1}[-]", hex,TextTableManager.Instance.getText(810594));
					}				
				break;
				
				case TEXT_VIEW_STATUS.VIEW_FADEOUT :
					if(timeSpan >= TimeSpan.FromSeconds(TEXT_VIEW_FADEOUT_TIME))
					{
						eyesStartTime = DateTime.Now;
						shownStatus = TEXT_VIEW_STATUS.VIEW_FADEOUT;
					}
					else
					{
						// The same scale counted down: 250 ms into the phase gives
						// 255*(500-250)/1000/0.5 = 127.5, truncated to 127, which is hex 7F.
						int doubleAlpha = (int)(255 * ((TEXT_VIEW_FADEOUT_TIME*1000)-(timeSpan.Seconds*1000+timeSpan.Milliseconds))/1000/TEXT_VIEW_FADEOUT_TIME);
						string hex = string.Format("{0}", doubleAlpha.ToString("X"));
						if(doubleAlpha < 16)
							hex = string.Format("0{0}", doubleAlpha.ToString("X"));
						
						txtEventDouble.text = string.Format("[FF{0}00]{1}[-]", hex,TextTableManager.Instance.getText(810594));
					}	
				break;
			}
		}
	}
	
	
	/// <summary>
	/// Must run before Update relies on slotNumber. The friend bonus is the difference between
	/// stats read before and after selecting frInfo and applying its skill; for example, attack 500
	/// before and 550 after gives +50. The selection and buff are cleared again before returning.
	/// </summary>
	public void Init(Monster monInfo, int _slotNumber, Friend frInfo, out int shownAtk, out int shownDef, out int shownHP)
	{		
		slotNumber = _slotNumber;
		shownStatus = TEXT_VIEW_STATUS.VIEW_FADEIN;
		eyesStartTime = DateTime.Now;
		
		int tempAtt = UserManager.Instance.getUserPartyMonsterEntireAttackPower(slotNumber);
		int tempDef = UserManager.Instance.getUserPartyMonsterEntireDefencePower(slotNumber);
		int tempHP = UserManager.Instance.getUserPartyMonsterMaxHP(slotNumber);
		
		UserManager.Instance.battleSelectedFriendInfo = frInfo;
		PWManager.Instance.pwm.popupBattleMonster.GetComponent<popupBattleMonster>().setFriendSkill(frInfo);
		
		
		int addAtt = UserManager.Instance.getUserPartyMonsterEntireAttackPower(slotNumber) - tempAtt;
		int addDef = UserManager.Instance.getUserPartyMonsterEntireDefencePower(slotNumber) - tempDef;
		int addHP = UserManager.Instance.getUserPartyMonsterMaxHP(slotNumber) - tempHP;
		
		txt_Attack.text = string.Empty;
		txt_Defence.text = string.Empty;
		txt_Life.text = string.Empty;
		
		txt_Attack_Plus.text = string.Empty;
		txt_Defence_Plus.text = string.Empty;
		txt_Life_Plus.text = string.Empty;
		
		Sprite_monsterbox.enabled = false;
		
		// Empty slot: bonuses are zero, the plus labels and icons are hidden, and the friend
		// selection made above is undone before the shared box setup runs with a null monster.
		if(monInfo == null)
		{
			shownAtk = 0;
			shownDef = 0;
			shownHP = 0;
			
			txt_Attack_Plus.gameObject.SetActive(false);
			txt_Defence_Plus.gameObject.SetActive(false);
			txt_Life_Plus.gameObject.SetActive(false);

			sprite_Alignment.gameObject.SetActive(false);
			sprite_Rarity.gameObject.SetActive(false);
			sprite_species.gameObject.SetActive(false);
			
			BattleBuffManager.Instance.clearFriendBuffSkill();
			UserManager.Instance.battleSelectedFriendInfo = null;
			
			commonFuction.SetMonsterBox(true, monInfo, Sprite_monsterbox, null, sprite_MonsterBG, Sprite_monsterFrame, sprite_Alignment, sprite_Rarity, sprite_species);
			
			return;
		}

		// The box image name is built from class id and evolution and loaded through the asset
		// bundle scheduler.
		string resFullName = string.Format("mb_{0}_{1}", monInfo.ClassID.ToString(), monInfo.Evolution.ToString());
		string path = string.Format("monsterBox/monsterBox_Image/mb_{0}_{1}", monInfo.ClassID.ToString(), monInfo.Evolution.ToString());
		AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(Sprite_monsterbox, resFullName, path);
		
		commonFuction.SetMonsterBox(true, monInfo, Sprite_monsterbox, null, sprite_MonsterBG, Sprite_monsterFrame, sprite_Alignment, sprite_Rarity, sprite_species);
		
		Sprite_monsterbox.enabled = true;
	
		float n_battleLeaderAtk = 0.0f;
		float n_battleLeaderDef = 0.0f;
		float n_battleLeaderHP = 0.0f;
		
		int skillId = 0;
		int skillType = 0;
		
		//가지고 있는 친구의 버프스킬 클래스를 호출한다.
		skillId = frInfo.SkillID;
		
		// A friend skill id missing from the skill table falls back to skill type 0.
		if(SkillTableManager.Instance.SkillInfoDict.ContainsKey(skillId))
		{
			skillType = SkillTableManager.Instance[skillId].SkillType;
		}
		else
		{
			skillType = 0;
		}
		
		MonsterSkill targetSkill = MonsterSkillFactoryManager.Instance.getSkillTypeClass(skillType, skillId);			
		PWManager.Instance.pwm.PanelDlgRoot.GetComponentInChildren<PopupMonsterSelect>().
		getBattleLeaderPlusMonsterSelect(UserManager.Instance.getUserPartyMonsterEntireAttackPower(slotNumber), UserManager.Instance.getUserPartyMonsterEntireDefencePower(slotNumber), UserManager.Instance.getUserPartyMonsterMaxHP(slotNumber), targetSkill, 
		out n_battleLeaderAtk, out n_battleLeaderDef, out n_battleLeaderHP);
		
		txt_Attack.text = string.Format("{0}", UserManager.Instance.getUserPartyMonsterEntireAttackPower(slotNumber ));
		// The green plus or red minus tag is chosen by the sign of the friend's own stat.
		if(frInfo.ATK >= 0)
		{
			txt_Attack_Plus.text = string.Format("[00FF00](+{0})[-]", addAtt);
		}
		else
		{
			txt_Attack_Plus.text = string.Format("[FF0000](-{0})[-]", addAtt);
		}
		txt_Defence.text = string.Format("{0}", UserManager.Instance.getUserPartyMonsterEntireDefencePower(slotNumber));
		if(frInfo.DEF >= 0)
		{
			txt_Defence_Plus.text = string.Format("[00FF00](+{0})[-]", addDef);
		}
		else
		{
			txt_Defence_Plus.text = string.Format("[FF0000](-{0})[-]", addDef);
		}
		txt_Life.text = string.Format("{0}", UserManager.Instance.getUserPartyMonsterMaxHP(slotNumber));
		if(frInfo.HP >= 0)
		{
			txt_Life_Plus.text = string.Format("[00FF00](+{0})[-]", addHP);
		}
		else
		{
			txt_Life_Plus.text = string.Format("[FF0000](-{0})[-]", addHP);
		}
		
		shownAtk = addAtt;
		shownDef = addDef;
		shownHP = addHP;
		
		// Only event tower monsters show the pulsing label that Update animates.
		if(UserManager.Instance.IsEventTowerMonster(monInfo.ClassID))
		{
			txtEventDouble.gameObject.SetActive(true);
		}
		
		// 리더몹이 가지고 있는 버프도 지운다.
		BattleBuffManager.Instance.clearFriendBuffSkill();

		UserManager.Instance.battleSelectedFriendInfo = null;
		
		// 다국어 처리
		lblRecoveryTime.text = TextTableManager.Instance.getText(810529);

	}
	
}
