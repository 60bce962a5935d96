using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The monster coin box (collection book): a vertical list of bundles, one page of 20 coins for
/// each MonsterCoinBox group of monsters, then pages of training and evolution materials. A tap on
/// an owned coin opens its summon popup, a tap on an owned material its info. popupMonsterTraining
/// reuses the same list to pick training materials.
/// </summary>
public class PopupMonsterCoinBox : popupGameObject
{
	public enum CoinBoxType
	{
		Gallery,
		TrainingMatarial,
	}

	/// <summary>
	/// What one coin slot of a CoinBoxBundleNew shows (the arguments of CoinBoxButton.Init).
	/// </summary>
	public class CoinInfoData
	{
		public bool textureShow;
		public int coinCount;
		public int coinClassID;
		public int _coinIndex;
		public int _coinPos;
		public int _cbBundleIndex;
		public bool _isCoinBoxButtonMode;
		public bool _isShowCount;
		public bool _isShowActivated;
	}

	/// <summary>
	/// What one material slot of an ItemBoxBundleNew shows (the arguments of ItemBoxButton.Init).
	/// </summary>
	public class ItemInfoData
	{
		public int itemCount;
		public int itemClassID;
		public int _itemIndex;
		public int _bundleIndex;
		public bool _isCoinBoxMode;
	}

	[SerializeField] public GameObject btnClosePopup;
	[SerializeField] public GameObject gridCoinBoxBundle;
	[SerializeField] public GameObject gridUIPanel;
	/// <summary>
	/// Bundle i sits at y = -i * bundleHeight in the grid.
	/// </summary>
	[SerializeField] public int bundleHeight = 490;
	[SerializeField] UILabel lblTitle;
	[SerializeField] GameObject spriteSlide;
	/// <summary>
	/// The marks of the selected tab: tower, event or mix coins, or materials.
	/// </summary>
	[SerializeField] GameObject radioTowerMonSelected;
	[SerializeField] GameObject radioEventMonSelected;
	[SerializeField] GameObject radioMixMonSelected;
	[SerializeField] GameObject radioItemSelected;
	/// <summary>
	/// Hidden templates that the bundles are copied from.
	/// </summary>
	[SerializeField] CoinBoxBundleNew prefabCoinBoxBundle;
	[SerializeField] ItemBoxBundleNew prefabItemBoxBundle;

	public CoinBoxType type;
	public bool ignorePageSound = false;
	public int prevPageNum = -1;
	/// <summary>
	/// The list's clip offset when the shown page was last worked out.
	/// </summary>
	public Vector4 UIPanelPos;

	protected virtual void Start()
	{
		prefabCoinBoxBundle.gameObject.SetActive(false);
		prefabItemBoxBundle.gameObject.SetActive(false);
		UIEventListener.Get(btnClosePopup).onClick = OnClickBtnClosePopup;
	}

	protected virtual void Update()
	{
		if (UIPanelPos.y != gridUIPanel.GetComponent<UIPanel>().clipRange.y)
		{
			setCurrentBundleInfo();
		}
	}

	void OnClickBtnClosePopup(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}

	public void Init(CoinBoxType _type)
	{
		type = _type;
		lblTitle.text = TextTableManager.Instance.getText(810153);
		setSpriteSlideShow(TutorialManager.Instance.isAfterTutorialMode && TutorialManager.Instance.isCoinBoxFirstSlideEnable);
		SetMonsterCoinBoxInfo(true);
		setBundleRadioBtnSelected(CoinBoxBundleType.TOWERMON);
	}

	public void setSpriteSlideShow(bool isShow)
	{
		spriteSlide.SetActive(isShow);
	}

