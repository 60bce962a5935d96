/*
 * Shows the player's friends as a grid of rows built from UserManager's friend list. The player
 * can reorder the rows by level, rarity, alignment or last login, and the popup closes through a
 * callback the caller supplies. Init stores the callback, fills labels from the text table and
 * calls refreshListFriendList, which rebuilds the rows and calls SortList. Every sort button sets
 * the shared sortType field and calls SortList, which renames the rows through SetListNameForSort
 * before the grid repositions them.
 */
using System;
using UnityEngine;

public class popupFriendList : popupGameObject 
{
	[SerializeField]
	private UISprite 		spritePopupTitle;
	[SerializeField]
	private UILabel 		lblInviteConfirm;
	[SerializeField]
	private UILabel 		txtInviteNotice;
	[SerializeField]
	private UILabel 		lblCurrentFriend;
	[SerializeField]
	private UILabel 		lblCurrentFriendUnit;
	[SerializeField]
	private UILabel 		lblMaxFriend;
	[SerializeField]
	private UILabel 		lblMaxFriendUnit;
	[SerializeField]
	private UILabel			txtCurrentFriend;
	[SerializeField]
	private UILabel			txtMaxFriend;
	[SerializeField]
	private UIGrid 			gridFriendList;
	[SerializeField]
	private UnityEngine.GameObject		objListFriendList;
	[SerializeField]
	private UnityEngine.GameObject 	btnConfirm;
	[SerializeField]
	private UnityEngine.GameObject 	btnClose;

	[SerializeField]
	private UIPanel UIGridPanel;
	[SerializeField]
	private UIImageButton 	buttonSortLevel;
	[SerializeField]
	private UIImageButton 	buttonSortRarity;
	[SerializeField]
	private UIImageButton 	buttonSortAlignment;
	[SerializeField]
	private UIImageButton 	buttonSortLogin;

	[SerializeField]
	private UILabel 		labelSortLevel;
	[SerializeField]
	private UILabel 		labelSortRarity;
	[SerializeField]
	private UILabel 		labelSortAlignment;
	[SerializeField]
	private UILabel 		labelSortLogin;

	[SerializeField]
	private UISprite 		spriteSortIndicatorLevel;
	[SerializeField]
	private UISprite 		spriteSortIndicatorRarity;
	[SerializeField]
	private UISprite 		spriteSortIndicatorAlignment;
	[SerializeField]
	private UISprite 		spriteSortIndicatorLogin;

	/// <summary>
	/// Chooses which key SetListNameForSort writes into each row's name. The sortType field starts
	/// at Level, the first member, until a sort button is clicked.
	/// </summary>
	public enum SortType
	{
		Level,			// 비중 높은 순 , 레벨 높은 순
		Rarity,			// 레어 높은 순
		Alignment,
		Login,			// 로그인 최근 순
	}
	
	[SerializeField]
	private UILabel			lvlPresentFriend;
	[SerializeField]
	private UILabel			lvlMaxFriend;
	[SerializeField]
	private UILabel			lvlInviteAccept;
	[SerializeField]
	private UILabel			lvlCurrentFriendUnit;
	[SerializeField]
	private UILabel			lvlMaxFriendUnit;
	
