// Stand-in for the monster popups' prefabs (detail, coin box, summon, training, evolution, mix, team select): their arrays and parts.
using System;
using System.Linq;
using UnityEngine;

public static partial class Player
{
    static GameObject[] Objects(Component parent, string name, int count) => Children<Transform>(parent, name, count).Select(t => t.gameObject).ToArray();

    // Parts that refer back to the popup they sit in: the blank popups the engine fills their fields with get no
    // parts of their own (no endless nesting), and go when the reference is set.
    static bool makingParts;
    static T Part<T>(Func<T> make, Action<T> refer)
    {
        makingParts = true;
        T part;
        try { part = make(); }
        finally { makingParts = false; }
        refer(part);
        return part;
    }

    // Material slots; each refers to the training popup it sits in (null in the confirm popup).
    static BtnMaterialTraining[] MaterialSlots(Component parent, string name, popupMonsterTraining training) =>
        Part(() => Children<BtnMaterialTraining>(parent, name, popupMonsterTraining.MATERIAL_MAX_NUMBER),
            slots => { foreach (BtnMaterialTraining slot in slots) Ref(slot, "popupMonTraining", training); });

    static void MonstersSetups()
    {
        Setup<popupMonsterDetailInfo>(d =>
        {
            Set(d, "SkillIcons", Children<UISprite>(d, "SkillIcons", 3));
            Set(d, "SkillLevelIcons", Children<UISprite>(d, "SkillLevelIcons", 3));
            Set(d, "SkillBtns", Objects(d, "SkillBtns", 3));
            ((GameObject)Field(d, "Attribute").GetValue(d)).AddComponent<Attribute>();
            ((GameObject)Field(d, "Tribe").GetValue(d)).AddComponent<Tribe>();
            ((GameObject)Field(d, "UpgradeClass").GetValue(d)).AddComponent<UpgradeClass>();
            ((GameObject)Field(d, "EvolutionInfo").GetValue(d)).AddComponent<EvolutionInfo>();
            d.btnEvolution.AddComponent<UIImageButton>();
            ((GameObject)Field(d, "btnReborn").GetValue(d)).AddComponent<UIImageButton>();
            Ref(d, "pms", null);  // set only by the select list's opener
            foreach (string label in new[] { "lblRecovery", "txtRecoveryTime" })
                ((UILabel)Field(d, label).GetValue(d)).transform.parent = ((GameObject)Field(d, "recoveryObject").GetValue(d)).transform;
        });

        // The coin box: its pages' grid three levels down in a clipped list that drags and centres on a page (the
        // buttons find the popup five parents up).
        Setup<PopupMonsterCoinBox>(b =>
        {
            if (makingParts) return;
            Transform list = Child<Transform>(b, "objectList");
            b.gridUIPanel.transform.parent = list;
            b.gridUIPanel.AddComponent<UIPanel>();
            b.gridUIPanel.AddComponent<UIDraggablePanel>();
            b.gridCoinBoxBundle.transform.parent = b.gridUIPanel.transform;
            Part(() => b.gridCoinBoxBundle.AddComponent<UICenterOnChildForBoxGrid>(), c => { Ref(c, "pmcb", b); Ref(c, "pmt", null); c.isCoinBoxMode = true; });
        });
        // Training lists the coin box's pages one level higher (its buttons find it four parents up).
        Setup<popupMonsterTraining>(t =>
        {
            if (makingParts) return;
            t.gridUIPanel.AddComponent<UIPanel>();
            t.gridUIPanel.AddComponent<UIDraggablePanel>();
            t.gridCoinBoxBundle.transform.parent = t.gridUIPanel.transform;
            Part(() => t.gridCoinBoxBundle.AddComponent<UICenterOnChildForBoxGrid>(), c => { Ref(c, "pmcb", null); Ref(c, "pmt", t); });
            Set(t, "btnMaterials", MaterialSlots(t, "btnMaterials", t));
        });
        Setup<popupMonsterTrainingConfirm>(c => Set(c, "materialCoins", MaterialSlots(c, "materialCoins", null)));
        Setup<popupMonsterReinforcement>(r => Set(r, "btnMaterials", Children<BtnMaterialReinforcement>(r, "btnMaterials", 5)));
        Setup<popupMonsterReinforcementConfirm>(r => Set(r, "materialThings", Children<BtnMaterialReinforcement>(r, "materialThings", 5)));
        // The team select: its list of four-box bundles (a bundle refers to the popup; the popup sets it) and the
        // formation confirm's three main and three support slots.
        Setup<PopupMonsterSelect>(p =>
        {
            if (makingParts) return;
            p.gridPanel.AddComponent<UIPanel>();
            p.gridPanel.AddComponent<UIDraggablePanel>();
            ((GameObject)Field(p, "gameObjectSelectMainMonsters").GetValue(p)).AddComponent<UIPanel>();
            p.btnNext.AddComponent<BoxCollider>();
            MonBtnBundle bundle = Part(() => Template<MonBtnBundle>(), b => Ref(b, "popupMain", null));
            bundle.gameObject.AddComponent<BoxCollider>();
            Set(bundle, "_btnMonBoxs", Children<BtnMonBox>(bundle, "BtnMonBox", 4).Select(b => b.gameObject.AddComponent<BoxCollider>().gameObject).ToArray());
            Ref(p, "monBtnBundle", bundle.gameObject);
            p.mms.selectMainMonster = Children<SelectMainMonster>(p.mms, "selectMainMonster", 3);
            p.sms.selectSupportMonster = Children<SubMonsterSelect.SupportSlot>(p.sms, "selectSupportMonster", 3);
            var cmf = (ConfirmMonsterFormation)Field(p, "cmf").GetValue(p);
            if (Field(cmf, "selectMonsterSlots").GetValue(cmf) != null) return;  // the battle setups made them
            Set(cmf, "selectMonsterSlots", Children<SelectMonster_Slot>(cmf, "selectMonsterSlots", 3));
            Set(cmf, "subMonsterSlots", Children<SubMonster_Slot>(cmf, "subMonsterSlots", 3));
        });
        Setup<popupRecipeSelect>(r => Ref(r, "recipeBtn", Template<recipeBtn>().gameObject));
        Setup<CoinBoxBundleNew>(c =>
        {
            c.gameObject.AddComponent<BoxCollider>();
            CoinBoxButton button = Template<CoinBoxButton>();
            button.gameObject.AddComponent<BoxCollider>();
            Ref(c, "prefabCoinBoxButton", button.gameObject);
        });
        Setup<ItemBoxBundleNew>(c =>
        {
            c.gameObject.AddComponent<BoxCollider>();
            ItemBoxButton button = Template<ItemBoxButton>();
            button.gameObject.AddComponent<BoxCollider>();
            Ref(c, "prefabItemBoxButton", button.gameObject);
        });
        Setup<CoinBoxButton>(c =>
        {
            ((GameObject)Field(c, "icon_dark").GetValue(c)).AddComponent<UISprite>();
            UISprite[] marks = Children<UISprite>(c, "spritesActivated", 3);
            Set(c, "spritesActivated", marks);
            // The New mark and the activated marks start off; Init turns on those a coin has.
            foreach (UISprite mark in marks.Append(c.spriteNew)) mark.gameObject.SetActive(false);
        });
    }
}
