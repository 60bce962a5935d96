/*
 * Shows experience gains. popupObtainExp.Init picks one of three child panels from the user exp
 * gain and the battle exp of the three party slots, initializes it and activates itself, or stays
 * inactive when nothing was gained. Each panel wires its confirm button to the parent's
 * OnClickBtnDlgConfirm through transform.parent, so panels must sit directly under the
 * popupObtainExp object. Flags stored by Init decide the victory sound and the party sprite
 * refresh when the popup appears, and the music restored on confirm.
 */
using UnityEngine;

public class popupObtainExp : popupGameObject
{
	[SerializeField]
	GameObject popupOnlyMonsterExp; // 특기 전투 경험치만 보여줄 때
	[SerializeField]
	GameObject popupUserExp;        // 사용자 경험치만 보여줄 때
	[SerializeField]
	GameObject popupUserAndMonsterExp; // 사용자 경험치 + 특기 전투 경험치 보여줄 때
	[SerializeField] private UILabel txtlistTip;
	/// <summary>
	/// Set by Init; when true, appearing stops the BGM and plays the win effect, and confirming
	/// restarts the Tower BGM.
	/// </summary>
	bool afterBattle = false;
	/// <summary>
	/// Set whenever any monster exp is shown; triggers the party sprite refresh in
	/// OnActualPopupAppear.
	/// </summary>
	bool monsterLevelup = false;
	
	/// <summary>
	/// Runs when the popup actually appears, acting on the flags Init stored.
	/// </summary>
	public override void OnActualPopupAppear()
	{
		// The BGM is stopped only when effects are audible, so a player with effects muted keeps
		// the current music.
		if(afterBattle && SoundManager.Instance.isMuteSFX == false){
			SoundManager.Instance.StopBGM();
			SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.BattleWin);	
		}
		
		if(monsterLevelup)
		{
			// Refreshes the lab tower's party sprites from the user's monster list so level
			// changes show there.
			PWManager.Instance.pwm.labMain.GetComponent<fieldLabTower>().setSelectedMonsterPartySprite(UserManager.Instance.monInfo);
		}
	}
	
	// popup을 보여줄 건덕지가 없을 시엔 active = false
	public void Init( long userExp, bool[] monsterLevelUp, long[] monsterBattleExp, bool afterBattle)
	{
		// Everything starts hidden so the early return below leaves no panel visible.
		gameObject.SetActive(false);
		this.afterBattle = afterBattle;
		popupOnlyMonsterExp.SetActive(false);
		popupUserExp.SetActive(false);
		popupUserAndMonsterExp.SetActive(false);
			
		int userLv = UserManager.Instance.userInfo.Lv;
		long currentUserExp = UserManager.Instance.userInfo.Exp;
        if (userLv > 1) //전체 누적경험치가 쌓이기때문에, 슬라이더는 해당레벨에서의 경험치만 표시해준다
            currentUserExp -= LevelTableManager.Instance.levelInfoDict[userLv-1].accumulatedExp;
        long maxUserExp = LevelTableManager.Instance.levelInfoDict[userLv].exp;
		// Example: level 2, total 700, level 1 accumulated 500 and level 2 needing 400 gives 200 /
		// 400 = 0.5. Only panels with a slider receive it.
		float expRatio = (float)currentUserExp / (float)maxUserExp;
		
		if(userExp > 0)
		{
			// Only the first three entries are checked, so monsterBattleExp needs at least three;
			// the chosen panel also reads monsterLevelUp for slots 0 to 2.
			if(monsterBattleExp[0] > 0 || monsterBattleExp[1] > 0 || monsterBattleExp[2] > 0) // 몬스터 경험치  있음
			{
				// 유저 경험치 있음, 몬스터 경험치 있음
				
				monsterLevelup = true;
				popupUserAndMonsterExp.SetActive(true);
				popupUserAndMonsterExp.GetComponent<popupUserAndMonsterExp>().Init(expRatio, userExp, monsterLevelUp, monsterBattleExp);
			}
			else
			{
				// 유저 경험치 있음, 몬스터 경험치 없음
				popupUserExp.SetActive(true);
				popupUserExp.GetComponent<popupOnlyUserExp>().Init(expRatio, userExp);
			}
		}
		else
		{
			
			if(monsterBattleExp[0] > 0 || monsterBattleExp[1] > 0 || monsterBattleExp[2] > 0) // 몬스터 경험치  있음
			{
				// 유저 경험치 없음, 몬스터 경험치 있음
				monsterLevelup = true;
				popupOnlyMonsterExp.SetActive(true);
				popupOnlyMonsterExp.GetComponent<popupOnlyMonsterExp>().Init(monsterLevelUp, monsterBattleExp);
			}
			else
			{
				// 유저 경험치 없음, 몬스터 경험치 없음
				// 팝업 띄우지 않고 넘어감
				return;
			}
		}
		
		// The cast treats every int between the two tip IDs as a tip, so those TextType entries
		// must stay consecutive.
		int tipTextID = NGUITools.RandomRange((int)TextType.TT_LISTTIP_001, (int)TextType.TT_LISTTIP_070);
		txtlistTip.text = TextTableManager.Instance.getText((TextType)tipTextID);
		
		gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Tower BGM restarts whenever afterBattle is set, whether or not effects are muted.
	/// </summary>
	public void OnClickBtnDlgConfirm(GameObject go)
	{
		if(afterBattle){
			SoundManager.Instance.PlayBGM(SoundManager.BGM.Tower);
		}
		PWManager.Instance.pwm.popupNext(popupGUID);
	}
	
	// 튜토리얼 스킵을 위한 별도 함수
	public void OnClickBtnDlgConfirmTutorial()
	{
		// Null is accepted since the handler ignores its argument.
		OnClickBtnDlgConfirm(null);
	}
}

