// Stand-in for the FieldLabTower scene file: the lab, gem field and tower panels, the popup manager, the common
// dialog root and the other pre-placed objects, with the references a scene file would set between them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using static Player;

public static class LabScene
{
    public static void Build()
    {
        AddSetups();
        AddScreenSetups();

        var pwm = new GameObject("PopupWindowManager").AddComponent<PopupWindowManager>();
        var lab = new GameObject("fieldLabTower").AddComponent<fieldLabTower>();
        var field = new GameObject("fieldMain").AddComponent<fieldMain>();
        var tower = new GameObject("towerMain").AddComponent<towerMain>();
        var dlg = new GameObject("DlgRoot").AddComponent<DlgRoot>();
        dlg.mainCamera.gameObject.AddComponent<UICamera>();  // NGUI's camera: the one touches come through
        var battle = new GameObject("popupBattleMonster").AddComponent<popupBattleMonster>();
        var update = new GameObject("PopupUpdate").AddComponent<PopupUpdate>();

        // The three panels side by side under PanelRoot (field right of the lab, tower left); the lab's own
        // widgets go into the lab panel, the screenshot backdrop stays outside PanelRoot.
        Transform move = lab.transform.Find("objectPanelMove");
        move.parent = lab.PanelRoot.transform;
        var labPanel = new GameObject("LabPanel");
        labPanel.transform.parent = move;
        foreach (string name in new[] { "monsterListGrid", "btnLabToField", "btnLabToTower", "btnPlayerStatus", "btnSummon", "btnMix",
            "btnRaid", "btnGacha", "btnQuest", "btnFriend", "btnGiftBox", "btnInventory", "spriteNewCoin", "spriteNewMix", "spriteNewRaid",
            "spriteNewQuest", "spriteNewFriend", "spriteNewGift", "spriteLockRaid", "spriteLockMix", "lblMonsterCount", "expTextGroup",
            "txtExpString", "objectShortMessage", "lblShortMessage" })
            lab.transform.Find(name).parent = labPanel.transform;
        labPanel.transform.Find("lblShortMessage").parent = labPanel.transform.Find("objectShortMessage");
        labPanel.transform.Find("txtExpString").parent = labPanel.transform.Find("expTextGroup");
        field.transform.parent = move;
        field.transform.localPosition = new Vector3(640f, 0f, 0f);
        tower.transform.parent = move;
        tower.transform.localPosition = new Vector3(-640f, 0f, 0f);
        lab.transform.Find("btnTowerToLab").parent = tower.transform;
        lab.ScreenShotTexture.AddComponent<UITexture>();
        lab.ScreenShotCamera.gameObject.SetActive(false);

        // The main party's three slots in a draggable list that centres on a slot.
        var list = new GameObject("panelMonsterList").AddComponent<UIDraggablePanel>();
        list.transform.parent = labPanel.transform;
        lab.monsterListGrid.transform.parent = list.transform;
        var grid = lab.monsterListGrid.AddComponent<monsterListGrid>();
        grid.monsterSlot = Player.Children<MonsterSlot>(grid, "MonsterSlot", 3);
        foreach (MonsterSlot slot in grid.monsterSlot) slot.gameObject.AddComponent<BoxCollider>();
        lab.monsterListGrid.AddComponent<UIGrid>().cellWidth = 550f;
        lab.monsterListGrid.AddComponent<UICenterOnChildMonsterSlot>();

        // The banner carousel in the lab.
        var adView = new GameObject("AdView").AddComponent<AdView>();
        adView.gameObject.AddComponent<UIDraggablePanel>();
        adView.transform.parent = labPanel.transform;
        Ref(lab, "adView", adView);

        Ref(field, "fltMainScript", lab);
        Ref(tower, "fltMainScript", lab);

        Ref(pwm, "labMain", lab.gameObject);
        Ref(pwm, "TowerMain", tower.gameObject);
        Ref(pwm, "FieldMain", field.gameObject);
        Set(pwm, "FieldAll", new[] { field.gameObject });
        Set(pwm, "LabAll", new[] { labPanel });
        Set(pwm, "TowerAll", new[] { tower.gameObject });
        Ref(pwm, "popupBattleMonster", battle.gameObject);
        Ref(pwm, "popupUpdate", update.gameObject);
        pwm.spriteBlankBlack.AddComponent<UISprite>();
        pwm.spriteBlankBlack.SetActive(false);
        var comment = new GameObject("popupTutorialComment").AddComponent<popupTutorialComment>();
        comment.transform.parent = pwm.PanelDlgRoot.transform;
        comment.gameObject.SetActive(false);
        Ref(pwm, "popupTutorialComment", comment.gameObject);
        var blackBoard = new GameObject("TutorialBlackBoard").AddComponent<TutorialBlackBoard>();
        blackBoard.transform.parent = pwm.PanelDlgRoot.transform;
        blackBoard.gameObject.SetActive(false);
        Ref(pwm, "TutorialBlackBoard", blackBoard.gameObject);

        Ref(dlg, "lm", lab);
        Ref(dlg, "tm", tower);
        Ref(dlg, "fm", field);
        Ref(dlg, "popupRaidCurrent", null);
        Ref(dlg, "panelPlayerStatusInventory", null);
        Ref(dlg, "panelPlayerStatusField", field.panelPlayerStatus);
        Ref(dlg, "panelPlayerStatusTower", tower.panelPlayerStatus);
        dlg.transform.Find("panelPlayerStatusLab").parent = labPanel.transform;
        Ref(dlg, "prefPanelNotificationPopup", Template<PanelNotificationPopup>().gameObject);

        // The network wait overlay: its network panel's widgets, hidden until a request goes out.
        var network = update.transform.Find("objNetwork").gameObject.AddComponent<objNetwork>();
        network.objNetworkWidgets = new UIWidget[] { Player.Child<UISprite>(network, "spriteNetwork"), Player.Child<UILabel>(network, "lblNetwork") };
        Set(update, "transformsIndicator", Player.Children<Transform>(update, "indicator", 8));
        update.gameObject.SetActive(false);
        battle.gameObject.SetActive(false);
    }

