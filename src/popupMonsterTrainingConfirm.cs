/*
 * Asks the player to confirm a monster training and shows the chosen materials, plus a caution
 * when valuable or evolution materials are included. Init copies each selected material into this
 * popup's own buttons and picks the caution text. Yes plays a white screen flash in two tween
 * phases chained by callback names: fade in, fade out, then finish. Only at the finish is the
 * training request sent through the stored popupMonsterTraining and the popup closed. No closes
 * the top popup at once and sends nothing.
 */
using UnityEngine;

public class popupMonsterTrainingConfirm : popupGameObject
{
    /// <summary>
    /// Duration of each fade phase. The full flash takes twice this value.
    /// </summary>
    public const float popupMonsterTrainingConfirm_SPRITE_WHITE_OUT = 0.75f;

    [SerializeField]
    private UILabel txtBtnNo;
    [SerializeField]
    private UILabel txtBtnYes;
    [SerializeField]
    private GameObject BtnNo;

    [SerializeField]
    private GameObject BtnYes;
    [SerializeField]
    private UILabel txtCaution;
    [SerializeField]
    private UILabel txtConfirm;
    [SerializeField]
    private BtnMaterialTraining[] materialCoins;
    private Monster monInfo;
    [SerializeField]
    private UILabel txtMonsterName;

    //SkillLv Up
    [SerializeField]
    private UILabel txtInfo_SkillLvUp;


    private popupMonsterTraining pmt;

