using UnityEngine;

/// <summary>
/// Tiana's body in one of her poses, dressed in the chosen costume, with blinking eyes. A body
/// meant to fade in starts transparent; FadeIn brings it up.
/// </summary>
[RequireComponent(typeof(UIPanel))]
public class PanelTianaBody : MonoBehaviour
{
	private const float BLINK_INTERVAL = 3f;
	private const float BLINK_FRAME_TIME = 0.1f;

	/// <summary>
	/// Indexed by TianaPos; the main room (-1) shows the quest-process pose.
	/// </summary>
	private static readonly string[] poseNames = { "process", "complete", "levelup", "towerclear" };

	[SerializeField]
	private UITexture textureBody;
	[SerializeField]
	private UISprite spriteEyes;
	[SerializeField]
	private UISprite spriteMouth;

	private string[] eyes;
	private float blinkTime;

	public void SetTianaTexture(PopupTianaRoom.TianaPos pos, bool isFadeIn)
	{
		string textureName = string.Format("tiana_{0}_{1}", poseNames[Mathf.Max(0, (int)pos)], GetCostumeID());
		AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(textureBody, textureName, "Popup/tianaRoom/" + textureName, null);
		GetComponent<UIPanel>().alpha = isFadeIn ? 0f : 1f;
	}

	/// <summary>
	/// The chosen costume; with none chosen, the default of the player's camp.
	/// </summary>
	static int GetCostumeID()
	{
		if (MT2.Instance.selectedCostume != 0)
		{
			return MT2.Instance.selectedCostume;
		}
		switch (UserManager.Instance.userInfo.Camp)
		{
			case (int)CaptainType.CAP_LIGHTNING:
				return 151010;
			case (int)CaptainType.CAP_EARTH:
				return 151000;
			case (int)CaptainType.CAP_WIND:
				return 151005;
			default:
				return 151015;
		}
	}

	/// <summary>
	/// The first eye and mouth sprites are the resting face; the other eye sprites are the frames of
	/// a blink.
	/// </summary>
	public void setSprite(string[] eyes, string[] mouth)
	{
		this.eyes = eyes;
		blinkTime = 0f;
		spriteEyes.spriteName = eyes[0];
		spriteMouth.spriteName = mouth[0];
	}

	public void FadeIn(float time)
	{
		GetComponent<UIPanel>().alpha = 0f;
		TweenAlpha.Begin(gameObject, time, 1f);
	}

	void Update()
	{
		if (eyes == null)
		{
			return;
		}
		blinkTime += Time.deltaTime;
		int frame = 0;
		if (blinkTime >= BLINK_INTERVAL)
		{
			frame = (int)((blinkTime - BLINK_INTERVAL) / BLINK_FRAME_TIME);
			if (frame >= eyes.Length)
			{
				frame = 0;
				blinkTime = 0f;
			}
		}
		spriteEyes.spriteName = eyes[frame];
	}
}
