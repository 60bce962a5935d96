/*
 * Init loads the boss and boss-name textures for a tower ID. On appear the popup stops the BGM,
 * plays the cut-scene sound and runs a chain of tweens, each finish callback starting the next.
 * The order is: boss and title slide into place, boss tint and title shrink, name fade-in, a hold,
 * then a white flash. At the end the tower BGM plays, del runs if set and the top popup is
 * cleared.
 */
using UnityEngine;

// Popup
public class PopupCutsceneBoss : popupGameObject {
	
	[SerializeField] private UITexture textureBoss;
	[SerializeField] private UITexture textureBossName;
	[SerializeField] private UITexture textureTitle;
    [SerializeField] private UITexture textureWhiteScreen;
	
	public popupDelegate del;

	public void Init (int towerID)
	{
		this.playStartEndAnimation = false;

		MTAssetLoading resourceRef;
		resourceRef = AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule (this.textureBoss, string.Format ("boss_cutscene_boss_{0}", towerID),
		                                                      string.Format ("ImagesCutscene/BossCutscene/boss_cutscene_boss_{0}",	towerID));

		// A non-null loading handle gets makePerfectFlag set; a null one makes the texture pixel
		// perfect here instead.
		if (resourceRef != null) {
			float y = Screen.height;
			float x = Screen.width;

			// Rescales width to a 1136 height. Screens at least 1.4 times taller than wide get X =
			// x/640 and Y = 1, e.g. 1080x1920 gives x ≈ 639 and X ≈ 0.998. Wider screens leave
			// afterLocaleX/Y unset.
			x = x / y * 1136.0f;
			y = 1136.0f;

			resourceRef.makePerfectFlag = true;
			if ((float)Screen.height / (float)Screen.width >= 1.4f) {
										
			    resourceRef.afterLocaleY = y / 1136.0f;
			    resourceRef.afterLocaleX = x / 640.0f;
			}
		} 
		else 
		{
			
		    this.textureBoss.MakePixelPerfect ();


		}
	
		resourceRef = AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule (this.textureBossName, string.Format ("boss_cutscene_name_{0}", towerID),
		                                                      string.Format ("ImagesCutscene/BossCutscene/boss_cutscene_name_{0}",	towerID));

		if (resourceRef != null) {
			resourceRef.makePerfectFlag = true;
			
		} 
		else 
		{
			this.textureBossName.MakePixelPerfect ();
		}
	}

	public override void OnActualPopupAppear () {
		SoundManager.Instance.StopBGM ();
		SoundManager.Instance.PlayUISFX (SoundManager.SFXUI.CutScene);
		this.StartAnimation ();
	}

	private void StartAnimation () {
		TweenPosition tweenPosY;
		tweenPosY = TweenPosition.Begin (this.textureBoss.gameObject, 1.0f, new Vector3 (0, 0, 0));
		TweenPosition tweenPos;
		tweenPos = TweenPosition.Begin (this.textureTitle.gameObject, 1.0f, new Vector3 (0, 0, -10));
		tweenPos.eventReceiver = this.gameObject;
		tweenPos.callWhenFinished = "OnFinishedTitleMoveDown";
	}

	/// <summary>
	/// Boss tint to white and title shrink start together; the shrink waits 1 s first, so its
	/// callback fires 2 s after this one.
	/// </summary>
	private void OnFinishedTitleMoveDown () {
		TweenColor tweenColor;
		tweenColor = TweenColor.Begin (this.textureBoss.gameObject, 1.0f, new Color (1.0f, 1.0f, 1.0f));
		TweenScale tweenScale;
		tweenScale = TweenScale.Begin (this.textureTitle.gameObject, 1.0f, new Vector3 (0, 0, 0));
		tweenScale.delay = 1.0f;
		tweenScale.eventReceiver = this.gameObject;
		tweenScale.callWhenFinished = "OnFinishedTitleScaleOut";
	}

	private void OnFinishedTitleScaleOut () {

		TweenAlpha tweenAlpha;
		tweenAlpha = TweenAlpha.Begin (this.textureBossName.gameObject, 1.0f, 1);
		tweenAlpha.eventReceiver = this.gameObject;
		tweenAlpha.callWhenFinished = "OnFinishedBossNameFadeIn";
	}

	/// <summary>
	/// The name is already at alpha 1 after the previous tween, so this changes nothing visible and
	/// acts as a 1.5 s hold before the flash.
	/// </summary>
	private void OnFinishedBossNameFadeIn () {
		TweenAlpha tweenAlpha;
		tweenAlpha = TweenAlpha.Begin (this.textureBossName.gameObject, 1.5f, 1);
		tweenAlpha.eventReceiver = this.gameObject;
		tweenAlpha.callWhenFinished = "OnFinishedDelayBeforeFlash";
	}

	/// <summary>
	/// Hides the boss, name and title at once and shows the white screen fully, then fades it out
	/// over 1 s.
	/// </summary>
	private void OnFinishedDelayBeforeFlash () {

		this.textureWhiteScreen.alpha = 1.0f;
		this.textureBoss.alpha = 0.0f;
		this.textureBossName.alpha = 0.0f;
		this.textureTitle.alpha = 0.0f;

		TweenAlpha tween_alpha;
		tween_alpha = TweenAlpha.Begin (this.textureWhiteScreen.gameObject, 1.0f, 0);
		tween_alpha.eventReceiver = this.gameObject;
		tween_alpha.callWhenFinished = "OnFinishedFlash";
	}

	private void OnFinishedFlash () {
		SoundManager.Instance.PlayBGM (SoundManager.BGM.Tower);
		if (this.del != null) {
			this.del ();
		}
		PWManager.Instance.pwm.clearToppestPopup ();
	}
}
