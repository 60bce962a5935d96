/*
 * Draws one floor entry of a tower list and handles taps on it. setFloorBtnInfo stores the floor
 * data, blanks the widgets and starts two background loads, and each load ends in OnDestroyCall.
 * OnDestroyCall fills the labels through _setFloorBtnInfo, then locks or unlocks the button by
 * comparing the floor index with the player's progress. A tap on an unlocked floor opens the
 * battle friend popup after a BP check and a one-second throttle shared through the tower main
 * script.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class floorBtn : MonoBehaviour
{
	[SerializeField]
	private GameObject floorBtnBundle;

	[SerializeField]
	protected UISprite CoinSprite;

	[SerializeField]
	protected UILabel lblFloor;

	[SerializeField]
	protected UILabel lblMonClass;

	[SerializeField]
	protected UISprite spriteMonGet;

	[SerializeField]
	protected UILabel lblMonName;
	
	[SerializeField]
	protected UILabel lblFr;

	[SerializeField]
	protected UISprite spriteMonNew;

	[SerializeField]
	protected UILabel lblBP;

	[SerializeField]
	public UISlicedSprite bgSprite;
	
	[SerializeField]
	protected UISlicedSprite bgInfoSprite;

	[SerializeField]
	private UISprite spriteLock;
	
	[SerializeField]
	private UISprite spriteQuestAvaliable;

	/// <summary>
	/// Assigned by setFloorBtnInfo and read by setFloorBtnBlank, the click path and setNewMark, so
	/// it must be set before they run.
	/// </summary>
	public TowerInfo towerInfo;

	/// <summary>
	/// Event type 2 shows the drop reward instead of the floor's monster and hides the collected
	/// mark.
	/// </summary>
	protected int eventType;
	/// <summary>
	/// While true, floorBtnOnClick ignores taps.
	/// </summary>
	public bool isDisabled;

	/// <summary>
	/// Player progress for this tower; a null value, or a Value of -1, leaves every floor unlocked.
	/// </summary>
	private Property curTowerInfo;
	private int floorIdx = -1;

	/// <summary>
	/// Order matters: towerInfo is set before setFloorBtnBlank builds atlas names from its TowerID,
	/// and eventType is set before setFloorBGSprite picks the name.
	/// </summary>
	public virtual void setFloorBtnInfo(TowerInfo tInfo, Property _curTowerInfo, int _floorIdx)
	{
		this.curTowerInfo = _curTowerInfo;
		this.floorIdx = _floorIdx;
		this.towerInfo = tInfo;
		this.eventType = TowerInfoManager.Instance.GetTowerEventType(tInfo.TowerID);
		
		this.setFloorBtnBlank();
		this.setFloorBGSprite(tInfo);
	}

	public virtual void _setFloorBtnInfo(TowerInfo tInfo, Property _curTowerInfo, int _floorIdx)
	{
		Monster.e_rarity rarity = Monster.e_rarity.COMMON;
		bool showsDropMonster = false;
		bool showsDropItem = false;
		// A reward is shown only for event type 2 with a nonzero DropMonID: the monster if
		// MonDropRate is positive, else item 1 if set. For example, DropMonID 5 with rate 0 and
		// item 0 falls back to the floor's own monster.
		if (this.eventType == 2 && tInfo.DropMonID != 0)
		{
			if (tInfo.MonDropRate > 0)
			{
				showsDropMonster = true;
			}
			else if (tInfo.DropItem1ID != 0)
			{
				showsDropItem = true;
			}
		}
		if (showsDropMonster)
		{
			MT2.SetMonsterCoinSpriteWithoutFrame(this.CoinSprite, tInfo.DropMonID, (MT2.EvolutionType)tInfo.Grade);
			rarity = (Monster.e_rarity)MonsterInfoManager.Instance[tInfo.DropMonID].Rarity;
		}
		else if (showsDropItem)
		{
			MT2.SetMaterialItemSpriteWithoutFrame(this.CoinSprite, tInfo.DropItem1ID);
			rarity = (Monster.e_rarity)MaterialManager.Instance.materialInfoDict[tInfo.DropItem1ID].Rarity;
		}
		else if (MonsterInfoManager.isMaterialMonster(tInfo.MonID))
		{
			MT2.SetMaterialItemSpriteWithoutFrame(this.CoinSprite, tInfo.MonID);
			rarity = (Monster.e_rarity)MaterialManager.Instance.materialInfoDict[tInfo.MonID].Rarity;
		}
		else
		{
			MT2.SetMonsterCoinSpriteWithoutFrame(this.CoinSprite, tInfo.MonID, (MT2.EvolutionType)tInfo.Grade);
			rarity = (Monster.e_rarity)MonsterInfoManager.Instance[tInfo.MonID].Rarity;
		}
		this.lblFloor.text = tInfo.Floor.ToString();
		this.lblMonClass.text = MT2.GetStringByRarity(rarity);
		// The mark follows the floor's own MonID, so it is turned off on event towers, where the
		// coin shows a reward instead.
		if (UserManager.Instance.collectCoin.Contains(tInfo.MonID) && this.eventType != 2)
		{
			this.spriteMonGet.enabled = true;
		}
		else
		{
			this.spriteMonGet.enabled = false;
		}
		if (this.lblBP != null)
		{
			this.lblBP.text = this.towerInfo.BPCost.ToString();
		}
		this.setNewMark(this.towerInfo);
	}

	/// <summary>
	/// Hides overlays and makes labels fully transparent so nothing stale shows while the tower
	/// atlas loads; the load then calls OnDestroyCall to restore them.
	/// </summary>
	public void setFloorBtnBlank()
	{
		this.CoinSprite.gameObject.SetActive(false);
		this.spriteMonGet.gameObject.SetActive(false);
		this.spriteMonNew.gameObject.SetActive(false);
		this.bgInfoSprite.gameObject.SetActive(false);
		this.spriteLock.gameObject.SetActive(false);
		this.spriteQuestAvaliable.gameObject.SetActive(false);
		this.lblFloor.color = new Color(0f, 0f, 0f, 0f);
		this.lblMonClass.color = new Color(0f, 0f, 0f, 0f);
		this.lblMonName.color = new Color(0f, 0f, 0f, 0f);
		this.lblFr.color = new Color(0f, 0f, 0f, 0f);
		this.lblBP.color = new Color(0f, 0f, 0f, 0f);
		AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule(this.bgSprite, string.Format("towerAtlas_{0}",towerInfo.TowerID), string.Format("Tower/towerAtlas_{0}/towerAtlas_{0}", this.towerInfo.TowerID), string.Format("{0}_towerFloor",towerInfo.TowerID), OnDestroyCall);
	}

	/// <summary>
	/// Completion callback for both background loads. With progress Value 3, indices 0 to 2 stay
	/// enabled and index 3 is locked, because 3 &gt; 3 - 1.
	/// </summary>
	public void OnDestroyCall()
	{
		_setFloorBtnInfo(this.towerInfo, this.curTowerInfo, this.floorIdx);
		if (this.curTowerInfo != null)
		{
			if (this.floorIdx > this.curTowerInfo.Value - 1 && this.curTowerInfo.Value != -1)
			{
				this.DisableFloorBtn();
			}
			else
			{
				this.EnableFloorBtn();
			}
		}
		else
		{
			this.EnableFloorBtn();
		}
	}

	/// <summary>
	/// Uses the same reward rules as _setFloorBtnInfo to name the floor, then starts the floor
	/// sprite load, which also ends in OnDestroyCall.
	/// </summary>
	protected virtual void setFloorBGSprite(TowerInfo tInfo)
	{
		bool showsDropMonster = false;
		bool showsDropItem = false;
		if (this.eventType == 2 && tInfo.DropMonID != 0)
		{
			if (tInfo.MonDropRate > 0)
			{
				showsDropMonster = true;
			}
			else if (tInfo.DropItem1ID != 0)
			{
				showsDropItem = true;
			}
		}
		if (showsDropMonster)
		{
			this.lblMonName.text = monsterDetailInfo.getMonsterName(tInfo.DropMonID);
		}
		else if (showsDropItem)
		{
			this.lblMonName.text = TextTableManager.Instance.getText(MaterialManager.Instance.materialInfoDict[tInfo.DropItem1ID].NameID);
		}
		else
		{
			this.lblMonName.text = monsterDetailInfo.getMonsterName(tInfo.MonID);
		}

		int towerID = tInfo.TowerID;
		MT2.SetTowerSprite(bgSprite, towerID, MT2.FloorType.Floor, OnDestroyCall);
		this.bgInfoSprite.spriteName = "normalMonWindow";
		this.spriteLock.spriteName = "rock";
	}

	/// <summary>
	/// Label colors are restored first because setFloorBtnBlank made them transparent; the floor
	/// number is then tinted red and the lock is shown.
	/// </summary>
	protected virtual void DisableFloorBtn()
	{
		this.lblMonClass.color = new Color(255f, 255f, 255f, 1f);
		this.lblMonName.color = new Color(255f, 255f, 255f, 1f);
		this.lblBP.color = new Color(255f, 255f, 255f, 1f);
		this.lblFr.color = new Color(255f, 255f, 255f, 1f);

		this.CoinSprite.gameObject.SetActive(false);
		this.lblFloor.color = new Color(255f, 0f, 0f, 1f);
		this.lblMonClass.gameObject.SetActive(false);
		this.spriteMonGet.gameObject.SetActive(false);
		this.lblMonName.gameObject.SetActive(false);
		this.spriteMonNew.gameObject.SetActive(false);
		if(this.spriteQuestAvaliable != null)
			this.spriteQuestAvaliable.gameObject.SetActive(false);
		if (this.spriteLock != null)
		{
			this.spriteLock.gameObject.SetActive(true);
			this.spriteLock.enabled = true;
		}
		if (this.lblBP != null)
		{
			this.lblBP.gameObject.SetActive(false);
		}
		this.bgInfoSprite.gameObject.SetActive(false);
		this.isDisabled = true;
	}

	/// <summary>
	/// The lock sprite's GameObject stays active and only its renderer is turned off.
	/// </summary>
	protected virtual void EnableFloorBtn()
	{
		this.lblMonClass.color = new Color(255f, 255f, 255f, 1f);
		this.lblMonName.color = new Color(255f, 255f, 255f, 1f);
		this.lblBP.color = new Color(255f, 255f, 255f, 1f);
		this.lblFr.color = new Color(255f, 255f, 255f, 1f);

		this.CoinSprite.gameObject.SetActive(true);
		this.lblFloor.color = new Color(255f, 255f, 255f, 1f);
		this.lblMonClass.gameObject.SetActive(true);
		this.checkIsCollectedCoin();
		this.lblMonName.gameObject.SetActive(true);
		if (this.lblBP != null)
		{
			this.lblBP.gameObject.SetActive(true);
		}
		this.bgInfoSprite.gameObject.SetActive(true);
		if (this.spriteLock != null)
		{
			this.spriteLock.enabled = false;
		}
		this.isDisabled = false;
	}

	/// <summary>
	/// Hiding leaves the sprite name unchanged; when shown, quest_end marks a finished quest and
	/// quest_now an open one.
	/// </summary>
	public void SetQuestAvailable(bool isAvailable, bool isFinished)
	{
		if (this.spriteQuestAvaliable != null)
		{
			this.spriteQuestAvaliable.gameObject.SetActive(isAvailable);
			if (isAvailable)
			{
				if (isFinished)
				{
					this.spriteQuestAvaliable.spriteName = "quest_end";
				}
				else
				{
					this.spriteQuestAvaliable.spriteName = "quest_now";
				}
			}
		}
	}

	/// <summary>
	/// Toggles the mark's GameObject, while _setFloorBtnInfo sets its enabled flag; the mark shows
	/// only when both allow it.
	/// </summary>
	protected virtual void checkIsCollectedCoin()
	{
		if (UserManager.Instance.isCoinGetCollected(this.towerInfo.MonID))
		{
			this.spriteMonGet.gameObject.SetActive(true);
		}
		else
		{
			this.spriteMonGet.gameObject.SetActive(false);
		}
	}

	private void Start()
	{
		UIEventListener.Get(base.gameObject).onClick = new UIEventListener.VoidDelegate(this.floorBtnOnClick);
		UIEventListener.Get(base.gameObject).onPress = new UIEventListener.BoolDelegate(this.floorBtnOnPress);
	}

	protected virtual void floorBtnOnPress(GameObject go, bool state)
	{
		if (state)
		{
			bgInfoSprite.spriteName = "normalMonWindow_on";
		}
		else
		{
			bgInfoSprite.spriteName = "normalMonWindow";
		}
	}


	private void OnEnable()
	{
	}

	protected void Update()
	{
	}

	/// <summary>
	/// Checks whether the button lies outside the tower panel's clip area plus a margin. With clip
	/// height 800, d = 400 + 328 = 728, so around clip center 0 it is true beyond -728 or 728. A
	/// zero clip height uses the screen height, and a zero y scale returns false.
	/// </summary>
	private bool shouldMove()
	{
		Vector4 clipRange = PWManager.Instance.pwm.TowerMainScript().towerFloorPanel.clipRange;
		Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(PWManager.Instance.pwm.TowerMainScript().towerFloorPanel.transform, base.gameObject.transform);
		float d = (clipRange.w != 0f) ? (clipRange.w * 0.5f + 328f) : Screen.height;
		if (!Mathf.Approximately(base.gameObject.transform.localScale.y, 0f))
		{
			if (bounds.min.y < clipRange.y - d)
			{
				return true;
			}
			if (bounds.max.y > clipRange.y + d)
			{
				return true;
			}
		}
		return false;
	}
	
	private void OnDisable()
	{
	}

	public void destroyFloorBtn()
	{
		// Removes only this component; the GameObject and its widgets remain.
		UnityEngine.Object.Destroy(this);
	}

	public virtual void floorBtnOnClick(GameObject go)
	{
		if (isDisabled)
		{
			return;
		}

		// A cost above the player's maximum BP shows a text-table confirm popup instead of
		// starting the floor.
		if(towerInfo.BPCost > UserManager.Instance.userInfo.MaxBp)
        {
            PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810564));
            if (PWManager.Instance.pwm.popupSequenceList.Count > 0)
            {
                PWManager.Instance.pwm.executePopupSequence();
            }
            return;
        }

        System.DateTime now = System.DateTime.Now;
        // The time is kept on the tower main script, so a tap on any floor button within one
        // second of the last accepted tap is dropped.
        TimeSpan interval = now - PWManager.Instance.pwm.TowerMainScript().lastFloorClickTime;
        if (interval.TotalSeconds < 1.0)
        {
            return;
        }
        // The popup opens from the coroutine's callback once the background has been copied.
        StartCoroutine(PWManager.Instance.pwm.setCopiedBackGround(_floorBtnOnClick));
        PWManager.Instance.pwm.TowerMainScript().lastFloorClickTime = System.DateTime.Now;
	}

	public virtual void _floorBtnOnClick()
	{
		PWManager.Instance.pwm.AddpopupBattleFriendMonster(this.towerInfo);
		PWManager.Instance.pwm.executePopupSequence();
	}

	private void setNewMark(TowerInfo tInfo)
	{
		// Towers without an event table entry scan IDs down to 1000 and hide the mark where a
		// floor lists the same monster.
		if (!EventManager.Instance.eventTableDict.ContainsKey(tInfo.TowerID))
		{
			for (int i = tInfo.TowerID; i >= 1000; i--)
			{
				for (int j = tInfo.Floor; j >= 0; j--)
				{
					List<TowerInfo> towerFloors = TowerInfoManager.Instance[i];
					foreach (TowerInfo floorInfo in towerFloors)
					{
						if (floorInfo.MonID == tInfo.MonID)
						{
							this.spriteMonNew.gameObject.SetActive(false);
						}
					}
				}
			}
		}
		// Decides the mark: shown only on the floor equal to the stored progress value, for
		// example floor 4 when progress is 4.
		if (UserManager.Instance.propDict.ContainsKey(tInfo.TowerID) && UserManager.Instance.propDict[tInfo.TowerID].Value == tInfo.Floor)
		{
			this.spriteMonNew.gameObject.SetActive(true);
		}
		else
		{
			this.spriteMonNew.gameObject.SetActive(false);
		}
	}
}
