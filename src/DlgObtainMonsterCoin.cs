/*
 * Monster-coin dialog: Init looks up the monster's name text ID, draws its coin sprite in the
 * normal evolution form and fills the explanation, album hint and confirm caption; confirming
 * returns OK through DlgBase.
 */
using UnityEngine;

public class DlgObtainMonsterCoin : DlgBase 
{
	[SerializeField]
	private UILabel labelObtain;
	[SerializeField]
	private UILabel labelCheck;
	[SerializeField]
	private UISprite spriteMonsterCoin;
	[SerializeField]
	private UIImageButton buttonConfirm;
	[SerializeField]
	private UILabel txtCoinGetExplain; // 님이 새로운 MC를 얻었어요.
	[SerializeField]
	private UILabel txtConfirm;
	
	public void Init(int monsterID)
	{
		UIEventListener.Get(buttonConfirm.gameObject).onClick = OnClickBtnDlgConfirm;
		
		labelObtain.text = TextTableManager.Instance.getText(MonsterInfoManager.Instance[monsterID].MonNameTextID);
		MT2.SetMonsterCoinSpriteWithoutFrame(spriteMonsterCoin, monsterID, MT2.EvolutionType.Normal);
		// The localized format receives the monster's name as {0} and the constant 1 as {1}.
		txtCoinGetExplain.text = string.Format( TextTableManager.Instance.getText( TextType.TT_OBTAIN_MONSTERCOIN ) , monsterDetailInfo.getMonsterName(monsterID), 1);
		labelCheck.text = TextTableManager.Instance.getText(TextType.TT_DLGOBTAIN_SEE_ALBUM);
		txtConfirm.text = TextTableManager.Instance.getText(TextType.TT_CONFIRM);
	}

	private void OnClickBtnDlgConfirm(GameObject go)
	{
		ReturnDlg(DlgReturnValue.OK);
	}
	
	// 튜토리얼 스킵을 위한 별도 함수
	public void OnClickBtnDlgConfirmTutorial()
	{
		// Null is accepted because the handler never reads it.
		OnClickBtnDlgConfirm(null);
	}
}
