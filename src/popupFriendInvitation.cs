using UnityEngine;
using System.Text;
using Nettention.Proud;

/**
 * popupFriendInvitation.cs
 * @version 1.0
 * @date 2013.09.24
 * @desc 친구 초대하기 클래스
 * 친구 초대하기도감에 있는 초대하기 버튼, 추가하기 도감에 잇는 친구 신청 버튼의 루틴을 처리한다다
 * 
 * 소스 시작
 */
public class popupFriendInvitation : popupGameObject 
{
	//키값으로 넘겨주어야 하므로 const값으로.
	const int textNum_Notice_Invitation = 810122;
	/// <summary>
	/// Text table keys for the labels of this popup.
	/// </summary>
	const int TextNum_lastConnectTime   = 810071;
	const int TextNum_FriendLevel   	= 810072;
	const int TextNum_FriendNickName   	= 810073;

	/// <summary>
	/// These keys are declared but never read here; the time text comes from DateTimeManager.
	/// </summary>
	const int TextNum_LastConnectTime_Until_OneHour	 = 810136;
	const int TextNum_LastConnectTime_Until_OneDay   = 810137;
	const int TextNum_LastConnectTime_Until_OneMonth = 810138;
	const int TextNum_LastConnectTime_More_OneMonth  = 810139;

	//변수선언.		
	[SerializeField] private UITexture 	textureMonsterImage;
	[SerializeField] private UISprite mbAlignment;
	[SerializeField] private UISprite mbRarity;
	[SerializeField] private UISprite mbSpecies;
	[SerializeField] private UISprite mbFrame;
	[SerializeField] private UISprite mbBG;
	
	[SerializeField] private UISprite spritePopuptitle_Invitation;
	[SerializeField] private UISprite spritePopupTitle_Add;
	
	[SerializeField] private UILabel lblInviteFriendQuestion;
	[SerializeField] private UILabel lblNotice_Invitation;
	[SerializeField] private UILabel lblNotice_Add;
	[SerializeField] private UILabel txtUserName;
	[SerializeField] private UILabel lblTime;
	[SerializeField] private UILabel txtTime;
	[SerializeField] private UILabel lblLeader;
	[SerializeField] private UILabel txtMonsterName;
	[SerializeField] private UILabel lblLeaderBonus;
	[SerializeField] private UILabel txtSkillName;
	[SerializeField] private UILabel txtSkillInfo;
	[SerializeField] private UILabel lblFriendAdd;
	[SerializeField] private UILabel txtFriendAddCount;
	[SerializeField] private UILabel lblNotice;
	[SerializeField] private UILabel btnLblYes;
	[SerializeField] private UILabel btnLblNo;
	
	[SerializeField] private GameObject btnYes;
	[SerializeField] private GameObject btnNo;
	[SerializeField] private GameObject btnClose;
	
	private Friend friendInfo;
	private RefreshFriendTextInfo refreshFriendTextInfo;
	private bool isBattleRecommendFriend = false;
	
	void Start()
	{	
	}

	
	void Update()
	{

	}


	/**
	 * FRIEND_INVITATION_YES_BTN
	 *
	 * @version 1.0
	 * @date 2013.09.24
	 * @desc 친구 초대하기 확인 버튼 터치 후작업.
	 */
	void OnClickBtnYesInvitation(GameObject go)
	{
		// When the list is exactly full, a popup explains the limit and no request is sent.
		if(UserManager.Instance.userInfo.CurrentFriend == UserManager.Instance.userInfo.MaxFriend){
			PWManager.Instance.pwm.AddPopupCommon(true, 
			                    			      TextTableManager.Instance.getText(810111) , 
			                                      OnClickCommonPopupConfirmBtn,
			                                      null);
			PWManager.Instance.pwm.executePopupSequence();
			return;
		}
		else if(UserManager.Instance.userInfo.CurrentFriend > UserManager.Instance.userInfo.MaxFriend)
		{
			return;
		}

		//TUTORIAL_PROCESS 상점에서 친구추가 관련을 거부.
		if(TutorialManager.Instance.getIsTutorialMode())
		{
			// During the tutorial no request goes to the server; the success message is shown and
			// nothing else changes.
			PWManager.Instance.pwm.AddPopupCommonConfirm(string.Format(TextTableManager.Instance.getText(810283),friendInfo.Name));
			PWManager.Instance.pwm.executePopupSequence();
			
		}
		else
		{
			//맵키 셋팅.
			NetworkManager.Instance.SetFriendResponseDel = SetFriendResponseDelegate;
			//친구 수락 요청.
			NetworkManager.Instance.GetProxy().SetFriendResponse(Const.SERVERID,RmiContext.ReliableSend, UserManager.Instance.accountID, friendInfo.AccountIDX);
		}
	}
	//샵에서 친추를 받는 상황신 만들기 해킹용.
	public void OnClickBtnYesAddTutorial()
	{
		// Passes a null GameObject; OnClickBtnYesAdd never reads it.
		OnClickBtnYesAdd(null);
	}

