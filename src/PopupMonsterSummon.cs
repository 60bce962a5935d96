using UnityEngine;
using System;
using Nettention.Proud;

/// <summary>
/// A monster coin's card: the monster, its base stats, how many coins the player holds and the
/// gems a summon costs. Opened by a tap on an owned coin it can summon the monster (one coin and
/// the gems become a monster); opened by a long press it only shows the card.
/// </summary>
public class PopupMonsterSummon : popupGameObject
{
	[SerializeField] GameObject btnPopupClose;
	[SerializeField] GameObject btnMonSummon;
	[SerializeField] UITexture textureMonster;
	[SerializeField] UILabel lblMonName;
	[SerializeField] UILabel lblRarity;
	[SerializeField] UILabel lblAttack;
	[SerializeField] UILabel lblDefence;
	[SerializeField] UILabel lblHP;
	[SerializeField] UILabel lblCoinCount;
	[SerializeField] UILabel txtMonsterComment;
	[SerializeField] UILabel lblFireGemCnt;
	[SerializeField] UILabel lblEarthGemCnt;
	[SerializeField] UILabel lblAirGemCnt;
	[SerializeField] UILabel lblSoulGemCnt;
	[SerializeField] UILabel lblWaterGemCnt;

	private int monClassID;

	void Start()
	{
		UIEventListener.Get(btnPopupClose).onClick = OnClickBtnPopupClose;
		UIEventListener.Get(btnMonSummon).onClick = OnClickBtnMonSummon;
	}

	void OnClickBtnPopupClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}

	/// <summary>
	/// isSummonable is false when the card is opened by a long press.
	/// </summary>
	public void Init(int _monClassID, bool isSummonable)
	{
		monClassID = _monClassID;
		MonsterInfo info = MonsterInfoManager.Instance[monClassID];
		btnMonSummon.SetActive(isSummonable);
		MT2.SetMonsterTexture(textureMonster, monClassID, MT2.EvolutionType.Normal);
		lblMonName.text = TextTableManager.Instance.getText(info.MonNameTextID);
		lblRarity.text = monsterDetailInfo.getRarityName((byte)info.Rarity);
		lblAttack.text = info.ATK.ToString();
		lblDefence.text = info.DEF.ToString();
		lblHP.text = info.HP.ToString();
		txtMonsterComment.text = TextTableManager.Instance.getText(info.MonDescriptionID);
		lblCoinCount.text = getCoinCount(monClassID).ToString();

		User user = UserManager.Instance.userInfo;
		setGemCost(lblFireGemCnt, info.SCFire, user.FireGem);
		setGemCost(lblEarthGemCnt, info.SCEarth, user.EarthGem);
		setGemCost(lblAirGemCnt, info.SCAir, user.AirGem);
		setGemCost(lblSoulGemCnt, info.SCSoul, user.SoulGem);
		setGemCost(lblWaterGemCnt, info.SCWater, user.WaterGem);
	}

	/// <summary>
	/// A cost the player cannot pay is shown in red.
	/// </summary>
	static void setGemCost(UILabel label, int cost, int owned)
	{
		label.text = cost.ToString();
		label.color = owned < cost ? Color.red : Color.white;
	}

	static int getCoinCount(int classID)
	{
		return UserManager.Instance.coins.ContainsKey(classID) ? UserManager.Instance.coins[classID].Count : 0;
	}

	/// <summary>
	/// The text ID of the reason a summon of this coin is refused, or 0 when it can go ahead: the
	/// player needs the coin, a free monster slot and the summon cost in each of the five gems.
	/// </summary>
	public static int getSummonErrorTextID(int classID)
	{
		if (getCoinCount(classID) <= 0)
		{
			return 810900;
		}
		if (UserManager.Instance.monInfo.Count >= UserManager.Instance.userInfo.Slot)
		{
			return 810901;
		}
		MonsterInfo info = MonsterInfoManager.Instance[classID];
		User user = UserManager.Instance.userInfo;
		if (user.FireGem < info.SCFire || user.EarthGem < info.SCEarth || user.AirGem < info.SCAir
			|| user.SoulGem < info.SCSoul || user.WaterGem < info.SCWater)
		{
			return 810262;
		}
		return 0;
	}

	/// <summary>
	/// The summon order of the new monster: one past the highest Slot owned, so the Summon sort
	/// lists the newest first.
	/// </summary>
	public static short getNextSummonSlot()
	{
		short slot = 0;
		foreach (Monster mon in UserManager.Instance.monInfo.Values)
		{
			slot = (short)Math.Max(slot, mon.Slot + 1);
		}
		return slot;
	}

	public void OnClickBtnMonSummon(GameObject go)
	{
		int errorTextID = getSummonErrorTextID(monClassID);
		if (errorTextID != 0)
		{
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(errorTextID));
			PWManager.Instance.pwm.executePopupSequence();
			return;
		}
		NetworkManager.Instance.monsterSummonDel = MonsterSummonDelegate;
		NetworkManager.Instance.GetProxy().MonsterSummon(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID,
			UserManager.Instance.coins[monClassID].ItemIDX, monClassID, getNextSummonSlot());
	}

	/// <summary>
	/// The reply carries the new monster and the user with the gems already paid. The coin is
	/// taken off the local count here, and the coin box shows the new count.
	/// </summary>
	bool MonsterSummonDelegate(HostID remote, RmiContext rmiContext, short error, Monster monster, User user)
	{
		if ((errorType)error != errorType.NoError)
		{
			PWManager.Instance.pwm.AddPopupCommonConfirm("MonsterSummonDelegate Error! error code is " + error.ToString());
			PWManager.Instance.pwm.executePopupSequence();
			return true;
		}

		UserManager.Instance.setMonsterInfo(monster);
		UserManager.Instance.userInfo = user;
		Coin coin = UserManager.Instance.coins[monClassID];
		coin.Count--;
		foreach (CoinBoxButton btn in PWManager.Instance.pwm.PanelDlgRoot.GetComponentsInChildren<CoinBoxButton>())
		{
			if (btn.monsterCoinID == monClassID)
			{
				btn.SetCoinCount(coin.Count);
			}
		}
		DlgRoot.Instance.UpdatePlayerStatus();
		PWManager.Instance.pwm.LabMainScript().refreshCurrentOwnMonsters();

		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.AddpopupMonsterSummonSuccess(monster);
		PWManager.Instance.pwm.executePopupSequence();
		return true;
	}
}
