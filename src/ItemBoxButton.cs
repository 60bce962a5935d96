/*
 * Represents one item slot in the grid. Init or InitDisable sets its icon, its two-digit count
 * sprites and its indices, and the bundle's raycasts then call RayCast or
 * RayCastPopupMonsterDetail. A short click goes to a popup component found a fixed number of
 * parents up, chosen by isCoinBoxMode. A long press queues an item detail popup when
 * MaterialManager returns the item.
 */
using UnityEngine;

public class ItemBoxButton : MonoBehaviour
{
    public int itemID = 0;	//	몇번 째 아이템 인지 ID.
    public int itemIndex = 0;
	public int bundleIndex = 0;
	/// <summary>
	/// Set true only by Init, and RayCast does nothing while it is false; the long-press path does
	/// not check it.
	/// </summary>
	public bool isInited = false;
	private bool isCoinBoxMode = false;
    [SerializeField]
    private UISlicedSprite MonCoinSprite;
    [SerializeField]
    private UISprite sprite0;
    [SerializeField]
    private UISprite sprite10;
    [SerializeField]
    private UISprite coinBox_number = null;
    
    public ItemBoxButton()
    {
        
    }
	
	public void RayCast()
	{
		if (isInited == false) return;
		// 팝업 몬스터의 클릭 시 이벤트.
		if( isCoinBoxMode )
		{
			// Coin box mode looks five parents up and training mode four; the scene hierarchy must
			// match these depths for GetComponent to find the popup.
			gameObject.transform.parent.parent.parent.parent.parent.GetComponent<PopupMonsterCoinBox>().ItemConsumePopupOn(itemID);
		}
		else
		{
			gameObject.transform.parent.parent.parent.parent.GetComponent<popupMonsterTraining>().setTrainingMaterial(this);
		}
	}

    public void RayCastPopupMonsterDetail()
    {
        MaterialInfo umat = MaterialManager.Instance[itemID];

        if (umat != null)
        {
            PWManager.Instance.pwm.AddPopupItemSummon(umat);
            PWManager.Instance.pwm.executePopupSequence();
        }
    }
	
	public void Init(int itemCount, int itemClassID, int _itemIndex, int _bundleIndex, bool _isCoinBoxMode) 
	{
		sprite0.enabled = true;
        sprite10.enabled = true;
        setItemSprite(itemClassID);
		SetItemCount(itemCount);
		itemIndex = _itemIndex;
		bundleIndex = _bundleIndex;
		isInited = true;
		isCoinBoxMode = _isCoinBoxMode;
	}
	
	public void InitDisable(int itemCount, int itemClassID, int _itemIndex, int _bundleIndex, bool _isCoinBoxMode)
	{
		// The icon is set from 0 rather than itemClassID, and itemID is left as the caller set it.
		MT2.SetMaterialItemSprite(MonCoinSprite, 0);
		sprite0.enabled = false;
        sprite10.enabled = false;
        itemIndex = _itemIndex;
		bundleIndex = _bundleIndex;
		isInited = false;
		isCoinBoxMode = _isCoinBoxMode;
	}
	
	public void SetItemCount(int count)
	{
		// Only two digit sprites exist, so counts are capped: 57 gives tens 5 and ones 7, 150
		// becomes 99, and 7 hides the tens sprite.
		if (count > 99)
		{
			count = 99;
		}
		
		int tenCount = count/10;
		int oneCount = count - (tenCount)*10;
		
		if (tenCount <= 0)
		{
		    sprite10.gameObject.SetActive(false);
		}
		else
		{
			sprite10.gameObject.SetActive(true);
		}
		
		// Sprite names are the digit strings, so the atlas needs sprites named for each digit; the
		// tens name is set even when it is hidden.
		sprite10.spriteName = tenCount.ToString();
		sprite0.spriteName = oneCount.ToString();
	}
    
    private void setItemSprite(int itemClassID)
    {
		MT2.SetMaterialItemSprite(MonCoinSprite, itemClassID);
    }
}
