using System;
using System.Text;
using UnityEngine;

/// <summary>
/// One helper row of the battle friend list (and the helper shown in the formation check): the
/// friend's leader monster, the friend, the leader bonus and, while the friend is resting, the time
/// left. A selectable row that is ready picks the friend for the battle.
/// </summary>
public class ListBattleFriendList : MonoBehaviour
{
	/// <summary>
	/// A friend helps again this long after the last help.
	/// </summary>
	public const double HELP_COOLTIME_MINUTES = 30;

	[SerializeField]
	private UITexture spriteMonsterImage;
	[SerializeField]
	private UISprite spriteMonsterBG;
	[SerializeField]
	private UISprite spriteMonsterFrame;
	[SerializeField]
	private UISprite mbAlignment;
	[SerializeField]
	private UISprite mbRarity;
	[SerializeField]
	private UISprite mbSpecies;
	[SerializeField]
	private UILabel txtLevel;
	[SerializeField]
	private UILabel txtUserName;
	[SerializeField]
	private UILabel txtRemainTime;

	public UILabel txtLeaderSkill;

	private Friend friendInfo;
	private int rarity;
	private int alignment;

	public Friend GetFriend()
	{
		return friendInfo;
	}

	public int GetRarity()
	{
		return rarity;
	}

	public int GetAlignment()
	{
		return alignment;
	}

	/// <summary>
	/// Time since the friend last helped (BattleFriendList compares it with 30 minutes).
	/// </summary>
	public TimeSpan GetRemainTime()
	{
		return MT2.getDateToServerTime() - friendInfo.HelpDate;
	}

	public void Init(Friend fr, bool isSelectable)
	{
		friendInfo = fr;
		commonFuction.SetMonsterBox(true, fr, spriteMonsterImage, null, spriteMonsterBG, spriteMonsterFrame, mbAlignment, mbRarity, mbSpecies);

		MonsterInfo monInfo = MonsterInfoManager.Instance[fr.ClassID];
		rarity = monInfo.Rarity;
		alignment = monInfo.Alignment;

		txtLevel.text = new StringBuilder().AppendFormat("{0} [LV {1}]", TextTableManager.Instance.getText(monInfo.MonNameTextID), fr.MonsterLevel).ToString();
		txtUserName.text = new StringBuilder().AppendFormat("{0} [LV {1}]", fr.Name, fr.Level).ToString();
		txtLeaderSkill.text = getFriendLeaderBonusString(fr);

		bool isReady = IsReady();
		txtRemainTime.text = isReady ? string.Empty : MT2.ConvertTimeToString((int)(TimeSpan.FromMinutes(HELP_COOLTIME_MINUTES) - GetRemainTime()).TotalSeconds);
		if (isSelectable && isReady)
		{
			UIEventListener.Get(gameObject).onClick = OnClickListBattleFriendList;
		}
	}

	/// <summary>
	/// Same rule as the list's ordering: rested for 30 minutes, or the player is still low level.
	/// </summary>
	bool IsReady()
	{
		return GetRemainTime().TotalMinutes >= HELP_COOLTIME_MINUTES || UserManager.Instance.userInfo.Lv <= BattleFriendList.BATTLE_FRIEND_UNLIMIT_LEVEL;
	}

	public string getFriendLeaderBonusString(Friend fr)
	{
		if (!SkillTableManager.Instance.SkillInfoDict.ContainsKey(fr.SkillID))
		{
			return string.Empty;
		}
		string desc = TextTableManager.Instance.getText(SkillTableManager.Instance[fr.SkillID].DescriptionID);
		return new StringBuilder().AppendFormat(TextTableManager.Instance.getText(810511), desc).ToString();
	}

	void OnClickListBattleFriendList(GameObject go)
	{
		NGUITools.FindInParents<PopupMonsterSelect>(gameObject).InitFormationConfirm(friendInfo);
	}

	/// <summary>
	/// The tutorial picks its helper as a tap would.
	/// </summary>
	public void OnClickListBattleFriendListTutorial()
	{
		OnClickListBattleFriendList(gameObject);
	}
}
