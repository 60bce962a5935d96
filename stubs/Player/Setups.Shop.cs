// Stand-in for the shop area's prefabs (token and potion shops, gacha reveal): their row templates and parts.
using UnityEngine;

public static partial class Player
{
    static void ShopSetups()
    {
        Setup<PopupShopPotion>(c => Ref(c, "prefListItemShopPotion", Template<ListItemShopPotion>().gameObject));
        Setup<PopupShopToken>(c => Ref(c, "prefListItemShopToken", Template<ListItemShopToken>().gameObject));
        // The sale popup's token summon button holds its price and caption, as PopupGacha sets them; PopupSales.Init does not.
        Setup<PopupSales>(c =>
        {
            ((UILabel)Field(c, "labelReqToken").GetValue(c)).text = GlobalConst.GACHA_TOKEN_PRICE.ToString();
            ((UILabel)Field(c, "lblCashGachaBtn").GetValue(c)).text = TextTableManager.Instance.getText(810499);
        });
        Setup<PopupGachaAnimation>(c =>
        {
            Set(c, "transformsTextureRarity", Children<Transform>(c, "transformTextureRarity", 5));
            foreach (string tiana in new[] { "spriteTianaInsert", "spriteTianaBlink", "spriteTianaSuccess" })
                c.transform.Find(tiana).gameObject.AddComponent<UISpriteAnimationExt>();
        });
    }
}