	/**
	 * FRIEND_ADD_YES_BTN
	 *
	 * @version 1.0
	 * @date 2013.09.24
	 * @desc 추천 친구 친구 신청 하기 확인 버튼 터치 후작업.
	 */
	void OnClickBtnYesAdd(GameObject go)
	{
		//현재 친구수와 최대 친구수 비교해서 가능할때만.
		//넘었을 경우 메시지 창 호출하고 종료 시킨다.
		if(UserManager.Instance.userInfo.CurrentFriend == UserManager.Instance.userInfo.MaxFriend){
			// As in the invitation path, this popup is queued and then executePopupSequence is
			// called here.
			PWManager.Instance.pwm.AddPopupCommon(true, 
			                                      TextTableManager.Instance.getText(810141) , 
			                                      OnClickCommonPopupConfirmBtn , 
			                                      null);
			PWManager.Instance.pwm.executePopupSequence();
			return;
		}
		else if(UserManager.Instance.userInfo.CurrentFriend > UserManager.Instance.userInfo.MaxFriend)
		{
			return;
		}	

		//맵키 셋팅.
		NetworkManager.Instance.SetAddFriendRequestDel = SetAddFriendRequestDelegate;
		//친구 신청 요청.
		NetworkManager.Instance.GetProxy().SetAddFriendRequest(Const.SERVERID,RmiContext.ReliableSend, UserManager.Instance.accountID,friendInfo.AccountIDX);
	}

	/**
	 * COMMON_POPUP_CONFIRM_BTN
	 *
	 * @version 1.0
	 * @date 2013.09.24
	 * @desc 공통 팝업 확인 버튼 터치 후 작업.
	 */
	void OnClickCommonPopupConfirmBtn()
	{
		// When opened from battle, the confirm button resets the popup stack to the friend screen
		// instead of just moving on.
		if(!isBattleRecommendFriend)
		{
			PWManager.Instance.pwm.popupNext(popupGUID);
		}
		else
		{
			//popup list를 초기화한다.
			PWManager.Instance.pwm.clearAllPopup();

			//boxlist로 이동.
			PWManager.Instance.pwm.AddPopupFriend();
			PWManager.Instance.pwm.popupNext(popupGUID);
		}
	}

	/**
	 * FRIEND_INVITATION_NO_BTN
	 *
	 * @version 1.0
	 * @date 2013.09.24
	 * @desc 친구 추가하기-초대하기의 확인 버튼 터치 후작업.
	 */
	void OnClickBtnNo(GameObject go)
	{
		//전투에서 넘어오는 친구 추천 하기는 여기서 루틴이 처리 되어진다.
		if(!isBattleRecommendFriend)
		{
			// From battle, closing moves to the next queued popup instead of removing only the top
			// one.
			PWManager.Instance.pwm.clearToppestPopup();
		}
		else 	PWManager.Instance.pwm.popupNext(popupGUID);
	}

	/**
	 * FRIEND_INVITATION_CLOSE_BTN
	 *
	 * @version 1.0
	 * @date 2013.09.24
	 * @desc 친구 추가하기-초대하기의 닫기 버튼 터치 후작업.
	 */
	void OnClickBtnClose(GameObject go)
	{
		//전투에서 넘어오는 친구 추천 하기는 여기서 우프틴이 처리 되어진다.
		if(!isBattleRecommendFriend)
		{
			PWManager.Instance.pwm.clearToppestPopup();
		}
		else 	PWManager.Instance.pwm.popupNext(popupGUID);
	}
	
