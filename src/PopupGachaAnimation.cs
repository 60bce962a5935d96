/*
 * Plays the draw animation as a chain of steps: a start pause, the insert sprite, mirror and
 * symbol fades, three seconds of the animation, a white flash revealing the prize and its rarity
 * badge, then the success sprite before closing. Fixed waits run through SetDelay and the Update
 * timer, while fades pass control on through TweenAlpha's callWhenFinished, which names the next
 * method on this gameObject. A tap anywhere restores the lab music, resets the sprites and closes
 * at once, as the last step does.
 */
using System;
using UnityEngine;

public class PopupGachaAnimation : popupGameObject
{
	#region Animation

	private delegate void DelegateDelay();

	private float delay;
	private DelegateDelay delegateDelay;

	private popupDelegate delegateClose;

	[SerializeField]
	private BoxCollider boxCollider;
	[SerializeField]
	private Animation ani;
	[SerializeField]
	private UITexture textureBG;
	[SerializeField]
	private UITexture textureTiana;
	[SerializeField]
	private UISprite spriteTianaInsert;
	[SerializeField]
	private UISprite spriteTianaBlink;
	[SerializeField]
	private UISprite spriteTianaSuccess;
	[SerializeField]
	private UISprite spriteToken;
	[SerializeField]
	private UISprite spriteMagicSimbol;
	[SerializeField]
	private UISprite spriteMirror;
	[SerializeField]
	private UISprite spriteWhiteOut;
	[SerializeField]
	private UISprite spriteRewardMonsterCoin;
	[SerializeField]
	private UITexture textureRarity;
	/// <summary>
	/// One anchor per rarity 1 to 5; rarity r places the badge at index r - 1.
	/// </summary>
	[SerializeField]
	private Transform[] transformsTextureRarity = new Transform[ 5 ];

	private Consume consume;

	/// <summary>
	/// Friendship draws get the first background and the silver token sprite; other types leave the
	/// token sprite unchanged. BGM stops here and resumes when the popup closes.
	/// </summary>
	public void Init( Consume consume, PopupGacha.GachaType gachaType, popupDelegate delegateClose )
	{
        playStartEndAnimation = false;

		this.delegateClose = delegateClose;

		this.consume = consume;

		if ( gachaType == PopupGacha.GachaType.FriendShip )
		{
			AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule( textureBG, "gacha_ani_bg_half",
				"GachaAnimation/gacha_ani_bg_half" );
			spriteToken.spriteName = "gacha_ani_token_silver";
		}
		else
		{
			AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule( textureBG, "gacha_ani_bg_half_2",
				"GachaAnimation/gacha_ani_bg_half_2" );
		}
		SoundManager.Instance.StopBGM();

		StartGachaAnimation();

		UIEventListener.Get( boxCollider.gameObject ).onClick = OnClickScreen;
	}

	private void OnClickScreen( GameObject gameObject )
	{
		SoundManager.Instance.PlayBGM( SoundManager.BGM.Lab );
		ResetAnimation();
        
        if (TutorialManager.Instance.getIsTutorialMode())
        {
            PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().setBtnGetGachaCoinConfirm();
        }       
        
		ClosePopup();
	}

	private void ClosePopup()
	{
		if ( delegateClose != null )
		{
			delegateClose();
		}

		PWManager.Instance.pwm.popupNext( popupGUID );
	}

	/// <summary>
	/// deltaSum is -1 while idle; SetDelay sets it to 0 and it grows by each frame time until it
	/// passes delay, then returns to -1 and calls the stored step once, e.g. 0.8 s at 60 fps fires
	/// on about the 49th frame. A new SetDelay replaces any pending one.
	/// </summary>
	private void Update()
	{
		if ( deltaSum >= 0f )
		{
			deltaSum += Time.deltaTime;
			if ( deltaSum > delay )
			{
				deltaSum = -1f;
				if ( delegateDelay != null )
				{
					delegateDelay();
				}
			}
		}
	}

	private float deltaSum = -1f;

	private void SetDelay( float delay, DelegateDelay del )
	{
		this.delay = delay;
		this.delegateDelay = del;

		deltaSum = 0f;
	}

	#region Gacha Logic 

	private void StartGachaAnimation()
	{
		SetDelay( 0.8f, OnFinishedStartDelay );
	}

	private void OnFinishedStartDelay()
	{
		spriteToken.gameObject.SetActive( false );
		textureTiana.gameObject.SetActive( false );
		spriteTianaInsert.gameObject.SetActive( true );

		SetDelay( 1.8f, OnFinishedInsertDelay );
	}

	private void OnFinishedInsertDelay()
	{
		SoundManager.Instance.PlayUISFXInBGM( SoundManager.SFXUI.GaChaRepeat );

		spriteTianaInsert.gameObject.SetActive( false );
		spriteTianaBlink.gameObject.SetActive( true );

		// The tween finish calls OnFinishedAppearMirror by name, so renaming that method breaks
		// the chain.
		TweenAlpha ta = TweenAlpha.Begin( spriteMirror.gameObject, 0.3f, 1 );
		ta.callWhenFinished = "OnFinishedAppearMirror";
		ta.eventReceiver = this.gameObject;
	}

	private void OnFinishedAppearMirror()
	{
		TweenAlpha ta = TweenAlpha.Begin( spriteMagicSimbol.gameObject, 0.3f, 1 );
		ta.callWhenFinished = "OnFinishedAppearMagicSimbol";
		ta.eventReceiver = this.gameObject;
	}