	public void setBundleRadioBtnSelected(CoinBoxBundleType bundleType)
	{
		radioTowerMonSelected.SetActive(bundleType == CoinBoxBundleType.TOWERMON);
		radioEventMonSelected.SetActive(bundleType == CoinBoxBundleType.EVENTMON);
		radioMixMonSelected.SetActive(bundleType == CoinBoxBundleType.MIXMON);
		radioItemSelected.SetActive(bundleType != CoinBoxBundleType.TOWERMON && bundleType != CoinBoxBundleType.EVENTMON && bundleType != CoinBoxBundleType.MIXMON);
	}

	/// <summary>
	/// Coins come from UserManager.coins and materials from UserManager.items, both keyed by
	/// class ID. isCoinBoxMode is true for the collection book and false when picking training
	/// materials. The bundles are added after any already in the grid; their buttons are made on
	/// the next Update, for the shown page and its neighbours.
	/// </summary>
	public void SetMonsterCoinBoxInfo(bool isCoinBoxMode)
	{
		int page = 0;
		List<int> groups = new List<int>(MonsterCoinBoxManager.Instance.monsterCoinBoxInfoDict.Keys);
		groups.Sort();
		foreach (int group in groups)
		{
			Dictionary<int, int> coinAtPos = new Dictionary<int, int>();
			int maxPos = 0;
			int monType = 0;
			foreach (MonsterInfo info in MonsterInfoManager.Instance.monsterInfoDict.Values)
			{
				if (info.CoinPosType != group || info.CoinPos <= 0 || MonsterInfoManager.isMaterialMonster(info.MonsterID))
				{
					continue;
				}
				coinAtPos[info.CoinPos] = info.MonsterID;
				maxPos = Mathf.Max(maxPos, info.CoinPos);
				monType = info.MonType;
			}
			// Positions 1 to 20 fill the group's first page, 21 to 40 the second, and so on.
			for (int first = 1; first <= maxPos; first += CoinBoxBundleNew.COINBOX_TOTAL_SIZE, page++)
			{
				CoinBoxBundleNew bundle = NGUITools.AddChild(gridCoinBoxBundle, prefabCoinBoxBundle.gameObject).GetComponent<CoinBoxBundleNew>();
				setBundle(bundle, page, group, getBundleType(monType));
				bundle.coinInfoData = new CoinInfoData[CoinBoxBundleNew.COINBOX_TOTAL_SIZE];
				for (int i = 0; i < CoinBoxBundleNew.COINBOX_TOTAL_SIZE; i++)
				{
					int classID = coinAtPos.ContainsKey(first + i) ? coinAtPos[first + i] : 0;
					int count = UserManager.Instance.coins.ContainsKey(classID) ? UserManager.Instance.coins[classID].Count : 0;
					bundle.coinInfoData[i] = new CoinInfoData { textureShow = count > 0, coinCount = count, coinClassID = classID,
						_coinIndex = i, _coinPos = first + i, _cbBundleIndex = page + 1, _isCoinBoxButtonMode = isCoinBoxMode,
						_isShowCount = true, _isShowActivated = isCoinBoxMode };
				}
			}
		}

		Dictionary<int, int> itemAtPos = new Dictionary<int, int>();
		int maxItemPos = 0;
		foreach (MaterialInfo info in MaterialManager.Instance.materialInfoDict.Values)
		{
			itemAtPos[info.CoinPos] = info.MaterialID;
			maxItemPos = Mathf.Max(maxItemPos, info.CoinPos);
		}
		for (int first = 1; first <= maxItemPos; first += ItemBoxBundleNew.ITEMBOX_TOTAL_SIZE, page++)
		{
			ItemBoxBundleNew bundle = NGUITools.AddChild(gridCoinBoxBundle, prefabItemBoxBundle.gameObject).GetComponent<ItemBoxBundleNew>();
			// The materials' group name comes from their rows in the monster table.
			int firstID = itemAtPos.ContainsKey(first) ? itemAtPos[first] : 0;
			setBundle(bundle, page, MonsterInfoManager.Instance.monsterInfoDict.ContainsKey(firstID) ? MonsterInfoManager.Instance[firstID].CoinPosType : 0, CoinBoxBundleType.TRAININGITEM);
			bundle.itemInfoData = new ItemInfoData[ItemBoxBundleNew.ITEMBOX_TOTAL_SIZE];
			for (int i = 0; i < ItemBoxBundleNew.ITEMBOX_TOTAL_SIZE; i++)
			{
				int classID = itemAtPos.ContainsKey(first + i) ? itemAtPos[first + i] : 0;
				bundle.itemInfoData[i] = new ItemInfoData { itemClassID = classID, _itemIndex = i, _bundleIndex = page, _isCoinBoxMode = isCoinBoxMode,
					itemCount = UserManager.Instance.items.ContainsKey(classID) ? UserManager.Instance.items[classID].Count : 0 };
			}
		}

		// Makes the next Update place the first page and build its buttons.
		prevPageNum = -1;
		UIPanelPos = new Vector4(0f, float.MaxValue, 0f, 0f);
	}

