using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's level, name, tokens and experience bar at the top of the lab, field, tower and
/// inventory. DlgRoot.UpdatePlayerStatus refreshes every panel after the user record changes.
/// </summary>
public class PanelPlayerStatus : MonoBehaviour
{
	[SerializeField] private UILabel lblLevel;
	[SerializeField] private UILabel lblNickName;
	[SerializeField] private UILabel lblToken;
	[SerializeField] private UISlider sliderExp;

	public void UpdatePlayerStatus()
	{
		User user = UserManager.Instance.userInfo;
		if(user == null)
		{
			return;
		}

		lblLevel.text = user.Lv.ToString();
		lblNickName.text = user.NickName;
		lblToken.text = user.Token.ToString();

		// Experience within the current level against that level's requirement, as the inventory's
		// exp text works it out.
		Dictionary<int, LevelTableManager.LevelInfo> levels = LevelTableManager.Instance.levelInfoDict;
		if(levels.ContainsKey(user.Lv) && levels[user.Lv].exp > 0)
		{
			long exp = user.Exp;
			if(user.Lv > 1 && levels.ContainsKey(user.Lv - 1))
			{
				exp -= levels[user.Lv - 1].accumulatedExp;
			}
			sliderExp.sliderValue = (float)exp / levels[user.Lv].exp;
		}
	}
}