	/**
	 * FRIEND_INVITATION_FRIEND_INIT
	 *
	 * @version 1.0
	 * @update  2013.11.13
	 * @date 2013.09.24
	 * @desc 초대하기 화면의 객체 정보를 초기화 한다.
	 * 		초대하기-초대받기 여부에 따른 화면을 셋팅한다.
	 * 		셋팅이 끝나방금전 인자로 넘겨 받은 정보에 맞게 의메지,타이틀,리소스,몬스터 정보 등을 변경한다.
	 * @param bool isInvitation 초대 받기 하기 여부.
	 * @param Friend fr 친구정보.
	 * @param RefreshFriendTextInfo _refreshFriendTextInfo
	 * @param bool _isBattleRecommendFriend 배틀 팝업창으로 부터 호출할 것인지의 여부.
	 */
	public void Init(bool isInvitation ,Friend fr, RefreshFriendTextInfo _refreshFriendTextInfo, bool _isBattleRecommendFriend)
	{
		// Yes is bound below per mode, so its handler swaps each time Init runs.
		UIEventListener.Get(btnNo).onClick = OnClickBtnNo;
		UIEventListener.Get(btnClose).onClick = OnClickBtnClose;

		//1. 기본 정보 변수 셋팅.
		friendInfo = fr;
		refreshFriendTextInfo = _refreshFriendTextInfo;
		isBattleRecommendFriend = _isBattleRecommendFriend;
		
		//2. 하고자 하는것이 무엇인지에따른 화면 셋팅
		//친구 초대하기-초대받기로 넘어오는것인가 친구 추가하기에서 넘어오는것인가.
		if(isInvitation)
		{
			spritePopuptitle_Invitation.enabled = true;
			spritePopupTitle_Add.enabled = false;
			lblNotice_Invitation.enabled = true;
			lblNotice_Add.enabled = false;
			
			lblInviteFriendQuestion.text = TextTableManager.Instance.getText(810440);

			//버튼 변화
			UIEventListener.Get(btnYes).onClick = OnClickBtnYesInvitation;
			
			lblNotice_Invitation.text 	= TextTableManager.Instance.getText(textNum_Notice_Invitation);	
		}
		else
		{
			// Marks this account's invite as seen so its new badge goes away.
			NewManager.Instance.SawNew(NewManager.NewType.Invite,fr.AccountIDX);

			spritePopuptitle_Invitation.enabled = false;
			spritePopupTitle_Add.enabled = true;
			lblNotice_Invitation.enabled = false;
			lblNotice_Add.enabled = true;
			
			lblNotice_Add.text 	= TextTableManager.Instance.getText(810118);	
			lblInviteFriendQuestion.text = TextTableManager.Instance.getText(810120);

			//버튼 변화
			UIEventListener.Get(btnYes).onClick = OnClickBtnYesAdd;
		}
		
		//3. 복잡한 화면 셋팅 등...[ 몬스터 박스 변경 ]
		commonFuction.SetMonsterBox(true,friendInfo,textureMonsterImage,null,
		                           mbBG,mbFrame,mbAlignment,mbRarity,mbSpecies);
		
		//4. 하드코딩 데이터 처리
		txtUserName.text 			= new StringBuilder().AppendFormat("{0} [LV {1}]",fr.Name,fr.Level).ToString();
		lblTime.text				= TextTableManager.Instance.getText(TextNum_lastConnectTime);
		txtTime.text				= DateTimeManager.Instance.setLastConnectTimeTxt(fr.LoginDate);
		
		//문자열 합성이라 어쩔 수 없지만 팝업이 바뀔때마다 계산해주면 좋을것 같다
		txtFriendAddCount.text 		= new StringBuilder().AppendFormat("{0}/{1}",UserManager.Instance.userInfo.CurrentFriend,UserManager.Instance.userInfo.MaxFriend).ToString();
		string monName;
		if(fr.Enhance > 0)
		{
			monName	= string.Format("{0} {1}",TextTableManager.Instance.getText(810463),
			                                  TextTableManager.Instance.getText(MonsterInfoManager.Instance[fr.ClassID].MonNameTextID));
			
		}
		else
		{
			monName = TextTableManager.Instance.getText(MonsterInfoManager.Instance[fr.ClassID].MonNameTextID);
		}
		
		
		// The text table entry is a format string taking the name as {0} and the level as {1}.
		txtMonsterName.text 	= string.Format(TextTableManager.Instance.getText(810450), 
		                                        monName, fr.MonsterLevel);
		
		txtSkillInfo.text	   		= new StringBuilder().AppendFormat("{0} : {1}",
			                                  	TextTableManager.Instance.getText(SkillTableManager.Instance[fr.SkillID].NameID),
				                                TextTableManager.Instance.getText(SkillTableManager.Instance[fr.SkillID].DescriptionID)).ToString();
					
		lblLeader.text				= string.Format(TextTableManager.Instance.getText(810142));
		lblLeaderBonus.text			= string.Format(TextTableManager.Instance.getText(810144));
		btnLblYes.text				= string.Format(TextTableManager.Instance.getText(810000));
		btnLblNo.text				= string.Format(TextTableManager.Instance.getText(810001));
		
		lblFriendAdd.text			= string.Format(TextTableManager.Instance.getText(810492));

		if(friendInfo.Reborn > 0)
		{
			mbFrame.spriteName = "monsternext-03";
		
		}
		
	}

