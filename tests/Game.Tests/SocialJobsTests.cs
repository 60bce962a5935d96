/*
 * Each test seeds the server state through InLab's prepare callback before the client logs in, so
 * the screens load that state. It then taps through the friend, gift and Kakao popups and checks
 * two things: the client's labels, and the server's account as read back through the host. Id, Me
 * and Befriend resolve seeded players by nickname. Only the messages test leaves the Kakao
 * default, passing no options and the USA service, so that player logs in with the Facebook key.
 */
using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;
using static LabPlay;

// Jobs 40-48: friends, messages, gifts and Kakao friends, played from the lab against the server stand-in.
public class SocialJobsTests
{
    /// <summary>
    /// Gives the account index that Friends and FriendRequests are keyed by. It needs a State, so
    /// call it only inside prepare or host.Read.
    /// </summary>
    static long Id(State s, string name) => s.ByName(name).User.AccountIDX;
    /// <summary>
    /// The server's copy of whichever account the client logged in as, so assertions see what was
    /// stored rather than what the screen shows.
    /// </summary>
    static Account Me(ServerHost host) => host.Account(UserManager.Instance.accountID);
    static void Befriend(Account a, State s, params string[] names) { foreach (string n in names) s.MakeFriends(a, s.ByName(n)); }

    [Fact]
    public void FriendHubShowsFriendRequestAndMessageCounts()
    {
        InLab(host =>
        {
            Tap("btnFriend", 1);
            // The two friends seeded by Befriend, over the server account's MaxFriend.
            Assert.Equal("2/" + Server(host).MaxFriend, Label("txtFriendCount"));
            Assert.Equal("1", Label("txtInvitingCount"));
            Assert.Equal("1", Label("txtMessegeCount"));
            // The default service here is Kakao, so the invitation button is absent.
            Assert.Null(GameObject.Find("btnInvitation"));  // shown for the other services only
            Tap("btnClose", 1);
            Assert.Null(GameObject.Find("popupFriend(Clone)"));
            Assert.Equal(0, NewManager.Instance.CountNew(NewManager.NewType.Invite));
        }, (a, s) => { Befriend(a, s, "Mina", "Ragnar"); a.FriendRequests.Add(Id(s, "Sol")); s.AddMail(a, s.ByName("Mina"), "Hi"); });
    }

    [Fact]
    public void FriendListOpensAFriendsProfileThatDeletesTheFriend()
    {
        InLab(host =>
        {
            Tap("btnFriend", 1);
            Tap("btnFriendlist", 1);
            // Picks the row by the friend it shows rather than by its place in the list.
            ListFriendList row = UnityEngine.Object.FindObjectsOfType(typeof(ListFriendList)).Cast<ListFriendList>().Single(r => r.GetFriend().Name == "Mina");
            Tap(row.name + "/txtUserName");  // the row's label: the row takes the touch
            Assert.Equal("Mina [LV 8]", Label("popupFriendInfo(Clone)/txtUserName"));
            Tap("btnDel");
            Tap("btnYes", 1);
            // Both the client's list and the server's Friends lose Mina, leaving only Ragnar.
            Assert.Equal(new[] { "Ragnar" }, UserManager.Instance.friendList.Select(f => f.Name));
            Assert.False(Me(host).Friends.ContainsKey(host.Read(s => Id(s, "Mina"))));
        }, (a, s) => Befriend(a, s, "Mina", "Ragnar"));
    }

    [Fact]
    public void SearchFindsAPlayerAndSendsAFriendRequest()
    {
        InLab(host =>
        {
            Tap("btnFriend", 1);
            Tap("btnFriendsearch");
            // Player.Run returns an empty string when the command went through, as Tap also
            // asserts.
            Assert.Equal("", Player.Run("type txtToken Sol"));
            Tap("btnSearch", 1);
            Tap("popupFriendInvitation(Clone)/btnYes", 1);
            // Once the request is sent, the server already lists Sol among the friends.
            Assert.True(Me(host).Friends.ContainsKey(host.Read(s => Id(s, "Sol"))));
        });
    }

    [Fact]
    public void FriendRequestsAreAcceptedAndDeclined()
    {
        InLab(host =>
        {
            Tap("btnFriend", 1);
            // Sol's request was added first, so accept acts on it and refuse then acts on
            // Ragnar's. Only Sol ends up in Friends, and no requests are left.
            Tap("btnInviteAccept", 1);
            Tap("btnAccept", 1);
            Tap("btnRefuse");
            Tap("btnYes", 1);
            Assert.Equal(new[] { host.Read(s => Id(s, "Sol")) }, Me(host).Friends.Keys);
            Assert.Empty(Me(host).FriendRequests);
        }, (a, s) => { a.FriendRequests.Add(Id(s, "Sol")); a.FriendRequests.Add(Id(s, "Ragnar")); });
    }

