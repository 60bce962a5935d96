/*
 * Potion button in a battle list: Init records the item ID and amount, writes both amount labels,
 * then UpdatePotionCount shows the count actually held and disables the button when that count is
 * zero.
 */
using UnityEngine;
using System;

public class ListItemListBPButtons : MonoBehaviour
{
	[SerializeField]
	private UILabel labelName;
	public int itemID = 0;
	[SerializeField]
	private UILabel labelCurrentCount;
	public int count = 0;
	[SerializeField]
	private UISprite spriteIcon;
	[SerializeField]
	private UILabel labelName2;
	
	public void Init(int itemID, int count, string iconSpriteName)
	{
		this.itemID = itemID;
		this.count = count;
		
		labelName.text = String.Format(TextTableManager.Instance.getText( TextType.TT_BATTLE_POTION_OBTAIN_INFO ), count);
		labelName2.text = String.Format(TextTableManager.Instance.getText( TextType.TT_BATTLE_POTION_CURRENT ), count);
		UpdatePotionCount();
	}
		
	//포션을 사용함에 따른 포션 수량 최신화 = (update 없이 사용 시 바로 버튼에 적용) 
	public void UpdatePotionCount()
	{
		// This local shadows the count field, so the field keeps the amount passed to Init; an
		// item ID missing from potions counts as 0.
		int count = 0;
		if (UserManager.Instance.potions.ContainsKey(itemID)) 
			count = UserManager.Instance.potions[itemID].Count;
		
		labelCurrentCount.text = string.Format(TextTableManager.Instance.getText( TextType.TT_BATTLE_POTION_LEFT ), count);
		
		//인벤토리에 아이템이 없을 시 (포션만 가지고 있음)버튼 비활성화
		if (count == 0){
			GetComponent<UIImageButton>().isEnabled = false;
		}
	}
}
