/*
 * Loads each shipped CSV from src/AssetBundles into its manager singleton through
 * ShippedTables.Csv, and spot-checks one lookup or cross-table link per group; since the base
 * constructor resets the engine, every test reads the files again. LoadMonsters is shared by the
 * tests that need monsters, skills and experience. The last two tests scan every .cs file under
 * src with regular expressions. They require that each text id or item id found there, along with
 * enum and constant ids and listed table columns, has a row in Text_Table or Item_Table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Each shipped table of src/AssetBundles goes through CSVReader into its manager; one lookup per group.
public class TableTests : ShippedTables
{

    /// <summary>
    /// Loads the skill, monster and monster experience tables, in that order, for the three tests
    /// that call it.
    /// </summary>
    static void LoadMonsters()
    {
        SkillTableManager.Instance.SetCSVInfo(Csv("Skill_Table"));
        MonsterInfoManager.Instance.SetCSVInfo(Csv("Monster_Table"));
        MonsterExpTableManager.Instance.SetCSVInfo(Csv("Monster_Exp_Table"));
    }

    /// <summary>
    /// Builds a level 1 Monster whose tier, rarity, species and alignment are copied from its
    /// MonsterInfo row, as the formation bonus checks read those fields.
    /// </summary>
    static Monster Mon(int classID)
    {
        MonsterInfo i = MonsterInfoManager.Instance[classID];
        return new Monster { ClassID = classID, Level = 1, Tier = (byte)i.Tier, Rarity = (Monster.e_rarity)i.Rarity,
            Species = (Monster.e_species)i.Species, Alignment = (Monster.e_alignment)i.Alignment };
    }

    [Fact]
    public void MonstersSkillsAndExp()
    {
        LoadMonsters();
        MonsterInfo light = MonsterInfoManager.Instance[popupSelectionAlignment.LIGHT_ALIGNMENT_MONSTER];
        Assert.Equal((int)popupSelectionAlignment.Alignment.Light, light.Alignment);
        Assert.Equal(240.5f, light.SAEXP);
        Assert.Equal((int)SkillDetail.AttackByAttackPowerXPercent, SkillTableManager.Instance[90360].SkillType);  // Tiana's helper skill
        // Each monster's three skills and leader skill must be 0 (none) or a row in the skill
        // table, and the experience table must cover the level that getMaxLevel gives for its
        // rarity with argument 10.
        foreach (MonsterInfo m in MonsterInfoManager.Instance.monsterInfoDict.Values)
        {
            foreach (int s in new[] { m.Skill1ID, m.Skill2ID, m.Skill3ID, m.LeaderSkill })
                Assert.True(s == 0 || SkillTableManager.Instance.SkillInfoDict.ContainsKey(s), m.MonsterID + " skill " + s);
            Assert.NotNull(MonsterExpTableManager.Instance.getMonsterExpInfo(monsterDetailInfo.getMaxLevel(m.Rarity, 10), m.EXPTYPE));
        }
        // Accumulated experience adds up: AccExp at level 2 equals AccExp at level 1 plus level
        // 2's ExpRequires.
        MonsterExpInfo lv1 = MonsterExpTableManager.Instance.getMonsterExpInfo(1, 1), lv2 = MonsterExpTableManager.Instance.getMonsterExpInfo(2, 1);
        Assert.Equal(lv1.AccExp + lv2.ExpRequires, lv2.AccExp);
    }

    [Fact]
    public void PlayerLevels()
    {
        LevelTableManager.Instance.SetCSVInfo(Csv("level_table"));
        LevelTableManager levels = LevelTableManager.Instance;
        Assert.True(levels.levelInfoDict.ContainsKey(11));  // past the Lv5 and Lv10 unlocks
        // The same accumulation rule for player levels: level 5's total is level 4's total plus
        // level 5's exp.
        Assert.Equal(levels[4].accumulatedExp + levels[5].exp, levels[5].accumulatedExp);
        Assert.True(levels[10].energy > levels[5].energy && levels[10].friendLimit > levels[5].friendLimit);
    }

    [Fact]
    public void TowersEventsAndRaids()
    {
        LoadMonsters();
        EventManager.Instance.SetCSVInfo(Csv("event_table"));
        RaidManager.Instance.SetCSVInfo(Csv("raid_table"));
        RaidManager.Instance.SetCSVInfoParts(Csv("raid_part_table"));
        RewardManager.Instance.SetCSVInfo(Csv("raid_reward_table"));
        TowerInfoManager towers = TowerInfoManager.Instance;
        towers.SetCSVInfo(Csv("tower_table"));
        towers.SetCSVTower(Csv("tower_name"));
        towers.SetCSVInfoEventTower(Csv("event_tower_table"));

        Assert.Equal(20, towers[1000].Count);  // the tutorial taps the 20th child of the floor grid
        Assert.True(towers.isLastFloorInCurrentTower(1000, 20, false));
        Assert.Equal(1001, towers.getLastTowerID());
        Assert.Equal(-1, towers.GetTowerEventType(1000));
        // Tower 1000 is a plain tower (-1), while the event towers' types, sorted, are exactly 1
        // and 3.
        Assert.Equal(new[] { 1, 3 }, towers.EventTowerInfoDict.Keys.Select(towers.GetTowerEventType).OrderBy(t => t));
        Assert.All(towers[1000], f => Assert.NotNull(MonsterInfoManager.Instance[f.MonID]));

        // The raid checked is the one on the first floor of tower 1000 with a non-zero RaidID.
        RaidManager.RaidInfo raid = RaidManager.Instance[towers[1000].First(f => f.RaidID != 0).RaidID];
        Assert.Equal(4000, raid.GetPartInfo(0, 0).hp);
        // Phase 1 has no part 1, so GetPartInfo returns null instead of throwing.
        Assert.Null(raid.GetPartInfo(1, 1));
        Assert.NotNull(MonsterInfoManager.Instance[raid.monsterID]);
        Assert.Equal(3, RewardManager.Instance.rewardInfoDict[raid.rewardTableID0].Count);
    }

    [Fact]
    public void FormationBonus()
    {
        LoadMonsters();
        FormationBonusManager.Instance.SetCSVInfo(Csv("Formation_Bonus_Table"));
        FormationBonusFactoryManager f = FormationBonusFactoryManager.Instance;
        Monster[] main = { Mon(10000), Mon(10001), Mon(10002) };  // three commons: Neutral, Light, Dark

        // Main party only, with an empty sub party.
        var list = f.setFormationBonusList2(main, new Monster[0]);
        Assert.Equal(new[] { 2, 3 }, list.Select(b => b.formationID).OrderBy(i => i));  // Three Camps, Common Front
        // The two bonuses' attack raises add up to 60 + 30.
        Assert.Equal(60 + 30, f.totalATK_UP);
        Assert.Equal(500, f.totalOPP_ATK_DOWN);

        // Filling the sub party with the same three monsters recomputes the totals.
        f.setFormationBonusList2(main, new[] { Mon(10000), Mon(10001), Mon(10002) });
        Assert.Equal(60 + 80, f.totalATK_UP);  // Common Legion replaces its PrevID Common Front
    }

    [Fact]
    public void AchievementsTutorialItemsAndTexts()
    {
        AchievementManager.Instance.SetCSVInfo(Csv("achievement_table"));
        // The type of each achievement's step 0, sorted, must be exactly these four.
        var first = AchievementManager.Instance.achievementInfos.Values.Select(steps => steps[0].type).OrderBy(t => t);
        Assert.Equal(new[] { AchievementManager.ObjectType.ClearMonster, AchievementManager.ObjectType.ObtainMonsterCoin,
            AchievementManager.ObjectType.CollectMonsterRace, AchievementManager.ObjectType.LevelUp }, first);

        TutorialManager.Instance.SetCSVInfo(Csv("TutorialText_Table"));
        Assert.Equal(1, TutorialManager.Instance.tutorialInfoList[8].execProgramFunc);  // the camp choice
        Assert.Equal(79, TutorialManager.Instance.tutorialInfoList.Count);  // TutorialManager ends at step 79

        ItemTableManager.Instance.SetCSVInfo(Csv("Item_Table"));
        Assert.True(ItemManager.Instance.isCostume(151000) && !ItemManager.Instance.isCostume(150000));
        MaterialManager.Instance.SetCSVInfo(Csv("Material_Table"));
        MaterialSetManager.Instance.SetCSVInfo(Csv("MaterialSet_Table"));
        // The first material of set 1 is an evolution material, which links the set table to the
        // material table.
        Assert.Equal((int)MaterialType.EvolutionMaterial, MaterialManager.Instance[MaterialSetManager.Instance[1].MaterialIDList[0]].MaterialType);
        DeleteRewardManager.Instance.SetCSVInfo(Csv("DeleteReward_Table"));
        Assert.Equal(8, DeleteRewardManager.Instance[2].Count);
        MonsterMixManager.Instance.SetCSVInfo(Csv("Mix_Table"));
        Assert.Equal(30000, MonsterMixManager.Instance[60001].ResultMonID);
        MonsterCoinBoxManager.Instance.SetCSVInfo(Csv("MonsterCoinBox_Table"));
        LocaleTableManager.Instance.SetCSVInfo(Csv("Locale_Table"));
        Assert.Equal("UIMain_en", LocaleTableManager.Instance.localeChangeDic["UIMain0"].atlasName[1]);

        TextTableManager.Instance.SetCSVInfo(Csv("Text_Table"));
        TextTableManager texts = TextTableManager.Instance;
        Assert.Equal("Tiana", texts.getText(1129999));
        Assert.Equal("Tower of Beginnings", texts.getText(831000));
        Assert.Equal("ATK +1 DEF +2 HP +3", string.Format(texts.getText(810553), 1, 2, 3));
        Assert.Equal("Tower of Beginnings", texts.getText(MonsterCoinBoxManager.Instance[1].GroupNameID));
    }

    /// <summary>
    /// CallerFilePath resolves to this source file, so src is found two levels above its folder,
    /// whatever the working directory.
    /// </summary>
    static string Src([CallerFilePath] string here = "") => Path.Combine(Path.GetDirectoryName(here), "..", "..", "src");

    // Every text id that src/ names has its row: the ids of getText calls and the 80xxxx-84xxxx ids the code hands on,
    // the TextType and TEXT_UI names, the loading tips and the text ids of the shipped tables.
    [Fact]
    public void EveryTextIdTheCodeNamesHasARow()
    {
        TextTableManager.Instance.SetCSVInfo(Csv("Text_Table"));
        var ids = new List<int>();
        // Group 1 takes the literal argument of a getText call; group 2 takes a bare six-digit
        // number from 800000 to 849999 with no word character or dot on either side, so 810553 in
        // code matches but x810553 or 1.810553 does not.
        foreach (string file in Directory.GetFiles(Src(), "*.cs", SearchOption.AllDirectories))
            foreach (Match m in Regex.Matches(File.ReadAllText(file), @"getText\s*\(\s*(\d+)\s*\)|(?<![\w.])(8[0-4]\d{4})(?![\w.])"))
                ids.Add(int.Parse(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value));
        ids.AddRange(Enum.GetValues(typeof(TextType)).Cast<int>());
        // Adds the values of TEXT_UI's public fields, each read as a static int.
        ids.AddRange(typeof(TEXT_UI).GetFields().Select(f => (int)f.GetValue(null)));
        // The loading tips run from TT_LISTTIP_001 to TT_LISTTIP_070 inclusive, including values
        // between them.
        for (int id = (int)TextType.TT_LISTTIP_001; id <= (int)TextType.TT_LISTTIP_070; id++) ids.Add(id);
        // Each string is a table name followed by the names of its text id columns.
        foreach (string tableColumns in new[] { "Monster_Table MonNameTextID MonDescriptionID", "Item_Table ItemNameID ItemDescID TianaTextID",
            "Material_Table NameID DescID", "Skill_Table NameID DescriptionID", "Formation_Bonus_Table NameID DescID",
            "achievement_table textIDName textIDDesc textIDReward", "tower_name TowerNameTextID", "event_table nameID descText",
            "raid_reward_table nameID rewardTextID", "raid_part_table nameID descID", "MonsterCoinBox_Table GroupNameID", "quest_table NameID" })
        {
            string[] names = tableColumns.Split(' ');
            string[,] grid = CSVReader.Instance.SplitCsvGrid(Csv(names[0]));
            foreach (string column in names.Skip(1))
            {
                // Columns are found by header name in row 0 of the grid, which is indexed [column,
                // row]; First throws if a listed column is missing.
                int c = Enumerable.Range(0, grid.GetLength(0)).First(x => grid[x, 0] == column);
                // Reads data rows from 1 up to, but not including, the upper bound index of the
                // row dimension.
                for (int row = 1; row < grid.GetUpperBound(1); row++)
                    if (int.Parse(grid[c, row]) > 0) ids.Add(int.Parse(grid[c, row]));
            }
        }
        // The missing ids are listed once each and sorted, so a failure shows all of them in
        // order.
        Assert.Empty(ids.Distinct().Where(id => !TextTableManager.Instance.TextTableInfoDict.ContainsKey(id)).OrderBy(id => id));
    }

    // Every item id that src/ names has its Item_Table row: PopupBattlePoint's potions, popupLevelUp's cases, the constants.
    [Fact]
    public void EveryItemIdTheCodeNamesHasARow()
    {
        ItemTableManager.Instance.SetCSVInfo(Csv("Item_Table"));
        // Matches standalone six-digit numbers from 150000 to 151999, with the same word and dot
        // guards as the text id scan.
        var ids = Directory.GetFiles(Src(), "*.cs", SearchOption.AllDirectories)
            .SelectMany(file => Regex.Matches(File.ReadAllText(file), @"(?<![\w.])15[01]\d{3}(?![\w.])").Select(m => int.Parse(m.Value)));
        Assert.Empty(ids.Distinct().Where(id => !ItemTableManager.Instance.itemInfoDict.ContainsKey(id)).OrderBy(id => id));
    }
}
