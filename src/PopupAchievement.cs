using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A player's achievements (own or a friend's): name, achievement points and one row per category
/// with the share of its steps reached; a row opens the category's details.
/// </summary>
public class PopupAchievement : popupGameObject
{
	[SerializeField]
	private UIImageButton btnDlgClose;
	[SerializeField]
	private UILabel labelTitle;
	[SerializeField]
	private UILabel labelName;
	[SerializeField]
	private UILabel labelAP;
	[SerializeField]
	private UIGrid gridCategory;
	[SerializeField]
	private UILabel prefLabelCategory;

	private Dictionary<int, Property> achievements;
	private Dictionary<GameObject, int> rowCategory = new Dictionary<GameObject, int>();

	public void Init(string name, int ap, Dictionary<int, Property> achievements)
	{
		this.achievements = achievements;
		UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
		labelTitle.text = TextTableManager.Instance.getText(810154);
		labelName.text = name;
		labelAP.text = ap.ToString();

		SortedDictionary<int, SortedList<int, AchievementManager.AchievementInfo>> infos = AchievementManager.Instance.achievementInfos;
		for (int category = 0; category < (int)AchievementManager.AchievementType.Max; category++)
		{
			if (!HasCategory(infos, category))
			{
				continue;
			}
			float ratio = GetCategoryRatio(infos, category, achievements);
			GameObject row = NGUITools.AddChild(gridCategory.gameObject, prefLabelCategory.gameObject);
			row.name = string.Format("item_{0:D2}", category);
			row.GetComponent<UILabel>().text = string.Format("{0} {1}%", AchievementManager.GetAchievementCategoryName((AchievementManager.AchievementType)category), (int)(ratio * 100));
			rowCategory[row] = category;
			UIEventListener.Get(row).onClick = OnClickCategory;
		}
		gridCategory.Reposition();
	}

	/// <summary>
	/// Steps reached by an achievement: its progress count (the property's Value) against each
	/// step's count; e.g. counts 1 and 5 with a Value of 3 give 1.
	/// </summary>
	public static int GetCompletedSteps(SortedList<int, AchievementManager.AchievementInfo> steps, int value)
	{
		int completed = 0;
		foreach (AchievementManager.AchievementInfo info in steps.Values)
		{
			if (value >= info.count)
			{
				completed++;
			}
		}
		return completed;
	}

	/// <summary>
	/// Share (0 to 1) of all steps of a category's achievements that are reached; an achievement
	/// with no property has reached none.
	/// </summary>
	public static float GetCategoryRatio(SortedDictionary<int, SortedList<int, AchievementManager.AchievementInfo>> infos, int category, Dictionary<int, Property> achievements)
	{
		int completed = 0;
		int total = 0;
		foreach (KeyValuePair<int, SortedList<int, AchievementManager.AchievementInfo>> pair in infos)
		{
			if (pair.Value.Values[0].category != category)
			{
				continue;
			}
			int value = achievements.ContainsKey(pair.Key) ? achievements[pair.Key].Value : 0;
			completed += GetCompletedSteps(pair.Value, value);
			total += pair.Value.Count;
		}
		return total == 0 ? 0f : (float)completed / total;
	}

	static bool HasCategory(SortedDictionary<int, SortedList<int, AchievementManager.AchievementInfo>> infos, int category)
	{
		foreach (SortedList<int, AchievementManager.AchievementInfo> steps in infos.Values)
		{
			if (steps.Values[0].category == category)
			{
				return true;
			}
		}
		return false;
	}

	void OnClickCategory(GameObject go)
	{
		int category = rowCategory[go];
		PWManager.Instance.pwm.AddpopupAchievementDetail(category, GetCategoryRatio(AchievementManager.Instance.achievementInfos, category, achievements), achievements);
		PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnDlgClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}
}