    // A player of the USA service (Facebook): the hub's message box is for the services other than Kakao.
    [Fact]
    public void MessagesAreReadRepliedToAndDeleted()
    {
        InLab(host =>
        {
            Tap("btnFriend", 1);
            Tap("btnSendAGift", 1);
            Tap("ListFriendMessage(Clone)", 1);
            Assert.Equal("Hi there", Label("popupMessageReceived(Clone)/txtMessage"));
            // Opening the message sets its state to 1 on the server.
            Assert.Equal(1, Me(host).Mail.Single().MsgState);
            Tap("btnMsgReply", 1);
            Assert.Equal("Mina", Label("txtFriendUserName"));
            Assert.Equal("", Player.Run("type popupMessageSend(Clone)/txtMessage Thanks"));
            Tap("btnSend", 1);
            Assert.Equal("Thanks", host.Read(s => s.ByName("Mina").Mail.Last().Msg));
            Tap("btnConfirm");
            // Sending to this name should fail, and the check below expects the 810100 text in the
            // top common popup.
            Assert.Equal("", Player.Run("type txtFriendUserName Nobody"));  // a name no player has: refused
            Assert.Equal("", Player.Run("type popupMessageSend(Clone)/txtMessage Hi"));
            Tap("btnSend", 1);
            Assert.Equal(Text(810100), Top<popupCommon>().txtMessage.text);
            Tap("btnConfirm");
            Tap("popupMessageSend(Clone)/btnClose");
            Tap("btnMsgDelete");
            Tap("btnYes", 1);
            Assert.Empty(Me(host).Mail);
        }, (a, s) => { Befriend(a, s, "Mina"); s.AddMail(a, s.ByName("Mina"), "Hi there"); }, null, "USA");
    }

    [Fact]
    public void GiftsAreReceivedOneByOneAndAll()
    {
        InLab(host =>
        {
            Tap("btnGiftBox", 1);
            // Of the two seeded gifts, this tap receives only the first, so exactly one gift is in
            // state 1 afterwards.
            Tap("ListGiftList(Clone)", 1);
            Assert.Single(Me(host).Gifts.Where(g => g.ItemState == 1));
            Tap("btnConfirm");
            // Receive-all takes the rest, so every gift ends in state 1.
            Tap("btnAllGet", 1);
            Assert.Equal(5, Me(host).Count(150000));
            Assert.All(Me(host).Gifts, g => Assert.Equal(1, g.ItemState));
        }, (a, s) => { s.AddGift(a, Id(s, "Mina"), "Mina", 150000, 2, 901, "Mina"); s.AddGift(a, 0, "", 150001, 1, 908, "1"); });
    }

    [Fact]
    public void OpeningTheKakaoInviteSyncsTheKakaoFriendsWithTheServer()
    {
        InLab(host =>
        {
            Tap("btnFriend", 1);
            Tap("btnMessagebox", 2);
            Assert.NotNull(GameObject.Find("popupKakaoInviteafriend(Clone)"));
            // The sync fills in the server's account index for the Kakao friend 100002.
            Assert.Equal(100002, Me(host).Kakao["100002"].FriendAccountIDX);
            // The seeded entry 100009 is dropped by the sync.
            Assert.False(Me(host).Kakao.ContainsKey("100009"));  // no longer a Kakao friend
        }, (a, s) => a.Kakao["100009"] = new KatokFriend { HashedIDX = "100009", NickName = "Gone", FriendAccountIDX = 100009, SendGiftDate = DateTime.Now });
    }

    [Fact]
    public void AKakaoFriendWhoDoesNotPlayIsInvitedOnce()
    {
        InLab(host =>
        {
            Tap("btnFriend", 1);
            Tap("btnMessagebox", 2);
            Tap("item_00000/buttonInvite");
            Tap("btnYes", 1);
            Assert.Equal(1, Me(host).KakaoInvites);
            Assert.Equal("1/40", Label("labelInviteCount"));
            // Player.Run answers "disabled" plus the name when the button is disabled, so a second
            // invite to the same friend cannot be tapped.
            Assert.Equal("disabled item_00000/buttonInvite\n", Player.Run("tap item_00000/buttonInvite"));
        });
    }

    [Fact]
    public void KakaoGameFriendsGetAGiftAndAreAddedAndGiftsBlocked()
    {
        InLab(host =>
        {
            Tap("btnFriend", 1);
            Tap("btnNewMessageWrite", 2);
            Tap("gridListFriend/FRIEND_0/btnGivePoint");
            Tap("btnYes", 2);
            // The gift lands on the server as FriendTwo's single gift.
            Assert.Single(host.Read(s => s.ByName("FriendTwo").Gifts));
            Tap("popupCommon(Clone)/btnConfirm");
            Assert.Equal(Text(810737), Label("gridListFriend/FRIEND_0/txtAddGameFriend"));  // not yet a game friend
            Tap("gridListFriend/FRIEND_0/btnAddGameFriend");
            Tap("btnYes", 1);
            // Adding from the Kakao list makes FriendTwo a game friend on the server.
            Assert.True(Me(host).Friends.ContainsKey(host.Read(s => Id(s, "FriendTwo"))));
            Tap("popupCommon(Clone)/btnConfirm");
            Tap("popupKakaoSendagift(Clone)/btnConfirm");
            Tap("btnYes", 1);
            // Confirming the send-gift popup's block question sets KatokGiftBlocked to 1.
            Assert.Equal(1, Server(host).KatokGiftBlocked);
        }, (a, s) => a.Kakao["100002"] = new KatokFriend { HashedIDX = "100002", NickName = "FriendTwo", SendGiftDate = DateTime.Now });  // as the client signs it up
    }
}
