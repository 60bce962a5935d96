using UnityEngine;
using Xunit;

// Battle rules: skills made by the factory from the shipped skill table act through BattleBuffManager;
// the formation bonus of a shipped team sums its rows.
public class BattleRulesTests : ShippedTables
{

    static BattleBuffManager Fresh()
    {
        SkillTableManager.Instance.SetCSVInfo(Csv("Skill_Table"));
        FormationBonusFactoryManager.Instance.setClearFormationBonus();
        BattleBuffManager b = BattleBuffManager.Instance;
        b.clearAllBuffDictWhenEndBattle(true);
        b.setDefaultStunData(); b.setDefaultAccelData(); b.setDefaultEnemyEntireAttack(); b.setDefaultProvokedInfo();
        return b;
    }

    static MonsterSkill Skill(int id) =>
        MonsterSkillFactoryManager.Instance.getSkillTypeClass(SkillTableManager.Instance[id].SkillType, id);

    // A skill that fired: a party one in slot 0 to 2, or the enemy's (slot -1), whose effect applies at once.
    static MonsterSkill Fired(int id, int slot, Tower t = null)
    {
        MonsterSkill s = Skill(id);
        s.init(null, t ?? new Tower(), id, false, slot >= 0, slot);
        if (slot >= 0) s.DoSomething();
        return s;
    }

    [Fact]
    public void PassiveBuffsChangeTheStatsOfTheirSlot()
    {
        BattleBuffManager b = Fresh();
        b.setBuffSkill(true, 0, 90270, Skill(90270));      // Iron Will: defence +10%
        b.setBuffSkill(true, 1, 91320, Skill(91320));      // Commander Might: attack +150
        b.setBuffSkill(true, 2, 90310, Skill(90310));      // Steady Bones: critical damage taken -20%
        b.setBuffSkill(false, 0, 90290, Skill(90290));     // Thick Hide on the enemy: damage taken -10%
        b.setBuffSkill(true, 0, 91410, Skill(91410));      // Blood Pact: attack and max HP +10%

        Assert.Equal(1100, b.totalAdjustedDamageWhenUserDefence(0, 1000), 2);
        Assert.Equal(1000, b.totalAdjustedDamageWhenUserDefence(1, 1000), 2);
        Assert.Equal(650, b.totalAdjustedDamageWhenUserAttack(1, 500), 2);
        Assert.Equal(800, b.totalAdjustedCritialDamageWhenUserDefence(true, 2, 1000), 2);
        Assert.Equal(1000, b.totalAdjustedCritialDamageWhenUserDefence(false, 2, 1000), 2);
        Assert.Equal(900, b.totalAdjustTotalDamagePowerEnemy(1000), 2);
        Assert.Equal(1100, b.totalAdjustMaxHPUser(0, 1000), 2);
        Assert.False(Skill(90270).isActivated());          // a passive never fires as an action
    }

    [Fact]
    public void FiredAttackSkillsRaiseDamageAndDebuffTheEnemy()
    {
        BattleBuffManager b = Fresh();
        Assert.Equal(1300, Skill(90360).AdjustAttackPower(1000), 2);           // Focused Strike: 130%

        Fired(90230, 1);                                                        // Battle Hymn: allies +10%
        Assert.Equal(1100, b.totalAdjustedDamageWhenUserAttack(0, 1000), 2);
        Assert.Equal(1000, b.totalAdjustedDamageWhenUserAttack(1, 1000), 2);  // its own attack gets it when fired

        Assert.Equal(1200, Fired(90260, 2).AdjustAttackPower(1000), 2);       // Dark Pact: +20%, the leader -10%
        Assert.Equal(990, b.totalAdjustedDamageWhenUserAttack(0, 1000), 2);

        Fired(90110, 0);                                                        // Armor Break: enemy defence -20%
        Assert.Equal(80, b.totalAdjustedDamageWhenEnemyDefence(100), 2);
    }

    [Fact]
    public void HealsAndHealCuts()
    {
        BattleBuffManager b = Fresh();
        Tower floor = new Tower { Hp = 10000 };
        Assert.Equal(800, Fired(90060, -1, floor).enemyTurnOver(), 2);         // Mending Light: 8% of max HP
        FormationBonusFactoryManager.Instance.totalOPP_HP_DOWN = 2000;
        Assert.Equal(1000, Fired(90370, -1, floor).enemyTurnOver(), 2);        // Healing Rain: 10% of the cut max 8000, + 200
        FormationBonusFactoryManager.Instance.totalOPP_HP_DOWN = 0;

        Fired(90130, 0);                                                        // Rot Bite: enemy healing -50%
        Assert.Equal(400, b.totalAdjustedHPWhenEnemyHPRecovery(800), 2);
        Assert.Equal(800, b.totalAdjustedHPWhenUserHPRecovery(0, 800), 2);
    }

    [Fact]
    public void StunProvokeDoubleAndMassAttack()
    {
        BattleBuffManager b = Fresh();
        Fired(90210, 0);                                   // Hex of Confusion by the party
        Assert.True(b.isEnemyStunned);
        Fired(90180, 2);                                   // War Cry, fired in defence
        Assert.True(b.isEnemyProvoked);
        Assert.Equal(2, b.provokeUserMonsterPartySlot);
        Fired(90050, 1);                                   // Twin Fang
        Assert.True(b.isUserSlot1Accel && !b.isEnemyAccel);

        Fired(90050, -1);                                  // the enemy's skills act when they fire
        Fired(90070, -1);                                  // Storm Sweep
        Assert.True(b.isEnemyAccel && b.isEnemyEntireAttack);
        Assert.Equal(12000, Skill(90000).AdjustAvoidRate(2000), 2);  // Shadow Step: a certain dodge (over 10000)
    }

    [Fact]
    public void FormationBonusOfAShippedTeam()
    {
        Fresh();
        MonsterInfoManager.Instance.SetCSVInfo(Csv("Monster_Table"));
        FormationBonusManager.Instance.SetCSVInfo(Csv("Formation_Bonus_Table"));
        FormationBonusFactoryManager f = FormationBonusFactoryManager.Instance;
        // Watcher, Imp, Storm Hawk (Rare, Wild Beast) in the main team, Ember Wolf (Wild Beast) as support.
        f.setFormationBonusList(new[] { Mon(10000), Mon(21000), Mon(10101), Mon(10003), null, null });
        Assert.Equal(50 + 70 + 20, f.totalATK_UP);             // Beast Pack, Watcher and Imp, Rare Command
        Assert.Equal(30 + 20, f.totalDEF_UP);
        Assert.Equal(200 + 100, f.totalHP_UP);
        Assert.Equal(1000, f.totalOPP_ATK_DOWN);
        Assert.Equal(300 + 200, f.totalOPP_HP_DOWN);

        f.setFormationBonusList(new[] { Mon(10000), Mon(10101), Mon(21000) });   // the support left: no Beast Pack
        Assert.Equal(70 + 20, f.totalATK_UP);
    }

    static Monster Mon(int classID)
    {
        MonsterInfo i = MonsterInfoManager.Instance[classID];
        return new Monster { ClassID = classID, Level = 1, Tier = (byte)i.Tier, Rarity = (Monster.e_rarity)i.Rarity,
            Species = (Monster.e_species)i.Species, Alignment = (Monster.e_alignment)i.Alignment };
    }
}