    // The parts the panels' prefabs hold: arrays, components on their children and the templates they copy.
    static void AddSetups()
    {
        Player.Setups[typeof(fieldMain)] = c =>
        {
            var f = (fieldMain)c;
            foreach (string b in new[] { "btnFireGem", "btnAirGem", "btnSoulGem", "btnEarthGem", "btnWaterGem" }) f.transform.Find(b).gameObject.AddComponent<BoxCollider>();
            f.txtExpString.transform.parent = f.expTextGroup.transform;
            var progresses = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                CollectGemProgress progress = Template<CollectGemProgress>();
                progress.type = (MT2.GemType)i;
                progresses[i] = progress.gameObject;
            }
            Set(f, "prefCollectGemProgresses", progresses);
            Set(f, "ObjectsGemSpawn", Player.Children<Transform>(f, "objectGemSpawn", 5).Select(t => t.gameObject).ToArray());
            Set(f, "TransformsGemDest", Player.Children<Transform>(f, "transformGemDest", 5));
            Ref(f, "prefButtonGem", Template<ButtonGem>().gameObject);
            Ref(f, "prefCollectGemCritical", Template<CollectGemCritical>().gameObject);
        };

        Player.Setups[typeof(towerMain)] = c =>
        {
            var t = (towerMain)c;
            t.textureMonsterBox = Player.Children<UITexture>(t, "textureMonsterBox", 3);
            t.textureMonsterBox_ = Player.Children<UITexture>(t, "textureMonsterBox_", 3);
            t.spriteMonSlotBG = Player.Children<UISprite>(t, "spriteMonSlotBG", 3);
            t.spriteMonFrame = Player.Children<UISprite>(t, "spriteMonFrame", 3);
            t.userMonstersAttackedHPText = Player.Children<UILabel>(t, "userMonstersAttackedHPText", 3);
            t.userMonstersSkillLabel = Player.Children<UILabel>(t, "userMonstersSkillLabel", 3);
            t.txtIconLevel = Player.Children<UISprite>(t, "txtIconLevel", 3);
            t.txtMonLevel = Player.Children<UILabel>(t, "txtMonLevel", 3);
            t.TowerMonRecovery = Player.Children<Transform>(t, "TowerMonRecovery", 3).Select(x => x.gameObject).ToArray();
            Set(t, "txtPartyMonstersHP", Player.Children<UILabel>(t, "txtPartyMonstersHP", 3));
            // The recovery labels sit in their slot's recovery image, which starts hidden.
            foreach (string labels in new[] { "lblRecoveryTime", "txtRecoveryTime" })
                Set(t, labels, Enumerable.Range(0, 3).Select(i => Player.Child<UILabel>(t.TowerMonRecovery[i].transform, labels + i)).ToArray());
            foreach (GameObject mark in t.TowerMonRecovery) mark.SetActive(false);
            t.btnMaterialTower.AddComponent<UIImageButton>();
            t.btnEventTower.AddComponent<UIImageButton>();
            t.txtExpString.transform.parent = t.expTextGroup.transform;
            t.towerFloorGrid.AddComponent<towerFloorGrid>();
            UIGrid floors = t.towerFloorGrid.AddComponent<UIGrid>();
            floors.arrangement = UIGrid.Arrangement.Vertical;
            floors.cellHeight = 164f;
            Ref(t, "floorBtn", Template<floorBtn>().gameObject);
            Ref(t, "A_TowerRoof", Template<TowerRoof>().gameObject);
            Ref(t, "Z_TowerBottom", Template<TowerBottom>().gameObject);
            Ref(t, "prefPanelTowerInfinit", Template<PanelInfinitTower>().gameObject);
            Ref(t, "panelInfinitTower", null);
        };

