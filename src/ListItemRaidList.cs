/*
 * Shows one raid in a raid list and keeps its countdowns running. Init sets the coin, type icon,
 * name, HP share, remaining time and rank text from the raid's type and state. Update refreshes
 * once per second against the time the list was loaded. When a countdown passes zero, Update
 * changes the state of the RaidList it shares with the owning popup and calls SendRaidList on that
 * popup.
 */
using UnityEngine;
using P31RestKit;

public class ListItemRaidList : MonoBehaviour
{
	[SerializeField]
	private UISprite	spriteMonsterCoin;
	[SerializeField]
	private UISprite	spriteNew;
	[SerializeField]
	private UISprite	spriteClear;
	[SerializeField]
	private UISprite	spriteFail;
	[SerializeField]
	private UISprite	spritePersonalRaid;				// Personal Raid 아이콘
	[SerializeField]
	private UISprite	spriteFriendRaid;				// Friend Raid 아이콘
	[SerializeField]
	private UISprite	spriteQuerrillaRaid;			// Querrilla Raid 아이콘
	[SerializeField]
	private UILabel		labelRaidName;					// 몬스터 이름
	[SerializeField]
	private UILabel		labelRank;
	[SerializeField]
	private UILabel		labelRemainTime;				// 남은 시간
	[SerializeField]
	private UILabel		labelRemainHP;					// 보스 남은 HP
	[SerializeField]
	private UILabel		labelRemainHPStatic;			// 몬스터 남은 HP Static

	public RaidList raidList;

	private PopupRaidList dlg;

    private System.DateTime lastRaidDateTime = System.DateTime.Now;

	public void Update()
	{
		System.DateTime curDT = System.DateTime.Now;
		System.TimeSpan dtGap = curDT - lastRaidDateTime;

		// EndTime and CreateTime are read as seconds left at load time, so each refresh subtracts
		// this gap from them.
		System.TimeSpan dtGapLoading = curDT - UserManager.Instance.lastRaidListTime;

        if (raidList == null) {
            return;
        }

		if (dtGap.TotalSeconds < 1) {
			return;
		}
		lastRaidDateTime = System.DateTime.Now;

		if (3 == raidList.state) {	// 랭킹 처리 중
            // Example: a CreateTime of 120 with 30.6 seconds since loading gives (int)89.4, so 89
            // seconds are shown.
            labelRank.text = string.Format(TextTableManager.Instance.getText(810093), MT2.ConvertTimeToString((int)(raidList.CreateTime - dtGapLoading.TotalSeconds)));

			if ((raidList.CreateTime - dtGapLoading.TotalSeconds) < 0) {
				raidList.state = 0;

				// After the state 3 countdown ends, the raid moves to state 0 and EndTime is reset
				// to the raid's time limit; dlg comes from Init.
				raidList.EndTime = (int)RaidManager.Instance.raidInfoDict[raidList.RaidID].timeLimit;

				if (0 == raidList.RaidType)			// 게릴라
					labelRank.text = TextTableManager.Instance.getText(810534);
				else
					labelRank.text = string.Empty;

				dlg.SendRaidList();
			}
		} else if (0 == raidList.state) {	// 진행 중
			// The same countdown runs against EndTime; once it goes negative the raid is set to
			// state 1 and the list is sent for again.
			labelRemainTime.text = MT2.ConvertTimeToString((int)(raidList.EndTime - dtGapLoading.TotalSeconds));

			if ((raidList.EndTime - dtGapLoading.TotalSeconds) < 0) {
				raidList.state = 1;

				dlg.SendRaidList();
			}
		}
	}

	public void SetNew(bool isNew)
	{
		spriteNew.gameObject.SetActive(isNew);
	}

