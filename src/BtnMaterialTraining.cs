/*
 * Turns a material slot button into two gestures. A short tap takes the set coin or item back out
 * of the training popup, and holding for the press delay opens a summon popup for that material
 * instead. Press records a start time, and Update polls the elapsed time until the delay passes.
 * setMaterialCoinClassID picks which path runs.
 */
using System;
using UnityEngine;

public class BtnMaterialTraining : MonoBehaviour
{
	public const int MATERIALTRAINING_PRESSTIME = 250;	// 250 milliseconds

	[SerializeField]
	private popupMonsterTraining popupMonTraining;
	public CoinBoxButton parentDataFromCoinBoxBtn { get; set; }
	public ItemBoxButton parentDataFromItemBoxBtn { get; set; }
	public int materialCoinClassID = 0;
	public bool isCoin = false;
	public bool actionRequire = true;
	public int myOrder = -1;

	[SerializeField]
	public UISprite monCoinSprite;	// Coin 이미지 사용시 지정


	private bool pressed_ = false;
	private bool ignoreClick = false;
	private DateTime pressStartDateTime;
	private TimeSpan pressDelayLength;
	// Use this for initialization
	void Start()
	{
		// 250 ms times 10,000 ticks per millisecond gives 2,500,000 ticks, which is 0.25 s.
		pressDelayLength = new System.TimeSpan(MATERIALTRAINING_PRESSTIME * TimeSpan.TicksPerMillisecond);
		UIEventListener.Get(gameObject).onClick = OnClickBtnMaterial;
		UIEventListener.Get(gameObject).onPress = OnPressBtnMaterial;
	}

	// Update is called once per frame
	void Update()
	{
		if (pressed_)
		{
			DateTime now = DateTime.Now;
			TimeSpan timeSpan = now - pressStartDateTime;
			// Wall-clock time is checked once per frame, so the action fires on the first frame at
			// or after 250 ms.
			if (timeSpan >= pressDelayLength)
			{
				BtnMaterialTrainingOnLongPress(gameObject);
				// Clearing this makes one hold fire only once.
				pressed_ = false;
				// Releasing still delivers a click, so this flag makes that click skip the reduce
				// call.
				ignoreClick = true;
			}
		}
	}

	void OnClickBtnMaterial(GameObject go)
	{
		if (ignoreClick)
		{
			pressed_ = false;
			ignoreClick = false;
			return;
		}
		pressed_ = false;
		ignoreClick = false;

		if (actionRequire == true)
		{
			if (isCoin)
				popupMonTraining.reduceSettedMaterialCoin(materialCoinClassID, parentDataFromCoinBoxBtn, myOrder);
			else
				popupMonTraining.reduceSettedMaterialItem(materialCoinClassID, parentDataFromItemBoxBtn, myOrder);
		}
	}

	void OnPressBtnMaterial(GameObject go, bool pressed)
	{
		if (pressed)
		{
			pressed_ = true;
			// Reset here so a stale flag cannot swallow this press's own click.
			ignoreClick = false;
			pressStartDateTime = DateTime.Now;
		}
		else
		{
			pressed_ = false;
		}
	}

	public void setMaterialCoinClassID(int classID, bool _isCoin)
	{
		materialCoinClassID = classID;
		isCoin = _isCoin;
	}

	public void BtnMaterialTrainingOnLongPress(GameObject go)
	{
		// The default ID 0 or any negative ID does nothing.
		if (materialCoinClassID <= 0)
		{
			return;
		}

		if (isCoin)
		{
			PWManager.Instance.pwm.AddpopupMonsterSummonFromLongPress(materialCoinClassID);
			PWManager.Instance.pwm.executePopupSequence();
		}
		else
		{
			PWManager.Instance.pwm.AddPopupItemSummon(MaterialManager.Instance[materialCoinClassID]);
			PWManager.Instance.pwm.executePopupSequence();
		}
	}
}
