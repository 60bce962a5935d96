using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The achievements of one category: for each, its name, the step it is at, the step's goal and
/// reward, and the progress towards it.
/// </summary>
public class PopupAchievementDetail : popupGameObject
{
	[SerializeField]
	private UIImageButton btnDlgClose;
	[SerializeField]
	private UILabel labelTitle;
	[SerializeField]
	private UILabel labelRatio;
	[SerializeField]
	private UIGrid gridAchievement;
	[SerializeField]
	private UILabel prefLabelAchievement;

	public void Init(int category, float ratio, Dictionary<int, Property> achievements)
	{
		UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
		labelTitle.text = AchievementManager.GetAchievementCategoryName((AchievementManager.AchievementType)category);
		labelRatio.text = string.Format("{0}%", (int)(ratio * 100));

		foreach (KeyValuePair<int, SortedList<int, AchievementManager.AchievementInfo>> pair in AchievementManager.Instance.achievementInfos)
		{
			SortedList<int, AchievementManager.AchievementInfo> steps = pair.Value;
			if (steps.Values[0].category != category)
			{
				continue;
			}
			int value = achievements.ContainsKey(pair.Key) ? achievements[pair.Key].Value : 0;
			int completed = PopupAchievement.GetCompletedSteps(steps, value);
			// The step being worked on; once all are reached, the last one.
			AchievementManager.AchievementInfo info = steps.Values[Mathf.Min(completed, steps.Count - 1)];

			GameObject row = NGUITools.AddChild(gridAchievement.gameObject, prefLabelAchievement.gameObject);
			row.name = pair.Key.ToString();
			row.GetComponent<UILabel>().text = string.Format("{0} ({1}/{2})\n{3} {4}/{5}\n{6}",
				TextTableManager.Instance.getText(info.textIDName), completed, steps.Count,
				TextTableManager.Instance.getText(info.textIDDesc), Mathf.Min(value, info.count), info.count,
				TextTableManager.Instance.getText(info.textIDReward));
		}
		gridAchievement.Reposition();
	}

	void OnClickBtnDlgClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}
}
