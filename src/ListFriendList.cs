/*
 * Fills one row of a friend list popup and reacts to clicks on it. Init builds the monster box and
 * labels from a Friend record, caches the monster's rarity and alignment from the monster table,
 * and stores the friend and the parent list. Clicking the row marks the friend as seen and queues
 * a friend info popup; when that popup finishes, the topmost popup is cleared and the parent list
 * closes. Clicking the arrow asks the server for the friend's monster and shows a detail popup
 * when the reply succeeds. Init has to run before any click, because every handler reads what it
 * stores.
 */
using UnityEngine;
using Quest;
using InstanceManager;
using System.Text;
using Nettention.Proud;

public class ListFriendList : MonoBehaviour {
	
	#region Friend Text Define
	const int TextNum_lastConnectTime = 810071;
	const int TextNum_FriendLevel = 810072;
	const int TextNum_FriendNickName = 810073;
	const int TextNum_LastConnectTime_Until_OneHour = 810136;
	const int TextNum_LastConnectTime_Until_OneDay = 810137;
	const int TextNum_LastConnectTime_Until_OneMonth = 810138;
	const int TextNum_LastConnectTime_More_OneMonth = 810139;
	#endregion
	[SerializeField]
	private UITexture spriteMonsterImage;
	[SerializeField]
	private UILabel txtLevel;
	[SerializeField]
	private UILabel txtUserName;
	[SerializeField]
	private UILabel txtLastConnectTime;
	[SerializeField]
	private UILabel lblLastConnectTime;
	[SerializeField]
	private UILabel lblBPSend;
	[SerializeField]
	private UISprite spriteNew;
	[SerializeField]
	private UILabel lblUserName;
	[SerializeField]
	private UILabel lblNoBtntxt;
	
	[SerializeField]
	private UISprite spriteMonsterBG;
	
	[SerializeField]
	private UISprite spriteMonsterFrame;
	
	[SerializeField]
	private UITexture textureMonsterBox;
	
	[SerializeField]
	private UISprite mbAlignment;
	
	[SerializeField]
	private UISprite mbRarity;

	[SerializeField]
	private UISprite mbSpecies;
	
	[SerializeField]
	private GameObject btnArrow;
	
	private popupFriendList _popupFriendList = null;
	
	private Friend friendInfo;
	
	/// <summary>
	/// Both are copied from the monster table entry in Init and only read back through the getters
	/// below.
	/// </summary>
	private int rarity;
	private int alignment;
	public Friend GetFriend()
	{
		return friendInfo;
	}
	public int GetRarity()
	{
		return rarity;
	}
	public int GetAlignment()
	{
		return alignment;
	}
	
	void Start () {
		// The row itself and the arrow button are separate objects, so each one gets its own click
		// handler.
		UIEventListener.Get(gameObject).onClick	= OnClickBtnListFriendList;
		UIEventListener.Get(btnArrow).onClick	= OnClickBtnArrow;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClickBtnListFriendList(GameObject go)
	{
		// friendInfo is only set by Init, so a click that comes before Init has nothing to read
		// here.
		NewManager.Instance.SawNew(NewManager.NewType.Friend, friendInfo.AccountIDX);
		spriteNew.gameObject.SetActive(false);
		// The popup is queued first and then run by executePopupSequence;
		// OnFinishedFriendInfoWithRemove runs when the popup finishes.
		PWManager.Instance.pwm.AddPopupFriendInfo(friendInfo,OnFinishedFriendInfoWithRemove);
		PWManager.Instance.pwm.executePopupSequence();
	}
	
	void OnClickBtnArrow(GameObject go)
	{
		// The callback is put on the shared NetworkManager before the request is sent, so the
		// reply is routed here; it replaces any handler that was there before.
		NetworkManager.Instance.GetMonsterInfoDel = GetMonsterInfoDelegate;
        NetworkManager.Instance.GetProxy().GetMonsterInfo(HostID.HostID_Server, RmiContext.ReliableSend, friendInfo.MonsterIDX);		
	}
	
	bool GetMonsterInfoDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, Monster monster)
    {
		// Only Success shows a popup; any other error code is silently ignored, and true is
		// returned in every case.
		switch((errorType)error)
		{
		case errorType.Success:
			PWManager.Instance.pwm.AddPopupFriendMonsterDetailInfo(monster);
			PWManager.Instance.pwm.executePopupSequence();
			break;
		}
		return true;
	}
	