	private void OnFinishedAppearMagicSimbol()
	{
		ani.Play();
		SetDelay( 3, OnFinishedRotateMagicSimbol );
	}

	private void OnFinishedRotateMagicSimbol()
	{
		spriteWhiteOut.alpha = 1f;
		TweenAlpha.Begin( spriteWhiteOut.gameObject, 0.3f, 0f );

		ani.Stop();
		spriteMagicSimbol.gameObject.SetActive( false );
		SoundManager.Instance.StopBGM();
		SoundManager.Instance.PlayUISFX( SoundManager.SFXUI.GaChaFinish );

		// monster coin
		if ( consume.Type < ConsumeType.ItemDummy )
		{
			// Types below ItemDummy are shown as monster coins; a class missing from MonsterInfo
			// shows the coin but starts no tween, so only a tap then closes the popup.
			int monsterClass = consume.ClassID;

			spriteRewardMonsterCoin.gameObject.SetActive( true );
			MT2.SetMonsterCoinSpriteWithoutFrame( spriteRewardMonsterCoin, monsterClass );

			// MonsterInfo TABLE
			if ( MonsterInfoManager.Instance.monsterInfoDict.ContainsKey( monsterClass ) == true )
			{
				Int16 monsterRarity = (Int16)MonsterInfoManager.Instance.monsterInfoDict[ monsterClass ].Rarity;

				// Rarity 4 loads img_gacha_rarity_04; with no loading object returned the size is
				// fixed now, else the loader is told to fix it when done.
				MTAssetLoading mTAssetLoading = AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule( textureRarity, "img_gacha_rarity_0" + monsterRarity, "GachaAnimation/Textures/img_gacha_rarity_0" + monsterRarity );

				if ( mTAssetLoading == null )
				{
					textureRarity.MakePixelPerfect();
				}
				else
				{
					mTAssetLoading.makePerfectFlag = true;
				}

				// set transform by grade
				textureRarity.gameObject.transform.localPosition = transformsTextureRarity[ monsterRarity - 1 ].localPosition;

				// The badge appears at full alpha and fades out over 0.5 s after a delay of 0.75
				// s, or 1.0, 1.5 and 2.0 s for rarities 3, 4 and 5.
				textureRarity.alpha = 1f;
				TweenAlpha ta = TweenAlpha.Begin( textureRarity.gameObject, 0.5f, 0f );
				// rarity delay setting
				float rarityDelay = 0.75f;
				if ( monsterRarity == 3 )
				{
					rarityDelay = 1.0f;
				}
				else if ( monsterRarity == 4 )
				{
					rarityDelay = 1.5f;
				}
				else if ( monsterRarity == 5 )
				{
					rarityDelay = 2.0f;
				}

				ta.delay = rarityDelay;

				ta.callWhenFinished = "OnFinishedItemShow";


				ta.eventReceiver = this.gameObject;
			}
		}
		// item
		else
		{

			spriteRewardMonsterCoin.gameObject.SetActive( true );
			MT2.SetConsumeItemSprite( spriteRewardMonsterCoin, consume );

			{
				// For items the badge fade only acts as a 0.75 s timer for OnFinishedItemShow; its
				// alpha is not raised first.
				TweenAlpha ta = TweenAlpha.Begin( textureRarity.gameObject, 0.5f, 0f );
				// rarity delay setting
				float rarityDelay = 0.75f;

				ta.delay = rarityDelay;

				ta.callWhenFinished = "OnFinishedItemShow";


				ta.eventReceiver = this.gameObject;
			}
		}
	}

	private void OnFinishedItemShow()
	{
		spriteTianaBlink.gameObject.SetActive( false );
		spriteTianaSuccess.gameObject.SetActive( true );

		SetDelay( 2.8f, OnFinishedTianaOlleh );
	}

	private void OnFinishedTianaOlleh()
	{
		SoundManager.Instance.PlayBGM( SoundManager.BGM.Lab );
		ResetAnimation();
        
        if (TutorialManager.Instance.getIsTutorialMode())
        {
            PWManager.Instance.pwm.TutorialBlackBoard.GetComponent<TutorialBlackBoard>().setBtnGetGachaCoinConfirm();
        }        
        
		ClosePopup();
	}

	/// <summary>
	/// Each Tiana sprite animation is stopped before its object is hidden and reset afterwards, and
	/// the mirror and symbol go back to transparent so their fades start from zero.
	/// </summary>
	private void ResetAnimation()
	{
		textureTiana.gameObject.SetActive( true );

		spriteTianaInsert.GetComponent<UISpriteAnimationExt>().Stop();
		spriteTianaInsert.gameObject.SetActive( false );
		spriteTianaInsert.GetComponent<UISpriteAnimationExt>().Reset();
		
		spriteTianaBlink.GetComponent<UISpriteAnimationExt>().Stop();
		spriteTianaBlink.gameObject.SetActive( false );
		spriteTianaBlink.GetComponent<UISpriteAnimationExt>().Reset();
		
		spriteTianaSuccess.GetComponent<UISpriteAnimationExt>().Stop();
		spriteTianaSuccess.gameObject.SetActive( false );
		spriteTianaSuccess.GetComponent<UISpriteAnimationExt>().Reset();
		
		spriteRewardMonsterCoin.gameObject.SetActive( false );
		spriteMagicSimbol.alpha = 0f;
		spriteMirror.alpha = 0f;
	}
	#endregion

	#endregion
}
