using UnityEngine;

/// <summary>
/// On a grid inside a draggable panel: when a drag ends, springs the panel so that the child
/// nearest the panel's centre sits in the centre. StopMoving halts a spring under way (the banner
/// carousel calls it before it tweens to the next banner, so the two moves do not fight).
/// </summary>
public class UICenterOnChildWithStop : MonoBehaviour
{
	protected UIDraggablePanel mDrag;

	public GameObject centeredObject { get; private set; }

	void OnEnable()
	{
		Recenter();
	}

	void OnDragFinished()
	{
		if(enabled)
		{
			Recenter();
			OnRecenteredByDrag();
		}
	}

	/// <summary>
	/// Runs after a recentre that a drag of the player started.
	/// </summary>
	protected virtual void OnRecenteredByDrag()
	{
	}

	private bool FindDraggablePanel()
	{
		if(mDrag == null)
		{
			mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
			if(mDrag == null)
			{
				enabled = false;
				return false;
			}
			mDrag.onDragFinished = OnDragFinished;
		}
		return true;
	}

	public void Recenter()
	{
		if(!FindDraggablePanel() || mDrag.panel == null)
		{
			return;
		}

		// The panel's centre in world space, less the momentum the drag still carries.
		Vector4 clip = mDrag.panel.clipRange;
		Transform panelTrans = mDrag.panel.cachedTransform;
		Vector3 panelCenter = panelTrans.localPosition;
		panelCenter.x += clip.x;
		panelCenter.y += clip.y;
		panelCenter = panelTrans.parent.TransformPoint(panelCenter);
		Vector3 pickingPoint = panelCenter - mDrag.currentMomentum * (mDrag.momentumAmount * 0.1f);
		mDrag.currentMomentum = Vector3.zero;

		float min = float.MaxValue;
		Transform closest = null;
		for(int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			float sqrDist = Vector3.SqrMagnitude(t.position - pickingPoint);
			if(sqrDist < min)
			{
				min = sqrDist;
				closest = t;
			}
		}

		if(closest == null)
		{
			centeredObject = null;
			return;
		}

		centeredObject = closest.gameObject;
		Vector3 offset = panelTrans.InverseTransformPoint(closest.position) - panelTrans.InverseTransformPoint(panelCenter);
		if(mDrag.scale.x == 0f) offset.x = 0f;
		if(mDrag.scale.y == 0f) offset.y = 0f;
		if(mDrag.scale.z == 0f) offset.z = 0f;
		SpringPanel.Begin(mDrag.gameObject, panelTrans.localPosition - offset, 8f);
	}

	public void StopMoving()
	{
		if(!FindDraggablePanel())
		{
			return;
		}
		SpringPanel spring = NGUITools.FindInParents<SpringPanel>(gameObject);
		if(spring != null)
		{
			spring.enabled = false;
		}
	}
}
