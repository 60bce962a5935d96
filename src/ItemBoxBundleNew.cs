/*
 * Does the same press, click and long-press dispatch as ItemBoxBundle, and also plays a click
 * sound and builds its own grid of item buttons. setAllCoinSprite first sets the map label through
 * setTowerName. Then, only when the button array is null or empty, it creates a button from the
 * prefab for each itemInfoData entry and lays them out five per row. Each button is initialised
 * from its matching entry, enabled when the user owns the item and disabled otherwise.
 * itemInfoData and CoinPosType must be filled in before that call.
 */
using System;
using UnityEngine;

public class ItemBoxBundleNew : BoxBundle 
{

	/// <summary>
	/// Size of the button array and of itemInfoData; at five per line this gives four rows.
	/// </summary>
	public const int ITEMBOX_TOTAL_SIZE = 20;
	/// <summary>
	/// Local position of the top-left button; columns step right by the block width and rows step
	/// down by the block height.
	/// </summary>
	public const float ITEMBOX_START_POS_X = -230.0f;
	public const float ITEMBOX_START_POS_Y = 145.0f;
	public const float ITEMBOX_BLOCK_WIDTH = 115.0f;
	public const float ITEMBOX_BLOCK_HEIGHT = 111.0f;
	public const int ITEMBOX_PER_LINE = 5;

	public const int COINBOXBUNDLE_PRESSTIME = 250;
	
	[SerializeField]
	private GameObject[] _materialBoxBtns;
	
	[SerializeField]
	private GameObject prefabItemBoxButton;
	
	private bool pressed_;
	private bool ignoreClick;
	private DateTime pressStartDateTime;
	private TimeSpan pressDelayLength;
	
	/// <summary>
	/// Key into monsterCoinBoxInfoDict that setTowerName uses to pick the label text.
	/// </summary>
	public int CoinPosType;
	
	public PopupMonsterCoinBox.ItemInfoData[] itemInfoData = new PopupMonsterCoinBox.ItemInfoData[ITEMBOX_TOTAL_SIZE];

	[SerializeField]
	private UILabel lblMapName;

	public ItemBoxBundleNew() 
	{
	}
	
	public 	GameObject[] materialBoxBtns
	{ get { return _materialBoxBtns; } }
	
	//operator []
	public GameObject this[int i]
	{
		get { return _materialBoxBtns[i]; }
		set { _materialBoxBtns[i] = value; }
	}
	
	private void Start() {
		pressDelayLength = new TimeSpan(TimeSpan.TicksPerMillisecond * COINBOXBUNDLE_PRESSTIME);
		UIEventListener.Get(gameObject).onClick = MaterialBoxBundleOnClick;
		UIEventListener.Get(gameObject).onPress = MaterialBoxBundleOnPress;
		UIEventListener.Get(gameObject).onDrag = MaterialBoxBundleOnDrag;
	}
	
	private void Update() {
		if( pressed_ )
		{
			DateTime dateTime = DateTime.Now;
			TimeSpan timeSpan = dateTime - pressStartDateTime;
			
			// Same threshold check as ItemBoxBundle: fires once per hold, then marks the release
			// click to be ignored.
			if( timeSpan >= pressDelayLength )
			{
				MaterialBoxBundleOnLongPress(gameObject);
				pressed_ = false;
				ignoreClick = true;
			}
		}
	}
	
	private void MaterialBoxBundleOnClick(GameObject go)
	{
		if( ignoreClick )
		{
			pressed_ = false;
			ignoreClick = false;
			return;
		}
		
		pressed_ = false;
		ignoreClick = false;
		
		// Collider is off during the cast so the ray reaches the button under the pointer, not
		// this bundle.
		gameObject.GetComponent<BoxCollider>().enabled = false;
		
		if( Input.GetMouseButtonUp(0) )
		{
			Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
			rayCasting(ray);
		}
		
		gameObject.GetComponent<BoxCollider>().enabled = true;
	}
	
