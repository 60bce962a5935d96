/*
 * Handles taps and long presses like the older bundle, and also builds its own grid of coin
 * buttons. setAllCoinSprite first sets the map name label from the coin position type. Then, only
 * when no buttons exist yet, it spawns one button per coinInfoData entry, lays them out five per
 * row and initialises each from its data. Whether the player has collected a coin decides whether
 * its count and collider are enabled, so uncollected coins cannot be hit by the tap raycasts.
 */
using UnityEngine;
using System;

public class CoinBoxBundleNew : BoxBundle
{
	public const int COINBOX_TOTAL_SIZE = 20;	// 一個箱子裡面放 20 格怪物硬幣
	public const float COINBOX_START_POS_X = -230f;
	public const float COINBOX_START_POS_Y = 145f;
	public const float COINBOX_BLOCK_WIDTH = 115f;
	public const float COINBOX_BLOCK_HEIGHT = 111f;
	public const int COINBOX_PER_LINE = 5;
	public const int COINBOXBUNDLE_PRESSTIME = 250;
	[SerializeField]
	public Camera popupCamera;
	
	[SerializeField]
	private GameObject[] _coinBoxBtns = null;
	[SerializeField]
	private GameObject prefabCoinBoxButton;
	
	public GameObject[] CoinBoxBtns{get{ return _coinBoxBtns;}}
	public GameObject this[int i]
	{
		get
		{
			// Returns null instead of throwing when the buttons are not built yet or i is past the
			// end.
			if(_coinBoxBtns==null)
			{
				return null;
			}
			if(_coinBoxBtns.GetLength(0)<=i)
			{
				return null;
			}
			return _coinBoxBtns[i];
		}
		set
		{
			_coinBoxBtns[i] = value;
		}
	}

	// 怪物箱觸控
	bool pressed_;
	bool ignoreClick;	// 點擊怪物箱
	System.DateTime pressStartDateTime;
	System.TimeSpan pressDelayLength;
	public int CoinPosType;
	
	[SerializeField]
	private int currentCoinBoxTowerNum;
	/// <summary>
	/// Holds the data for the 20 cells, and setAllCoinSprite reads entry i for button i, so it must
	/// be filled before that call.
	/// </summary>
	public PopupMonsterCoinBox.CoinInfoData[] coinInfoData = new PopupMonsterCoinBox.CoinInfoData[COINBOX_TOTAL_SIZE];
	[SerializeField]
	private UILabel lblMapName;
	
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
		{	// 開放長按觸控
			DateTime currentDateTime = DateTime.Now;
			TimeSpan pressTime = currentDateTime - pressStartDateTime;
			
			// Once 0.25 s have passed, the long press fires once, and ignoreClick swallows the
			// click that follows the release.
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
			
		// Only the release frame of the primary button raycasts, with the bundle collider off so
		// the ray can reach a coin button.
		if(Input.GetMouseButtonUp(0)) 
		{
			Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
			rayCasting(ray);
		}
			
		this.GetComponent<BoxCollider>().enabled = true;
	}
	
	private void rayCasting(Ray ray) 
	{// This creates a new RaycastHit object.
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
		Ray ray = popupCamera.ScreenPointToRay(Input.mousePosition);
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
	
	public void setAllCoinSprite()
	{
		setTowerName(bundleType, currentCoinBoxPage, CoinPosType);
		
		// Buttons are built only on the first call; later calls just refresh the map name.
		if(_coinBoxBtns == null || _coinBoxBtns.GetLength(0)==0)
		{
			_coinBoxBtns = new GameObject[COINBOX_TOTAL_SIZE];
			for (int i = 0 ; i < coinInfoData.GetLength(0) ; i ++)
			{
				// Each button is parented under this bundle, and its place follows from i, with
				// column i % 5 and row i / 5. For i = 7, x = -230 + 2 × 115 = 0 and y = 145 - 1 ×
				// 111 = 34, with z fixed at -10.
				_coinBoxBtns[i] = NGUITools.AddChild(this.gameObject, prefabCoinBoxButton);
				
				CoinBoxButton cb = _coinBoxBtns[i].GetComponent<CoinBoxButton>();
				
				// 設定位置
				_coinBoxBtns[i].transform.localPosition = new Vector3(COINBOX_START_POS_X + i % COINBOX_PER_LINE * COINBOX_BLOCK_WIDTH,
												   COINBOX_START_POS_Y - i / COINBOX_PER_LINE * COINBOX_BLOCK_HEIGHT,
												   -10);
				
				// Init does not set the button's ID, so it is assigned here; the collected check
				// below and the button's tap handlers read it.
				cb.monsterCoinID = coinInfoData[i].coinClassID;
				// 呼叫 Load Sprite
				cb.Init(coinInfoData[i].textureShow,
							 coinInfoData[i].coinCount,
							 coinInfoData[i].coinClassID,
							 coinInfoData[i]._coinIndex,
							 coinInfoData[i]._coinPos,
							 coinInfoData[i]._cbBundleIndex,
							 coinInfoData[i]._isCoinBoxButtonMode,
							 coinInfoData[i]._isShowCount,
							 coinInfoData[i]._isShowActivated);
				
				// A collected coin shows its count and takes taps. Otherwise the count is hidden
				// and the collider is off, so raycasts pass it by.
				if (UserManager.Instance.collectCoin.Contains(cb.monsterCoinID))
				{
					cb.SetCoinCountEnable(true);
					cb.collider.enabled = true;
					
					if (coinInfoData[i].textureShow)
					{
						// NOTHING
					}
					else
					{
						// Init draws the sprite only when textureShow is true, so a collected coin
						// without it gets its sprite here.
						MT2.SetMonsterCoinSprite(cb.monCoinSprite, cb.monsterCoinID, MT2.EvolutionType.Normal);
					}
				}
				else
				{
					cb.SetCoinCountEnable(false);
					cb.collider.enabled = false;
				}
			}
		}
	}
	
	protected void setTowerName (CoinBoxBundleType bundleType, int localPage, int cointypepos)
	{
		int groupname = 0;
		
		// When the position type has no entry, the text ID stays 0, and both bundle types read the
		// label text the same way.
		if (MonsterCoinBoxManager.Instance.monsterCoinBoxInfoDict.ContainsKey(cointypepos))
		{
			groupname = MonsterCoinBoxManager.Instance.monsterCoinBoxInfoDict[cointypepos].GroupNameID;
		}
		
		if (bundleType == CoinBoxBundleType.TotalBundle)
		{
			lblMapName.text = TextTableManager.Instance.getText (groupname);
		}
		else
		{
			lblMapName.text = TextTableManager.Instance.getText (groupname);
		}
	}
}
