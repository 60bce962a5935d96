// Stand-in for the scene files of the start: the patch, title and loading scenes' objects and the references they set.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class StartScenes
{
    // The patch scene: the sound manager with the clips its Inspector holds (the game keeps it from then on, and the
    // later scenes find it); patchMain with its title art, labels and buttons (the engine makes them); Reconnect starts
    // hidden; its text table is the one the game ships.
    public static void Patch()
    {
        var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        foreach (string clips in new[] { "audioClipsBGM", "audioClipsSFXUI", "audioClipsSFXAttack" })
        {
            var array = (AudioClip[])Player.Field(sound, clips).GetValue(sound);
            for (int i = 0; i < array.Length; i++) array[i] = new AudioClip { name = clips + i };
        }
        var patch = new GameObject("patchMain").AddComponent<patchMain>();
        patch.transform.Find("btnReconnect").gameObject.SetActive(false);
        Set(patch, "TextTableCSVFile", new TextAsset(System.IO.File.ReadAllText(System.IO.Path.Combine(System.AppContext.BaseDirectory, "AssetBundles", "Text_Table.csv"))));
    }

    // The title scene: TitleMain with ObjectTitle, the terms popup, the speech balloon, "PopupLogin" holding its
    // inputs, one ButtonServer per service and PopupUpdate with its network panel.
    public static void Title()
    {
        var title = new GameObject("TitleMain").AddComponent<TitleMain>();
        Transform t = title.transform;
        Transform login = t.Find("popupLogin");
        login.name = "PopupLogin";
        foreach (string child in new[] { "inputLoginID", "inputLoginPassword", "btnLoginOK" }) t.Find(child).parent = login;
        t.Find("lblSpeech").parent = t.Find("objSpeechBalloon");

        var buttons = new List<ButtonServer>();
        foreach (MT2.ServiceType service in System.Enum.GetValues(typeof(MT2.ServiceType)))
        {
            var button = new GameObject("ButtonServer" + service);
            button.transform.parent = t.Find("objServerSelect");
            button.AddComponent<UIImageButton>();
            buttons.Add(button.AddComponent<ButtonServer>());
            buttons[buttons.Count - 1].serviceType = service;
        }
        Set(title, "buttonServers", buttons.ToArray());

        var network = t.Find("popupUpdate/objNetwork").gameObject.AddComponent<objNetwork>();
        network.objNetworkWidgets = new UIWidget[] { Player.Child<UISprite>(network, "spriteNetwork"), Player.Child<UILabel>(network, "lblNetwork") };
    }

    // The loading scene: PopupLoading (its eight spinner positions) and LoadingMain.
    public static void Loading()
    {
        var loading = new GameObject("PopupLoading").AddComponent<PopupLoading>();
        Set(loading, "transformsIndicator", Player.Children<Transform>(loading, "indicator", 8));
        new GameObject("LoadingMain").AddComponent<LoadingMain>();
    }

    // A reference the scene file sets on a private serialized field.
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
}
