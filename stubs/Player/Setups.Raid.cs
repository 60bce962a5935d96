// Stand-in for what the raid prefabs hold beyond blank children: PopupRaid's part buttons and captions, the rows of
// the raid list, the raid and event tower rankings and the past raids and events.
using UnityEngine;

public static partial class Player
{
    static void RaidSetups()
    {
        // The common battle effect a raid hit shows (Effects/BattleCommon: attack 2, own side).
        EngineHost.ArtAssets.Add("Effects/BattleCommon/fx_00_00002_0");
        Setup<PopupRaidList>(c =>
        {
            ListItemRaidList row = Template<ListItemRaidList>();
            row.gameObject.AddComponent<UIImageButton>();
            foreach (string mark in new[] { "spriteNew", "spriteClear", "spriteFail", "spritePersonalRaid", "spriteFriendRaid", "spriteQuerrillaRaid" })
                row.transform.Find(mark).gameObject.SetActive(false);
            Ref(c, "prefListItemRaidList", row);
        });
        Setup<PopupRaid>(c =>
        {
            UIRaidPart[] parts = Children<UIRaidPart>((UIRaidParts)Field(c, "uiRaidParts").GetValue(c), "uiRaidPart", 4);
            Set(c, "uiRaidPart", parts);
            Set(c, "spritesCaption", Children<UISprite>(c, "spritesCaption", 3));
            // The free attack caption and the parts' pressed marks start hidden; PopupRaid only switches them on.
            c.transform.Find("labelFreeAttack").gameObject.SetActive(false);
            foreach (UIRaidPart part in parts) part.transform.Find("spritePressed").gameObject.SetActive(false);
        });
        Setup<PopupRaidRanking>(c =>
        {
            Ref(c, "prefListItemRaidRanking", Template<ListItemRaidRanking>());
            Ref(c, "prefListBtnNext", Template<ListbtnNext>());
        });
        Setup<PopupRaidLog>(c => Ref(c, "prefListItemRaidListLog", Template<ListItemRaidListLog>()));
        Setup<PopupRaidReward>(c =>
        {
            ListItemRaidListReward row = Template<ListItemRaidListReward>();
            row.transform.Find("spriteCurrentRankCheck").gameObject.SetActive(false);
            Ref(c, "prefListItemRaidListReward", row);
        });
        Setup<PopupRaidRankList>(c => Ref(c, "prefListItemRaidRankList", Template<ListItemRaidRankList>()));
        Setup<PopupEventRanking>(c =>
        {
            Ref(c, "prefListItemEventRanking", Template<ListItemEventRanking>().gameObject);
            Ref(c, "ListBtnNext", Template<ListbtnNext>().gameObject);
        });
        Setup<PopupEventRankList>(c => Ref(c, "prefListItemEventRankList", Template<ListItemEventRankList>().gameObject));
    }
}