	/**
	 * FRIEND_MOVE
	 * @version 1.0
	 * @date 2013.09.24
	 * @date 2013.11.13
	 * @desc refreshFriendTextInfo 사용이 사라져 바크하기 친구 정보 삭제로 대체.
	 * 	추천 친구(Recommend)리스트에 있는 정보를 실제 친구(Real)로 이전한다. 친구추가도감 초대하기 완료 시점에 호출됨
	 * 	-초대하기 - 추천리스트를 불러 주지 않고 이 타이밍에 새로 만들어 준다.
	 */
	void moveInvitingFriendToRealFriend()
	{
		//추천 리스트에서 정보를 받아온다.
		for(int i = 0 ; i < UserManager.Instance.invitingFriendList.Count; i++)
		{
			//같은 친구가 있냐?
			if(UserManager.Instance.invitingFriendList[i].AccountIDX == friendInfo.AccountIDX)
			{
				//있다면 친구 로컬 데이터에 집어 넣는다.
				UserManager.Instance.friendList.Add(friendInfo);
				//추천리스트에 있는 정보는 지운다.
				UserManager.Instance.invitingFriendList.RemoveAt(i);
				break;
			}
		}
	}
	
	
	/**
	 * FRIEND_MOVE 동작 팝업창으로 돌아갈때 동시에 하는 버튼을 none처리 시킨다
	 * @version 1.0
	 * @date 2013.11.13
	 * @desc none처리는 전체에 팝업을 함께 제거를 하기 때문에
	 * 	기능 처리가 문제가 생감. 이것을 방지하기 위해 오직 이 팝업창만 닫을 수 있도록 한다
	 */
	void closeThisWhenChildPopupClosed()
	{
		// The first call removes the result popup, then the second removes this popup, unless it
		// came from battle, where the queue moves on.
		PWManager.Instance.pwm.clearToppestPopup();
		
		if(!isBattleRecommendFriend)
		{
			PWManager.Instance.pwm.clearToppestPopup();
			
		}
		else 	PWManager.Instance.pwm.popupNext(popupGUID);
	}
	
	
	//EVENT_DELEGATE
	/**
	 * FRIEND_ADD_REQUEST
	 * @version 1.0
	 * @date 2013.09.24
	 * @param remote target client's host id - ignorable
	 * @param  rmiContext - ignorable
	 * @desc 친구 추가/초대하기를 위해 자신과 타인의 AccountIDX를 가지고 서버로 접속해 해당 정보를 변경한다.
	 *  자신의 친구수를 증가, 상대방의 초대 메시지전달
	 */
	bool SetAddFriendRequestDelegate(HostID remote, RmiContext rmiContext, System.Int16 error )
	{
		switch(error)
		{
		case (int)errorType.NoError: 			
			{
				//TUTORIAL_PROCESS 친구 신청을 보냈다.
				if(TutorialManager.Instance.getIsTutorialMode())
				{
					// In the tutorial the blackboard's confirm button is shown so the tutorial can
					// go on after the request.
					PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().btnFriendInviteConfirm.SetActive(true);
				}


				PWManager.Instance.pwm.AddPopupCommon(true, string.Format(TextTableManager.Instance.getText(810284),friendInfo.Name),
				                                      closeThisWhenChildPopupClosed ,
				                                      null);
				PWManager.Instance.pwm.executePopupSequence();
			}break;
		case (int)errorType.AlreadyRequestFriend:
			{
				PWManager.Instance.pwm.AddPopupCommon(true, TextTableManager.Instance.getText(810340),
				                                      closeThisWhenChildPopupClosed ,
				                                      null);
				PWManager.Instance.pwm.executePopupSequence();
			}break;
		case (int)errorType.AlreadyFullTargetFriendLimit:
			{
				PWManager.Instance.pwm.AddPopupCommon(true, TextTableManager.Instance.getText(810111),
				                                      closeThisWhenChildPopupClosed ,
				                                      null);
				PWManager.Instance.pwm.executePopupSequence();
			}break;
		case (int)errorType.AlreadyFullFriendLimit:
			{
				PWManager.Instance.pwm.AddPopupCommon(true, TextTableManager.Instance.getText(810111),
				                                      closeThisWhenChildPopupClosed ,
				                                      null);
				PWManager.Instance.pwm.executePopupSequence();
			}break;
		default:
			{
			}break;
		}
		return true;
	}

