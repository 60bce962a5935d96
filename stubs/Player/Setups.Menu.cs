// Stand-in for the prefabs of the menu, info, quest and tutorial popups: their row templates and parts.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Player
{
    static void MenuSetups()
    {
        Setup<PopupTianaRoom>(r =>
        {
            foreach (string pose in new[] { "QuestProcess", "QuestComplete", "LevelUp", "TowerClear" })
                Ref(r, "prefPanelTiana" + pose, Template<PanelTianaBody>().gameObject);
        });
        Setup<PopupQuestList>(q =>
        {
            // The filter buttons carry their FilterType from the name's 13th character on.
            Set(q, "btnFilters", Children<UIImageButton>(q, "btnFilterTab", (int)PopupQuestList.FilterType.Max));
            Set(q, "spriteCaptions", Children<UISprite>(q, "spriteCaption", 3));
            Set(q, "spriteListFrames", Children<UISlicedSprite>(q, "spriteListFrame", 3));
            Ref(q, "prefListItemQuest", Template<ListItemQuestList>().gameObject);
        });
        Setup<PopupQuestProcess>(q =>
        {
            Set(q, "spriteCaptions", Children<UISprite>(q, "spriteCaption", 4));
            Set(q, "rewardBlock", Array.ConvertAll(Children<UISprite>(q, "rewardBlock", 5), t => t.gameObject));
            Set(q, "lblRewardGem", Children<UILabel>(q, "lblRewardGem", 5));
            Ref(q, "prefPanelTianaQuestProcess", Template<PanelTianaBody>().gameObject);
            Ref(q, "prefPanelTianaQuestComplete", Template<PanelTianaBody>().gameObject);
        });
        Setup<popupLevelUp>(l => Ref(l, "prefTiana", Template<PanelTianaBody>().gameObject));
        // The name field is an input on its label; the prefab's ban-word list is the shipped Resources/BanWords.
        Setup<popupSummonerName>(n =>
        {
            GameObject name = ((UILabel)Field(n, "txtSummonerNick").GetValue(n)).gameObject;
            name.AddComponent<UIInput>();
            name.AddComponent<BoxCollider>();
            Set(n, "textBanWords", Resources.Load("BanWords", typeof(TextAsset)));
        });
        // The guide buttons start hidden in the scene; the tutorial shows one at a time.
        Setup<TutorialBlackBoard>(b =>
        {
            foreach (FieldInfo f in typeof(TutorialBlackBoard).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (f.Name.StartsWith("btn") && f.FieldType == typeof(GameObject)) ((GameObject)f.GetValue(b)).SetActive(false);
        });
        // The three password fields are inputs on their labels.
        Setup<PopupPassword>(p => Inputs(p, "lblOldPasswordInput", "lblNewPasswordInput", "lblNew2PasswordInput"));
        Setup<PopupHelp>(h => Ref(h, "prefListItemHelpCategory", Template<ListItemHelpCategory>().gameObject));
        // The option switches show their on or off sprite on the button itself.
        Setup<PopupOption>(o =>
        {
            foreach (FieldInfo f in typeof(PopupOption).GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (f.FieldType == typeof(UIImageButton)) ((UIImageButton)f.GetValue(o)).gameObject.AddComponent<UISprite>();
        });
    }
}