        Player.Setups[typeof(popupBattleMonster)] = c =>
        {
            var potions = Player.Children<btnPotionPartySlot>(c, "btnPotionsPartySlot", 3);
            for (int i = 0; i < 3; i++) potions[i].partySlotNumber = i;
            Set(c, "btnPotionsPartySlot", potions.Select(x => x.gameObject).ToArray());
            foreach (string button in new[] { "largeBtnForBattle", "largeBtnForPotionCancel", "btnPotionMain" })
                ((GameObject)Field(c, button).GetValue(c)).AddComponent<BoxCollider>();
            foreach (string panel in new[] { "gameObjectSkills", "gameObjectPotionButton", "gameObjectMonsterInfoUpper" })
                ((GameObject)Field(c, panel).GetValue(c)).AddComponent<UIPanel>();
            ((UITexture)Field(c, "textureMonsterGlow").GetValue(c)).gameObject.AddComponent<MonsterGlow>();
            // The bar's hit window: the middle fifth of the token's 572-unit run from x -30.
            Transform area = ((Component)Field(c, "attackSelectArea").GetValue(c)).transform;
            area.localPosition = new Vector3(256f, 0f, 0f);
            area.localScale = new Vector3(114f, 1f, 1f);
            Set(c, "skillBtns", Player.Children<Transform>(c, "skillBtns", 5).Select(x => x.gameObject).ToArray());
            Set(c, "txtPartyMonstersHP", Player.Children<UILabel>(c, "txtPartyMonstersHP", 3));
            Set(c, "spritePartyMonstersHPRedCellophane", Player.Children<UISprite>(c, "spritePartyMonstersHPRedCellophane", 3));
            Set(c, "enemySkill_Icons", Player.Children<UISprite>(c, "enemySkill_Icons", 5));
            Set(c, "enemySkillLevel_Icons", Player.Children<UISprite>(c, "enemySkillLevel_Icons", 5));
            Set(c, "partyPanelSlots", Player.Children<PartyPanelSlot>(c, "partyPanelSlots", 3));
            // Serialized arrays the scene holds empty (the battle fills them itself).
            foreach (string skills in new[] { "enemySkills", "userMon0Skills", "userMon1Skills", "userMon2Skills", "userDefaultAtkSkill", "userDefaultDefSkill" })
                Set(c, skills, new MonsterSkill[0]);
        };

        Player.Setups[typeof(PopupBattlePoint)] = c =>
        {
            ListItemListBPButtons row = Template<ListItemListBPButtons>();
            row.gameObject.AddComponent<UIImageButton>();
            Ref(c, "prefListItemBPButtons", row.gameObject);
            // The grid's first child, a hidden placeholder that each rebuild keeps.
            Child<Transform>((UIGrid)Field(c, "uiGridListBPButtons").GetValue(c), "placeholder").gameObject.SetActive(false);
        };

        Player.Setups[typeof(AdView)] = c =>
        {
            var grid = (UIGrid)Field(c, "bannerGrid").GetValue(c);
            grid.gameObject.AddComponent<UICenterOnChildWithStop>();
            grid.cellWidth = 300f;
            Ref(c, "bannerList", Template<BannerList>().gameObject);
            Ref(c, "bannerBlackPoint", Template<UISprite>().gameObject);
            Ref(c, "bannerWhitePoint", Template<UISprite>().gameObject);
        };
    }
}