// 특기 전투 경험치 5(60) Exp
public class popupOnlyMonsterExp : MonoBehaviour
{
	[SerializeField]
	private UIImageButton buttonConfirm;
	[SerializeField]
	private UILabel labelExp;
	
	[SerializeField]
	private UILabel lblConfirm;
	
	[SerializeField]
	private UITexture[] textureMons;
	
	[SerializeField]
	private UILabel[] lblMonExps;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Fills one label and one texture per party slot 0 to 2, so lblMonExps and textureMons need
	/// three entries; an empty slot is skipped and keeps whatever label and texture it had.
	/// </summary>
	public void Init(bool[] monsterLevelUp, long[] monsterBattleExp)
	{
		labelExp.text = TextTableManager.Instance.getText( TextType.TT_EXPERIENCEPOINT );
		
		for(int i = 0 ; i < 3 ; i++)
		{
			if(UserManager.Instance.getPartySlotMonsterInfo(i) == null)
				continue;
			
			// 특기 전투 경험치를 받았는지 확인
			// 최대 레벨인지 1차로 확인하고 -> 아니면 레벨업 확인
			if(UserManager.Instance.getPartySlotMonsterInfo(i).Level == UserManager.Instance.getPartySlotMonsterInfo(i).MaxLevel)
			{
				// In the level-up branch below, [FFFF00] is an NGUI color tag that draws the text
				// yellow.
				lblMonExps[i].text = string.Format( TextTableManager.Instance.getText( TextType.TT_NOT_OBTAIN_EXPERIENCEPOINT ) );	
			}
			else if(monsterLevelUp[i])
				lblMonExps[i].text = string.Format("[FFFF00]{0}", TextTableManager.Instance.getText( TextType.TT_LEVELUP ));
			else
				lblMonExps[i].text = string.Format( TextTableManager.Instance.getText( TextType.TT_OBTAIN_EXPERIENCEPOINT ), monsterBattleExp[i] );
			
			// Class ID 3 with evolution 1 gives key mb_3_1 and path
			// monsterBox/monsterBox_Image/mb_3_1.
			string keyMonsterBoxImage = string.Format("mb_{0}_{1}", UserManager.Instance.getPartySlotMonsterInfo(i).ClassID, UserManager.Instance.getPartySlotMonsterInfo(i).Evolution);
			string filenameMonsterBoxImage = string.Format("{0}mb_{1}_{2}", "monsterBox/monsterBox_Image/", UserManager.Instance.getPartySlotMonsterInfo(i).ClassID, UserManager.Instance.getPartySlotMonsterInfo(i).Evolution);
         	AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(textureMons[i], keyMonsterBoxImage, filenameMonsterBoxImage, null);
		}		
		
		UIEventListener.Get(buttonConfirm.gameObject).onClick = gameObject.transform.parent.GetComponent<popupObtainExp>().OnClickBtnDlgConfirm;
        lblConfirm.text = string.Format( TextTableManager.Instance.getText( TextType.TT_CONFIRM_BUTTON ) );
	}
}