	/// <summary>
	/// Encodes each row's sort key into its GameObject name. Every number is subtracted from a
	/// ceiling and zero-padded, so an ascending string comparison of the names lists the highest
	/// values first. For example, levels 120 and 45 become 99879 and 99954, so the level-120 row
	/// comes first. The padding assumes Level stays at or below 99999 and rarity and alignment stay
	/// at or below 999; above that the result turns negative and gains a minus sign.
	/// </summary>
	public void SetListNameForSort(){
		ListFriendList[] list = gridFriendList.gameObject.GetComponentsInChildren<ListFriendList>();
		foreach(ListFriendList l in list){
			Friend f = l.GetFriend();
			
			string lev = string.Format("{0:D5}", 99999-f.Level);
			string rar = string.Format("{0:D3}", 999-l.GetRarity());
			string ali = string.Format("{0:D3}", 999-l.GetAlignment());
			DateTime loginTime = f.LoginDate;
			// Every date part is inverted the same way, so a later login gives smaller digits.
			// Minute 45 becomes 54 and minute 30 becomes 69, which puts the most recent login
			// first. Seconds are not included, so logins within the same minute tie.
			string log = string.Format("{0:D4}{1:D2}{2:D2}{3:D2}{4:D2}", 9999-loginTime.Year,
				 							99-loginTime.Month, 99-loginTime.Day, 
				 							99-loginTime.Hour, 99-loginTime.Minute);
			string totalText=string.Empty;
			// Level and Rarity break ties by alignment, Alignment breaks ties by level, and Login
			// uses the date alone. Rows with equal keys get identical names.
			switch(sortType){
				case SortType.Level:
				totalText=lev+ali;
				break;
				case SortType.Rarity:
				totalText=rar+ali;
				break;
				case SortType.Alignment:
				totalText=ali+lev;
				break;
				case SortType.Login:
				totalText=log;
				break;
			}
			l.gameObject.name = totalText;
		}
	}

	private const int	textNum_InviteConfirm	= 810151;
	private const int textNum_InviteNotice	= 810150;
	private const int textNum_CurrentFriend	= 810125;
	private const int textNum_MaxFriend		= 810126;

	private const int textNum_FriendUnit		= 810076;

	/// <summary>
	/// Callback passed to Init and invoked by CloseDlg; it may be null.
	/// </summary>
	private YesBtnClicked del;

	private SortType sortType;
	
	private void Start () 
	{
		UIEventListener.Get( btnConfirm ).onClick 				= OnClickBtnConfirm;
		UIEventListener.Get( btnClose ).onClick 				= OnClickBtnClose;
		UIEventListener.Get( buttonSortLevel.gameObject ).onClick 			= OnClickButtonSortLevel;
		UIEventListener.Get( buttonSortRarity.gameObject ).onClick 			= OnClickButtonSortRarity;
		UIEventListener.Get( buttonSortAlignment.gameObject ).onClick 		= OnClickButtonSortAlignment;
		UIEventListener.Get( buttonSortLogin.gameObject ).onClick 			= OnClickButtonSortLogin;
	}

	/// <summary>
	/// Each sort handler shows only its own indicator sprite, records the new sort type and
	/// re-sorts at once.
	/// </summary>
	private void OnClickButtonSortLevel( GameObject go ){
		spriteSortIndicatorLevel.gameObject.SetActive( true );
		spriteSortIndicatorRarity.gameObject.SetActive( false );
		spriteSortIndicatorAlignment.gameObject.SetActive( false );
		spriteSortIndicatorLogin.gameObject.SetActive( false );
		sortType = SortType.Level;
		SortList();
	}

	private void OnClickButtonSortRarity( GameObject go ){
		spriteSortIndicatorLevel.gameObject.SetActive( false );
		spriteSortIndicatorRarity.gameObject.SetActive( true );
		spriteSortIndicatorAlignment.gameObject.SetActive( false );
		spriteSortIndicatorLogin.gameObject.SetActive( false );
		sortType = SortType.Rarity;
		SortList();
	}

	private void OnClickButtonSortAlignment( GameObject go ){
		spriteSortIndicatorLevel.gameObject.SetActive( false );
		spriteSortIndicatorRarity.gameObject.SetActive( false );
		spriteSortIndicatorAlignment.gameObject.SetActive( true );
		spriteSortIndicatorLogin.gameObject.SetActive( false );
		sortType = SortType.Alignment;
		SortList();
	}

	private void OnClickButtonSortLogin( GameObject go ){
		spriteSortIndicatorLevel.gameObject.SetActive( false );
		spriteSortIndicatorRarity.gameObject.SetActive( false );
		spriteSortIndicatorAlignment.gameObject.SetActive( false );
		spriteSortIndicatorLogin.gameObject.SetActive( true );
		sortType = SortType.Login;
		SortList();
	}