	private void rayCasting(Ray ray)
	{
		RaycastHit hit = new RaycastHit();
		if( Physics.Raycast(ray, out hit, Mathf.Infinity) )
		{
			ItemBoxButton component = hit.transform.GetComponent<ItemBoxButton>();
			if( null != component )
			{
				// The sound plays for any hit carrying ItemBoxButton, even when RayCast then
				// returns early because the button is not initialised.
				SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.ButtonClick);
				component.RayCast();
			}
		}
	}

	
	public void MaterialBoxBundleOnPress(GameObject go, bool pressed)
	{
		if( pressed )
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
	
	public void MaterialBoxBundleOnDrag(GameObject go, Vector2 delta)
	{
		pressed_ = false;
	}
	
	public void MaterialBoxBundleOnLongPress(GameObject go)
	{
		gameObject.GetComponent<BoxCollider>().enabled = false;
		
		Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
		rayCastingPopupMonsterDetail(ray);
		
		gameObject.GetComponent<BoxCollider>().enabled = true;
	}
	
	
	private void rayCastingPopupMonsterDetail(Ray ray)
	{
		RaycastHit hit = new RaycastHit();
		if( Physics.Raycast(ray, out hit, Mathf.Infinity) )
		{
			ItemBoxButton component = hit.transform.GetComponent<ItemBoxButton>();
			if( null != component )
			{
				component.RayCastPopupMonsterDetail();
			}
		}
	}
	
	
	public void setAllCoinSprite() 
	{
		setTowerName(bundleType, currentCoinBoxPage, CoinPosType);
		
		// Buttons are built only once; later calls refresh only the label, so changed itemInfoData
		// is not reapplied to existing buttons.
		if (_materialBoxBtns == null || _materialBoxBtns.GetLength(0) == 0) 
		{
			_materialBoxBtns = new GameObject[ITEMBOX_TOTAL_SIZE];
			
			// itemInfoData must not be longer than ITEMBOX_TOTAL_SIZE, because the button array is
			// sized by that constant.
			for (int i = 0; i < itemInfoData.GetLength(0); i++)
			{
				// 프리팹을 생성하고 데이터를 이식.
				_materialBoxBtns[i] = NGUITools.AddChild(this.gameObject, prefabItemBoxButton);
				ItemBoxButton itemButton = _materialBoxBtns[i].GetComponent<ItemBoxButton>();
				
				// 피벗대로 이용해서 Position 지정.
				_materialBoxBtns[i].transform.localPosition = new Vector3(ITEMBOX_START_POS_X + (i % ITEMBOX_PER_LINE) * ITEMBOX_BLOCK_WIDTH, ITEMBOX_START_POS_Y - (i / ITEMBOX_PER_LINE) * ITEMBOX_BLOCK_HEIGHT, -10.0f);
				
				// 해당 버튼의 아이템 ID을 생성.
				itemButton.itemID = itemInfoData[i].itemClassID;
				
				//아이템을 보유중이면 enable을 활성화 시킨다.
				if (UserManager.Instance.items.ContainsKey(itemButton.itemID))
				{
					itemButton.Init(itemInfoData[i].itemCount, itemInfoData[i].itemClassID, itemInfoData[i]._itemIndex, itemInfoData[i]._bundleIndex, itemInfoData[i]._isCoinBoxMode);
					_materialBoxBtns[i].GetComponent<ItemBoxButton>().collider.enabled = true;
				}
				else
				{
					itemButton.InitDisable(itemInfoData[i].itemCount, itemInfoData[i].itemClassID, itemInfoData[i]._itemIndex, itemInfoData[i]._bundleIndex, itemInfoData[i]._isCoinBoxMode);
					_materialBoxBtns[i].GetComponent<ItemBoxButton>().collider.enabled = false;
				}
			}
		}
	}
	
	public void clearAllCoinSprite() 
	{
	}
	
	protected void setTowerName(CoinBoxBundleType bundleType, int localPage, int cointypepos)
	{
		// Stays 0 when cointypepos has no entry, and getText(0) is then shown.
		int textTableID = 0;
		
		if (MonsterCoinBoxManager.Instance.monsterCoinBoxInfoDict.ContainsKey(cointypepos))
		{
			textTableID = MonsterCoinBoxManager.Instance.monsterCoinBoxInfoDict[cointypepos].GroupNameID;
		}
		
		// Both branches set the same text, so the bundle type does not change the label.
		if (bundleType == CoinBoxBundleType.GOLD) 
		{
			lblMapName.text = TextTableManager.Instance.getText(textTableID);
		}
		else 
		{
			lblMapName.text = TextTableManager.Instance.getText(textTableID);
		}
	}
}
