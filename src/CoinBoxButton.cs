/*
 * Represents one coin cell. Init stores its IDs and modes, draws the coin, alignment icon, new
 * mark, count digits and activation sprites, and marks the cell usable. A tap routed in by the
 * bundle calls RayCast, which either opens the coin's summon popup or adds the coin as a training
 * material, depending on the mode. A long press calls RayCastPopupMonsterDetail to queue a detail
 * popup.
 */
using UnityEngine;

public class CoinBoxButton : MonoBehaviour
{
	public int monsterCoinID { get; set; }
	public int coinIndex { get; set; }
	public int coinPos { get; set; }
	public int cbBundleIndex;
	public bool isInited = false;

	[SerializeField]
	private GameObject icon_dark = null;


	[SerializeField]
	private UISprite coinCount10Jari = null;

	[SerializeField]
	private UISprite coinCount0Jari = null;

	[SerializeField]
	public UISprite monCoinSprite = null;
	
	bool isCoinBoxButtonMode;
	
	[SerializeField]
	public UISprite spriteNew;
	
	// 是否顯示箱子中怪物的數量
	bool isShowCount;
	bool isShowActivated;
	
	[SerializeField]
	private UISprite[] spritesActivated = new UISprite[3];

	public virtual void RayCast()
	{
		// Taps do nothing until Init has run with textureShow true.
		if (!isInited)
		{
			return;
		}
		
		if(isCoinBoxButtonMode) 
		{
			// 怪物圖鑑 , 點擊開啟 
			// 清掉新取得怪的 RedMark
			NewManager.Instance.SawNew(NewManager.NewType.Coin, (long)monsterCoinID);
			spriteNew.gameObject.SetActive(false);	// 關掉自身New Mark
			
			// The popups are found by climbing a fixed number of parents, five here and four in
			// the training branch, so changing the prefab nesting breaks the lookup.
			gameObject.transform.parent.parent.parent.parent.parent.GetComponent<PopupMonsterCoinBox>().MonsterSummonPopupOn(monsterCoinID);
		}
		else
		{
			// 怪物訓練合成 , 點擊添加素材
			gameObject.transform.parent.parent.parent.parent.GetComponent<popupMonsterTraining>().setTrainingMaterial(this);
		}
	}
	
	public void RayCastPopupMonsterDetail()
	{
		// No detail popup is queued for ID 0.
		if (this.monsterCoinID == 0)
		{
			return;
		}
		
		// 怪物圖鑑 , 長按開啟 
		PWManager.Instance.pwm.AddpopupMonsterSummonFromLongPress(this.monsterCoinID);
		PWManager.Instance.pwm.executePopupSequence();
	}
	
	public void Init(bool textureShow, int coinCount, int coinClassID, int _coinIndex, int _coinPos, int _cbBundleIndex, bool _isCoinBoxButtonMode, bool _isShowCount, bool _isShowActivated)
	{
		if (textureShow)
		{
			this.isInited = true;
		}
		
		// These flags must be set before SetCoinCount runs at the end, since it reads isShowCount.
		this.isShowCount = _isShowCount;
		this.isShowActivated = _isShowActivated;
		
		if (!isShowCount)
		{
			coinCount10Jari.gameObject.SetActive(false);
			coinCount0Jari.gameObject.SetActive(false);
		}
		
		if (isShowActivated)
		{
			int count = UserManager.Instance.GetMonsterActivated(coinClassID);
			
			for (int i = 0; i < 3; i++)
			{
				// Sprite i shows when the activated count is at least i, so a count of 1 shows
				// sprites 0 and 1; none are hidden here.
				if (count >= i)
				{
					spritesActivated[i].gameObject.SetActive(true);
				}
			}
		}
		if (textureShow)
		{
			MT2.SetMonsterCoinSprite(monCoinSprite, coinClassID, MT2.EvolutionType.Normal);
			SetCoinAlignment(coinClassID);
			spriteNew.gameObject.SetActive(NewManager.Instance.IsNew(NewManager.NewType.Coin, coinClassID, true));
		}
		isCoinBoxButtonMode = _isCoinBoxButtonMode;
		coinIndex		= _coinIndex;
		coinPos			= _coinPos;
		cbBundleIndex	= _cbBundleIndex;
										  
		SetCoinCount(coinCount);
		SetCoinPositionY(isCoinBoxButtonMode);
	}
	
	private void SetCoinPositionY(bool isCoinBoxButtonMode)
	{
		if (!isCoinBoxButtonMode)
		{
			gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
		}
	}
	
	public void SetCoinAlignment(int coinClassID)
	{
		// 設定傾向
		if(!MonsterInfoManager.Instance.monsterInfoDict.ContainsKey(coinClassID))
		{
			icon_dark.SetActive(false);
			return;
		}
		
		int alignment = MonsterInfoManager.Instance[coinClassID].Alignment;
		
		// Values 1, 2 and 3 pick the light, neutral and dark icons; any other value leaves the
		// icon as it was.
		switch(alignment)
		{
		case 1:
			icon_dark.SetActive(true);
			icon_dark.GetComponent<UISprite>().spriteName = "icon_light";
			break;
		case 2:
			icon_dark.SetActive(true);
			icon_dark.GetComponent<UISprite>().spriteName = "icon_neutrality";
			break;
		case 3:
			icon_dark.SetActive(true);
			icon_dark.GetComponent<UISprite>().spriteName = "icon_dark";
			break;
		}
	}
	
	public virtual void SetCoinCount(int count)
	{
		if (isShowCount)
		{
			// Digits are drawn as sprites named by the digit, so counts cap at 99. For 47, tens is
			// 4 and ones is 7; for 5, the tens sprite is hidden and ones shows 5.
			if (count > 99)
			{
				count = 99;
			}
			
			int jari10 = count / 10;
			int jari0 = count - (jari10 * 10);
			if (jari10 <= 0)
				coinCount10Jari.gameObject.SetActive(false);
			else
				coinCount10Jari.gameObject.SetActive(true);
			
			coinCount10Jari.spriteName = jari10.ToString();
			coinCount0Jari.spriteName =  jari0.ToString();
		}
	}
	
	public virtual void SetCoinCountEnable(bool isEnable)
	{
		// Toggles the digit renderers rather than their GameObjects, and only when counts are
		// shown.
		if (isShowCount)
		{
			if (isEnable)
			{
				coinCount10Jari.enabled = true;
				coinCount0Jari.enabled = true;
			}
			else
			{
				coinCount10Jari.enabled = false;
				coinCount0Jari.enabled = false;
			}
		}
	}
	
}
