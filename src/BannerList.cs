/*
 * Holds one home banner. Init stores its ad entry and the owning AdView and registers its sprite
 * as a texture customer for bannerImage. Clicks are dispatched on BanType to a tower, a URL or one
 * of several popups, while presses go to the AdView to hold back auto-advance. Each frame it
 * checks validity against server time again and sets the AdView's cleanFlag once the entry has
 * expired or its weekday has passed, which makes the AdView rebuild every banner.
 */
using UnityEngine;

public class BannerList : MonoBehaviour {

	[SerializeField] private UILabel		lblName		= null;
	[SerializeField] private UITexture		bannerImage = null;

	private AdTableManager.AdTableInfo		tInfo;
	private AdView							parentAdView;

	void Start () {
		UIEventListener.Get( gameObject ).onClick		= OnClickBanner;
		UIEventListener.Get( gameObject ).onPress 		= OnPressBanner;
	}

	/// <summary>
	/// Reaches the AdView through the grandparent transform rather than parentAdView, so it relies
	/// on the banner sitting two levels below the AdView.
	/// </summary>
	private void OnPressBanner( GameObject go, bool pressedFlag )
	{
		//배너 버튼이 눌러진 경우 ( true / false )전달하여 실행
		transform.parent.parent.GetComponent<AdView>().buttonAction( pressedFlag );

	}

	private void addPopupGacha()
	{
		PWManager.Instance.pwm.AddpopupGacha( );
		PWManager.Instance.pwm.executePopupSequence();
	}

	private void addPopupRaid()
	{
		PWManager.Instance.pwm.AddpopupRaidList( );
		PWManager.Instance.pwm.executePopupSequence();
	}

	private void OnClickBanner( GameObject go)
	{
		// BanType values outside 1 to 6 do nothing.
		switch( tInfo.BanType )
		{
		case 1: // banner tower eventid :>  1. 현재 탑으로 이동 2. 이벤트 탑인지 확인  3. 이벤트 탑으로 확인 
			bool	isPossibleGoToMaterialTower = true ;

			int towerType =  TowerInfoManager.Instance.GetTowerEventType( tInfo.BanCode );

			// A tower type of -1 skips the lock checks. Type 1 needs material-tower access and any
			// other type needs event-tower access. A failed check shows a lock popup and skips the
			// jump.
			if( towerType != -1 ) {
				if( towerType == 1 ) {
					if( !UserManager.Instance.CanPlayMaterialTower( ) ) {
						isPossibleGoToMaterialTower = false ;
						PWManager.Instance.pwm.AddPopupLock(  PopupLock.Type.MaterialTower, false, false );
						PWManager.Instance.pwm.executePopupSequence();
					}
				}

				if( towerType != 1 ) { 
					if( !UserManager.Instance.CanPlayEventTower( ) ) {
						isPossibleGoToMaterialTower = false ;
						PWManager.Instance.pwm.AddPopupLock( PopupLock.Type.EventTower, false, false );
						PWManager.Instance.pwm.executePopupSequence();
					}
				}
			}

			if( isPossibleGoToMaterialTower ) {
				MT2.Instance.uiLastTower = tInfo.BanCode ;	
				PWManager.Instance.pwm.LabMainScript().OnClickBtnLabToTower(null);
			}
			
			break;
		case 2: //URL로 이동
			// The URL comes from the GachaSprite field.
			Application.OpenURL(tInfo.GachaSprite);
			break;
		case 3: //가챠로 이동
				
			addPopupGacha();
			break;
		case 4: // 레이드로 이동
			if( UserManager.Instance.CanPlayRaid( ) )
			{
				// The raid popup is queued from a background-copy coroutine run on this banner.
				StartCoroutine(PWManager.Instance.pwm.setCopiedBackGround( new copyBackGroundDelegate(addPopupRaid) ) );
			}
			else
			{
				PWManager.Instance.pwm.AddPopupLock( PopupLock.Type.Raid, false, false );
				PWManager.Instance.pwm.executePopupSequence();
			}
			break;

		case 5: //포션 구매팝업
			PWManager.Instance.pwm.AddpopupShopPotion();
			PWManager.Instance.pwm.executePopupSequence();
			break;
		case 6: //토큰 구매팝업
			PWManager.Instance.pwm.AddpopupShopToken( null );
			PWManager.Instance.pwm.executePopupSequence();
			break;

		}
	}


	public void Init( AdTableManager.AdTableInfo tInfo_, AdView parentAdview_ )
	{
		tInfo = tInfo_;

		parentAdView = parentAdview_;

		MTTextureMix textureMixer=gameObject.AddComponent< MTTextureMix >(  );
		// The key matches the one AdView.Init queues with addTextureCustomer, so the mixed texture
		// lands in bannerImage.
		textureMixer.InitCustomer( tInfo.BanSprite, bannerImage );
	}
	
	// Update is called once per frame
	void Update () {


		System.DateTime		newLogicDatetime	= MT2.getDateToServerTime();		


		if( tInfo.validFlag == AdTableManager.BANNER_VALID_TYPE.VALID_RANGE ){
			System.TimeSpan		startTimeSpan	= newLogicDatetime - tInfo.BanStartTime;
			System.TimeSpan		endTimeSpan		= tInfo.BanEndTime - newLogicDatetime ;
			// The flag stays set each frame until the rebuild destroys this banner.
			if( startTimeSpan.Ticks < 0 || endTimeSpan.Ticks < 0 ) {
				parentAdView.cleanFlag = true ;
			}
		}else if( tInfo.validFlag == AdTableManager.BANNER_VALID_TYPE.VALID_DAYOFWEEK && newLogicDatetime.DayOfWeek != tInfo.BanDayOfWeek )
		{
			parentAdView.cleanFlag = true ;
		}
		

	}




}
