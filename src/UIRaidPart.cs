using UnityEngine;

/// <summary>
/// One part button of a normal raid boss: its name and remaining HP; PopupRaid taps it to pick the
/// part and shows the picked one pressed.
/// </summary>
[RequireComponent(typeof(UIImageButton))]
public class UIRaidPart : MonoBehaviour
{
	[SerializeField]
	private UILabel labelName;
	[SerializeField]
	private UILabel labelHP;
	[SerializeField]
	private UISlider sliderHP;
	[SerializeField]
	private UISprite spritePressed;
	[SerializeField]
	private UISprite spriteDestroyed;

	private int _partID;
	public int partID
	{
		get { return _partID; }
	}

	private long maxHP;

	public void Init(int raidID, int partID, byte phase, long hp, long maxHp)
	{
		_partID = partID;
		maxHP = maxHp;
		RaidManager.RaidPartInfo info = RaidManager.Instance[raidID].GetPartInfo(phase, partID);
		if (info != null)
		{
			labelName.text = TextTableManager.Instance.getText(info.nameID);
		}
		SetHP(hp);
	}

	public void SetHP(long hp)
	{
		// A part with no HP left shows 0 and its destroyed mark.
		if (hp < 0)
		{
			hp = 0;
		}
		labelHP.text = string.Format(TextTableManager.Instance.getText(810145), hp, maxHP);
		sliderHP.sliderValue = maxHP > 0 ? (float)hp / maxHP : 0f;
		spriteDestroyed.gameObject.SetActive(hp == 0);
	}

	public void setPressed(bool isPressed)
	{
		spritePressed.gameObject.SetActive(isPressed);
	}
}
