using UnityEngine;

/// <summary>
/// One of the lab's three main-party slots in monsterListGrid: the monster's picture, name, level
/// and HP. A tap on a filled slot opens the monster's details, a tap on an empty one the team
/// select. The list highlights the slot nearest its centre with the back light and particles.
/// </summary>
public class MonsterSlot : MonoBehaviour
{
	[SerializeField] private UITexture textureMonster;
	[SerializeField] private UILabel lblName;
	[SerializeField] private UILabel lblLevel;
	[SerializeField] private UILabel lblHP;
	[SerializeField] private UISprite spriteBackLight;
	[SerializeField] private GameObject objectParticle;
	[SerializeField] private UISprite spriteSlide;

	/// <summary>The party slot (0 to 2) this slot shows.</summary>
	public int slotIndex;

	private Monster monInfo;

	void Start()
	{
		UIEventListener.Get(gameObject).onClick = OnClickSlot;
	}

	public void setMonInfo(Monster monInfo)
	{
		this.monInfo = monInfo;
		textureMonster.gameObject.SetActive(monInfo != null);
		lblName.text = monInfo != null ? monsterDetailInfo.getMonsterName(monInfo.ClassID) : string.Empty;
		showLevel();
	}

	public Monster getMonInfo()
	{
		return monInfo;
	}

	public void showSprite()
	{
		if(monInfo != null)
		{
			MT2.SetMonsterTexture(textureMonster, monInfo.ClassID, (MT2.EvolutionType)monInfo.Evolution);
		}
	}

	public void showLevel()
	{
		lblLevel.text = monInfo != null ? monInfo.Level.ToString() : string.Empty;
	}

	public void showHP(int maxHP)
	{
		lblHP.text = monInfo != null ? string.Format("{0}/{1}", maxHP, maxHP) : string.Empty;
	}

	public void SetShowBackLight(bool isShow)
	{
		spriteBackLight.enabled = isShow;
	}

	public void SetShowParticleEffect(bool isShow)
	{
		objectParticle.SetActive(isShow);
	}

	/// <summary>
	/// The hint that the list can be slid; shown after the tutorial until the first slide.
	/// </summary>
	public void setSpriteSlideShow(bool isShow)
	{
		spriteSlide.gameObject.SetActive(isShow);
	}

	private void OnClickSlot(GameObject go)
	{
		StartCoroutine(PWManager.Instance.pwm.setCopiedBackGround(_OnClickSlot));
	}

	private void _OnClickSlot()
	{
		if(monInfo != null)
		{
			PWManager.Instance.pwm.AddPopupMonsterDetailInfo(monInfo, slotIndex);
		}
		else
		{
			PWManager.Instance.pwm.AddpopupMonsterSelect(UserManager.Instance.selectedSortType);
		}
		PWManager.Instance.pwm.executePopupSequence();
	}
}
