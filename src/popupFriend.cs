/*
 * The friend menu popup, with buttons that open the friend list, search, invite accept, messaging
 * and gift popups. Init sends three server requests (new messages, friend requests, friend list),
 * each with its own reply delegate. Each successful reply stores its list in UserManager, updates
 * counters and sets its slot in isDelegatedFuncs. Update waits until all three slots are set, then
 * sets isNoNeedToWaitForPacketsDelegate and calls doAnimation once. Button handlers queue a popup
 * on PWManager and run the sequence. Handlers passing OnFinishedDlg refresh the badges and
 * counters when the child popup finishes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Nettention.Proud;
using UnityEngine;

public class popupFriend : popupGameObject
{
    /// <summary>
    /// Text table IDs used for the button labels in Init.
    /// </summary>
    private const int TextNum_FriendList = 810105;
    private const int TextNum_FriendInvite = 810110;
    private const int TextNum_FriendSearch = 810106;
    private const int TextNum_NewMessageWrite = 810741;
    private const int TextNum_MessageBox = 810742;
    private const int TextNum_InviteAccept = 810151;

    private const int TextNum_txtFriendInviteCount = 810110;

    [SerializeField]
    private GameObject btnFriendlist;

    [SerializeField]
    private UILabel txtFriendCount;

    [SerializeField]
    private UILabel txtMessegeCount;

    [SerializeField]
    private UILabel lblFriendList;

    [SerializeField]
    private UILabel lblFriendSearch;

    [SerializeField]
    private UILabel lblIniviteAccept;

    [SerializeField]
    private UILabel lblMessageBox;

    [SerializeField]
    private UILabel lblMessageWrite;

    [SerializeField]
    private UILabel lblInvitation;

    [SerializeField]
    private UILabel lblSendAGift;

    [SerializeField]
    private UILabel txtInvitingCount;

    [SerializeField]
    private GameObject btnFriendsearch;

    [SerializeField]
    private GameObject btnInviteAccept;

    [SerializeField]
    private GameObject btnMessagebox;

    [SerializeField]
    private GameObject btnNewMessageWrite;

    [SerializeField]
    private UISprite spriteNewFriendList;

    [SerializeField]
    private UISprite spriteNewInvite;

    [SerializeField]
    private UISprite spriteNewMessageBox;

    [SerializeField]
    private UISprite spriteNewMessageBox2;

    [SerializeField]
    private GameObject btnClose;

    [SerializeField]
    private GameObject btnInvitation;

    [SerializeField]
    private GameObject btnSendAGift;

    /// <summary>
    /// Reply flags: index 0 friend requests, 1 new messages, 2 friend list. Only a success reply
    /// sets its slot, so an error leaves the animation waiting.
    /// </summary>
    private bool[] isDelegatedFuncs = new bool[3];

    /// <summary>
    /// On a non-Kakao service the message buttons are hidden and the invitation and gift buttons
    /// are shown in their place.
    /// </summary>
    private void Start()
    {
        UIEventListener.Get(btnFriendlist).onClick = OnClickBtnFriendList;
        UIEventListener.Get(btnFriendsearch).onClick = OnClickBtnFriendSearch;
        UIEventListener.Get(btnInviteAccept).onClick = OnClickBtnInviteAccept;
        UIEventListener.Get(btnNewMessageWrite).onClick = OnClickBtnNewMessageWrite;
        UIEventListener.Get(btnMessagebox).onClick = OnClickBtnMessageBox;
        UIEventListener.Get(btnClose).onClick = OnClickBtnClose;
        UIEventListener.Get(btnInvitation).onClick = OnClickBtnInvitation;
        UIEventListener.Get(btnSendAGift).onClick = OnClickBtnSendGift;

        if (MT2.Instance.serviceType != MT2.ServiceType.Kakao)
        {
            btnNewMessageWrite.SetActive(false);
            btnMessagebox.SetActive(false);
            btnInvitation.SetActive(true);
            btnSendAGift.SetActive(true);
        }
    }

    /// <summary>
    /// Returns at once after the animation has started; otherwise it returns on the first false
    /// slot, so doAnimation runs only when all three replies have succeeded.
    /// </summary>
    private void Update()
    {
        if (isNoNeedToWaitForPacketsDelegate)
            return;

        foreach (var item in isDelegatedFuncs)
        {
            if (item == false)
            {
                return;
            }
        }

        isNoNeedToWaitForPacketsDelegate = true;

        doAnimation();
        return;
    }

    /// <summary>
    /// Resets badges and labels, then sends the three requests. Each delegate is assigned before
    /// its request is sent, so the reply finds its handler in place.
    /// </summary>
    public void Init()
    {
        isNoNeedToWaitForPacketsDelegate = false;

        spriteNewFriendList.enabled = false;
        spriteNewInvite.enabled = false;
        spriteNewMessageBox.enabled = false;
        spriteNewMessageBox2.enabled = false;

        // These start disabled and are enabled by GetUserNewMessageListDelegate on success.
        btnFriendlist.gameObject.GetComponent<UIImageButton>().isEnabled = false;
        btnMessagebox.gameObject.GetComponent<UIImageButton>().isEnabled = false;

        lblFriendList.text = TextTableManager.Instance.getText(TextNum_FriendList);
        lblFriendSearch.text = TextTableManager.Instance.getText(TextNum_FriendSearch);
        lblIniviteAccept.text = TextTableManager.Instance.getText(TextNum_InviteAccept);
        lblMessageBox.text = TextTableManager.Instance.getText(TextNum_MessageBox);
        lblMessageWrite.text = TextTableManager.Instance.getText(TextNum_NewMessageWrite);
        lblInvitation.text = TextTableManager.Instance.getText(810107);
        lblSendAGift.text = TextTableManager.Instance.getText(810108);

        RefreshNew();

        NetworkManager.Instance.GetUserNewMessageListDel = GetUserNewMessageListDelegate;
        NetworkManager.Instance.GetProxy().GetUserNewMessageList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);

        NetworkManager.Instance.GetFriendResponseListDel = GetFriendResponseListDelegate;
        NetworkManager.Instance.GetProxy().GetFriendResponseList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);

        NetworkManager.Instance.GetFriendListDel = GetFriendListDelegate;
        NetworkManager.Instance.GetProxy().GetFriendList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);

        // Without the SDK_KAKAO_001 spec, a non-guest gets both Kakao buttons disabled; the click
        // handlers repeat this check and return early.
        if ((MT2.Instance.specs.SDK_KAKAO_001 == false) && (ExternalPlatformManager.Instance.isGuestMode == (int)ExternalPlatformManager.GuestMode.NotGuest))
        {
            btnNewMessageWrite.GetComponent<UIImageButton>().isEnabled = false;
            btnMessagebox.GetComponent<UIImageButton>().isEnabled = false;
        }
    }

    /// <summary>
    /// A badge is shown when its NewManager count, or the new message count, is above zero.
    /// </summary>
    private void RefreshNew()
    {
        spriteNewFriendList.enabled = NewManager.Instance.CountNew(NewManager.NewType.Friend) > 0 ? true : false;
        spriteNewInvite.enabled = NewManager.Instance.CountNew(NewManager.NewType.Invite) > 0 ? true : false;
        if (UserManager.Instance.newMessage.Count > 0)
        {
            spriteNewMessageBox.enabled = true;
            spriteNewMessageBox2.enabled = true;
        }
        else
        {
            spriteNewMessageBox.enabled = false;
            spriteNewMessageBox2.enabled = false;
        }
    }

    private void OnClickBtnFriendList(GameObject go)
    {
        PWManager.Instance.pwm.AddPopupFriendList(OnFinishedDlg);
        PWManager.Instance.pwm.executePopupSequence();
    }

    private void OnClickBtnFriendSearch(GameObject go)
    {
        PWManager.Instance.pwm.AddPopupFriendSearch();
        PWManager.Instance.pwm.executePopupSequence();
    }

    private void OnClickBtnInviteAccept(GameObject go)
    {
        PWManager.Instance.pwm.AddPopupInviteAccept(OnFinishedDlg);
        PWManager.Instance.pwm.executePopupSequence();
    }

    private void OnClickBtnNewMessageWrite(GameObject go)
    {
        if ((MT2.Instance.specs.SDK_KAKAO_001 == false) || (ExternalPlatformManager.Instance.isGuestMode != (int)ExternalPlatformManager.GuestMode.NotGuest))
        {
            return;
        }

        PWManager.Instance.pwm.AddpopupKakaoSendagift();
        PWManager.Instance.pwm.executePopupSequence();
    }

    /// <summary>
    /// Opens the Kakao invite popup only when the local Kakao nickname is non-empty; otherwise it
    /// shows confirm text 810584.
    /// </summary>
    private void OnClickBtnMessageBox(GameObject go)
    {
        if ((MT2.Instance.specs.SDK_KAKAO_001 == false) || (ExternalPlatformManager.Instance.isGuestMode != (int)ExternalPlatformManager.GuestMode.NotGuest))
        {
            return;
        }

        //닉네임 없으면 활성화가 안되어야 한다.
        if (KakaoLocalUser.Instance.nickName == null || KakaoLocalUser.Instance.nickName.Equals(string.Empty))
        {
            PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810584));
            PWManager.Instance.pwm.executePopupSequence();
        }
        else
        {
            PWManager.Instance.pwm.AddpopupKakaoInvite();
            PWManager.Instance.pwm.executePopupSequence();
        }
    }

    private void OnClickBtnInvitation(GameObject go)
    {
        PWManager.Instance.pwm.AddPopupMessageSend(0, string.Empty);
        PWManager.Instance.pwm.executePopupSequence();
    }

    private void OnClickBtnSendGift(GameObject go)
    {
        PWManager.Instance.pwm.AddPopupMessageBox(OnFinishedDlg);
        PWManager.Instance.pwm.executePopupSequence();
    }

    /// <summary>
    /// Restores the original background in a coroutine and then calls _OnClickBtnClose, which marks
    /// friend and invite news as seen and closes this popup.
    /// </summary>
    private void OnClickBtnClose(GameObject go)
    {
        base.StartCoroutine(PWManager.Instance.pwm.setOriginalBackGround(_OnClickBtnClose));
    }

    private void _OnClickBtnClose()
    {
        NewManager.Instance.SawNew(NewManager.NewType.Friend);
        NewManager.Instance.SawNew(NewManager.NewType.Invite);
        PWManager.Instance.pwm.clearToppestPopup();
    }

    /// <summary>
    /// Recomputes badges and counters from UserManager; for example, 12 friends with MaxFriend 50
    /// gives "12/50".
    /// </summary>
    private void OnFinishedDlg()
    {
        RefreshNew();

        txtMessegeCount.text = UserManager.Instance.newMessage.Count.ToString();
        txtInvitingCount.text = UserManager.Instance.invitingFriendList.Count.ToString();
        txtFriendCount.text = new StringBuilder().AppendFormat("{0}/{1}", UserManager.Instance.friendList.Count, UserManager.Instance.userInfo.MaxFriend).ToString();
    }

    public void refreshFriendInfo(List<Friend> friendList)
    {
        txtFriendCount.text = new StringBuilder().AppendFormat("{0}/{1}", friendList.Count, UserManager.Instance.userInfo.MaxFriend).ToString();
    }

    public void MessageInfoRefresh(List<Int64> newMessage)
    {
        txtMessegeCount.text = newMessage.Count.ToString();
    }

    public void InvitingInfoRefresh(List<Friend> newInviting)
    {
        txtInvitingCount.text = newInviting.Count.ToString();
    }

    /// <summary>
    /// Stores the received friend requests as invitingFriendList and shows their count. The handler
    /// returns true whether or not the reply succeeded.
    /// </summary>
    private bool GetFriendResponseListDelegate(HostID remote, RmiContext rmiContext, Int16 error, List<Friend> friends)
    {
        errorType myErr = (errorType)error;
        if (myErr == errorType.Success)
        {
            UserManager.Instance.invitingFriendList = friends;
            txtInvitingCount.text = UserManager.Instance.invitingFriendList.Count.ToString();

            isDelegatedFuncs[0] = true;
        }

        return true;
    }

    /// <summary>
    /// Stores the message, gift and invite index lists. The inviting count it shows comes from
    /// invitingFriendList, which is filled by GetFriendResponseListDelegate.
    /// </summary>
    private bool GetUserNewMessageListDelegate(HostID remote, RmiContext rmiContext, Int16 error, int _friendCount, List<Int64> _newMessage,
            List<Int64> _newGift, List<Int64> _inviteFriendList)
    {
        errorType myErr = (errorType)error;
        if (myErr == errorType.Success)
        {
            UserManager.Instance.newMessage = _newMessage;
            UserManager.Instance.newGift = _newGift;
            UserManager.Instance.inviteFriendList = _inviteFriendList;

            RefreshNew();

            MessageInfoRefresh(UserManager.Instance.newMessage);
            InvitingInfoRefresh(UserManager.Instance.invitingFriendList);
            btnFriendlist.gameObject.GetComponent<UIImageButton>().isEnabled = true;
            // Same condition the message handlers check, so these buttons are enabled only when a
            // click would act.
            if (MT2.Instance.specs.SDK_KAKAO_001 == true && ExternalPlatformManager.Instance.isGuestMode == (int)ExternalPlatformManager.GuestMode.NotGuest)
            {
                btnMessagebox.gameObject.GetComponent<UIImageButton>().isEnabled = true;
                btnNewMessageWrite.gameObject.GetComponent<UIImageButton>().isEnabled = true;
            }

            isDelegatedFuncs[1] = true;
        }

        return true;
    }

    /// <summary>
    /// Stores the friend list and copies its count into CurrentFriend as a short before updating
    /// the friend counter label.
    /// </summary>
    private bool GetFriendListDelegate(HostID remote, RmiContext rmiContext, Int16 error, List<Friend> friends)
    {
        errorType myErr = (errorType)error;
        if (myErr == errorType.Success)
        {
            UserManager.Instance.friendList = friends;
            UserManager.Instance.userInfo.CurrentFriend = (short)(UserManager.Instance.friendList.Count);

            refreshFriendInfo(UserManager.Instance.friendList);

            isDelegatedFuncs[2] = true;
        }

        return true;
    }
}
