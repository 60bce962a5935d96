/*
 * Lists the player's gifts page by page and lets the player claim them all at once. Init clears
 * the grid and asks the server for the first ten gifts. Each reply appends rows newest first, plus
 * a next button that requests ten more starting from lastGiftIDX. The claim-all button sends one
 * request, and its reply updates consumables and disables every row except those the server
 * returns in excludeGifts. Both replies reach this popup through delegates registered on
 * NetworkManager.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

public class popupGiftBox : popupGameObject 
{
	[SerializeField]
	private UISprite 		spritePopupTitle;
	[SerializeField]
	private UnityEngine.GameObject 	btnClose;
	[SerializeField]
	private UnityEngine.GameObject 	btnAllGet;
	[SerializeField]
	private UILabel 		lblAllGet;
	
	[SerializeField]
	private UILabel 		lblNotice;
	
	[SerializeField]
	private UnityEngine.GameObject 	ListGiftList;
	[SerializeField]
	private UIGrid 			gridGiftList;

	[SerializeField]
	private UnityEngine.GameObject 	ListBtnNext;
	
	private YesBtnClicked del;

	/// <summary>
	/// IDX of the lowest gift in the last page received; the next button sends it as the starting
	/// point when it asks for more.
	/// </summary>
	private long lastGiftIDX;
	/// <summary>
	/// Buffer for one reply only: it is filled, sorted and cleared inside GetGiftListDelegate.
	/// </summary>
	private List<Gift> giftsList = new List<Gift>();
	private void Start () 
	{
		UIEventListener.Get( btnClose ).onClick 				= OnClickBtnClose;
		UIEventListener.Get( btnAllGet ).onClick 				= OnClickBtnAllGet;

		NetworkManager.Instance.RequestAllGiftDel		= RequestAllGiftDelegate;

	}

	void Update(){

	}
	
	private void OnClickBtnClose(GameObject go)
	{
		_OnClickBtnClose();
	}
	
	/// <summary>
	/// The present notice is marked seen and the callback runs before popupNext moves past this
	/// popup by its popupGUID.
	/// </summary>
	private void _OnClickBtnClose(){
		NewManager.Instance.SawNew(NewManager.NewType.Present);
		if (this.del != null)
		{
			this.del();
		}
		PWManager.Instance.pwm.popupNext(popupGUID);
	}
	
	private void OnClickBtnAllGet(GameObject go)
	{
		NewManager.Instance.SawNew(NewManager.NewType.Present);

		NetworkManager.Instance.GetProxy().RequestAllGift2( HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID );
	}
	
	public void Init( YesBtnClicked del )
	{
		isNoNeedToWaitForPacketsDelegate = false;
		this.del = del;
		
		// Remove all gift list
		int childCount = gridGiftList.transform.childCount;
		for (int i = childCount - 1; i >= 0; i--)
		{
			NGUITools.Destroy(gridGiftList.transform.GetChild(i).gameObject);
		}
		
		lblAllGet.text 					= TextTableManager.Instance.getText( 810077 );
		lblNotice.text 					= TextTableManager.Instance.getText( 810078 );
		
		NetworkManager.Instance.GetGiftListDel = GetGiftListDelegate;
		NetworkManager.Instance.GetProxy().GetGiftList2( HostID.HostID_Server, RmiContext.ReliableSend , 
														  UserManager.Instance.accountID, 
														  0, 
														  10 );
	} 

	private void loadNextGiftsDelegate(){
		NetworkManager.Instance.GetProxy().GetGiftList2( HostID.HostID_Server, RmiContext.ReliableSend, 
				UserManager.Instance.accountID, 
				lastGiftIDX, 
				10 );
	}

	/// <summary>
	/// The row is detached before Destroy because Unity destroys objects at the end of the frame.
	/// Without detaching, Reposition and GetComponentsInChildren below would still find it. The
	/// claim-all button stays enabled while any row remains, whatever the rows' item state.
	/// </summary>
	public void removeListGiftListFromGrid(ListGiftList lgl){
		List<Transform> transformList = new List<Transform>( 1 );
		transformList.Add( lgl.gameObject.transform );
		lgl.gameObject.transform.parent = null;
		GameObject.Destroy( lgl.gameObject );
		gridGiftList.Reposition();
		gridGiftList.gameObject.SetActive(false);
		gridGiftList.gameObject.SetActive(true);

		ListGiftList[] list = gridGiftList.GetComponentsInChildren<ListGiftList>();
		if(list.Length<=0){
			btnAllGet.GetComponent<UIImageButton>().isEnabled = false;
		}else{
			btnAllGet.GetComponent<UIImageButton>().isEnabled = true;
		}
		
	}

	/// <summary>
	/// Non-SUCCESS replies add no rows and never call showPopupBecauseAllPacketDelegated. The grid
	/// is not cleared between pages, so rows from earlier pages stay, and each reply adds its own
	/// next button after its rows.
	/// </summary>
	private bool GetGiftListDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<long, Gift> gifts, int totalRow)
	{
		errorType et = (errorType)error;
		
		switch( et )
		{
		case errorType.SUCCESS:

			foreach(KeyValuePair<long, Gift> p in gifts){
				giftsList.Add(p.Value);
			}
			// Sorting by IDX descending puts the newest gifts first, so the last entry holds the
			// smallest IDX. For a page with IDX 50, 48 and 47, lastGiftIDX becomes 47.
			giftsList.Sort ((Gift x, Gift y) =>{
				return y.IDX.CompareTo(x.IDX);
			});
			foreach (Gift gift in giftsList)
			{
				GameObject listGiftList = Instantiate(ListGiftList) as GameObject;
				listGiftList.transform.parent = gridGiftList.transform;
				listGiftList.transform.localScale = new Vector3(1f, 1f, 1f);
				listGiftList.transform.localPosition = new Vector3(0f, 0f, 0f);
				listGiftList.GetComponent<ListGiftList>().Init (gift);
			}
			GameObject listBtnNext = Instantiate(ListBtnNext) as GameObject;
			listBtnNext.transform.parent = gridGiftList.transform;
			listBtnNext.transform.localScale = new Vector3(1f, 1f, 1f);
			listBtnNext.transform.localPosition = new Vector3(0f, 0f, 0f);
			listBtnNext.GetComponent<ListbtnNext>().Init(new loadNextMessages( loadNextGiftsDelegate));
			gridGiftList.Reposition();
			ListGiftList[] list = gridGiftList.GetComponentsInChildren<ListGiftList>();
			// The claim-all button is enabled only if at least one row in the whole grid,
			// including earlier pages, has ItemState TAKE.
			bool isToU = false;
			foreach ( ListGiftList l in list ) {
				if(l.gift.ItemState==(int)ItemState.TAKE){
					isToU = true;
				}
			}
			if(list.Length<=0||!isToU){
				btnAllGet.GetComponent<UIImageButton>().isEnabled = false;
			}else{
				btnAllGet.GetComponent<UIImageButton>().isEnabled = true;
			}
			if(gifts.Count>0){
				lastGiftIDX=giftsList[gifts.Count-1].IDX;
			}
			giftsList.Clear();
			
			showPopupBecauseAllPacketDelegated();
			break;
		}
		return true;
	}
	
	/// <summary>
	/// Each row is checked against every excluded IDX in a linear scan. Excluded rows keep their
	/// button and are only marked seen and not new; all other rows are disabled. The claim-all
	/// button is then disabled, and the potion panel and player status are refreshed.
	/// </summary>
	private bool RequestAllGiftDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<int, Consume> gifts, List<long> excludeGifts)
	{
		errorType et = (errorType)error;
		
		switch( et )
		{
		case errorType.SUCCESS:
			UserManager.Instance.SetConsume(gifts, false);
			
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810438));
			PWManager.Instance.pwm.executePopupSequence();

			ListGiftList[] list1 = gridGiftList.GetComponentsInChildren<ListGiftList>();
			
			NewManager.Instance.DeleteNew(NewManager.NewType.Present);

			int excludeSize = excludeGifts.Count;
			foreach ( ListGiftList l in list1 ) {
				bool setNew=false;
				for( int i=0;i<excludeSize;i++){
					if( l.gift.IDX==excludeGifts[i] ){
						setNew=true;
						break;
					}
				}
				if( !setNew ) {
					l.SetGiftBtnDisable();
				} else {
					NewManager.Instance.SawNew(NewManager.NewType.Present, l.gift.IDX);
					l.setNew (false);
				}
			}
			btnAllGet.GetComponent<UIImageButton>().isEnabled = false;
			// 갱신
			DlgRoot.Instance.UpdatePlayerPotionPanel();
			DlgRoot.Instance.UpdatePlayerStatus();
			NewManager.Instance.SawNew(NewManager.NewType.Present);
			break;
		}
		return true;
	}
}
