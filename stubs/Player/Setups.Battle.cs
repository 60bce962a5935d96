// Stand-in for the tower battle prefabs (helper list, formation confirm, results, tower clear): their arrays, rows and parts.
using UnityEngine;

public static partial class Player
{
    static void BattleSetups()
    {
        Setup<BattleFriendList>(b =>
        {
            ListBattleFriendList row = Template<ListBattleFriendList>();
            row.gameObject.AddComponent<BoxCollider>();
            Ref(b, "objListBattleFriendList", row.gameObject);
        });
        Setup<ConfirmMonsterFormation>(f =>
        {
            Set(f, "selectMonsterSlots", Children<SelectMonster_Slot>(f, "selectMonsterSlots", 3));
            Set(f, "subMonsterSlots", Children<SubMonster_Slot>(f, "subMonsterSlots", 3));
        });
        // A slot's recovery mark holds its labels and starts hidden; Update shows it for a recovering monster.
        Setup<SelectMonster_Slot>(s =>
        {
            var mark = (GameObject)Field(s, "MonRecovery").GetValue(s);
            foreach (string label in new[] { "lblRecoveryTime", "txtRecoveryTime" }) ((UILabel)Field(s, label).GetValue(s)).transform.parent = mark.transform;
            mark.SetActive(false);
        });
        // The damage numbers: one label per colour, shown a moment and faded.
        Setup<FxAttackDamage>(f =>
        {
            Set(f, "labelDamage", Children<UILabel>(f, "labelDamage", (int)FxAttackDamage.Type.Max));
            Set(f, "delay", 0.5f);
            Set(f, "delayFadeOut", 0.3f);
        });
        Setup<PanelBattleEffects>(p => Ref(p, "prefFxAttackDamage", Template<FxAttackDamage>().gameObject));
        // The exp result: three panels (player only, monsters only, both), the monster rows of three.
        Setup<popupObtainExp>(p =>
        {
            ((GameObject)Field(p, "popupOnlyMonsterExp").GetValue(p)).AddComponent<popupOnlyMonsterExp>();
            ((GameObject)Field(p, "popupUserExp").GetValue(p)).AddComponent<popupOnlyUserExp>();
            ((GameObject)Field(p, "popupUserAndMonsterExp").GetValue(p)).AddComponent<popupUserAndMonsterExp>();
        });
        Setup<popupOnlyMonsterExp>(MonsterExpRows);
        Setup<popupUserAndMonsterExp>(MonsterExpRows);
        Setup<popupTowerClear>(t => Ref(t, "prefTiana", Template<PanelTianaBody>().gameObject));
        Setup<EnemyMonsterInfo>(e => Set(e, "spritesIconJako", Children<UISprite>(e, "spritesIconJako", EnemyMonsterInfo.MaxJakoMonster)));
    }

    static void MonsterExpRows(Component panel)
    {
        Set(panel, "textureMons", Children<UITexture>(panel, "textureMons", 3));
        Set(panel, "lblMonExps", Children<UILabel>(panel, "lblMonExps", 3));
    }
}
