/*
 * Experience-gain popup: Init fills the gained amount, the localized captions and a slider for
 * progress inside the current level, and its confirm button clears the topmost popup before
 * running the popup sequence.
 */
using UnityEngine;

public class DlgObtainExp : popupGameObject
{
	[SerializeField]
	private UIImageButton buttonConfirm;
	[SerializeField]
	private UILabel labelExp;
	[SerializeField]
	private UISlider sliderExp;
	[SerializeField]
	private UILabel lvlButtonConfirm;
	
	[SerializeField]
	private UILabel labelExpText;
	
	[SerializeField]
	private UILabel labelExpStatic2;
	
	public void Init(long exp)
	{
		UIEventListener.Get(buttonConfirm.gameObject).onClick = OnClickBtnDlgConfirm;
		
		int userLv = UserManager.Instance.userInfo.Lv;
		long currentUserExp = UserManager.Instance.userInfo.Exp;
		if (userLv > 1) //전체 누적경험치가 쌓이기때문에, 슬라이더는 해당레벨에서의 경험치만 표시해준다
            currentUserExp -= LevelTableManager.Instance.levelInfoDict[userLv-1].accumulatedExp;
		long maxUserExp = LevelTableManager.Instance.levelInfoDict[userLv].exp;
		// Example: level 3, total exp 1500, level 2 accumulated 1000 and level 3 needing 2000
		// gives 500 / 2000 = 0.25. The exp argument only feeds the label.
		float expRatio = (float)currentUserExp / (float)maxUserExp;
		
		sliderExp.sliderValue = expRatio;
		labelExp.text = exp.ToString();
		lvlButtonConfirm.text = string.Format( TextTableManager.Instance.getText( TextType.TT_CONFIRM_BUTTON ) );
		labelExpText.text = string.Format( TextTableManager.Instance.getText( TextType.TT_EXPERIENCEPOINT ) ); 
		
		labelExpStatic2.text = string.Format( TextTableManager.Instance.getText( TextType.TT_OBTAIN_EXPERIENCEPOINT_TEXT ) ); 
	}

	private void OnClickBtnDlgConfirm(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.executePopupSequence();
	}

	// 튜토리얼 스킵을 위한 별도 함수
	public void OnClickBtnDlgConfirmTutorial()
	{
		// Passing null is fine because the handler never reads its argument.
		OnClickBtnDlgConfirm(null);
	}
}