	/**
	 * FRIEND_RESPONSE
	 * @version 1.0
	 * @date 2013.09.24
	 * @param remote target client's host id - ignorable
	 * @param rmiContext - ignorable
	 * @param user 변경된 친구 데이터.
	 * @desc 친구 수락/초대수락 하기 위해 자신과 타인의 AccountIDX를 가지고 서버로
	 * 		해당 정보를 변경한 후 변경된 정보를 받아온다.
	 */
	bool SetFriendResponseDelegate(HostID remote, RmiContext rmiContext, System.Int16 error, User user )
	{
		switch(error)
		{
		case (int)errorType.NoError: 
			{
				// The whole user object is replaced, so energy and BP times must be rebuilt from
				// the server's remaining seconds.
				UserManager.Instance.userInfo = user;
				System.DateTime now = System.DateTime.Now;
				// The server sends seconds left; adding them to now gives the local time the value
				// is full again, e.g. 90 s at 10:00:00 gives 10:01:30.
				UserManager.Instance.userInfo.LastTime = now + System.TimeSpan.FromSeconds((double)UserManager.Instance.userInfo.EnergySecond);
				UserManager.Instance.userInfo.LastBpTime = now + System.TimeSpan.FromSeconds((double)UserManager.Instance.userInfo.BpSecond);
				
				//현재 내 친구수 변경.			
				UserManager.Instance.userInfo.CurrentFriend = user.CurrentFriend;

				//6. 팝업창 갱신 + refreshFriendTextInfo()
				PWManager.Instance.pwm.clearToppestPopup();
				
				//추가하기.
				PWManager.Instance.pwm.AddPopupCommonConfirm(string.Format(TextTableManager.Instance.getText(810283),friendInfo.Name));
				PWManager.Instance.pwm.executePopupSequence();
				
				//초대받은 리스트의 친구는 실제 친구로 이전한다.
				moveInvitingFriendToRealFriend();

				// refreshFriendTextInfo must not be null on this path or the call throws.
				refreshFriendTextInfo();

				SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.Success);				
			}break;
		case (int)errorType.AlreadyFullTargetFriendLimit:
			{
				//친구 한도가 넘쳤다는 메시지를 띄운다.
				PWManager.Instance.pwm.AddPopupCommon(true, TextTableManager.Instance.getText(810111),
				                                      closeThisWhenChildPopupClosed ,
				                                      null);
				PWManager.Instance.pwm.executePopupSequence();
			}break;
		case (int)errorType.AlreadyFullFriendLimit:
			{
				//친구 한도가 넘쳤다는 메시지를 띄운다.
				PWManager.Instance.pwm.AddPopupCommon(true, TextTableManager.Instance.getText(810111),
				                                      closeThisWhenChildPopupClosed ,
				                                      null);
				PWManager.Instance.pwm.executePopupSequence();
			}break;
		default:
			{
			}break;
		}
		return true;
	}
}
//소스 끝.
