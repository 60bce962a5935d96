/*
 * Caches battle effect prefabs loaded from Resources and spawns them when an attack resolves. The
 * cache is a grid of dictionaries indexed by side (0 for the party list, 1 for the enemy list in
 * LoadEffectsByBattle) and by CategoryBattle, each mapping an integer key to a prefab.
 * LoadEffectsByBattle fills it from a Resources folder whose asset names encode category, key and
 * side, plus per-skill prefabs found through SkillTableManager. ShowAttackEffect only reads the
 * cache, so anything not loaded is not shown, and ReleaseEffects empties it.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectManager : MonoBehaviour 
{
    private static EffectManager _instance = null;
    /// <summary>
    /// Init runs only when this getter creates the object, so effectsBattle holds dictionaries only
    /// for an instance obtained here.
    /// </summary>
    public static EffectManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("EffectManager").AddComponent<EffectManager>();
                _instance.Init();
            }
            return _instance;
        }
    }

    private enum CategoryBattle
    {
        Attack = 0,
        Skill,
        Effect,
        Buff,
        Max
    }

    /// <summary>
    /// Indexed [side, category], 2 by 4 since Max is 4; the slots stay null until Init fills them.
    /// </summary>
    private Dictionary<int, GameObject>[,] effectsBattle = new Dictionary<int, GameObject>[2, (int)CategoryBattle.Max];

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    void OnApplicationQuit()
    {
        Destroy(_instance);
    }

    void Init()
    {
        for (int i = 0; i < 2; ++i)
        {
            for (int j = 0; j < (int)CategoryBattle.Max; ++j)
            {
                effectsBattle[i, j] = new Dictionary<int, GameObject>();
            }
        }
    }

    public void LoadEffectsByRaid()
    {
        EffectManager.Instance.LoadEffectsByBattle(null, null);
    }

    /// <summary>
    /// A null list is skipped, so LoadEffectsByRaid caches only the common folder and the two
    /// critical prefabs.
    /// </summary>
    public void LoadEffectsByBattle(List<Monster> partyMonsters, List<Tower> enemyMonsters)
    {
        LoadBattleEffectsCommon();

        // Critical uses the Skill category key that ShowAttackEffect reads, and it is loaded for
        // both sides whatever the lineup.
        LoadEffect(1, 90010, 0);    //Critical
        LoadEffect(1, 90010, 1);    //Critical

        if (partyMonsters != null)
        {
            foreach (var item in partyMonsters)
            {
                LoadEffectsByMonster(item, 0);
            }
        }

        if (enemyMonsters != null)
        {
            foreach (var _item in enemyMonsters)
            {
                LoadEffectsByMonster(_item, 1);
            }
        }
    }

    void LoadEffectsByMonster(Monster monster, int side)
    {
        LoadEffectBySkill(monster.Skill1, side);
        LoadEffectBySkill(monster.Skill2, side);
        LoadEffectBySkill(monster.Skill3, side);
        LoadEffectBySkill(monster.LeaderSkill, side);
    }
    void LoadEffectsByMonster(Tower tower, int side)
    {
        LoadEffectBySkill(tower.Skill1, side);
        LoadEffectBySkill(tower.Skill2, side);
        LoadEffectBySkill(tower.Skill3, side);
        LoadEffectBySkill(tower.Skill4, side);
        LoadEffectBySkill(tower.Skill5, side);
    }

    /// <summary>
    /// Skill prefabs go to category 1 and effect prefabs to category 2, the same categories
    /// ShowAttackEffect reads for fxSkillID and fxEffectID; an ID absent from the skill table loads
    /// nothing.
    /// </summary>
    void LoadEffectBySkill(int skill, int side)
    {
        if (SkillTableManager.Instance.SkillInfoDict.ContainsKey(skill))
        {
            SkillTableManager.SkillTableInfo skillInfo = SkillTableManager.Instance[skill];
            int fxSkillID = skillInfo.fxSkillID;
            int fxEffectID = skillInfo.fxEffectID;
            LoadEffect(1, fxSkillID, side);
            LoadEffect(2, fxEffectID, side);
        }
    }

    /// <summary>
    /// Each result goes into the category given by the category argument, so fxSkillID and
    /// fxEffectID keep separate key spaces per side.
    /// </summary>
    void LoadEffect(int category, int key, int side)
    {
        // A missing asset is not cached, so Resources is searched again on every later call for
        // that key.
        if (!effectsBattle[side, category].ContainsKey(key))
        {
            // D2 and D5 zero-pad: category 2, key 123, side 0 gives
            // Effects/BattleSkill/fx_02_00123_0.
            Object effect = Resources.Load(string.Format("Effects/BattleSkill/fx_{0:D2}_{1:D5}_{2}", category, key, side));
            if (effect != null)
            {
                // The cast throws InvalidCastException if the asset at that path is not a
                // GameObject.
                effectsBattle[side, category].Add(key, (GameObject)effect);
            }
        }
    }

    public void ReleaseEffects()
    {
        for (int i = 0; i < 2; ++i)
        {
            for (int j = 0; j < (int)CategoryBattle.Max; ++j)
            {
                effectsBattle[i, j].Clear();
            }
        }
    }

    public void LoadBattleEffectsCommon()
    {
        Object[] objs = Resources.LoadAll("Effects/BattleCommon");
        foreach (var item in objs)
        {
            string name = item.name;        //fx_00_00000_0
            // Fixed positions: fx_02_00123_1 gives cat 2 from index 3, key 123 from index 6, side
            // 1 from index 12. A name that is too short throws ArgumentOutOfRangeException,
            // non-digits throw FormatException, and a side above 1 or a category above 3 throws
            // IndexOutOfRangeException.
            int cat = int.Parse(name.Substring(3, 2));
            int key = int.Parse(name.Substring(6, 5));
            int side = int.Parse(name.Substring(12, 1));
            // An already filled key keeps its first prefab.
            if (!effectsBattle[side, cat].ContainsKey(key))
            {
                effectsBattle[side, cat].Add(key, (GameObject)item);
            }
        }
    }

    public void LoadBattleEffects()
    {
        // Uses the same parsing and first-wins rule as LoadBattleEffectsCommon, over a different
        // folder.
        Object[] objs = Resources.LoadAll("Effects/Battle");
        foreach (var item in objs)
        {
            string name = item.name;        //fx_00_00000_0
            int cat = int.Parse(name.Substring(3, 2));
            int key = int.Parse(name.Substring(6, 5));
            int side = int.Parse(name.Substring(12, 1));
            if (!effectsBattle[side, cat].ContainsKey(key))
            {
                effectsBattle[side, cat].Add(key, (GameObject)item);
            }
        }
    }

    /// <summary>
    /// With a skill, the attack prefab is used only if the skill table marks the skill isAttack,
    /// and the skill and effect prefabs come from fxSkillID and fxEffectID. With attackSkill 0,
    /// both the attack and effect prefabs are keyed by attackType. A nonzero skill ID absent from
    /// the table yields none of those three.
    /// </summary>
    public void ShowAttackEffect(int attackType, int attackSkill, int defenceSkill, bool isMiss, bool isCritical, int side, int slot, float damage)
    {
        GameObject attackGO = null;
        GameObject skillGO = null;
        GameObject effectGO = null;
        GameObject effectMiss = null;
        GameObject effectCritical = null;
        GameObject defenceGO = null;
        int skillSound = 0;

        if (attackSkill != 0)
        {
            if (SkillTableManager.Instance.SkillInfoDict.ContainsKey(attackSkill))
            {
                SkillTableManager.SkillTableInfo skillInfo = SkillTableManager.Instance.SkillInfoDict[attackSkill];
                if (skillInfo.isAttack)
                {
                    if (effectsBattle[side, (int)CategoryBattle.Attack].ContainsKey(attackType))
                    {
                        attackGO = effectsBattle[side, (int)CategoryBattle.Attack][attackType];
                    }
                }
                if (effectsBattle[side, (int)CategoryBattle.Skill].ContainsKey(skillInfo.fxSkillID))
                {
                    skillGO = effectsBattle[side, (int)CategoryBattle.Skill][skillInfo.fxSkillID];
                    skillSound = skillInfo.fxSoundID;
                }
                if (effectsBattle[side, (int)CategoryBattle.Effect].ContainsKey(skillInfo.fxEffectID))
                {
                    effectGO = effectsBattle[side, (int)CategoryBattle.Effect][skillInfo.fxEffectID];
                }
            }
        }
        else
        {
            if (effectsBattle[side, (int)CategoryBattle.Attack].ContainsKey(attackType))
            {
                attackGO = effectsBattle[side, (int)CategoryBattle.Attack][attackType];
            }
            if (effectsBattle[side, (int)CategoryBattle.Effect].ContainsKey(attackType))
            {
                effectGO = effectsBattle[side, (int)CategoryBattle.Effect][attackType];
            }

        }
        if (isMiss)
        {
            //Effect.Attack type 999 == Miss
            if (effectsBattle[side, (int)CategoryBattle.Attack].ContainsKey(999))
            {
                effectMiss = effectsBattle[side, (int)CategoryBattle.Attack][999];
            }
        }
        if (isCritical && !isMiss)
        {
            //Effect.Skill type 90010 == Critical
            if (effectsBattle[side, (int)CategoryBattle.Skill].ContainsKey(90010))
            {
                effectCritical = effectsBattle[side, (int)CategoryBattle.Skill][90010];
            }
        }
        //defence 관련

        if (defenceSkill != 0 && SkillTableManager.Instance.SkillInfoDict.ContainsKey(defenceSkill))
        {
            // The defending skill's fxSkillID selects a prefab from the same side's Skill category
            // as the attack.
            SkillTableManager.SkillTableInfo skillInfo = SkillTableManager.Instance.SkillInfoDict[defenceSkill];

            if (effectsBattle[side, (int)CategoryBattle.Skill].ContainsKey(skillInfo.fxSkillID))
            {
                defenceGO = effectsBattle[side, (int)CategoryBattle.Skill][skillInfo.fxSkillID];
            }
        }

        // Each prefab is offset from this depth: attack -1.7, skill -1.8, effect -1.6, critical
        // -1.9, miss -2.0, defence -1.5. Instantiate without a parent puts objects at scene root,
        // so localPosition here is their world position.
        float _side = -1.5f;
        float _heightFixed = 0f;

        if (side == 0)
        {
            _heightFixed = 0.08f;
        }

        // x = -0.355 + 0.355 * slot gives -0.355, 0 and 0.355 for slots 0, 1 and 2; slot-placed
        // effects also use y -0.91.
        float _diff = 0.355f;
        float _yFixed = -0.91f;

        if (attackGO != null)
        {
            GameObject effect = (GameObject)Instantiate(attackGO);
            effect.transform.localPosition = new Vector3(0f, _heightFixed, _side + -0.2f);
            SoundManager.Instance.PlayAttackSFX(attackType);
        }

        if (skillGO != null)
        {
            GameObject effect = (GameObject)Instantiate(skillGO);
            effect.transform.localPosition = new Vector3(0f, _heightFixed, _side + -0.3f);

            // Skills accepted by isRegen (IDs 90030 to 90034) on side 0 are placed over the slot;
            // the effect block below does the same.
            if (isRegen(attackSkill) && side == 0)
            {
                effect.transform.localPosition = new Vector3(-_diff + _diff * slot, _yFixed, _side + -0.3f);
            }

            SoundManager.Instance.PlaySkillSFX(skillSound);
        }

        if (effectGO != null)
        {
            GameObject effect = (GameObject)Instantiate(effectGO);
            effect.transform.localPosition = new Vector3(0f, _heightFixed, _side + -0.1f);

            if (isRegen(attackSkill) && side == 0)
            {
                effect.transform.localPosition = new Vector3(-_diff + _diff * slot, _yFixed, _side + -0.1f);
            }
        }

        if (effectMiss != null)
        {
            GameObject effect = (GameObject)Instantiate(effectMiss);
            effect.transform.localPosition = new Vector3(0f, _heightFixed, _side + -0.5f);
            if (side == 1)
            {
                // This adds to the preset position: side 1, slot 2 gives (0.355, -0.91, -1.0),
                // since side 1 height is 0 and the extra 1 moves z up from -2.0.
                effect.transform.localPosition += new Vector3(-_diff + _diff * slot, _yFixed, 1f);
            }
        }

        if (effectCritical != null)
        {
            GameObject effect = (GameObject)Instantiate(effectCritical);
            effect.transform.localPosition = new Vector3(0f, _heightFixed, _side + -0.4f);
            if (side == 1)
            {
                effect.transform.localPosition += new Vector3(-_diff + _diff * slot, _yFixed, 0f);
            }
        }
        if (defenceGO != null)
        {
            GameObject effect = (GameObject)Instantiate(defenceGO);
            effect.transform.localPosition = new Vector3(0f, _heightFixed, _side);
            if (side == 1)
            {
                effect.transform.localPosition += new Vector3(-_diff + _diff * slot, _yFixed, 0f);
            }
        }
    }

    public void ShowRaidAttackEffect()
    {
        // Indexes key 2 directly, so it throws KeyNotFoundException unless that side 0 Attack
        // prefab was already loaded.
        GameObject attackGO = effectsBattle[0, (int)CategoryBattle.Attack][2];
        GameObject effect = (GameObject)Instantiate(attackGO);
        effect.transform.localPosition = new Vector3(0f, 0f, -1.7f);
        SoundManager.Instance.PlayAttackSFX(2);
    }

    bool isRegen(int skillID)
    {
        if (skillID == 90030 ||
            skillID == 90031 ||
            skillID == 90032 ||
            skillID == 90033 ||
            skillID == 90034)
        {
            return true;
        }

        return false;
    }
}
