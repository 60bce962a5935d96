/*
 * Highlights the lab monster slot nearest where the dragged list will settle. Each frame the x
 * position is compared with the last one, and any change counts as movement.
 */
using UnityEngine;

public class gridPanelMonsterSlotBG : MonoBehaviour
{
	private bool isPanelMoving;
	private float oldPosX;

	private void Start()
	{
	}

	private void Update()
	{
		if (this.oldPosX != base.gameObject.transform.position.x)
		{
			this.isPanelMoving = true;
			this.oldPosX = base.gameObject.transform.position.x;
		}
		else
		{
			this.isPanelMoving = false;
		}
		if (this.isPanelMoving)
		{
			UIDraggablePanel draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(base.gameObject);
			float num = float.MaxValue;
			Transform transform = null;
			Vector4 clipRange = draggablePanel.panel.clipRange;
			Transform cachedTransform = draggablePanel.panel.cachedTransform;
			Vector3 a = cachedTransform.localPosition;
			a.x += clipRange.x;
			a.y += clipRange.y;
			a = cachedTransform.parent.TransformPoint(a);
			// Projects the clip center back along the current momentum to estimate the resting
			// point. All slots lose particle effect and backlight, then only the child with the
			// smallest squared distance gets them back.
			Vector3 b = a - draggablePanel.currentMomentum * (draggablePanel.momentumAmount * 0.1f);
			for (int i = 0; i < PWManager.Instance.pwm.LabMainScript().monsterListGrid.transform.childCount; i++)
			{
				Transform child = PWManager.Instance.pwm.LabMainScript().monsterListGrid.transform.GetChild(i);
				float num2 = Vector3.SqrMagnitude(child.position - b);
				child.gameObject.GetComponent<MonsterSlot>().SetShowParticleEffect(false);
				child.gameObject.GetComponent<MonsterSlot>().SetShowBackLight(false);
				if (num2 < num)
				{
					num = num2;
					transform = child;
				}
			}
			transform.gameObject.GetComponent<MonsterSlot>().SetShowParticleEffect(true);
			transform.gameObject.GetComponent<MonsterSlot>().SetShowBackLight(true);
		}
	}
}