	/// <summary>
	/// The wait flag is cleared before the rebuild, which ends by calling
	/// showPopupBecauseAllPacketDelegated. The friend count and the friend limit are each passed as
	/// the single format argument to text 810073.
	/// </summary>
	public void Init( YesBtnClicked del )
	{
		isNoNeedToWaitForPacketsDelegate = false;
		refreshListFriendList();
		
		lblInviteConfirm.text			= TextTableManager.Instance.getText( textNum_InviteConfirm );

		this.del = del;

		lvlPresentFriend.text	= string.Format(TextTableManager.Instance.getText( textNum_CurrentFriend ));
		lvlMaxFriend.text		= string.Format(TextTableManager.Instance.getText( textNum_MaxFriend ));
		lvlInviteAccept.text 	= string.Format(TextTableManager.Instance.getText( 810002 ));
		lvlCurrentFriendUnit.text = string.Format(TextTableManager.Instance.getText( 810477 ));
		lvlMaxFriendUnit.text	= string.Format(TextTableManager.Instance.getText( 810477 ));
		
		labelSortLevel.text 	= TextTableManager.Instance.getText( 810666 );
		labelSortRarity.text 	= TextTableManager.Instance.getText( 810662 );
		labelSortAlignment.text = TextTableManager.Instance.getText( 810663 );
		labelSortLogin.text 	= TextTableManager.Instance.getText( 810079 );
		
		txtCurrentFriend.text 	= string.Format( TextTableManager.Instance.getText( 810073 ), UserManager.Instance.friendList.Count );
		txtMaxFriend.text 		= string.Format( TextTableManager.Instance.getText( 810073 ), UserManager.Instance.userInfo.MaxFriend );
	}

	/// <summary>
	/// Destroys the existing rows from the last index down, so a removed child cannot shift the
	/// indices still to be visited. It then adds one row per friend, with local position and scale
	/// reset. The new rows are sorted with the current sortType, so a rebuild keeps the player's
	/// last choice.
	/// </summary>
	public void refreshListFriendList()
	{
		int childCount = gridFriendList.transform.childCount;
		for (int i = childCount - 1; i >= 0; i--)
		{
			NGUITools.Destroy(gridFriendList.transform.GetChild(i).gameObject);
		}

		foreach (Friend friend in UserManager.Instance.friendList)
		{
			GameObject obj = NGUITools.AddChild(gridFriendList.gameObject, objListFriendList);
			obj.GetComponent<ListFriendList>().Init(friend, this);
			obj.transform.localPosition = new Vector3(0f, 0f, 0f);
			obj.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		// Sort 
		SortList();
		
		refreshFriendInfoText();
		showPopupBecauseAllPacketDelegated();
	}

	/// <summary>
	/// Names must be written before Reposition reads the children. Deactivating and reactivating
	/// the grid object re-runs the OnDisable and OnEnable callbacks of the grid and its rows after
	/// the reorder.
	/// </summary>
	public void SortList(){
		SetListNameForSort();
		gridFriendList.Reposition();
		gridFriendList.gameObject.SetActive(false);
		gridFriendList.gameObject.SetActive(true);
	}

	private void refreshFriendInfoText()
	{
		txtCurrentFriend.text 	= string.Format( TextTableManager.Instance.getText( 810073 ), UserManager.Instance.friendList.Count );
		txtMaxFriend.text 		= string.Format( TextTableManager.Instance.getText( 810073 ), UserManager.Instance.userInfo.MaxFriend );
	}

	private void OnClickBtnConfirm(GameObject go)
	{
		CloseDlg();
	}

	private void OnClickBtnClose(GameObject go)
	{
		CloseDlg();
	}

	/// <summary>
	/// Both the confirm and close buttons end here. The friend notice is marked seen, the callback
	/// runs if one was given, and the top popup is cleared last.
	/// </summary>
	public void CloseDlg()
	{
		NewManager.Instance.SawNew(NewManager.NewType.Friend);
		if (this.del != null)
		{
			this.del();
		}
		PWManager.Instance.pwm.clearToppestPopup();
	}
}