	public void Init(RaidList raidList, int rank, PopupRaidList dlg)
	{
		this.raidList = raidList;
		this.dlg = dlg;
		byte raidType = raidList.RaidType;
		byte state = raidList.state;
        int monsterID = raidList.MonsterID;
        int monsterGrade = raidList.Grade;
		if(raidType == 0)//게릴라만 흑백
		{
			// Type 0 draws the coin without a frame at the raid's grade; every other type uses the
			// normal evolution, whatever the grade.
			MT2.SetMonsterCoinSpriteWithoutFrame(spriteMonsterCoin, monsterID, (MT2.EvolutionType)monsterGrade);
		}
		else
		{
			
			MT2.SetMonsterCoinSprite(spriteMonsterCoin, monsterID, MT2.EvolutionType.Normal);
		}

		//레이드 종류 표시
		if (raidType == (byte)CapturePower.Type.EtcRaidSolo)
		{
			spritePersonalRaid.gameObject.SetActive(true);
		}
		else if (raidType == (byte)CapturePower.Type.EtcRaidFriend)
		{
			spriteFriendRaid.gameObject.SetActive(true);
		}
		else if(raidType == 0)
		{
            spriteQuerrillaRaid.gameObject.SetActive(true);
		    
		}

		spriteNew.gameObject.SetActive(false);

		string raidName = raidList.Name;
		if(raidType == 0)
		{
			labelRaidName.text = string.Format("{0}", TextTableManager.Instance.getText(MonsterInfoManager.Instance[monsterID].MonNameTextID));
		}
		else
		{
			labelRaidName.text = string.Format(TextTableManager.Instance.getText(810128), raidName);
		}

		float remainHPPercent = 0;

        if (state == 0 || state == 3)	// 레이드 중 or 랭킹 처리중
        {	
            // The percentage is raised to at least 1 while any HP is left: 3 of 1000 HP is 0.3,
            // shown as 1%. A raid with 0 HP stays at 0%.
            if (raidList.CurrentHp != 0)
            {
                remainHPPercent = (float)raidList.CurrentHp * 100 / raidList.TotalHp;
                if (remainHPPercent < 1) {
                    remainHPPercent = 1;
                }
            }
            labelRemainHP.text = string.Format("{0:F0}%", remainHPPercent);
        }
        else {
            //clear or fail
            labelRemainHP.gameObject.SetActive(false);
            labelRemainHPStatic.gameObject.SetActive(false);

            if (state == 1) {
                spriteClear.gameObject.SetActive(true);
            } else {
                spriteFail.gameObject.SetActive(true);
            }
        }

		if (state == 0)
		{
			labelRemainTime.text = MT2.ConvertTimeToString(raidList.EndTime);	// 레이드 중
		}
		else
		{
			labelRemainTime.text = "--:--:--";// 보스 사망, 종료, 실패
		}

		if (state != 0)
		{
            // Any state other than 0 swaps the button to the non sprite, and RefreshImage applies
            // the change at once.
            this.gameObject.GetComponent<UIImageButton>().normalSprite = "button_04_non";
            this.gameObject.GetComponent<UIImageButton>().RefreshImage();
		}

        if (state == 0) {
            if (raidType == 0)   {   // 게릴라 레이드 중
                if (rank > 0) {
                    // Rank is held in hundredths: 1234 shows as 12.34 and 5 as 0.05. A rank of 0
                    // or less uses a fixed text instead.
                    labelRank.text = string.Format(TextTableManager.Instance.getText(810127), (string)(string.Format("{0}.{1:D2}", rank / 100, rank % 100)));
                }
                else {
                    labelRank.text = TextTableManager.Instance.getText(810534);
                }
            }
            else {
                labelRank.text = string.Empty;
            }
        }
        else if (3 == state) {	// 랭킹 처리 중
            // Shows the full CreateTime here; Update then counts it down from the load time.
            labelRank.text = string.Format(TextTableManager.Instance.getText(810093), MT2.ConvertTimeToString(raidList.CreateTime));
        }
        else if (0 == raidType || 1 == state) {	// 게릴라 레이드 종료됨 or 보스 사망
            labelRank.text = string.Format(TextTableManager.Instance.getText(810094)); // 랭킹 완료
        }
        else {
            labelRank.text = string.Empty;
        }
	}
}
