/*
 * Init loads three textures for a tower ID and starts them hidden. On appear the BGM stops, the
 * cut-scene sound plays and a tween chain runs. The background fades in while black, then tints to
 * white as both names fade in. It holds for 2 s, counted in Update, then the names fade out while
 * the background tints to black and fades out. The finish plays the tower BGM, calls del if set
 * and advances the popup sequence by this popup's GUID.
 */
using UnityEngine;

// Popup
public class PopupCutsceneTower : popupGameObject
{
    [SerializeField]
    private UITexture textureTowerCutscene = null;
    [SerializeField]
    private UITexture textureBossName = null;
    [SerializeField]
    private UITexture textureTowerName = null;

    public popupDelegate del;
    /// <summary>
    /// A value below 0 means no hold is running; OnFinishedTextureTintToWhite sets it to 0 to start
    /// the 2 s count.
    /// </summary>
    private float deltaSum = -1.0f;

    void Update()
    {
        if (deltaSum >= 0)
        {
            deltaSum += Time.deltaTime;

            // Resetting to -1 before StartEndProcess stops the count, so the end sequence starts
            // only once.
            if (deltaSum > 2.0f)
            {
                deltaSum = -1;
                StartEndProcess();
            }
        }
    }

    public void Init(int towerID)
	{
		this.showBackgroundScreen = false;
		this.playStartEndAnimation = false;

		MTAssetLoading resourceRef;
		resourceRef = AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule (textureTowerCutscene, string.Format ("tower_cutscene_{0}", towerID),
		                                                      string.Format ("ImagesCutscene/TowerCutscene/tower_cutscene_{0}",	towerID));

		if (resourceRef != null) {
			float y = Screen.height;
			float x = Screen.width;
			
			// Width is rescaled to a 1136 height, then divided by 288 and 512. For example,
			// 1080x1920 (ratio ≥ 1.4) gives x ≈ 639, so X ≈ 2.22 and Y ≈ 2.22. Wider screens use
			// fixed values 640/288 ≈ 2.22 and 1136/512 ≈ 2.22.
			x = x / y * 1136.0f;
			y = 1136.0f;
			
			resourceRef.makePerfectFlag = true;
			if ((float)Screen.height / (float)Screen.width >= 1.4f) {
				resourceRef.afterLocaleY = y / 512.0f;
				resourceRef.afterLocaleX = x / 288.0f;
			} else {
				resourceRef.afterLocaleY = 1136.0f / 512.0f;
				resourceRef.afterLocaleX = 640.0f / 288.0f;
			}
		} 
		else 
		{
			textureTowerCutscene.MakePixelPerfect ();
		}
		// Starts black and fully transparent so StartAnimation can fade it in and
		// OnFinishedTextureFadeIn can tint it white.
		textureTowerCutscene.color = new Color (0.0f, 0.0f, 0.0f);
		textureTowerCutscene.alpha = 0.0f;

		resourceRef = AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule (textureTowerName, string.Format ("tower_cutscene_tower_{0}", towerID),
		                                                      string.Format ("ImagesCutscene/TowerCutscene/tower_cutscene_tower_{0}",	towerID));

		if (resourceRef != null) {
			resourceRef.makePerfectFlag = true;
		} 
		else 
		{
			textureTowerName.MakePixelPerfect ();
		}
		textureTowerName.alpha = 0.0f;
	
		resourceRef = AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule (textureBossName, string.Format ("tower_cutscene_boss_{0}", towerID),
		                                                      string.Format ("ImagesCutscene/TowerCutscene/tower_cutscene_boss_{0}", towerID));
		if (resourceRef != null) {
			resourceRef.makePerfectFlag = true;
			
		} 
		else 
		{
			textureBossName.MakePixelPerfect ();
		}
		textureBossName.alpha = 0;
	}

	public override void OnActualPopupAppear () {
		SoundManager.Instance.StopBGM ();
		SoundManager.Instance.PlayUISFX (SoundManager.SFXUI.CutScene);
		this.StartAnimation ();
	}

	private void StartAnimation () {
		TweenAlpha tween_alpha;
		tween_alpha = TweenAlpha.Begin (this.textureTowerCutscene.gameObject, 1.0f, 1);
		tween_alpha.eventReceiver = this.gameObject;
		tween_alpha.callWhenFinished = "OnFinishedTextureFadeIn";
	}

	/// <summary>
	/// Only the tint tween carries a finish callback; the two name fades run beside it with the
	/// same 1 s duration.
	/// </summary>
	private void OnFinishedTextureFadeIn () {
		float duration = 1.0f;

		TweenColor tween_color;
		tween_color = TweenColor.Begin (this.textureTowerCutscene.gameObject, duration, new Color (1.0f, 1.0f, 1.0f));
		tween_color.eventReceiver = this.gameObject;
		tween_color.callWhenFinished = "OnFinishedTextureTintToWhite";

		TweenAlpha.Begin (this.textureTowerName.gameObject, duration, 1);
		TweenAlpha.Begin (this.textureBossName.gameObject, duration, 1);
	}

	private void OnFinishedTextureTintToWhite () {
		this.deltaSum = 0;
	}
	
	/// <summary>
	/// Reverses the intro: names fade to 0 while the background tints to black, then
	/// OnFinishedTextureTintToBlack fades it out.
	/// </summary>
	private void StartEndProcess()
	{
		float duration = 1.0f;

		TweenAlpha.Begin (this.textureTowerName.gameObject, duration, 0);
		TweenAlpha.Begin (this.textureBossName.gameObject, duration, 0);
		TweenColor tween_color;
		tween_color = TweenColor.Begin (this.textureTowerCutscene.gameObject, duration, new Color (0.0f, 0.0f, 0.0f));
		tween_color.eventReceiver = this.gameObject;
		tween_color.callWhenFinished = "OnFinishedTextureTintToBlack";
	}

	private void OnFinishedTextureTintToBlack () {
		TweenAlpha tween_alpha;
		tween_alpha = TweenAlpha.Begin (this.textureTowerCutscene.gameObject, 1.0f, 0);
		tween_alpha.eventReceiver = this.gameObject;
		tween_alpha.callWhenFinished = "OnFinishedTextureFadeOut";
	}

	private void OnFinishedTextureFadeOut () {
		SoundManager.Instance.PlayBGM (SoundManager.BGM.Tower);
		if (this.del != null) {
			this.del ();
		}
		// Advances by this popup's GUID with popupNext, where the boss cutscene uses
		// clearToppestPopup.
		PWManager.Instance.pwm.popupNext (this.popupGUID);
	}
}
