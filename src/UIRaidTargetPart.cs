/*
 * Shows the part under attack: Init keeps the part ID and maximum HP, takes the name and
 * description from the raid's part table, then SetHP draws the remaining HP as text and slider;
 * later SetHP calls reuse that maximum.
 */
using UnityEngine;

/// <summary>
/// The part being attacked: its name, description, BP cost and remaining HP.
/// </summary>
public class UIRaidTargetPart : MonoBehaviour
{
	[SerializeField]
	private UILabel labelName;
	[SerializeField]
	private UILabel labelDesc;
	[SerializeField]
	private UILabel labelHP;
	[SerializeField]
	private UISlider sliderHP;

	private int _partID;
	public int partID
	{
		get { return _partID; }
	}

	private long maxHP;

	public void Init(int raidID, int partID, byte phase, long hp, long maxHp, RaidManager.Type type)
	{
		_partID = partID;
		maxHP = maxHp;
		RaidManager.RaidPartInfo info = RaidManager.Instance[raidID].GetPartInfo(phase, partID);
		// Without part info the labels keep their old text.
		if (info != null)
		{
			labelName.text = TextTableManager.Instance.getText(info.nameID);
			labelDesc.text = TextTableManager.Instance.getText(info.descID);
		}
		SetHP(hp);
	}

	public void SetHP(long hp)
	{
		if (hp < 0)
		{
			hp = 0;
		}
		labelHP.text = string.Format(TextTableManager.Instance.getText(810145), hp, maxHP);
		// 250 of 1000 gives 0.25; a zero maximum gives 0.
		sliderHP.sliderValue = maxHP > 0 ? (float)hp / maxHP : 0f;
	}
}
