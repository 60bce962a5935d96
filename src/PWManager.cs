using UnityEngine;

/// <summary>
/// Reaches the PopupWindowManager of the loaded game scene. pwm is null where the scene has none
/// (the title screen), and is looked up again after a scene change.
/// </summary>
public class PWManager
{
	private static PWManager _instance = null;
	public static PWManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new PWManager();
			}
			return _instance;
		}
	}

	private PopupWindowManager _pwm = null;
	public PopupWindowManager pwm
	{
		get
		{
			// A destroyed manager compares equal to null, so a new scene's manager is found.
			if (_pwm == null)
			{
				_pwm = Object.FindObjectOfType(typeof(PopupWindowManager)) as PopupWindowManager;
			}
			return _pwm;
		}
	}
}
