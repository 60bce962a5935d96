/*
 * Turns taps on a coin box bundle into actions on the coin button under the pointer. Start wires
 * the NGUI click, press and drag callbacks. A press records its start time, and Update fires the
 * long-press path once 0.25 s pass; a drag or a release cancels it. A short click raycasts from
 * the UI camera to the hit button's RayCast, while a long press raycasts from the popup camera to
 * open monster details. The pressed_ and ignoreClick flags are shared across these callbacks so
 * that the click ending a long press is swallowed.
 */
using UnityEngine;
using System;

public class CoinBoxBundle : BoxBundle
{
	public const int COINBOXBUNDLE_PRESSTIME = 250;
	
	#region locktouch
	[SerializeField]
	public Camera popupCamera;
	#endregion

	// 箱子中的 icon 資訊
	[SerializeField]
	private GameObject[] _coinBoxBtns = null;
	public GameObject[] CoinBoxBtns{get{ return _coinBoxBtns;}}
	public GameObject this[int i]
	{
		get
		{
			return _coinBoxBtns[i];
		}
		set
		{
			_coinBoxBtns[i] = value;
		}
	}
	
	// 怪物箱觸控
	bool pressed_;
	// 點擊怪物箱
	bool ignoreClick;
	System.DateTime pressStartDateTime;
	System.TimeSpan pressDelayLength;
	
	[SerializeField]
	private int currentCoinBoxTowerNum;
	
	
	void Start() 
	{
		pressDelayLength = new TimeSpan((long)2500000);	// 一秒等於一千萬 tick，所以 0.25 秒需要 250 萬 tick
		
		UIEventListener.Get(this.gameObject).onClick = CoinBoxBundleOnClick;
		UIEventListener.Get(this.gameObject).onPress = CoinBoxBundleOnPress;
		UIEventListener.Get(this.gameObject).onDrag = CoinBoxBundleOnDrag;
	}
	
	void Update() 
	{
		if (pressed_) 
		{
			// 開放長按觸控
			DateTime currentDateTime = DateTime.Now;
			
			TimeSpan pressTime = currentDateTime - pressStartDateTime;
			
			// Clearing pressed_ lets the long press fire only once per press, and setting
			// ignoreClick stops the release click from also acting as a short tap.
			if (pressTime >= pressDelayLength) 
			{
				CoinBoxBundleOnLongPress(gameObject);
				pressed_ = false;
				ignoreClick = true;
			}
		}
	}
	
	void Awake() 
	{
	}
	
	public void CoinBoxBundleOnClick(GameObject go) 
	{	
		// This flag is set only after a long press, so the click ends here and both flags reset
		// for the next press.
		if (ignoreClick) 
		{
			pressed_ = false;
			ignoreClick = false;
			return;
		}
		
		pressed_ = false;
		ignoreClick = false;
		
		// 避免碰撞二次 (為何好像有 Bug 會二次呼叫)
		this.GetComponent<BoxCollider>().enabled = false;
			
		// The raycast runs only in the frame the primary button is released. The bundle's own
		// collider is off meanwhile, so the ray is not stopped by it.
		if(Input.GetMouseButtonUp(0)) 
		{
			Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
			rayCasting(ray);
		}
			
		this.GetComponent<BoxCollider>().enabled = true;
	}
	
	private void rayCasting(Ray ray) 
	{
		// This creates a new RaycastHit object.
		RaycastHit hit;
		hit = new RaycastHit();

		if (Physics.Raycast(ray, out hit, Mathf.Infinity))
		{
		    CoinBoxButton coinBoxButton = hit.transform.GetComponent<CoinBoxButton>();
			
			if (null != coinBoxButton) 
			{
				SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.ButtonClick);
				coinBoxButton.RayCast();
			}
		}
	}
	
	public void CoinBoxBundleOnPress(GameObject go, bool pressed) 
	{
		if (pressed) 
		{
			pressed_ = true;
			ignoreClick = false;
			pressStartDateTime = DateTime.Now;
		} 
		else 
		{
			pressed_ = false;
		}
	}
	
	public void CoinBoxBundleOnDrag(GameObject go, Vector2 delta) 
	{
		pressed_ = false;
	}
	
	public void CoinBoxBundleOnLongPress(GameObject go) 
	{
		// 避免碰撞二次 (為何好像有 Bug 會二次呼叫)
		this.GetComponent<BoxCollider>().enabled = false;
		#region locktouch
		Ray ray = popupCamera.ScreenPointToRay(Input.mousePosition);
		#endregion
		rayCastingPopupMonsterDetail(ray);
		this.GetComponent<BoxCollider>().enabled = true;			
	}
	
	private void rayCastingPopupMonsterDetail(Ray ray)
	{
		// This creates a new RaycastHit object.
		RaycastHit hit;
		hit = new RaycastHit();

		if (Physics.Raycast(ray, out hit, Mathf.Infinity))
		{
		    CoinBoxButton coinBoxButton = hit.transform.GetComponent<CoinBoxButton>();
			
			if (null != coinBoxButton) 
			{
				coinBoxButton.RayCastPopupMonsterDetail();
			}
		}
	}
}