	void setBundle(BoxBundle bundle, int page, int coinPosType, CoinBoxBundleType bundleType)
	{
		bundle.gameObject.SetActive(true);
		bundle.transform.localPosition = new Vector3(0f, -page * bundleHeight, 0f);
		bundle.currentCoinBoxPage = page;
		bundle.bundleType = bundleType;
		if (bundle is CoinBoxBundleNew)
		{
			((CoinBoxBundleNew)bundle).CoinPosType = coinPosType;
		}
		else
		{
			((ItemBoxBundleNew)bundle).CoinPosType = coinPosType;
		}
	}

	/// <summary>
	/// MonType 1 is a tower monster, 2 an event monster, 3 a mix monster.
	/// </summary>
	static CoinBoxBundleType getBundleType(int monType)
	{
		switch (monType)
		{
		case 1:		return CoinBoxBundleType.TOWERMON;
		case 2:		return CoinBoxBundleType.EVENTMON;
		case 3:		return CoinBoxBundleType.MIXMON;
		default:	return CoinBoxBundleType.TotalBundle;
		}
	}

	/// <summary>
	/// The page shown is the bundle nearest the list's clip offset. When it changes, that page and
	/// its neighbours get their buttons and the tab follows the page's kind.
	/// </summary>
	public virtual void setCurrentBundleInfo()
	{
		UIPanelPos = gridUIPanel.GetComponent<UIPanel>().clipRange;
		int childCount = gridCoinBoxBundle.transform.childCount;
		if (childCount == 0)
		{
			return;
		}
		int page = System.Math.Max(0, System.Math.Min((int)System.Math.Round(-UIPanelPos.y / bundleHeight), childCount - 1));
		if (prevPageNum == page)
		{
			return;
		}
		if (!ignorePageSound && prevPageNum >= 0)
		{
			SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.Page);
		}
		prevPageNum = page;
		foreach (BoxBundle bundle in gridCoinBoxBundle.GetComponentsInChildren<BoxBundle>())
		{
			if (Mathf.Abs(bundle.currentCoinBoxPage - page) > 1)
			{
				continue;
			}
			if (bundle is CoinBoxBundleNew)
			{
				((CoinBoxBundleNew)bundle).setAllCoinSprite();
			}
			else if (bundle is ItemBoxBundleNew)
			{
				((ItemBoxBundleNew)bundle).setAllCoinSprite();
			}
		}
		setBundleRadioBtnSelected(gridCoinBoxBundle.transform.GetChild(page).GetComponent<BoxBundle>().bundleType);
	}

	public void MonsterSummonPopupOn(int coinClassID)
	{
		PWManager.Instance.pwm.AddpopupMonsterSummon(coinClassID);
		PWManager.Instance.pwm.executePopupSequence();
	}

	public void ItemConsumePopupOn(int itemID)
	{
		PWManager.Instance.pwm.AddPopupItemSummon(MaterialManager.Instance[itemID]);
		PWManager.Instance.pwm.executePopupSequence();
	}
}