	void OnFinishedFriendInfoWithRemove()
	{
		// _popupFriendList comes from Init, so this only works once Init has run.
		PWManager.Instance.pwm.clearToppestPopup();
		_popupFriendList.CloseDlg();
	}
	
	public void Init(Friend friendMonInfo, popupFriendList _popupFriendList)
	{
		this._popupFriendList = _popupFriendList;
		
		commonFuction.SetMonsterBox(true, friendMonInfo, spriteMonsterImage, null, spriteMonsterBG, spriteMonsterFrame, mbAlignment, mbRarity, mbSpecies);
		
		
		txtLastConnectTime.text= DateTimeManager.Instance.setLastConnectTimeTxt(friendMonInfo.LoginDate);		

		// The table is indexed by the friend's ClassID, and the entry supplies the name text ID as
		// well as the cached rarity and alignment.
		MonsterInfo monInfo = MonsterInfoManager.Instance[friendMonInfo.ClassID];
		rarity = monInfo.Rarity;
		alignment = monInfo.Alignment;

		string monsterName;
		
		// An Enhance value above zero puts another text entry and a space in front of the name;
		// for example, Enhance 2 gives "<prefix> <name>".
		if(friendMonInfo.Enhance > 0)
			monsterName = string.Format("{0} {1}", TextTableManager.Instance.getText(810463), TextTableManager.Instance.getText(monInfo.MonNameTextID));
		else
			monsterName = TextTableManager.Instance.getText(monInfo.MonNameTextID);
		
		// For example, the name "X" with MonsterLevel 12 gives "X [LV 12]"; the user label below
		// uses the same pattern.
		txtLevel.text = new StringBuilder().AppendFormat("{0} [LV {1}]", monsterName, friendMonInfo.MonsterLevel).ToString();
		
		txtUserName.text = new StringBuilder().AppendFormat("{0} [LV {1}]", friendMonInfo.Name, friendMonInfo.Level).ToString();
		
		lblLastConnectTime.text = TextTableManager.Instance.getText(TextNum_lastConnectTime);
		
		// The click handlers and GetFriend read this value.
		friendInfo = friendMonInfo;
		
		// Whether the badge shows follows NewManager's record for this account, and clicking the
		// row hides it again.
		spriteNew.gameObject.SetActive(NewManager.Instance.IsNew(NewManager.NewType.Friend, friendInfo.AccountIDX, true));
		
		// This runs after SetMonsterBox, so a Reborn value above zero replaces whatever frame
		// sprite the box set.
		if(friendMonInfo.Reborn > 0)
			spriteMonsterFrame.spriteName = "monsternext-03";
		
		
		// Format is called with no arguments, so the table text is used as the format string
		// itself.
		lblBPSend.text = string.Format(TextTableManager.Instance.getText(810491));

		lblNoBtntxt.text = string.Format(TextTableManager.Instance.getText(810510));
	}
	
	void commonPopupConfirmBtnDelegate()
	{		
		// Two popups are cleared in turn from the top, and then a new friend list is queued; this
		// method does not run the queue.
		PWManager.Instance.pwm.clearToppestPopup();	
		PWManager.Instance.pwm.clearToppestPopup();	
		
		PWManager.Instance.pwm.AddPopupFriendList(null);
	}
	
	/// <summary>
	/// On success it replaces the cached user, rebuilds the energy and BP timestamps from the
	/// remaining seconds, and shows a confirmation popup whose button runs
	/// commonPopupConfirmBtnDelegate.
	/// </summary>
	bool FrinedSendBPDelegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, short error, User user)
    {
		switch((errorType)error)
		{
		case errorType.Success:
		{
			UserManager.Instance.userInfo = user;
			System.DateTime now = System.DateTime.Now;
			// For example, an EnergySecond of 90 at 12:00:00 gives a LastTime of 12:01:30;
			// LastBpTime is worked out the same way from BpSecond.
			UserManager.Instance.userInfo.LastTime	 = now + System.TimeSpan.FromSeconds(UserManager.Instance.userInfo.EnergySecond);
			UserManager.Instance.userInfo.LastBpTime = now + System.TimeSpan.FromSeconds(UserManager.Instance.userInfo.BpSecond);
			
			PWManager.Instance.pwm.AddPopupCommon (true, TextTableManager.Instance.getText(810028), commonPopupConfirmBtnDelegate, null);					
			PWManager.Instance.pwm.executePopupSequence();		
		}
			break;
		}
		return true;
	}
}
