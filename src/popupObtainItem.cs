using System;
using UnityEngine;

/// <summary>
/// Shows one obtained consumable with its sprite, name, a count line and a description. Init picks
/// the text sources by the consume Type and remembers whether the popup is part of a strict
/// sequence. On appear, unless effects are muted, the BGM stops and the get-item effect plays.
/// Confirm restores the last BGM, then either advances the sequence with popupNext or just closes
/// the top popup.
/// </summary>
public class popupObtainItem : popupGameObject {
	[SerializeField]
	private GameObject btnConfirm;	
	[SerializeField]
	private UILabel lblBtnConfirm;	
	[SerializeField]
	private UILabel lblExplainInfo;	
	[SerializeField]
	private UILabel lblGetDetail;	
	[SerializeField]
	private UISprite spriteItem;
	[SerializeField]
	private UISprite spriteNew;	
	[SerializeField]
	private UILabel txtItemName;		

	/// <summary>
	/// Set by Init and read on confirm to choose between popupNext and clearToppestPopup.
	/// </summary>
	private bool isStrictPopup;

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
		UIEventListener.Get(btnConfirm).onClick = btnConfirmOnClick;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void btnConfirmOnClickTutorial()
	{
		btnConfirmOnClick(null);
	}

	void btnConfirmOnClick(GameObject go)
	{	
		if(!SoundManager.Instance.isMuteSFX)
		{
			SoundManager.Instance.PlayBGM (SoundManager.Instance.lastBgmNumber);
		}
		
		if(isStrictPopup)
		{
			PWManager.Instance.pwm.popupNext(popupGUID);
		}
		else
		{
			PWManager.Instance.pwm.clearToppestPopup();
		}
	}
	
	public void Init(Consume consume, int count, bool _isStrictPopup) {
		
		isStrictPopup = _isStrictPopup;		

		lblBtnConfirm.text = TextTableManager.Instance.getText (810002);		
		// The sprite is set before the type switch. Its scale is forced to 120 after the switch.
		MT2.SetConsumeItemSprite (spriteItem,consume);
		
		// Types 30, 40, 41, 50, 51 and 60 all read their name and description from the item table
		// and differ only in the count-line text. Any type not listed here leaves all three labels
		// unchanged.
		if(consume.Type == 30) // Item
		{
			txtItemName.text = TextTableManager.Instance.getText (ItemTableManager.Instance[consume.ClassID].ItemNameID);
			lblGetDetail.text = string.Format(TextTableManager.Instance.getText(810421),count);
			lblExplainInfo.text = TextTableManager.Instance.getText(ItemTableManager.Instance[consume.ClassID].ItemDescID);
		}
		else if (consume.Type == 11 || consume.Type == 12 || consume.Type == 10)	// 자재 몬스터 코인
		{
			txtItemName.text = TextTableManager.Instance.getText (MaterialManager.Instance[consume.ClassID].NameID);	
			lblGetDetail.text = string.Format(TextTableManager.Instance.getText(810422), TextTableManager.Instance.getText(MaterialManager.Instance[consume.ClassID].NameID), count);
			lblExplainInfo.text = TextTableManager.Instance.getText(810017);				
		}
		else if (consume.Type == 20)
		{
			// Type 20 goes through the mix table to find the resulting monster. If either lookup
			// misses, the labels keep their previous text.
			if(MonsterMixManager.Instance.monsterInfoDict.ContainsKey(consume.ClassID) == true)
			{
				MonsterMixManager.MonsterMixInfo mmInfo = MonsterMixManager.Instance.monsterInfoDict[consume.ClassID];
				
				if(MonsterInfoManager.Instance.monsterInfoDict.ContainsKey(mmInfo.ResultMonID) == true)
				{
					MonsterInfo monsterInfo = MonsterInfoManager.Instance.monsterInfoDict[mmInfo.ResultMonID];
					txtItemName.text = string.Format("{0} {1}",monsterDetailInfo.getMonsterName(monsterInfo.MonsterID),TextTableManager.Instance.getText(810417));
					lblGetDetail.text = string.Format(TextTableManager.Instance.getText(810423), TextTableManager.Instance.getText(monsterInfo.MonNameTextID), count);					
					lblExplainInfo.text = TextTableManager.Instance.getText(810429);
				}	
			}
		}
		else if (consume.Type == 41) // 야생의 쪽지
		{
			txtItemName.text = TextTableManager.Instance.getText (ItemTableManager.Instance [consume.ClassID].ItemNameID);
			lblGetDetail.text = string.Format (TextTableManager.Instance.getText (810425), count);
			lblExplainInfo.text = TextTableManager.Instance.getText (ItemTableManager.Instance [consume.ClassID].ItemDescID);
		}
		else if (consume.Type == 40) // 루비
		{
			txtItemName.text = TextTableManager.Instance.getText (ItemTableManager.Instance [consume.ClassID].ItemNameID);
			lblGetDetail.text = string.Format(TextTableManager.Instance.getText(810397), count);
			lblExplainInfo.text = TextTableManager.Instance.getText (ItemTableManager.Instance [consume.ClassID].ItemDescID);
		}
		else if (consume.Type == 50)
		{
			txtItemName.text = TextTableManager.Instance.getText (ItemTableManager.Instance [consume.ClassID].ItemNameID);
			lblGetDetail.text = string.Format(TextTableManager.Instance.getText(810431), count);
			lblExplainInfo.text = TextTableManager.Instance.getText (ItemTableManager.Instance [consume.ClassID].ItemDescID);
		}
		else if (consume.Type == 51)
		{
			txtItemName.text = TextTableManager.Instance.getText (ItemTableManager.Instance [consume.ClassID].ItemNameID);
			lblGetDetail.text = string.Format(TextTableManager.Instance.getText(810431), count);
			lblExplainInfo.text = TextTableManager.Instance.getText (ItemTableManager.Instance [consume.ClassID].ItemDescID);
		}
		else if (consume.Type == 60)
		{
			txtItemName.text = TextTableManager.Instance.getText (ItemTableManager.Instance [consume.ClassID].ItemNameID);
			// The type 60 text is formatted with no arguments, so this count line does not include
			// the count.
			lblGetDetail.text = string.Format(TextTableManager.Instance.getText(810705));
			lblExplainInfo.text = TextTableManager.Instance.getText (ItemTableManager.Instance [consume.ClassID].ItemDescID);
		}

        // This runs after every branch, so every type gets the same sprite scale and a hidden new
        // mark.
        spriteItem.transform.localScale = new Vector3(120f, 120f, 0);
        spriteNew.enabled = false;
	}
}
