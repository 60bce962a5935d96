/*
 * Fills the result popup from two Monster snapshots taken before and after the change. The box and
 * name come from the after snapshot. The stage line reads Enhance or Evolution depending on the
 * flag. Max level, HP, attack and defence are shown side by side, and Init ends by playing the
 * success sound. Confirm clears this popup and runs the popup sequence.
 */
using UnityEngine;

/// <summary>
/// The result of an evolution (or of a reinforcement): the stage reached and the monster's stats
/// and level cap before and after.
/// </summary>
public class popupMonsterReinforcementSuccess : popupGameObject
{
	[SerializeField] GameObject btnConfirm;
	[SerializeField] UILabel txtBtnConfirm;
	[SerializeField] UITexture textureMonsterBox;
	[SerializeField] UISprite spriteMonsterBG;
	[SerializeField] UISprite spriteMonsterFrame;
	[SerializeField] UILabel lblMonName;
	[SerializeField] UILabel txtStageBefore;
	[SerializeField] UILabel txtStageAfter;
	[SerializeField] UILabel txtMaxLevelBefore;
	[SerializeField] UILabel txtMaxLevelAfter;
	[SerializeField] UILabel txtHPBefore;
	[SerializeField] UILabel txtHPAfter;
	[SerializeField] UILabel txtAttackBefore;
	[SerializeField] UILabel txtAttackAfter;
	[SerializeField] UILabel txtDefenceBefore;
	[SerializeField] UILabel txtDefenceAfter;

	void Start()
	{
		UIEventListener.Get(btnConfirm).onClick = OnClickBtnConfirm;
	}

	void OnClickBtnConfirm(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
		// Running the sequence after clearing moves on to any popup queued behind this one.
		PWManager.Instance.pwm.executePopupSequence();
	}

	/// <summary>
	/// _isReinforcement picks the enhance stage names instead of the evolution stage names.
	/// </summary>
	public void Init(Monster beforeMonInfo, Monster afterMonInfo, bool _isReinforcement)
	{
		// The box is drawn from the after snapshot; the before snapshot only supplies the
		// left-hand figures.
		commonFuction.SetMonsterBox(true, afterMonInfo, textureMonsterBox, null, spriteMonsterBG, spriteMonsterFrame);
		lblMonName.text = TextTableManager.Instance.getText(MonsterInfoManager.Instance[afterMonInfo.ClassID].MonNameTextID);
		txtBtnConfirm.text = TextTableManager.Instance.getText(810002);
		// popupMonsterReinforcement passes false. An evolution from Evolution 0 to 1 therefore
		// shows getEvolutionString(0) before and getEvolutionString(1) after.
		if (_isReinforcement)
		{
			txtStageBefore.text = monsterDetailInfo.getReinforcementString(beforeMonInfo.Enhance);
			txtStageAfter.text = monsterDetailInfo.getReinforcementString(afterMonInfo.Enhance);
		}
		else
		{
			txtStageBefore.text = monsterDetailInfo.getEvolutionString(beforeMonInfo.Evolution);
			txtStageAfter.text = monsterDetailInfo.getEvolutionString(afterMonInfo.Evolution);
		}
		// Each figure is read straight from its snapshot, so the screen shows exactly what the
		// caller passed in.
		txtMaxLevelBefore.text = beforeMonInfo.MaxLevel.ToString();
		txtMaxLevelAfter.text = afterMonInfo.MaxLevel.ToString();
		txtHPBefore.text = beforeMonInfo.Hp.ToString();
		txtHPAfter.text = afterMonInfo.Hp.ToString();
		txtAttackBefore.text = beforeMonInfo.Atk.ToString();
		txtAttackAfter.text = afterMonInfo.Atk.ToString();
		txtDefenceBefore.text = beforeMonInfo.Def.ToString();
		txtDefenceAfter.text = afterMonInfo.Def.ToString();
		SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.ReinforcementSuccess);
	}
}