    /// <summary>
    /// Both flags are set only inside Init and decide which caution text is shown.
    /// </summary>
    private bool isValuableCoinExist;
    private bool isEvolutionCoinExist;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(BtnNo).onClick = OnClickBtnNo;
        UIEventListener.Get(BtnYes).onClick = OnClickBtnYes;

		
		txtBtnYes.text = string.Format(TextTableManager.Instance.getText(810000));
		txtBtnNo.text = string.Format(TextTableManager.Instance.getText(810001));
    }
	
    // Update is called once per frame
    void Update()
    {
    }

    private void OnClickBtnYes(GameObject go)
    {
        StartSummonWhiteIn();
    }

    private void OnClickBtnNo(GameObject go)
    {
        PWManager.Instance.pwm.clearToppestPopup();
    }

    private void OnClickCloseBtn(GameObject go)
    {
        PWManager.Instance.pwm.clearToppestPopup();
    }


    /// <summary>
    /// Copies the inputs slot by slot, so materialCoins must have at least as many entries as
    /// _materialCoins. Index i of the input fills index i here.
    /// </summary>
    public void Init(Monster _moninfo, BtnMaterialTraining[] _materialCoins, popupMonsterTraining _pmt)
    {
        monInfo = _moninfo;
        pmt = _pmt;
        int materialCounter = 0;

        foreach (BtnMaterialTraining temp in _materialCoins)
        {
            if (temp.isCoin == true)
            {
                // A monster coin counts as valuable at rarity 3 or higher, and only when its ID
                // exists in the monster table.
                if (MonsterInfoManager.Instance.monsterInfoDict.ContainsKey(temp.materialCoinClassID) &&
                    (MonsterInfoManager.Instance[temp.materialCoinClassID].Rarity >= 3))
                    isValuableCoinExist = true;

                if (MonsterInfoManager.Instance.monsterInfoDict.ContainsKey(temp.materialCoinClassID))
                    materialCoins[materialCounter].isCoin = true;
       
            }
            else
            {
                // Material type 11 marks an evolution material. Rarity 3 or higher also marks a
                // material as valuable.
                if (MaterialManager.Instance.materialInfoDict.ContainsKey(temp.materialCoinClassID) &&
                    (MaterialManager.Instance[temp.materialCoinClassID].MaterialType == 11))
                    isEvolutionCoinExist = true;

                if (MaterialManager.Instance.materialInfoDict.ContainsKey(temp.materialCoinClassID) &&
                    (MaterialManager.Instance[temp.materialCoinClassID].Rarity >= 3))
                    isValuableCoinExist = true;


                if (MaterialManager.Instance.materialInfoDict.ContainsKey(temp.materialCoinClassID))
                    materialCoins[materialCounter].isCoin = false;

            }

            materialCoins[materialCounter].materialCoinClassID = temp.materialCoinClassID;
            materialCoins[materialCounter].monCoinSprite.atlas = temp.monCoinSprite.atlas;
            materialCoins[materialCounter].monCoinSprite.spriteName = temp.monCoinSprite.spriteName;
            // The copied buttons are display-only inside this confirmation, so their action flag
            // is cleared.
            materialCoins[materialCounter].actionRequire = false;

            materialCounter++;
        }



		//강화 추가 
		if (monInfo.Enhance > 0) {
			// Enhanced monsters get a prefix text before their name and a red tint.
			txtMonsterName.text = string.Format ("{0} {1}", TextTableManager.Instance.getText (810463), TextTableManager.Instance.getText (MonsterInfoManager.Instance [monInfo.ClassID].MonNameTextID));
			txtMonsterName.color = new Color(0.72f, 0.25f, 0.25f);
		} else {
			txtMonsterName.text = TextTableManager.Instance.getText (MonsterInfoManager.Instance [monInfo.ClassID].MonNameTextID);
		}		

        txtConfirm.text = TextTableManager.Instance.getText(810038);
        
        // Four cases are possible. For example, an evolution material together with a rarity-4
        // monster coin sets both flags and shows text 810065. With neither flag set, the caution
        // label is hidden.
        if (isEvolutionCoinExist == true && isValuableCoinExist == false)
        {
            txtCaution.text = TextTableManager.Instance.getText(810055); // 더 많은 경험치를 위해 각성의 코인을 사용해 보세요!
            txtCaution.enabled = true;
        }
        else if (isEvolutionCoinExist == true && isValuableCoinExist == true)
        {
            txtCaution.text = TextTableManager.Instance.getText(810065); // 각성 코인 이외의 소중한 몬스터 코인이 포함되어 있습니다.
            txtCaution.enabled = true;
        }
        else if (isEvolutionCoinExist == false && isValuableCoinExist == true)
        {
            txtCaution.text = TextTableManager.Instance.getText(810319); // 선택한 재료에 소중한 몬스터 코인이 있습니다.
            txtCaution.enabled = true;
        }
        else
            txtCaution.enabled = false;


		txtInfo_SkillLvUp.text = TextTableManager.Instance.getText(810451);

	}

    /// <summary>
    /// Fades the shared white sprite from 0 to 1. When the tween ends, it sends the message
    /// "StartSummonWhiteOut" to this GameObject. That string must match the method name exactly, or
    /// the chain stops.
    /// </summary>
    public void StartSummonWhiteIn()
    {
        PWManager.Instance.pwm.spriteBlankWhite.SetActive(true);
        TweenAlpha tweenAlpha = TweenAlpha.Begin(PWManager.Instance.pwm.spriteBlankWhite.gameObject, popupMonsterTrainingConfirm_SPRITE_WHITE_OUT, 1);
        tweenAlpha.from = 0.0f;
        tweenAlpha.eventReceiver = this.gameObject;
        tweenAlpha.callWhenFinished = "StartSummonWhiteOut";
    }

    /// <summary>
    /// Second phase: fades the white sprite from 1 back to 0, then calls OnFinishedSummonAnimation
    /// by name.
    /// </summary>
    public void StartSummonWhiteOut()
    {
        TweenAlpha tweenAlpha = TweenAlpha.Begin(PWManager.Instance.pwm.spriteBlankWhite.gameObject, popupMonsterTrainingConfirm_SPRITE_WHITE_OUT, 0);
        tweenAlpha.from = 1.0f;
        tweenAlpha.eventReceiver = this.gameObject;
        tweenAlpha.callWhenFinished = "OnFinishedSummonAnimation";
    }

    public void OnFinishedSummonAnimation()
    {
        // The training request is sent only after the flash has fully faded out. The popup is
        // cleared after the request, not before.
        PWManager.Instance.pwm.spriteBlankWhite.SetActive(false);
        pmt.sendMonsterTrainingInfo();
        PWManager.Instance.pwm.clearToppestPopup();
    }
}
