using UnityEngine;
using System.Collections.Generic;
using Nettention.Proud;

/// <summary>
/// Evolution of a monster to its next stage (Normal to Elder to Master). It costs the monster's
/// five EVC gems, its EVC tokens and the materials of its material set: EVCElderMaterial for the
/// first step, EVCMasterMaterial for the second. Confirmed in popupMonsterReinforcementConfirm,
/// the result shown in popupMonsterReinforcementSuccess.
/// </summary>
public class popupMonsterReinforcement : popupGameObject
{
	[SerializeField] GameObject btnClosePopup;
	[SerializeField] GameObject btnCarryOut;
	[SerializeField] UILabel txtBtnCarryOut;
	[SerializeField] UITexture textureMonsterBox;
	[SerializeField] UISprite spriteMonsterBG;
	[SerializeField] UISprite spriteMonsterFrame;
	[SerializeField] UILabel lblMonName;
	[SerializeField] UILabel lblEvolutionBefore;
	[SerializeField] UILabel lblEvolutionAfter;
	[SerializeField] UILabel lblFireGemCnt;
	[SerializeField] UILabel lblEarthGemCnt;
	[SerializeField] UILabel lblAirGemCnt;
	[SerializeField] UILabel lblSoulGemCnt;
	[SerializeField] UILabel lblWaterGemCnt;
	[SerializeField] UILabel lblTokenCnt;
	[SerializeField] BtnMaterialReinforcement[] btnMaterials;

	private Monster monInfo;
	private PopupMonsterSelect pms;

	void Start()
	{
		UIEventListener.Get(btnClosePopup).onClick = OnClickBtnClosePopup;
		UIEventListener.Get(btnCarryOut).onClick = OnClickBtnCarryOut;
		txtBtnCarryOut.text = TextTableManager.Instance.getText(810516);
	}

	void OnClickBtnClosePopup(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}

	/// <summary>
	/// pms is the selection popup it was opened from, or null.
	/// </summary>
	public void Init(Monster _monInfo, PopupMonsterSelect _pms)
	{
		monInfo = _monInfo;
		pms = _pms;
		commonFuction.SetMonsterBox(true, monInfo, textureMonsterBox, null, spriteMonsterBG, spriteMonsterFrame);
		lblMonName.text = TextTableManager.Instance.getText(MonsterInfoManager.Instance[monInfo.ClassID].MonNameTextID);
		lblEvolutionBefore.text = monsterDetailInfo.getEvolutionString(monInfo.Evolution);
		lblEvolutionAfter.text = monsterDetailInfo.getEvolutionString((byte)(monInfo.Evolution + 1));

		User user = UserManager.Instance.userInfo;
		setCost(lblFireGemCnt, monInfo.EVCFire, user.FireGem);
		setCost(lblEarthGemCnt, monInfo.EVCEarth, user.EarthGem);
		setCost(lblAirGemCnt, monInfo.EVCAir, user.AirGem);
		setCost(lblSoulGemCnt, monInfo.EVCSoul, user.SoulGem);
		setCost(lblWaterGemCnt, monInfo.EVCWater, user.WaterGem);
		setCost(lblTokenCnt, monInfo.EVCToken, user.Token);

		Dictionary<int, short> materials = getEvolutionMaterials(monInfo);
		int i = 0;
		foreach (KeyValuePair<int, short> material in materials)
		{
			btnMaterials[i++].setMaterial(material.Key, material.Value);
		}
		for (; i < btnMaterials.Length; i++)
		{
			btnMaterials[i].setMaterial(0, 0);
		}
	}

	/// <summary>
	/// A cost the player cannot pay is shown in red.
	/// </summary>
	static void setCost(UILabel label, int cost, int owned)
	{
		label.text = cost.ToString();
		label.color = owned < cost ? Color.red : Color.white;
	}

	/// <summary>
	/// Material class ID to the number the next evolution takes (a set lists a material once per
	/// unit). Empty at the last stage or for an unknown set.
	/// </summary>
	public static Dictionary<int, short> getEvolutionMaterials(Monster mon)
	{
		Dictionary<int, short> materials = new Dictionary<int, short>();
		int setID = mon.Evolution == 0 ? mon.EVCElderMaterial : mon.Evolution == 1 ? mon.EVCMasterMaterial : 0;
		if (MaterialSetManager.Instance.materialSetInfoDict.ContainsKey(setID))
		{
			foreach (int materialID in MaterialSetManager.Instance[setID].MaterialIDList)
			{
				materials[materialID] = (short)MaterialSetManager.Instance.getMaterialNeedCount(setID, materialID);
			}
		}
		return materials;
	}

