/*
 * Fills a user profile popup, either for the local player from UserManager's user info and the
 * level table, or for a friend from a Friend record. Init(bool) shows objSelf or objFriend
 * according to the flag. It fills the value labels only when the flag is true, then sets the
 * Userlbl caption labels in both cases. Init(Friend) reuses the same value labels, hides the stats
 * it has no data for, and sets the lbl caption labels instead. Both Init methods wire the close
 * button to close the topmost popup.
 */
using UnityEngine;
using System;
public class PopupUserInfo : popupGameObject
{
	[SerializeField]
	private UIImageButton btnDlgClose;						// 닫기 버튼

	// User Info
	[SerializeField]
	private UILabel labelPlayerName;						// 유저 이름
	[SerializeField]
	private UILabel labelPlayerLevel;						// 유저 레벨	
	[SerializeField]
	private UILabel labelPlayerExp;							// 유저 경험치
	[SerializeField]
	private UISlider sliderPlayerExp;						// 경험치 슬라이더
	[SerializeField]
	private UITexture textureMonster;						// 몬스터 텍스쳐
	[SerializeField]
	private UILabel labelLoginCount;						// 출석일
	[SerializeField]
	private UILabel labelEnergy;							// 에너지
	[SerializeField]
	private UILabel labelBattlePoint;						// 배틀 포인트
	[SerializeField]
	private UILabel labelLoginCountFriend;
	[SerializeField]
	private UILabel labelEnergyFriend;
	[SerializeField]
	private UILabel labelBattlePointFriend;
	[SerializeField]
	private UILabel labelToken;								// 토큰
	[SerializeField]
	private UILabel labelPotion;							// 경험치 포션
	[SerializeField]
	private UILabel labelTowerMonsterCount;					// 타워 몬스터 도감
	[SerializeField]
	private UILabel labelMixMonsterCount;					// 합성 몬스터 도감
	[SerializeField]
	private UILabel labelEventMonsterCount;					// 가챠 몬스터 도감
	[SerializeField]
	private UILabel labelTowerMonsterCountFriend;
	[SerializeField]
	private UILabel labelMixMonsterCountFriend;
	[SerializeField]
	private UILabel labelEventMonsterCountFriend;
	[SerializeField]
	private UILabel labelEvent;								// 이벤트 점수
	[SerializeField]
	private UILabel labelEventRank;							// 이벤트 랭크
	[SerializeField]
	private UILabel labelEventFriend;
	[SerializeField]
	private UILabel labelEventRankFriend;
	[SerializeField]
	private UILabel labelAchievementPoint;					// 업적
	[SerializeField]
	private UILabel labelAchievementPointFriend;
	[SerializeField]
	private UIImageButton buttonAchievement;				// 업적 보기 버튼

	// Object Content
	[SerializeField]
	private GameObject objSelf;
	/// <summary>
	/// Shown when Init(bool) gets false, with objSelf hidden; Init(Friend) changes neither object.
	/// </summary>
	[SerializeField]
	private GameObject objFriend;

