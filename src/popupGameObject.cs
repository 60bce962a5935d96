using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Base of the popups that PopupWindowManager queues and shows. A popup that waits for server
/// replies clears isNoNeedToWaitForPacketsDelegate; it stays at zero scale until
/// showPopupBecauseAllPacketDelegated. A popup can also queue its own child popups under
/// popupParent and show them with executePopupSequence / popupNext.
/// </summary>
public class popupGameObject : MonoBehaviour
{
	private const float APPEAR_TIME = 0.2f;
	private const float CHILD_Z_DEPTH = 10f;

	public bool playStartEndAnimation = true;
	public bool showBackgroundScreen = true;
	public bool isNoNeedToWaitForPacketsDelegate = true;
	public bool isDownSized = false;
	public bool firstShowFlag = true;

	public GameObject popupParent;
	public List<GameObject> popupSequenceList = new List<GameObject>();

	private Guid _popupGUID = Guid.Empty;
	private popupDelegate _popupDelegate = null;

	/// <summary>
	/// Made on first use, so every popup has its own.
	/// </summary>
	public Guid popupGUID
	{
		get
		{
			if (_popupGUID == Guid.Empty)
			{
				_popupGUID = Guid.NewGuid();
			}
			return _popupGUID;
		}
		set { _popupGUID = value; }
	}

	/// <summary>
	/// Runs when the popup becomes visible.
	/// </summary>
	public virtual void OnActualPopupAppear()
	{
	}

	public void OnActivated()
	{
		firstShowFlag = false;
	}

	public void StartAppearAnimation()
	{
		transform.localScale = new Vector3(0.8f, 0.8f, 1f);
		TweenScale.Begin(gameObject, APPEAR_TIME, new Vector3(1f, 1f, 1f));
	}

	/// <summary>
	/// The popup is already off the queue; it shrinks away and then destroys itself.
	/// </summary>
	public void StartDisappearAnimation()
	{
		TweenScale tween = TweenScale.Begin(gameObject, APPEAR_TIME, new Vector3(0f, 0f, 0f));
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = "OnDisappearFinished";
	}

	public void OnDisappearFinished()
	{
		Destroy(gameObject);
	}

	/// <summary>
	/// Shows a popup that waited for its replies, the way executePopupSequence shows one that did not.
	/// </summary>
	public void doAnimation()
	{
		transform.localScale = new Vector3(1f, 1f, 1f);
		if (playStartEndAnimation)
		{
			StartAppearAnimation();
		}
		OnActualPopupAppear();
		OnActivated();
	}

	/// <summary>
	/// Called when the last awaited reply has arrived. A popup not yet placed by
	/// executePopupSequence is shown by it later.
	/// </summary>
	public void showPopupBecauseAllPacketDelegated()
	{
		if (isNoNeedToWaitForPacketsDelegate)
		{
			return;
		}
		isNoNeedToWaitForPacketsDelegate = true;
		if (transform.parent != null)
		{
			doAnimation();
		}
	}

	/// <summary>
	/// Shows the last child popup queued in popupSequenceList, in front of the others.
	/// </summary>
	public void executePopupSequence()
	{
		if (popupSequenceList.Count == 0)
		{
			return;
		}
		GameObject popup = popupSequenceList[popupSequenceList.Count - 1];
		popup.transform.localPosition = new Vector3(0f, 0f, -CHILD_Z_DEPTH * popupSequenceList.Count);
		popup.transform.localScale = new Vector3(1f, 1f, 1f);
		popupGameObject child = popup.GetComponent<popupGameObject>();
		if (child != null)
		{
			if (child.playStartEndAnimation)
			{
				child.StartAppearAnimation();
			}
			child.OnActualPopupAppear();
			child.OnActivated();
		}
	}

	/// <summary>
	/// Closes the top child popup and shows the next one.
	/// </summary>
	public void popupNext()
	{
		if (popupSequenceList.Count > 0)
		{
			GameObject popup = popupSequenceList[popupSequenceList.Count - 1];
			popupSequenceList.RemoveAt(popupSequenceList.Count - 1);
			Destroy(popup);
		}
		executePopupSequence();
	}

	/// <summary>
	/// The callback a popup hands on or runs when its work is done (e.g. to refresh the screen
	/// that opened it).
	/// </summary>
	public void setDelegate(popupDelegate del)
	{
		_popupDelegate = del;
	}

	public popupDelegate getDelegate()
	{
		return _popupDelegate;
	}

	public void execDelegate()
	{
		if (_popupDelegate != null)
		{
			_popupDelegate();
		}
	}
}
