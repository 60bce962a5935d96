// Stand-in for what the friend, message, gift and Kakao popups' prefabs hold beyond blank children (jobs 40-48).
using UnityEngine;

public static partial class Player
{
    static void SocialSetups()
    {
        // The Kakao invite and gift buttons start hidden (Start shows them for the other services); each button's
        // caption sits on it.
        Setup<popupFriend>(c =>
        {
            Buttons(c, "btnFriendlist", "btnMessagebox", "btnNewMessageWrite");
            foreach (string b in new[] { "btnInvitation", "btnSendAGift" }) ((GameObject)Field(c, b).GetValue(c)).SetActive(false);
            foreach (string[] p in new[] { new[] { "lblInvitation", "btnInvitation" }, new[] { "lblSendAGift", "btnSendAGift" },
                new[] { "lblMessageBox", "btnMessagebox" }, new[] { "lblMessageWrite", "btnNewMessageWrite" } })
                c.transform.Find(p[0]).parent = c.transform.Find(p[1]);
        });
        Setup<popupFriendSearch>(c => Inputs(c, "txtToken"));
        Setup<popupFriendList>(c => Ref(c, "objListFriendList", Template<ListFriendList>().gameObject));
        Setup<popupInviteAccept>(c => { Ref(c, "ListInvitingFriendListPrefab", Template<listInvitingFriendList>().gameObject); Deeper(c, "gridFriendList"); });
        Setup<popupMessageBox>(c => { Ref(c, "ListFriendMessage", Template<ListFriendMessage>().gameObject); Ref(c, "ListBtnNext", Template<ListbtnNext>().gameObject); });
        Setup<popupMessageSend>(c =>
        {
            ((UILabel)Field(c, "txtFriendUserName").GetValue(c)).gameObject.AddComponent<BoxCollider>();
            Inputs(c, "txtFriendUserName", "txtMessage");
        });
        Setup<popupGiftBox>(c =>
        {
            Buttons(c, "btnAllGet");
            Ref(c, "ListGiftList", Template<ListGiftList>().gameObject);
            Ref(c, "ListBtnNext", Template<ListbtnNext>().gameObject);
            Deeper(c, "gridGiftList");
        });
        Setup<popupKakaoInviteafriend>(c =>
        {
            Ref(c, "prefListKakaoInviteaFriend", Template<ListKakaoInviteaFriend>().gameObject);
            ((Camera)Field(c, "listCamera").GetValue(c)).gameObject.AddComponent<UIDraggableCamera>();
            // The counts' labels hold their format in the prefab: the count out of the 40 their sliders run to.
            foreach (string label in new[] { "labelInviteCount", "labelJoinCount" }) ((UILabel)Field(c, label).GetValue(c)).text = "{0}/40";
        });
        Setup<popupKakaoSendagift>(c =>
        {
            Ref(c, "ListFriendList", Template<ListKakaoSendAgift>().gameObject);
            ((Camera)Field(c, "listCamera").GetValue(c)).gameObject.AddComponent<UIDraggableCamera>();
        });
        Setup<ListKakaoSendAgift>(c => Buttons(c, "btnAddGameFriend", "btnGivePoint"));
    }

    // The named button objects carry a UIImageButton (the code enables and disables them).
    static void Buttons(Component c, params string[] fields)
    {
        foreach (string f in fields) ((GameObject)Field(c, f).GetValue(c)).AddComponent<UIImageButton>();
    }

    // The named labels are text fields: they carry a UIInput, which typing goes through.
    static void Inputs(Component c, params string[] labels)
    {
        foreach (string l in labels) ((UILabel)Field(c, l).GetValue(c)).gameObject.AddComponent<UIInput>();
    }

    // The grid sits two levels below the popup (its rows find the popup three parents up).
    static void Deeper(Component c, string grid)
    {
        var panel = new GameObject(grid + "Panel");
        panel.transform.parent = c.transform;
        ((Component)Field(c, grid).GetValue(c)).transform.parent = panel.transform;
    }
}