	/// <summary>
	/// The lbl caption labels are filled only by Init(Friend).
	/// </summary>
	[SerializeField]
	private UILabel lbl_login;								// 출석일 ComText
	[SerializeField]
	private UILabel lbl_Energy;								// 에너지 ComText
	[SerializeField]
	private UILabel lbl_Battlepoint;						// 배틀포인트 ComText
	[SerializeField]
	private UILabel lbl_Towermonster;						// 타워 몬스터 도감 ComText
	[SerializeField]
	private UILabel lbl_Mixmonster;							// 합성 몬스터 도감 ComText
	[SerializeField]
	private UILabel lbl_Eventmonster;						// 가챠 몬스터 도감 ComText
	[SerializeField]
	private UILabel lbl_Event;								// 이벤트 점수 ComText
	[SerializeField]
	private UILabel lbl_BestEventranking;					// 이벤트 랭크 ComText
	[SerializeField]
	private UILabel lbl_AchievementsScore;					// 업적 점수 ComText
	[SerializeField]
	private UILabel lbl_AchievementsScore2Jum;				// 업적 점수인데 2줄차Comtext인데..
	[SerializeField]
	private UILabel lblArchevementLookBtntxt;				// 업적 보기 버튼의 text
	//User lbl 
	[SerializeField]
	private UILabel Userlbl_login;								// 출석일 ComText
	/// <summary>
	/// The Userlbl caption labels are filled by Init(bool) whichever flag is passed.
	/// </summary>
	[SerializeField]
	private UILabel Userlbl_Energy;								// 에너지 ComText
	[SerializeField]
	private UILabel Userlbl_Battlepoint;						// 배틀포인트 ComText
	[SerializeField]
	private UILabel Userlbl_Token;								// 토큰 ComText
	[SerializeField]
	private UILabel Userlbl_Potion;								// 포션 ComText
	[SerializeField]
	private UILabel Userlbl_Towermonster;						// 타워 몬스터 도감 ComText
	[SerializeField]
	private UILabel Userlbl_Mixmonster;							// 합성 몬스터 도감 ComText
	[SerializeField]
	private UILabel Userlbl_Eventmonster;						// 가챠 몬스터 도감 ComText
	[SerializeField]
	private UILabel Userlbl_Event;								// 이벤트 점수 ComText
	[SerializeField]
	private UILabel Userlbl_BestEventranking;					// 이벤트 랭크 ComText
	[SerializeField]
	private UILabel Userlbl_AchievementsScore;					// 업적 점수 ComText
	[SerializeField]
	private UILabel Userlbl_AchievementsScore2Jum;				// 업적 점수인데 2줄차Comtext인데..
	[SerializeField]
	private UILabel UserlblArchevementLookBtntxt;				// 업적 보기 버튼의 text
	/// <summary>
	/// With isPlayerSelf false, only the close button, the two content objects and the captions are
	/// set; every value label keeps its earlier text.
	/// </summary>
	public void Init(bool isPlayerSelf)
	{
		UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
		
		objSelf.gameObject.SetActive(isPlayerSelf);
		objFriend.gameObject.SetActive(!isPlayerSelf);
		
		if (isPlayerSelf) // 자신 Self
		{
			labelPlayerName.text = UserManager.Instance.userInfo.NickName;
			
			int userLevel = UserManager.Instance.userInfo.Lv;
			labelPlayerLevel.text = userLevel.ToString();

			// The exp bar shows progress within the current level. The previous level's
			// accumulated exp is subtracted from the total, and the result is divided by this
			// level's requirement. For example, level 5 with Exp 1300, level 4 accumulated 1000
			// and level 5 exp 600 gives 300 / 600. Both userLevel and userLevel - 1 must be keys
			// of levelInfoDict, except that level 1 skips the subtraction.
			long currentExp = UserManager.Instance.userInfo.Exp;
			if (userLevel > 1)
			{
				currentExp -= LevelTableManager.Instance.levelInfoDict[userLevel - 1].accumulatedExp;
			}
			long nextExp = LevelTableManager.Instance.levelInfoDict[userLevel].exp;
			labelPlayerExp.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_CUSTOMER_PROFILE_PLAYER_EXP), currentExp, nextExp);

			// Both values are cast to float before dividing, which keeps the fraction. Integer
			// division would give 0 for any partial level, whereas here the example above gives
			// 0.5.
			float expSlider = (float)currentExp / (float)nextExp;
			sliderPlayerExp.sliderValue = expSlider;
			
