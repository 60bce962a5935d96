using UnityEngine;

/// <summary>
/// Shows the result of a monster training: before and after level, HP, attack and defence, an
/// experience bar, and, in skill mode, the list of skills that leveled up. Init chooses between the
/// skill group and the training group based on skillShowFlag and fills every label from the two
/// Monster snapshots. The confirm button refreshes the lab's owned-monster list and calls the
/// optional refresh delegate. It then closes this popup and resumes the popup queue.
/// </summary>
public class popupMonsterTrainingSuccess : popupGameObject
{
    [SerializeField]
    public GameObject btnTrainingConfirm;
    [SerializeField]
    private UILabel txtConfirm;
    [SerializeField]
    private UILabel txtExp;

    [SerializeField]
    private UILabel txtExp2;

    private RefreshPopupMonsterTraining refreshDelegate;
    [SerializeField]
    private UILabel txtMonsterAfterAttackPower;
    [SerializeField]
    private UILabel txtMonsterAfterDefencePower;
    [SerializeField]
    private UILabel txtMonsterAfterExp;
    [SerializeField]
    private UILabel txtMonsterAfterHP;
    [SerializeField]
    private UILabel txtMonsterAfterLevel;
    [SerializeField]
    private UILabel txtMonsterBeforeAttackPower;
    [SerializeField]
    private UILabel txtMonsterBeforeDefencePower;
    [SerializeField]
    private UILabel txtMonsterBeforeExp;
    [SerializeField]
    private UILabel txtMonsterBeforeHP;
    [SerializeField]
    private UILabel txtMonsterBeforeLevel;
    [SerializeField]
    private UISprite monsterBoxBG;
    [SerializeField]
    private UISprite monsterBoxFrame;
    [SerializeField]
    private UISlider monExpBar;

    [SerializeField]
    private UILabel txtTrainingMonsterName;
    [SerializeField]
    private UITexture textureMonsterBox;
    [SerializeField]
    private UILabel txtMonState;
    [SerializeField]
    private UILabel txtLevel;
    [SerializeField]
    private UILabel txtHp;
    [SerializeField]
    private UILabel txtAttack;
    [SerializeField]
    private UILabel txtDefence;

    [SerializeField]
    private GameObject skillupGroup;
    [SerializeField]
    private GameObject trainingupGroup;



    [SerializeField]
    private UILabel[] txtBeforeSkill;

    [SerializeField]
    private UILabel[] txtAfterSkill;

    [SerializeField]
    private UISprite[] spriteSkillArrow;

    // Use this for initialization
    void Start()
    {
		UIEventListener.Get(btnTrainingConfirm).onClick = OnClickBtnTrainingConfirm;
    }
	
    // Update is called once per frame
    void Update()
    {
    }

    public void OnClickBtnTrainingConfirm(GameObject go)
    {
        // Refreshes the owned-monster list before the caller's delegate runs, and skips the
        // delegate when it is null.
        PWManager.Instance.pwm.LabMainScript().refreshCurrentOwnMonsters();
        if (refreshDelegate != null)
        {
            refreshDelegate();
        }
        PWManager.Instance.pwm.clearToppestPopup();
        PWManager.Instance.pwm.executePopupSequence();
    }

