// Stand-in for what the friend, message, gift and Kakao popups' prefabs hold beyond blank children (jobs 40-48).
using UnityEngine;

public static partial class Player
{
    static void SocialSetups()
    {
        Setup<popupFriend>(c => Buttons(c, "btnFriendlist", "btnMessagebox", "btnNewMessageWrite"));
        Setup<popupFriendList>(c => Ref(c, "objListFriendList", Template<ListFriendList>().gameObject));
        Setup<popupInviteAccept>(c => { Ref(c, "ListInvitingFriendListPrefab", Template<listInvitingFriendList>().gameObject); Deeper(c, "gridFriendList"); });
        Setup<popupMessageBox>(c => { Ref(c, "ListFriendMessage", Template<ListFriendMessage>().gameObject); Ref(c, "ListBtnNext", Template<ListbtnNext>().gameObject); });
        Setup<popupMessageSend>(c => ((UILabel)Field(c, "txtFriendUserName").GetValue(c)).gameObject.AddComponent<BoxCollider>());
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

    // The grid sits two levels below the popup (its rows find the popup three parents up).
    static void Deeper(Component c, string grid)
    {
        var panel = new GameObject(grid + "Panel");
        panel.transform.parent = c.transform;
        ((Component)Field(c, grid).GetValue(c)).transform.parent = panel.transform;
    }
}
