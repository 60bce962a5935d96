using UnityEngine;

/// <summary>
/// Centres the lab's monster slot list on a slot. After the tutorial, the first slide the player
/// makes hides the "slide" hint on the first slot.
/// </summary>
public class UICenterOnChildMonsterSlot : UICenterOnChildWithStop
{
	protected override void OnRecenteredByDrag()
	{
		if(!TutorialManager.Instance.isAfterTutorialMode || !TutorialManager.Instance.isMonsterSlotFirstSlideEnable)
		{
			return;
		}
		GetComponent<monsterListGrid>().monsterSlot[0].setSpriteSlideShow(false);
		TutorialManager.Instance.isMonsterSlotFirstSlideEnable = false;
	}
}