	/// <summary>
	/// The text ID of the reason the evolution is refused, or 0 when it can go ahead: the monster
	/// must not be at its last stage or recovering, and the player needs the gems, the tokens and
	/// every material in the number the set asks for.
	/// </summary>
	public static int getEvolutionErrorTextID(Monster mon)
	{
		if (mon.Evolution >= 2)
		{
			return 810907;
		}
		if (mon.RegenTime > 0)
		{
			return 810640;
		}
		User user = UserManager.Instance.userInfo;
		if (user.FireGem < mon.EVCFire || user.EarthGem < mon.EVCEarth || user.AirGem < mon.EVCAir
			|| user.SoulGem < mon.EVCSoul || user.WaterGem < mon.EVCWater)
		{
			return 810262;
		}
		if (user.Token < mon.EVCToken)
		{
			return 810006;
		}
		foreach (KeyValuePair<int, short> material in getEvolutionMaterials(mon))
		{
			if (!UserManager.Instance.items.ContainsKey(material.Key) || UserManager.Instance.items[material.Key].Count < material.Value)
			{
				return 810902;
			}
		}
		return 0;
	}

	void OnClickBtnCarryOut(GameObject go)
	{
		int errorTextID = getEvolutionErrorTextID(monInfo);
		if (errorTextID != 0)
		{
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(errorTextID));
			PWManager.Instance.pwm.executePopupSequence();
			return;
		}
		PWManager.Instance.pwm.AddPopupMonsterReinforcementConfirm(btnMaterials, monInfo, this);
		PWManager.Instance.pwm.executePopupSequence();
	}

	/// <summary>
	/// Sent by the confirm popup once its flash has ended.
	/// </summary>
	public void sendMonsterEvolutionInfo()
	{
		NetworkManager.Instance.MonsterEvolutionDel = MonsterEvolutionDelegate;
		NetworkManager.Instance.GetProxy().MonsterEvolution(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, monInfo.MonsterIDX, getEvolutionMaterials(monInfo));
	}

	/// <summary>
	/// consumes holds the materials' new counts. The gems and tokens are taken off locally by the
	/// costs of the monster as it was. The lab's party slot is updated before the detail popup's
	/// delegate runs, because the delegate reads a party monster from there.
	/// </summary>
	bool MonsterEvolutionDelegate(HostID remote, RmiContext rmiContext, short error, Monster bMonster, Monster aMonster, Dictionary<int, Consume> consumes)
	{
		switch ((errorType)error)
		{
		case errorType.NoError:
			UserManager.Instance.monInfo[aMonster.MonsterIDX] = aMonster;
			UserManager.Instance.GetItems(consumes);
			UserManager.Instance.setReduceEVCGemByMonster(bMonster);
			UserManager.Instance.userInfo.Token -= bMonster.EVCToken;
			UserManager.Instance.MonsterEvolution(aMonster.ClassID, aMonster.Evolution);
			DlgRoot.Instance.UpdatePlayerStatus();

			int partySlot = UserManager.Instance.isMainMonGuidSelected(aMonster.MonsterIDX);
			if (partySlot >= 0 && partySlot <= 2)
			{
				PWManager.Instance.pwm.LabMainScript().monsterListGrid.GetComponent<monsterListGrid>().monsterSlot[partySlot].setMonInfo(aMonster);
			}
			execDelegate();
			PWManager.Instance.pwm.LabMainScript().setRefreshMainSelectMonsterLevel();
			PWManager.Instance.pwm.LabMainScript().setSelectedMonsterPartyData(UserManager.Instance.monInfo);
			PWManager.Instance.pwm.LabMainScript().setSelectedMonsterPartySprite(UserManager.Instance.monInfo);
			PWManager.Instance.pwm.LabMainScript().refreshCurrentOwnMonsters();
			if (pms != null)
			{
				pms.refreshMonsterBox(UserManager.Instance.selectedSortType);
			}

			PWManager.Instance.pwm.clearToppestPopup();
			PWManager.Instance.pwm.AddPopupMonsterReinforcementSuccess(bMonster, aMonster, false);
			PWManager.Instance.pwm.executePopupSequence();
			break;
		case errorType.DeathMonster:
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810640));
			PWManager.Instance.pwm.executePopupSequence();
			break;
		default:
			PWManager.Instance.pwm.AddPopupCommonConfirm("MonsterEvolutionDelegate Error! error code is " + error.ToString());
			PWManager.Instance.pwm.executePopupSequence();
			break;
		}
		return true;
	}
}
