/*
 * Confirms an evolution. Init copies the reinforcement popup's material slots and names the
 * monster. Yes starts a white flash that fades in and then out; when it ends, the request is sent
 * through the reinforcement popup and this popup closes.
 */
using UnityEngine;

/// <summary>
/// Asks before an evolution, showing the monster and the materials it will use; on yes a white
/// flash plays and the request is sent when it ends.
/// </summary>
public class popupMonsterReinforcementConfirm : popupGameObject
{
	/// <summary>
	/// Each half of the flash takes this many seconds, so the whole flash lasts 1.5 s at 0.75.
	/// </summary>
	public const float REINFORCEMENT_SPRITE_WHITE_OUT = 0.75f;

	[SerializeField] GameObject BtnYes;
	[SerializeField] GameObject BtnNo;
	[SerializeField] UILabel txtBtnYes;
	[SerializeField] UILabel txtBtnNo;
	[SerializeField] UILabel txtConfirm;
	[SerializeField] BtnMaterialReinforcement[] materialThings;

	private popupMonsterReinforcement pmr;

	void Start()
	{
		UIEventListener.Get(BtnYes).onClick = OnClickBtnYes;
		UIEventListener.Get(BtnNo).onClick = OnClickBtnNo;
		txtBtnYes.text = TextTableManager.Instance.getText(810000);
		txtBtnNo.text = TextTableManager.Instance.getText(810001);
	}

	/// <summary>
	/// _materialThings must not hold more slots than this popup has.
	/// </summary>
	public void Init(BtnMaterialReinforcement[] _materialThings, Monster monInfo, popupMonsterReinforcement _pmr)
	{
		pmr = _pmr;
		// The loop runs over this popup's own slots, so a shorter source leaves the remaining
		// slots cleared with (0, 0).
		for (int i = 0; i < materialThings.Length; i++)
		{
			if (i < _materialThings.Length)
			{
				materialThings[i].setMaterial(_materialThings[i].materialClassID, _materialThings[i].needCount);
			}
			else
			{
				materialThings[i].setMaterial(0, 0);
			}
		}
		txtConfirm.text = string.Format(TextTableManager.Instance.getText(810906), TextTableManager.Instance.getText(MonsterInfoManager.Instance[monInfo.ClassID].MonNameTextID));
	}

	void OnClickBtnNo(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}

	void OnClickBtnYes(GameObject go)
	{
		PWManager.Instance.pwm.spriteBlankWhite.SetActive(true);
		TweenAlpha tweenAlpha = TweenAlpha.Begin(PWManager.Instance.pwm.spriteBlankWhite, REINFORCEMENT_SPRITE_WHITE_OUT, 1f);
		tweenAlpha.from = 0f;
		tweenAlpha.eventReceiver = gameObject;
		// NGUI calls the method named here on eventReceiver when the tween ends, so the string
		// must match the method's name; OnFinishedWhiteOut is chained the same way.
		tweenAlpha.callWhenFinished = "StartWhiteOut";
	}

	public void StartWhiteOut()
	{
		TweenAlpha tweenAlpha = TweenAlpha.Begin(PWManager.Instance.pwm.spriteBlankWhite, REINFORCEMENT_SPRITE_WHITE_OUT, 0f);
		tweenAlpha.from = 1f;
		tweenAlpha.eventReceiver = gameObject;
		tweenAlpha.callWhenFinished = "OnFinishedWhiteOut";
	}

	public void OnFinishedWhiteOut()
	{
		PWManager.Instance.pwm.spriteBlankWhite.SetActive(false);
		// The request goes out only after the flash has ended. Its reply reaches
		// popupMonsterReinforcement.MonsterEvolutionDelegate, which clears the topmost popup again
		// and queues the result popup.
		pmr.sendMonsterEvolutionInfo();
		PWManager.Instance.pwm.clearToppestPopup();
	}
}
