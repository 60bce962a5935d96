using UnityEngine;

/// <summary>
/// This script, when attached to a panel containing items, will center on the
/// closest item to the panel's center, making it always appear as if the panel
/// was "snapping" to fit the items within.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Center On Child")]
public class UICenterOnChildForBoxGrid : MonoBehaviour
{
	/// <summary>
	/// Popup whose setCurrentBundleInfo runs when the snap spring settles; pmcb is used when
	/// isCoinBoxMode is true, pmt otherwise.
	/// </summary>
	[SerializeField] PopupMonsterCoinBox		pmcb;
	[SerializeField] popupMonsterTraining		pmt;
	public bool isCoinBoxMode = false;	//CoinBox 구분

	private bool	isOnceInited = false;

	public SpringPanel.OnFinished onFinished;

	public GameObject centeredObject { get { return mCenteredObject; } }

	UIDraggablePanel mDrag;
	GameObject mCenteredObject;

	bool isFirstEnable = false;
	void OnEnable()
	{
		// Only the first enable snaps; later re-enables keep the list where it was left.
		if (isFirstEnable == false)
		{
		    Recenter();
			isFirstEnable = true;
		}
	}

	/// <summary>
	/// Recenter the draggable list on the center-most child.
	/// </summary>

	void OnDragFinished () { if (enabled) Recenter(); if (isCoinBoxMode) { pmcb.gridUIPanel.GetComponent<SpringPanel>().onFinished = pmcb.setCurrentBundleInfo; } else { pmt.gridUIPanel.GetComponent<SpringPanel>().onFinished = pmt.setCurrentBundleInfo; } }

	/// <summary>
	/// Recenter the draggable list on the center-most child.
	/// </summary>

	public void Recenter()
	{
		if (mDrag == null)
		{
			mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
			
			if (mDrag == null)
			{
				enabled = false;
				return;
			}
			else
			{
				// Registered once, when the parent panel is first found, so every drag release
				// snaps again.
				mDrag.onDragFinished = OnDragFinished;
			}
		}
		if (mDrag.panel == null)
		{
			return;	// can't do anything
		}

		// Calculate the panel's center in world coordinates
		Vector4 clip = mDrag.panel.clipRange;
		Transform panelTrans = mDrag.panel.cachedTransform;
		Vector3 panelCenter = panelTrans.localPosition;
		panelCenter.x += clip.x;
		panelCenter.y += clip.y;
		panelCenter = panelTrans.parent.TransformPoint(panelCenter);

		// We need to know the momentum so that we can subtract it
		// Think of it this way: if we don't subtract momentum,
		// when the scroll view stops, we will be centered on an item
		// NEXT to the one that was finally in the middle. This is
		// because momentum keeps getting added to its position internally.
		// Subtracting momentum from the position gives us an accurate center.
		Vector3 pickingPoint = panelCenter - mDrag.currentMomentum *
			(mDrag.momentumAmount * 0.1f);
		// Momentum is cleared here so it does not carry the list past the spring target.
		mDrag.currentMomentum = Vector3.zero;

		float min = float.MaxValue;
		Transform closest = null;
		Transform trans = transform;

		for (int i = 0, imax = trans.childCount; i < imax; ++i)
		{
			Transform t = trans.GetChild(i);
			float sqrDist = Vector3.SqrMagnitude(t.position - pickingPoint);

			// Strict less-than keeps the earliest child on a tie; with no children closest stays
			// null.
			if (sqrDist < min)
			{
				min = sqrDist;
				closest = t;
			}
		}

		if (closest != null)
		{
			mCenteredObject = closest.gameObject;

			Vector3 trans1 = panelTrans.InverseTransformPoint(closest.position);
			Vector3 trans2 = panelTrans.InverseTransformPoint(panelCenter);
			Vector3 offset = trans1 - trans2;

			// Axes the panel cannot scroll on are zeroed so the spring only moves along the scroll
			// axis.
			if (mDrag.scale.x == 0f) offset.x = 0f;
			if (mDrag.scale.y == 0f) offset.y = 0f;
			if (mDrag.scale.z == 0f) offset.z = 0f;

			// Strength 8 sets how fast the spring closes the gap; onFinished is passed on each
			// time.
			SpringPanel.Begin(mDrag.gameObject, panelTrans.localPosition - offset, 8f).onFinished = this.onFinished;
			setSpriteSlideOFF();
		}
		else
		{
			mCenteredObject = null;
		}
	}
	
	void setSpriteSlideOFF() 
	{		
		// Skipped while a training popup is open, since the hint only belongs to the coin box.
		if (PWManager.Instance.pwm.PanelDlgRoot.GetComponentInChildren<popupMonsterTraining>() != null) 
			return;

		// The first recenter, the automatic one on enable, does not count as a slide by the
		// player.
		if (!isOnceInited) 
		{
			isOnceInited = true; 		
			return;
		}

		if (!TutorialManager.Instance.isAfterTutorialMode || !TutorialManager.Instance.isCoinBoxFirstSlideEnable )
			return;
		
		PopupMonsterCoinBox pmcb = PWManager.Instance.pwm.PanelDlgRoot.GetComponentInChildren<PopupMonsterCoinBox>();
		pmcb.setSpriteSlideShow(false);
		// Clearing the flag makes the hint hide only on the first slide after the tutorial.
		TutorialManager.Instance.isCoinBoxFirstSlideEnable = false;
	}
	
	/// <summary>
	/// Stop the draggable panel on the current agreed spot
	/// </summary>
	
	public void StopMoving()
	{
		if (mDrag == null)
		{
			mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
			if (mDrag == null)
			{
				enabled = false;
				return;
			}
		}
		
		SpringPanel tempSpringPanel = NGUITools.FindInParents<SpringPanel>(gameObject);
		if (tempSpringPanel == null)
			return;
		
		// Disabling the spring freezes the panel where it is instead of letting it finish the
		// snap.
		tempSpringPanel.enabled = false;
	}
}
