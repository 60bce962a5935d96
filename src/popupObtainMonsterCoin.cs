using UnityEngine;

/// <summary>
/// Shows an obtained monster coin or material with its name, rarity, count and a new mark. Init
/// stores the ID, picks the text and sprite source depending on whether the ID is a material, and
/// wires confirm either to advance a popup chain or to close the top popup. Tapping the coin sprite
/// queues a summon popup for the stored ID and runs the popup queue.
/// </summary>
public class popupObtainMonsterCoin : popupGameObject {
    [SerializeField]
    private UILabel labelObtain;
    [SerializeField]
    private UILabel labelCheck;
    [SerializeField]
    private UILabel txtGetCoinLevel;
    [SerializeField]
    private UISprite spriteMonsterCoin;
    [SerializeField]
    private UIImageButton buttonConfirm;	

	[SerializeField]
	private UILabel txtCoinGetExplain;
    [SerializeField]
    private UISprite spriteNew;
    [SerializeField]
    private UILabel lvlButtonConfirm;

	/// <summary>
	/// Set in Init and read when the coin sprite is tapped.
	/// </summary>
	private int monsterID_;

    public override void OnActualPopupAppear()
    {
        if (!SoundManager.Instance.isMuteSFX)
        {
            SoundManager.Instance.StopBGM();
            SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.GetAllItem);
        }
    }

	// Use this for initialization
	void Start () {
		UIEventListener.Get(spriteMonsterCoin.gameObject).onClick = OnClickMonsterCoin;
	}

	void OnClickMonsterCoin (GameObject go)
	{
		PWManager.Instance.pwm.AddpopupMonsterSummonFromLongPress(monsterID_);
		PWManager.Instance.pwm.executePopupSequence();
	}

	public void Init(int monsterID, int count, bool isChainPopup) {

		monsterID_ = monsterID;

		// Chained popups advance with popupNext. Standalone ones just close the top popup. Both
		// paths restore the last BGM unless effects are muted.
		if (isChainPopup == true)
			UIEventListener.Get(buttonConfirm.gameObject).onClick = OnClickBtnDlgConfirmChainPopup;
		else
			UIEventListener.Get(buttonConfirm.gameObject).onClick = OnClickBtnDlgConfirm;

		// Material IDs take their name from the item table and use the material sprite. All other
		// IDs use the monster table and the coin sprite. The rarity line reads the monster table
		// in both cases.
		if (MonsterInfoManager.isMaterialMonster(monsterID) == true) {
			labelObtain.text = TextTableManager.Instance.getText(ItemTableManager.Instance[monsterID].ItemNameID);
			MT2.SetMaterialItemSpriteWithoutFrame(spriteMonsterCoin,monsterID);
		}
		else {
			labelObtain.text = TextTableManager.Instance.getText(MonsterInfoManager.Instance[monsterID].MonNameTextID);
			MT2.SetMonsterCoinSpriteWithoutFrame(spriteMonsterCoin,monsterID);
		}
        txtCoinGetExplain.text = TextTableManager.Instance.getText(810007);
		labelCheck.text = string.Format(TextTableManager.Instance.getText(810021), monsterDetailInfo.getMonsterName(monsterID), count);
        setNewMark(monsterID);
        txtGetCoinLevel.text = monsterDetailInfo.getRarityName((byte)MonsterInfoManager.Instance[monsterID].Rarity);
        lvlButtonConfirm.text = string.Format(TextTableManager.Instance.getText(810002));
    }

	public void OnClickBtnDlgConfirmTutorial()
	{
		OnClickBtnDlgConfirmChainPopup(null);
	}

	void OnClickBtnDlgConfirmChainPopup(GameObject go)
	{
		if(!SoundManager.Instance.isMuteSFX)
		{
			SoundManager.Instance.PlayBGM (SoundManager.Instance.lastBgmNumber);
		}
		
		PWManager.Instance.pwm.popupNext(popupGUID);
	}
	
	void OnClickBtnDlgConfirm(GameObject go)
	{
		if(!SoundManager.Instance.isMuteSFX)
			SoundManager.Instance.PlayBGM (SoundManager.Instance.lastBgmNumber);

		PWManager.Instance.pwm.clearToppestPopup();
	}

    /// <summary>
    /// Scans the collected-coin list one entry at a time and hides the new mark at the first match.
    /// For example, with {3, 8} collected, ID 8 hides the mark and ID 5 shows it.
    /// </summary>
    private void setNewMark(int monsterID)
    {
        foreach (int temp in UserManager.Instance.collectCoin)
        {
            if (temp == monsterID)
            {
                spriteNew.gameObject.SetActive(false);
                return;
            }
        }
       spriteNew.gameObject.SetActive(true);
    }
}
