using UnityEngine;
using System.Collections.Generic;
using Nettention.Proud;

/// <summary>
/// Mixing by a recipe: one coin of each of the recipe's two monsters (two coins when both are the
/// same monster) become a coin of the result monster.
/// </summary>
public class popupMonsterMix : popupGameObject
{
	[SerializeField] GameObject btnClosePopup;
	[SerializeField] GameObject btnMix;
	[SerializeField] UISprite spriteMaterialCoin1;
	[SerializeField] UISprite spriteMaterialCoin2;
	[SerializeField] UISprite spriteResultCoin;
	[SerializeField] UILabel lblMaterialName1;
	[SerializeField] UILabel lblMaterialName2;
	[SerializeField] UILabel lblMaterialCount1;
	[SerializeField] UILabel lblMaterialCount2;
	[SerializeField] UILabel lblResultName;
	[SerializeField] UILabel lblResultRarity;

	private int mixID;
	private int materialMon1ClassID;
	private int materialMon2ClassID;

	void Start()
	{
		UIEventListener.Get(btnClosePopup).onClick = OnClickBtnClosePopup;
		UIEventListener.Get(btnMix).onClick = OnClickBtnMix;
	}

	void OnClickBtnClosePopup(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}

	public void Init(int MixID, int ResultMonID, int _materialMon1ClassID, int _materialMon2ClassID)
	{
		mixID = MixID;
		materialMon1ClassID = _materialMon1ClassID;
		materialMon2ClassID = _materialMon2ClassID;
		MT2.SetMonsterCoinSprite(spriteMaterialCoin1, materialMon1ClassID, MT2.EvolutionType.Normal);
		MT2.SetMonsterCoinSprite(spriteMaterialCoin2, materialMon2ClassID, MT2.EvolutionType.Normal);
		MT2.SetMonsterCoinSprite(spriteResultCoin, ResultMonID, MT2.EvolutionType.Normal);
		lblMaterialName1.text = monsterDetailInfo.getMonsterName(materialMon1ClassID);
		lblMaterialName2.text = monsterDetailInfo.getMonsterName(materialMon2ClassID);
		lblMaterialCount1.text = getCoinCount(materialMon1ClassID).ToString();
		lblMaterialCount2.text = getCoinCount(materialMon2ClassID).ToString();
		lblResultName.text = monsterDetailInfo.getMonsterName(ResultMonID);
		lblResultRarity.text = monsterDetailInfo.getRarityName((byte)MonsterInfoManager.Instance[ResultMonID].Rarity);
	}

	static int getCoinCount(int classID)
	{
		return UserManager.Instance.coins.ContainsKey(classID) ? UserManager.Instance.coins[classID].Count : 0;
	}

	/// <summary>
	/// True when the player holds the coins the recipe takes.
	/// </summary>
	public static bool hasMixMaterials(int material1ClassID, int material2ClassID)
	{
		if (material1ClassID == material2ClassID)
		{
			return getCoinCount(material1ClassID) >= 2;
		}
		return getCoinCount(material1ClassID) >= 1 && getCoinCount(material2ClassID) >= 1;
	}

	void OnClickBtnMix(GameObject go)
	{
		if (!hasMixMaterials(materialMon1ClassID, materialMon2ClassID))
		{
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810903));
			PWManager.Instance.pwm.executePopupSequence();
			return;
		}
		// The recipe is named by its mix ID, which is also the recipe's class ID.
		NetworkManager.Instance.SetMixMonsterDel = SetMixMonsterDelegate;
		NetworkManager.Instance.GetProxy().SetMixMonster(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, mixID);
	}

	/// <summary>
	/// consumes holds the new counts of the coins used and of the result coin; classid is the
	/// result monster.
	/// </summary>
	bool SetMixMonsterDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<byte, List<int>> consumeList, Dictionary<int, Consume> consumes, int classid)
	{
		if ((errorType)error != errorType.NoError)
		{
			PWManager.Instance.pwm.AddPopupCommonConfirm("SetMixMonsterDelegate Error! error code is " + error.ToString());
			PWManager.Instance.pwm.executePopupSequence();
			return true;
		}
		UserManager.Instance.SetConsume(consumes);
		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.AddPopupObtainMonsterCoin(classid, 1, false);
		PWManager.Instance.pwm.executePopupSequence();
		return true;
	}
}
