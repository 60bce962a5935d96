/*
 * Looks up another player by the text in the token label and, depending on the server's answer,
 * offers an invitation or shows a notice. OnClickBtnSearch filters out existing friends and the
 * player's own nickname locally. It then registers GetFriendSearchDelegate with NetworkManager
 * before sending the request, so the reply reaches this popup.
 */
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

public class popupFriendSearch :popupGameObject 
{
	[SerializeField]
	private UnityEngine.GameObject 	btnClose;

	[SerializeField]
	private UILabel 		lblToken;
	[SerializeField]
	private UILabel 		txtToken;
	[SerializeField]
	private UnityEngine.GameObject 	btnSearch;
	[SerializeField]
	private UILabel 		lblSearch;
	[SerializeField]
	private UILabel 		lblNotice;
	
	private void Start () 
	{
		UIEventListener.Get( btnClose ).onClick 				= OnClickBtnClose;
		UIEventListener.Get( btnSearch ).onClick 				= OnClickBtnSearch;

		txtToken.text = TextTableManager.Instance.getText( 810656 );
	}

	void Update(){
	}
	
	private void OnClickBtnClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}

	private void OnClickBtnSearch(GameObject go)
	{
		// The local checks run first, so no request is sent for a name that is already a friend or
		// is the player's own.
		if( UserManager.Instance.isFriendExist( this.txtToken.text ) )
		{
			PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText( 810339 ));
			PWManager.Instance.pwm.executePopupSequence();
		}
		else
		{
			if(UserManager.Instance.userInfo.NickName == txtToken.text)
			{
				PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText( 810341 ));
				PWManager.Instance.pwm.executePopupSequence();
			}
			else
			{
				NetworkManager.Instance.GetFriendSearchDel = this.GetFriendSearchDelegate;
				NetworkManager.Instance.GetProxy().GetFriendSearch( HostID.HostID_Server, RmiContext.ReliableSend , this.txtToken.text);
			}
		}
	}

	public void Init()
	{
		lblToken.text = TextTableManager.Instance.getText( 810101 );
		lblSearch.text = TextTableManager.Instance.getText( 810116 );
		lblNotice.text = TextTableManager.Instance.getText( 810117 );
	}
	
	private void popupCommonBtnConfirmDelegate()
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}
	
	/// <summary>
	/// Only SUCCESS is handled; any other error code shows nothing, and the method returns true in
	/// every case. When results arrive and CurrentFriend equals MaxFriend, a limit notice appears.
	/// Otherwise, while CurrentFriend is not above MaxFriend, an invitation opens for the first
	/// result only. An empty result shows a notice whose confirm button clears the top popup.
	/// </summary>
	private bool GetFriendSearchDelegate(HostID remote, RmiContext rmiContext, short error, List<Friend> friends ){

		errorType et = (errorType)error;
		switch(et){
			default:
			break;
			case errorType.SUCCESS:
			if(friends.Count > 0)
			{
				// # 19728
				if(UserManager.Instance.userInfo.MaxFriend == UserManager.Instance.userInfo.CurrentFriend)
				{
					PWManager.Instance.pwm.AddPopupCommon(true,TextTableManager.Instance.getText( 810141 ),new YesBtnClicked( popupCommonBtnConfirmDelegate), null);
					PWManager.Instance.pwm.executePopupSequence();
				}
				else if(UserManager.Instance.userInfo.MaxFriend >= UserManager.Instance.userInfo.CurrentFriend)
				{
					PWManager.Instance.pwm.AddPopupFriendInvitation(false, friends[0], null, false);
					PWManager.Instance.pwm.executePopupSequence();
				}
			}
			else
			{
				// popupCommonBtnConfirmDelegate에 버튼 이벤드 리스터가 연결되 있어야함.
				PWManager.Instance.pwm.AddPopupCommon(true,TextTableManager.Instance.getText( 810140 ),new YesBtnClicked( popupCommonBtnConfirmDelegate), null);
				PWManager.Instance.pwm.executePopupSequence();
			}
			break;
		}
		return true;
	}
}
