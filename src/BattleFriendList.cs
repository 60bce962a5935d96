/*
 * Fetches the battle-friend list from the server, builds one row per friend under an NGUI grid,
 * and orders the rows by renaming each one so that plain string order matches the chosen sort key.
 * Init sends the request and registers GetBattleFriendListDelegate. The callback builds the rows
 * and then replays the stored sort button, which calls SortList, which calls SetListNameForSort
 * and repositions the grid. The sort key lives in MT2.Instance.friendSortType, which the buttons
 * write and both SetListNameForSort and the callback read.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Nettention.Proud; 


public class BattleFriendList : MonoBehaviour 
{
	public enum SortType
	{
		Level,
		Rarity,
		Alignment,
		Login
	}
	
	/// <summary>
	/// Fixed stats for the default friend row built in tianaToDefaultFriend.
	/// </summary>
	public const int FRIEND_TIANA_DEFAULT_ATK = 1000;
	public const int FRIEND_TIANA_DEFAULT_DEF = 0;
	public const int FRIEND_TIANA_DEFAULT_HP = 2000;

    /// <summary>
    /// Users at or below this level see every friend as available, with no 30-minute help cooldown.
    /// </summary>
    public const int BATTLE_FRIEND_UNLIMIT_LEVEL = 10;
	
	[SerializeField]
	private GameObject objListBattleFriendList;
	[SerializeField]
	private UIGrid gridBattleFriendList;
	[SerializeField]
	private GameObject btnPopupClose;
	[SerializeField]
	private UILabel lblNotice;
	
	/// <summary>
	/// True while a list request is outstanding, so repeated Init calls don't send it again; the
	/// callback clears it on success and on error.
	/// </summary>
	public bool callFriendListWaitFlag = false;
	
	//----------------------------------------------------------------------------------------------------------------
	// 정렬용 버튼
	[SerializeField]
	private UIImageButton buttonSortLevel;
	[SerializeField]
	private UIImageButton buttonSortRarity;
	[SerializeField]
	private UIImageButton buttonSortAlignment;
	[SerializeField]
	private UIImageButton buttonSortLogin;
	
	[SerializeField]
	private UILabel labelSortLevel;
	[SerializeField]
	private UILabel labelSortRarity;
	[SerializeField]
	private UILabel labelSortAlignment;
	[SerializeField]
	private UILabel labelSortLogin;
	
	[SerializeField]
	private UISprite spriteSortIndicatorLevel;
	[SerializeField]
	private UISprite spriteSortIndicatorRarity;
	[SerializeField]
	private UISprite spriteSortIndicatorAlignment;
	[SerializeField]
	private UISprite spriteSortIndicatorLogin;
	
	/// <summary>
	/// Builds each row's sort name by subtracting every field from the largest value its width can
	/// hold, so that a larger field gives a smaller string and sorts first. For example, level 40
	/// gives "99959" and level 35 gives "99964", so the higher level comes first.
	/// </summary>
	public void SetListNameForSort()
	{
		ListBattleFriendList[] ArrListBattleFriendList = gridBattleFriendList.gameObject.GetComponentsInChildren<ListBattleFriendList>();
		foreach( ListBattleFriendList element in ArrListBattleFriendList )
		{
			Friend friendInfo = element.GetFriend();
			
			string names = string.Format("{0:D5}", 99999 - friendInfo.Level);
			string rarity = string.Format("{0:D3}", 999 - element.GetRarity());
			string alignment = string.Format("{0:D3}", 999 - element.GetAlignment());
			DateTime time = friendInfo.LoginDate;
			// Each date part is subtracted the same way, so the latest login sorts first. For
			// example, month 12 gives "87" and month 3 gives "96".
			string timeString = string.Format("{0:D4}{1:D2}{2:D2}{3:D2}{4:D2}", 9999 - time.Year, 99 - time.Month, 99 - time.Day, 99 - time.Hour, 99 - time.Minute);
			
			TimeSpan remainTime = element.GetRemainTime();
			string sortName = string.Empty;
			// The "0_" or "1_" prefix puts friends that are available (cooldown of 30 minutes or
			// more passed, or the user's level is at or below the limit) ahead of those still
			// cooling down, whatever the sort key is.
			if (remainTime.TotalMinutes >= 30f || UserManager.Instance.userInfo.Lv <= BATTLE_FRIEND_UNLIMIT_LEVEL)
			{
                sortName = sortName + "0_";
			}
			else
			{
                sortName = sortName + "1_";
			}
			
			 switch(MT2.Instance.friendSortType)
			{	
				case SortType.Level:
                    // Ties on level are broken by alignment, and in the Alignment case ties are
                    // broken by level. The Login key has no tie-breaker. Any sort type outside
                    // these four leaves only the prefix.
                    sortName = sortName + names + alignment;
				break;
				
				case SortType.Rarity:
                    sortName = sortName + rarity + alignment;
				break;
				
				case SortType.Alignment:
                    sortName = sortName + alignment + names;
				break;
				
				case SortType.Login:
                    sortName = sortName + timeString;
				break;
			}
			
			element.name = sortName;
		}
	}
	//----------------------------------------------------------------------------------------------------------------
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get (btnPopupClose).onClick = OnClickBtnPopupClose;
		
		UIEventListener.Get(buttonSortLevel.gameObject).onClick = OnClickButtonSortLevel;
		UIEventListener.Get(buttonSortRarity.gameObject).onClick = OnClickButtonSortRarity;
		UIEventListener.Get(buttonSortAlignment.gameObject).onClick = OnClickButtonSortAlignment;
		UIEventListener.Get(buttonSortLogin.gameObject).onClick = OnClickButtonSortLogin;
		
	}
	
	/// <summary>
	/// Each sort button shows only its own indicator, stores its type in the shared sort field, and
	/// re-sorts. The callback also calls these buttons directly to restore the last choice.
	/// </summary>
	private void OnClickButtonSortLevel(GameObject go)
	{
		spriteSortIndicatorLevel.gameObject.SetActive(true);
		spriteSortIndicatorRarity.gameObject.SetActive(false);
		spriteSortIndicatorAlignment.gameObject.SetActive(false);
		spriteSortIndicatorLogin.gameObject.SetActive(false);
		MT2.Instance.friendSortType = SortType.Level;
		SortList();
	}
	
	private void OnClickButtonSortRarity(GameObject go)
	{
		spriteSortIndicatorLevel.gameObject.SetActive(false);
		spriteSortIndicatorRarity.gameObject.SetActive(true);
		spriteSortIndicatorAlignment.gameObject.SetActive(false);
		spriteSortIndicatorLogin.gameObject.SetActive(false);
		MT2.Instance.friendSortType = SortType.Rarity;
		SortList();
	}
	
	private void OnClickButtonSortAlignment(GameObject go)
	{
		spriteSortIndicatorLevel.gameObject.SetActive(false);
		spriteSortIndicatorRarity.gameObject.SetActive(false);
		spriteSortIndicatorAlignment.gameObject.SetActive(true);
		spriteSortIndicatorLogin.gameObject.SetActive(false);
		MT2.Instance.friendSortType = SortType.Alignment;
		SortList();
	}
	
	private void OnClickButtonSortLogin(GameObject go)
	{
		spriteSortIndicatorLevel.gameObject.SetActive(false);
		spriteSortIndicatorRarity.gameObject.SetActive(false);
		spriteSortIndicatorAlignment.gameObject.SetActive(false);
		spriteSortIndicatorLogin.gameObject.SetActive(true);
		MT2.Instance.friendSortType = SortType.Login;
		SortList();
	}
	
	 void OnClickBtnPopupClose(GameObject go){
	
		// _OnClickBtnPopupClose is passed to the background coroutine as its callback, and that
		// callback clears the top popup.
		StartCoroutine(PWManager.Instance.pwm.setOriginalBackGround(_OnClickBtnPopupClose));
    }

    void _OnClickBtnPopupClose()
    {
        PWManager.Instance.pwm.clearToppestPopup();
    }
	
    public void Init(){
		if (callFriendListWaitFlag == false)
		{
			callFriendListWaitFlag = true;
            NetworkManager.Instance.GetBattleFriendListDel = GetBattleFriendListDelegate;
            // The request is keyed by the account ID, and the answer arrives in
            // GetBattleFriendListDelegate.
            NetworkManager.Instance.GetProxy().GetBattleFriendList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
		}
		
		// The labels are refreshed on every call, even when a request is already pending.
		lblNotice.text = string.Format(TextTableManager.Instance.getText(810330));
		labelSortLevel.text = TextTableManager.Instance.getText(810666);
		labelSortRarity.text = TextTableManager.Instance.getText(810662);
		labelSortAlignment.text = TextTableManager.Instance.getText(810663);
		labelSortLogin.text = TextTableManager.Instance.getText(810079);
    }//------------------------------------------------------

    /// <summary>
    /// The index is the child position under the grid's transform. An index out of range fails
    /// inside GetChild.
    /// </summary>
    public ListBattleFriendList getListBattleFriendList(int index)
    {
        return gridBattleFriendList.transform.GetChild(index).GetComponent<ListBattleFriendList>();
    }
	
	/// <summary>
	/// Adds a row for a locally built Friend with fixed class, level, stats and skill. It is not
	/// added to UserManager's friend list.
	/// </summary>
	private void tianaToDefaultFriend()
	{
		GameObject instObjListBattleFriendList = NGUITools.AddChild (gridBattleFriendList.gameObject, objListBattleFriendList);
		instObjListBattleFriendList.transform.localScale = new Vector3 (1, 1, 1);
		instObjListBattleFriendList.transform.localPosition = new Vector3 (0, 0, 0);	
		
		Friend fInfo = new Friend();
		fInfo.ClassID = 29999;
		fInfo.Level = 1;
		fInfo.Name = TextTableManager.Instance.getText(1129999);
		fInfo.MonsterLevel = 1;
		fInfo.ATK = FRIEND_TIANA_DEFAULT_ATK;
		fInfo.DEF = FRIEND_TIANA_DEFAULT_DEF;
		fInfo.HP = FRIEND_TIANA_DEFAULT_HP;
		
		fInfo.SkillID = 90360;
		
		instObjListBattleFriendList.GetComponent<ListBattleFriendList>().Init (fInfo, true);
	}
	
	
	public void SortList()
	{
		SetListNameForSort();
        gridBattleFriendList.Reposition();

		// Turning the grid off and on runs OnDisable and OnEnable on its components after the
		// reposition.
		gridBattleFriendList.gameObject.SetActive(false);
		gridBattleFriendList.gameObject.SetActive(true);
	}
	
    bool GetBattleFriendListDelegate(HostID remote, RmiContext rmiContext, short error, List<Friend> friends)
    {
		errorType result = (errorType)error;
        switch (result)
        {
            case errorType.Success:
                {
					callFriendListWaitFlag = false;
                    gameObject.SetActive(true);
					// Sorts by MonsterLevel, highest first, before any rows are made. The same
					// sorted list is stored in UserManager.
					friends.Sort(delegate(Friend a, Friend b)
                       {
							return b.MonsterLevel.CompareTo(a.MonsterLevel);
                       });
					
					UserManager.Instance.friendList = friends;

					foreach( Friend element in friends )
					{
						// HelpDate is server time minus the stamp in seconds, so remainTime works
						// out to about that stamp. For example, a stamp of 1200 gives 20 minutes,
						// which is under 30.
						element.HelpDate = MT2.getDateToServerTime() - TimeSpan.FromSeconds(element.HelpDateStampSecound);
						TimeSpan remainTime = MT2.getDateToServerTime() - element.HelpDate;
                        // In this first pass, users at or below level 10 get every friend, and
                        // users above it get only friends whose cooldown has passed.
                        if ((remainTime.TotalMinutes >= 30f) || (UserManager.Instance.userInfo.Lv <= BATTLE_FRIEND_UNLIMIT_LEVEL))
                        {
                            GameObject instObjListBattleFriendList = NGUITools.AddChild(gridBattleFriendList.gameObject, objListBattleFriendList);
                            instObjListBattleFriendList.transform.localScale = new Vector3(1, 1, 1);
                            instObjListBattleFriendList.transform.localPosition = new Vector3(0, 0, 0);
                            instObjListBattleFriendList.GetComponent<ListBattleFriendList>().Init(element, true);
                        }
					}

					// The default row is added after the available friends and before any friend
					// still cooling down.
					tianaToDefaultFriend();

                    // Only users above level 10 reach this second pass, which adds the friends
                    // under 30 minutes. Because the two passes use opposite tests, each friend
                    // gets exactly one row.
                    if (UserManager.Instance.userInfo.Lv > BATTLE_FRIEND_UNLIMIT_LEVEL)
                    {
                        foreach (Friend element in friends)
                        {
                            element.HelpDate = MT2.getDateToServerTime() - TimeSpan.FromSeconds(element.HelpDateStampSecound);
                            TimeSpan remainTime = MT2.getDateToServerTime() - element.HelpDate;
                            if (remainTime.TotalMinutes < 30f)
                            {
                                GameObject instObjListBattleFriendList = NGUITools.AddChild(gridBattleFriendList.gameObject, objListBattleFriendList);
                                instObjListBattleFriendList.transform.localScale = new Vector3(1, 1, 1);
                                instObjListBattleFriendList.transform.localPosition = new Vector3(0, 0, 0);
                                instObjListBattleFriendList.GetComponent<ListBattleFriendList>().Init(element, true);
                            }
                        }
                    }
					// Replays the stored sort choice so the indicator and the row order match it.
					// A value outside the four cases skips sorting.
					switch(MT2.Instance.friendSortType)
					{	
						case SortType.Level:
							OnClickButtonSortLevel(gameObject);
						break;
						
						case SortType.Rarity:
							OnClickButtonSortRarity(gameObject);
						break;
						
						case SortType.Alignment:
							OnClickButtonSortAlignment(gameObject);
						break;
						
						case SortType.Login:
							OnClickButtonSortLogin(gameObject);
						break;
					}

					// Tells the monster-select popup that this response has been handled.
					PWManager.Instance.pwm.PanelDlgRoot.GetComponentInChildren<PopupMonsterSelect>().showPopupBecauseAllPacketDelegated();
                }
                break;
            // On any error, only the wait flag is cleared. No rows are built and this object is
            // not activated.
            default:
                {
					callFriendListWaitFlag = false;
                }
                break;
        }
		
        return true;
    }
}
