using UnityEngine;

/// <summary>
/// Shows the monster just summoned, revealed by a white flash. In the tutorial the flash's end
/// brings up the tutorial's confirm button.
/// </summary>
public class popupMonsterSummonSuccess : popupGameObject
{
	public const float SUMMON_WHITE_OUT = 0.75f;

	[SerializeField] GameObject btnConfirm;
	[SerializeField] UILabel txtBtnConfirm;
	[SerializeField] UITexture textureMonster;
	[SerializeField] UILabel lblMonName;
	[SerializeField] UILabel lblRarity;
	[SerializeField] UILabel lblAttack;
	[SerializeField] UILabel lblDefence;
	[SerializeField] UILabel lblHP;

	void Start()
	{
		UIEventListener.Get(btnConfirm).onClick = OnClickBtnConfirm;
	}

	public void setSummonedMonsterInfo(Monster monInfo)
	{
		MT2.SetMonsterTexture(textureMonster, monInfo.ClassID, (MT2.EvolutionType)monInfo.Evolution);
		lblMonName.text = TextTableManager.Instance.getText(MonsterInfoManager.Instance[monInfo.ClassID].MonNameTextID);
		lblRarity.text = monsterDetailInfo.getRarityName((byte)monInfo.Rarity);
		lblAttack.text = monInfo.Atk.ToString();
		lblDefence.text = monInfo.Def.ToString();
		lblHP.text = monInfo.Hp.ToString();
		txtBtnConfirm.text = TextTableManager.Instance.getText(810002);
	}

	/// <summary>
	/// The screen starts white and fades to the popup; NGUI then calls OnFinishedSummonAnimation by
	/// name.
	/// </summary>
	public override void OnActualPopupAppear()
	{
		PWManager.Instance.pwm.spriteBlankWhite.SetActive(true);
		TweenAlpha tweenAlpha = TweenAlpha.Begin(PWManager.Instance.pwm.spriteBlankWhite, SUMMON_WHITE_OUT, 0f);
		tweenAlpha.from = 1f;
		tweenAlpha.eventReceiver = gameObject;
		tweenAlpha.callWhenFinished = "OnFinishedSummonAnimation";
	}

	public void OnFinishedSummonAnimation()
	{
		PWManager.Instance.pwm.spriteBlankWhite.SetActive(false);
		SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.Success);
		if (TutorialManager.Instance.getIsTutorialMode())
		{
			PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().OnFinishedSummonAnimation();
		}
	}

	public void OnClickBtnConfirm(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.executePopupSequence();
	}
}