// 경험치만
public class popupOnlyUserExp : MonoBehaviour
{
	[SerializeField]
	private UIImageButton buttonConfirm;
	[SerializeField]
	private UILabel labelExp;
	[SerializeField]
	private UISlider sliderExp;
	[SerializeField]
	private UILabel txtExp;
	[SerializeField]
	private UILabel lblConfirm;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Shows the slider ratio computed by popupObtainExp and the user exp gained, and routes
	/// confirm to the parent popup.
	/// </summary>
	public void Init(float expRatio, long userExp)
	{
		sliderExp.sliderValue = expRatio;
		labelExp.text = TextTableManager.Instance.getText( TextType.TT_EXPERIENCEPOINT );
		txtExp.text = string.Format(TextTableManager.Instance.getText( TextType.TT_OBTAIN_USER_EXPERIENCEPOINT ), userExp.ToString());
		
		UIEventListener.Get(buttonConfirm.gameObject).onClick = gameObject.transform.parent.GetComponent<popupObtainExp>().OnClickBtnDlgConfirm;
		lblConfirm.text = string.Format( TextTableManager.Instance.getText( TextType.TT_CONFIRM_BUTTON ) );
	}
	
	private void OnClickBtnDlgConfirm(GameObject go)
	{
		PWManager.Instance.pwm.popupNext(System.Guid.Empty);
	}
}

// 경험치 + 5(60) Exp 둘다 보여줄 경우
public class popupUserAndMonsterExp : MonoBehaviour
{
	[SerializeField]
	private UIImageButton buttonConfirm;
	[SerializeField]
	private UILabel labelExp;
	[SerializeField]
	private UISlider sliderExp;
	[SerializeField]
	private UILabel txtExp;
	[SerializeField]
	private UILabel lblConfirm;
	
	[SerializeField]
	private UITexture[] textureMons;
	
	[SerializeField]
	private UILabel[] lblMonExps;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Works like popupOnlyMonsterExp.Init plus the user exp slider and text; here an empty slot
	/// has its label cleared, and the max-level text also receives that slot's battle exp as {0}.
	/// </summary>
	public void Init(float expRatio, long userExp, bool[] monsterLevelUp, long[] monsterBattleExp)
	{
		sliderExp.sliderValue = expRatio;
		labelExp.text = TextTableManager.Instance.getText( TextType.TT_EXPERIENCEPOINT );
		txtExp.text = string.Format(TextTableManager.Instance.getText( TextType.TT_OBTAIN_USER_EXPERIENCEPOINT ), userExp.ToString());
		
		for(int i = 0 ; i < 3 ; i++)
		{
			if(UserManager.Instance.getPartySlotMonsterInfo(i) == null)
			{
				lblMonExps[i].text = string.Empty;
				continue;
			}
			
			// 특기 전투 경험치를 받았는지 확인
			// 최대 레벨인지 1차로 확인하고 -> 아니면 레벨업 확인
			if(UserManager.Instance.getPartySlotMonsterInfo(i).Level == UserManager.Instance.getPartySlotMonsterInfo(i).MaxLevel)
			{
				lblMonExps[i].text = string.Format( TextTableManager.Instance.getText( TextType.TT_NOT_OBTAIN_EXPERIENCEPOINT ), monsterBattleExp[i] );	
			}
			else if(monsterLevelUp[i])
				lblMonExps[i].text = string.Format("[FFFF00]{0}", TextTableManager.Instance.getText( TextType.TT_LEVELUP ));
			else
				lblMonExps[i].text = string.Format( TextTableManager.Instance.getText( TextType.TT_OBTAIN_EXPERIENCEPOINT ), monsterBattleExp[i] );
			
			string keyMonsterBoxImage = string.Format("mb_{0}_{1}", UserManager.Instance.getPartySlotMonsterInfo(i).ClassID, UserManager.Instance.getPartySlotMonsterInfo(i).Evolution);
			string filenameMonsterBoxImage = string.Format("{0}mb_{1}_{2}", "monsterBox/monsterBox_Image/", UserManager.Instance.getPartySlotMonsterInfo(i).ClassID, UserManager.Instance.getPartySlotMonsterInfo(i).Evolution);
         	AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(textureMons[i], keyMonsterBoxImage, filenameMonsterBoxImage, null);
		}
		
		UIEventListener.Get(buttonConfirm.gameObject).onClick = gameObject.transform.parent.GetComponent<popupObtainExp>().OnClickBtnDlgConfirm;
		lblConfirm.text = string.Format( TextTableManager.Instance.getText( TextType.TT_CONFIRM_BUTTON ) );
	}
}