    public void Init(Monster beforeTrainingMon, Monster afterTrainingMon, RefreshPopupMonsterTraining _refreshDelegate, int[] upOriSkills, int[] upSkills, bool skillShowFlag)
    {
		// Exactly one of the two groups is visible, depending on the flag.
		if (skillShowFlag) {
			skillupGroup.SetActive (true);
			trainingupGroup.SetActive (false);
		} else {
			skillupGroup.SetActive (false);
			trainingupGroup.SetActive (true);
		
		}

        refreshDelegate = _refreshDelegate;

		txtLevel.text	= TextTableManager.Instance.getText(810279);
		txtHp.text		= TextTableManager.Instance.getText(810282);
		txtAttack.text	= TextTableManager.Instance.getText(810280);
		txtDefence.text	= TextTableManager.Instance.getText(810281);
		txtExp.text = TextTableManager.Instance.getText(810163);


		txtMonState.text =TextTableManager.Instance.getText(810276);

		txtExp2.text = TextTableManager.Instance.getText(810163);
		txtConfirm.text = TextTableManager.Instance.getText(810002);


        commonFuction.SetMonsterBox(true, afterTrainingMon, textureMonsterBox, null, monsterBoxBG, monsterBoxFrame, null, null, null);

        //강화 추가 
        if (afterTrainingMon.Enhance > 0)
        {
            txtTrainingMonsterName.text = string.Format("{0} {1}", TextTableManager.Instance.getText(810463), TextTableManager.Instance.getText(MonsterInfoManager.Instance[afterTrainingMon.ClassID].MonNameTextID));
            txtTrainingMonsterName.color = new Color(0.72f, 0.25f, 0.25f);
        }
        else
        {
            txtTrainingMonsterName.text = TextTableManager.Instance.getText(MonsterInfoManager.Instance[afterTrainingMon.ClassID].MonNameTextID);
        }	

        //텍스트		
		if (beforeTrainingMon.Level == beforeTrainingMon.MaxLevel) {
            txtMonsterBeforeLevel.text = TextTableManager.Instance.getText(810420); // "최대"
		} else {
			txtMonsterBeforeLevel.text =beforeTrainingMon.Level.ToString();
		}
		if (afterTrainingMon.Level == afterTrainingMon.MaxLevel) {
            txtMonsterAfterLevel.text = TextTableManager.Instance.getText(810420);		// "최대"
		} else {
			txtMonsterAfterLevel.text = afterTrainingMon.Level.ToString();
		}
        
        txtMonsterBeforeHP.text = beforeTrainingMon.Hp.ToString();
        txtMonsterAfterHP.text = afterTrainingMon.Hp.ToString();
        txtMonsterBeforeAttackPower.text = beforeTrainingMon.Atk.ToString();
        txtMonsterAfterAttackPower.text = afterTrainingMon.Atk.ToString();
        txtMonsterBeforeDefencePower.text = beforeTrainingMon.Def.ToString();
        txtMonsterAfterDefencePower.text = afterTrainingMon.Def.ToString();

        // Takes the table row for the current level and the row for the level below. Experience
        // within the level is the total Exp minus the previous level's accumulated AccExp. For
        // example, an Exp of 1500 with a previous AccExp of 1200 shows 300 over the current
        // level's ExpRequires.
        MonsterExpInfo monsterExpInfo = MonsterExpTableManager.Instance.getMonsterExpInfo(afterTrainingMon.Level, afterTrainingMon.EXPType);
        MonsterExpInfo monsterExpInfoBefore = MonsterExpTableManager.Instance.getMonsterExpInfo(afterTrainingMon.Level - 1, afterTrainingMon.EXPType);

        float expRequires = afterTrainingMon.Exp - monsterExpInfoBefore.AccExp;

        // A max-level monster shows the detail-screen exp string and a full bar instead of the
        // per-level fraction.
        if (afterTrainingMon.Level == afterTrainingMon.MaxLevel)
        {
            txtMonsterAfterExp.text = monsterDetailInfo.getMonsterExpString(afterTrainingMon);
            monExpBar.sliderValue = 1.0f;
        }
        else
        {
			
            txtMonsterAfterExp.text = string.Format("{0}/{1}", expRequires, monsterExpInfo.ExpRequires);
            monExpBar.sliderValue = monsterDetailInfo.getMonsterSliderValue(afterTrainingMon);
        }

		// Overrides the state caption set above with the skill-up caption, but only in skill mode.
		if(skillShowFlag)
		{
			int count =0;

			txtMonState.text = string.Format("{0}",TextTableManager.Instance.getText(810460));

			// Scans four skill slots, where a non-zero original ID marks an upgraded skill, and
			// packs the shown rows from row 0. For example, {0, 12, 0, 7} fills rows 0 and 1 with
			// the names for 12 and 7. All four input and label arrays need at least four entries.
			for(int i = 0;i<4;++i)
			{
				if(upOriSkills[i] != 0)
				{
					txtBeforeSkill[count].gameObject.SetActive(true);
					txtAfterSkill[count].gameObject.SetActive(true);
					spriteSkillArrow[count].gameObject.SetActive(true);

					txtBeforeSkill[count].text = TextTableManager.Instance.getText(SkillTableManager.Instance[upOriSkills[i]].NameID);
					txtAfterSkill[count].text = TextTableManager.Instance.getText(SkillTableManager.Instance[upSkills[i]].NameID);

					count++;
				}
			}

			// Hides the rows that the packing above left unused.
			for(int i= count;i<4;++i)
			{
				txtBeforeSkill[i].gameObject.SetActive(false);
				txtAfterSkill[i].gameObject.SetActive(false);
				spriteSkillArrow[i].gameObject.SetActive(false);
			}
		}	

		SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.ReinforcementSuccess);
    }
}