			labelLoginCount.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_CUSTOMER_PROFILE_LOGINCOUNT), 0); // 0일차

			int currentEnergy = UserManager.Instance.userInfo.Energy;
			int maxEnergy = UserManager.Instance.userInfo.MaxEnergy;
			labelEnergy.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_CUSTOMER_PROFILE_ENERGY), currentEnergy, maxEnergy);

			int currentBattlePoint = UserManager.Instance.userInfo.Bp;
			int maxBattlePoint = UserManager.Instance.userInfo.MaxBp;
			// Energy and battle point are each formatted as current and maximum values, e.g. 30
			// and 50.
			labelBattlePoint.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_CUSTOMER_PROFILE_BATTLEPOINT), currentBattlePoint, maxBattlePoint);

			labelToken.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_CUSTOMER_PROFILE_TOKEN), UserManager.Instance.userInfo.Token);
			labelPotion.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_CUSTOMER_PROFILE_POTION), UserManager.Instance.userInfo.Potion);

			
			//몬스터도감 업데이틀
			MT2.Instance.countMonster();
			
			// Each collection line pairs the user's collected count for one monster type with that
			// type's total from MT2.GetMonsterCount, refreshed by the countMonster call just
			// above.
			labelTowerMonsterCount.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_CUSTOMER_PROFILE_TOWERMONSTER), UserManager.Instance.GetCollectedCoinCount(MT2.MonsterType.Tower), MT2.Instance.GetMonsterCount(MT2.MonsterType.Tower));
			labelMixMonsterCount.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_CUSTOMER_PROFILE_MIXMONSTER), UserManager.Instance.GetCollectedCoinCount(MT2.MonsterType.Mix), MT2.Instance.GetMonsterCount(MT2.MonsterType.Mix));
			labelEventMonsterCount.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_CUSTOMER_PROFILE_EVENTMONSTER), UserManager.Instance.GetCollectedCoinCount(MT2.MonsterType.Gacha), MT2.Instance.GetMonsterCount(MT2.MonsterType.Gacha));

			// Achievement points are formatted with a fixed 0 rather than a value from user info.
			labelAchievementPoint.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_CUSTOMER_PROFILE_ACHIEVEMENT), 0);
			
			// Monster Texture
			Monster monster = UserManager.Instance.getPartySlotMonsterInfo(0);
			// Party slot 0 supplies the portrait; when that slot holds no monster, the texture
			// object is deactivated.
			if (monster != null)
			{
				int monsterClassID = monster.ClassID;
				int monsterEvolution = monster.Evolution;

				MT2.SetMonsterTexture(textureMonster, monsterClassID, (MT2.EvolutionType)monsterEvolution);
			}
			else
			{
				textureMonster.gameObject.SetActive(false);
			}
		}
		else // 다른 유저 Friend 
		{
			
		}
		// Text Common
		Userlbl_login.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_LOGINCOUNT));
		// Each caption passes the table text to string.Format with no arguments, which returns it
		// unchanged. Text holding a placeholder such as {0} would throw a FormatException instead.
		Userlbl_Energy.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_ENERGY));
		Userlbl_Battlepoint.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_BATTLEPOINT));
		Userlbl_Token.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_TOKEN));
		Userlbl_Potion.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_POTION));		
		Userlbl_Towermonster.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_TOWERMONSTER));
		Userlbl_Mixmonster.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_MIXMONSTER));
		Userlbl_Eventmonster.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_EVENTMONSTER));
		Userlbl_AchievementsScore.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_ACHIEVEMENT));
		Userlbl_AchievementsScore2Jum.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_CUSTOMER_PROFILE_ACHIEVEMENT));//actually 2 jum
		UserlblArchevementLookBtntxt.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_ACHIEVEMENT2JUM));
		
	}
	
	/// <summary>
	/// Shows a friend's profile. Name and level come from the Friend record. The exp text, slider,
	/// energy, battle point and collection counts are hidden. Login count and achievement get the
	/// literal text 0.
	/// </summary>
	public void Init(Friend friendInfo)
	{
		UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;

		labelPlayerName.text = friendInfo.Name;
		labelPlayerLevel.text = friendInfo.Level.ToString();

		labelPlayerExp.enabled = false;

		sliderPlayerExp.gameObject.SetActive(false);

		labelLoginCount.text = "0";

		labelEnergy.enabled = false;
		labelBattlePoint.enabled = false;

		labelTowerMonsterCount.enabled = false;
		labelMixMonsterCount.enabled = false;
		labelEventMonsterCount.enabled = false;

		labelAchievementPoint.text = "0";

		// The portrait is set straight from the friend's ClassID and Evolution, with no empty-slot
		// case like the one the player branch handles.
		MT2.SetMonsterTexture(textureMonster, friendInfo.ClassID, (MT2.EvolutionType)friendInfo.Evolution);

		// Text Common
		lbl_login.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_LOGINCOUNT));
		lbl_Energy.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_ENERGY));
		lbl_Battlepoint.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_BATTLEPOINT));
		lbl_Towermonster.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_TOWERMONSTER));
		lbl_Mixmonster.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_MIXMONSTER));
		lbl_Eventmonster.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_EVENTMONSTER));
		lbl_Event.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_EVENT));
		lbl_BestEventranking.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_EVENTBEST));
		lbl_AchievementsScore.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_ACHIEVEMENT));
		lbl_AchievementsScore2Jum.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_CUSTOMER_PROFILE_ACHIEVEMENT));//actually 2 jum
		lblArchevementLookBtntxt.text = string.Format(TextTableManager.Instance.getText(TEXT_UI.POPUP_USER_PROFILE_ACHIEVEMENT2JUM));
	}

	/// <summary>
	/// Only closes the topmost popup; unlike the invite popup, it does not run executePopupSequence
	/// afterwards.
	/// </summary>
	private void OnClickBtnDlgClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}

	/// <summary>
	/// Acts the same as the close button.
	/// </summary>
	private void OnClickBtnAchievement(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}
}
