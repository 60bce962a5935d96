/*
 * Builds and runs the home-screen banner carousel. Init clears old banners and dots, keeps the ad
 * table entries whose date range or weekday matches server time, and creates one BannerList and
 * one dark dot for each. It also queues their sprites for grouped texture mixing under the
 * "ADVIEW" key. Update moves to the next page every BANNER_MOVE_TIME seconds of local time, moves
 * the white dot to the page nearest the panel offset, and rebuilds everything when a BannerList
 * sets cleanFlag. moveNextBanner tweens the panel one cellWidth left, wrapping back to zero, while
 * panelClipRangeMove keeps the panel clip on the moving offset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//홈의 배너 뷰
public class AdView : MonoBehaviour {

	public const float BANNER_MOVE_TIME		= 10.0f;
	public const float BANNER_BLOCK_WIDTH		= 18.0f;
	/// <summary>
	/// Passed to InitManager as the per-mix texture count, so banner sprites are fetched in groups
	/// of this size.
	/// </summary>
	public const int   TEXTURE_PER_ONE_MIX		= 10;
	[SerializeField] private UIGrid bannerGrid			= null;
	[SerializeField] private UISprite[] bannerPosition	= null;
	[SerializeField] private GameObject bannerList		= null;
	[SerializeField] private GameObject pointList		= null;
	[SerializeField] private GameObject bannerBlackPoint		= null;
	[SerializeField] private GameObject bannerWhitePoint		= null;
	/// <summary>
	/// Number of banners made by the last Init; zero turns off paging and dot tracking in Update.
	/// </summary>
	private int										bannerTotalCount;
	private GameObject								targetWhiteSprite;
	private System.DateTime							lastDatetime;
	/// <summary>
	/// Set by a BannerList whose entry has gone out of date; Update then rebuilds on its next run
	/// and clears it.
	/// </summary>
	public bool										cleanFlag;

	// Use this for initialization
	void Start () {
		// Seeds the auto-advance timer with the local clock, while banner validity uses server
		// time.
		lastDatetime = System.DateTime.Now;
	}

	public void Init(  )
	{
		// Server time decides which entries are shown, and BannerList.Update checks each banner
		// against the same clock again.
		System.DateTime		newLogicDatetime	= MT2.getDateToServerTime();		
		bannerTotalCount = 0 ;

		//기존 배너 삭제
		BannerList[] existList = gameObject.GetComponentsInChildren<BannerList>(true);
		foreach( BannerList banner in existList ) NGUITools.Destroy(banner.gameObject);

		//기존 하단배너 삭제
		UISprite[] pointBanner = pointList.GetComponentsInChildren<UISprite>(true);
		foreach( UISprite dot in pointBanner ) NGUITools.Destroy(dot.gameObject);

		//기존 텍스쿠쳐 삭제
		MTTextureMix.Instance.destroyPrevTextureMix( gameObject, "ADVIEW" );

		//배너 텍스쳐 전체 갯수가 공지류가 30개가 될것으로 예상, 10개씩 묶어서 DL 횟수를 줄인다.
		MTTextureMix textureMixer=gameObject.AddComponent< MTTextureMix >( );
		textureMixer.InitManager( "ADVIEW", TEXTURE_PER_ONE_MIX, false );

		if( AdTableManager.Instance.AdTableInfoDict.Count > 0 )
		{
			foreach( KeyValuePair< int, AdTableManager.AdTableInfo > pair in AdTableManager.Instance.AdTableInfoDict )
			{

				if( pair.Value.validFlag != AdTableManager.BANNER_VALID_TYPE.INVALID ) // invalid
				{
					if( pair.Value.validFlag == AdTableManager.BANNER_VALID_TYPE.VALID_RANGE )
					{
						System.TimeSpan		startTimeSpan	= newLogicDatetime - pair.Value.BanStartTime;
						System.TimeSpan		endTimeSpan		= pair.Value.BanEndTime - newLogicDatetime ;

						// A zero span passes, so both the start and end instants count as shown.
						if( startTimeSpan.Ticks < 0 || endTimeSpan.Ticks < 0 ) continue ; 


						textureMixer.addTextureCustomer( pair.Value.BanSprite, string.Format("Banner/NewBanner/{0}", pair.Value.BanSprite) );


						//배너리스트에 갯수 만큼 배너 생성
						GameObject bannerTemp = NGUITools.AddChild(bannerGrid.gameObject,  bannerList);
						//배너이미지 로드
						bannerTemp.GetComponent<BannerList>().Init( pair.Value, this );

						//하단 배너 네모 생성
						GameObject bannerPointTemp = NGUITools.AddChild(pointList, bannerBlackPoint);
						bannerPointTemp.transform.localScale = new Vector3(16.0f,16.0f,16.0f);
						// Dots step leftwards from x = 0 in creation order: with three banners
						// they sit at 0, -18 and -36.
						bannerPointTemp.transform.localPosition = new Vector3(-bannerTotalCount*BANNER_BLOCK_WIDTH,0,0);

						//배너카운트를 통해 이동할 배너 갯수 지정
						bannerTotalCount++;

					}
					else if( pair.Value.validFlag == AdTableManager.BANNER_VALID_TYPE.VALID_DAYOFWEEK && newLogicDatetime.DayOfWeek == pair.Value.BanDayOfWeek )
					{
						//서버에서 오늘 날짜와 일치하는 배너만 배너 생성
						textureMixer.addTextureCustomer( pair.Value.BanSprite, string.Format("Banner/NewBanner/{0}", pair.Value.BanSprite) );

						//배너리스트에 갯수 만큼 배너 생성
						GameObject bannerTemp = NGUITools.AddChild(bannerGrid.gameObject,  bannerList);
						//배너이미지 로드
						bannerTemp.GetComponent<BannerList>().Init( pair.Value, this );

						//하단 배너 네모 생성
						GameObject bannerPointTemp = NGUITools.AddChild(pointList, bannerBlackPoint);
						bannerPointTemp.transform.localScale = new Vector3(16.0f,16.0f,16.0f);
						bannerPointTemp.transform.localPosition = new Vector3(-bannerTotalCount*BANNER_BLOCK_WIDTH,0,0);

						//배너카운트를 통해 이동할 배너 갯수 지정
						bannerTotalCount++;
					}
				}
			}
		}


		//하단 배너 활성화되는 네모 / 디폴트는 가장 첫 배너
		targetWhiteSprite = NGUITools.AddChild(pointList, bannerWhitePoint);
		targetWhiteSprite.transform.localScale = new Vector3(16.0f,16.0f,16.0f);
		// Page p maps to the dot at -(count-1-p)*18, so page 0 uses the leftmost dot: with three
		// banners the white dot starts at -36. With no banners it lands at +18.
		targetWhiteSprite.transform.localPosition = new Vector3(-(bannerTotalCount-1)*BANNER_BLOCK_WIDTH,0,0);
		
		// Mixing starts only after all banner sprites above have been queued.
		textureMixer.startMixing();

	}

	void Update()
	{
		if( cleanFlag )
		{
			// Init destroys every banner, including the one that raised the flag, so the flag is
			// cleared afterwards and the grid is told to lay out the new children.
			Init();

			cleanFlag = false ;
			bannerGrid.repositionNow = true ;

		}

		if( 0 < bannerTotalCount ){

			//페이지 이동 타이머 시작
			System.DateTime curDatetime = System.DateTime.Now;
			System.TimeSpan tempSpan = curDatetime - lastDatetime;
		
			if( tempSpan.TotalSeconds >=  (double)BANNER_MOVE_TIME) {
				lastDatetime = curDatetime;
				moveNextBanner();
			}

			//하단 활성화 네모 관리
			Vector3 localPos = gameObject.GetComponent< UIPanel >().transform.localPosition;

			int addGap;
			// Rounds the panel offset to the nearest page: with cellWidth 600 and x = -1000, (1000
			// + 300) / 600 = 2, then clamped into 0 to count-1.
			addGap = (Mathf.Abs((int)localPos.x ) + (int)(bannerGrid.cellWidth/2) ) / (int)bannerGrid.cellWidth ;
			if( addGap < 0 ) addGap = 0;
			if( addGap >= bannerTotalCount ) addGap = bannerTotalCount-1;

			targetWhiteSprite.transform.localPosition = new Vector3(-(bannerTotalCount-1-addGap)*BANNER_BLOCK_WIDTH,0, -1);

		}

	}

	//페이지 이동
	public void moveNextBanner()
	{
		int targetBanner		= 0;
		float movPos			= 0.0f;
		
		//바운드 튀는거 방지용
		bannerGrid.GetComponent< UICenterOnChildWithStop >( ).StopMoving();
		
		Vector3 localPos = gameObject.GetComponent< UIPanel >().transform.localPosition;
		BannerList[] bannerTemp = bannerGrid.GetComponentsInChildren< BannerList >(true);
		// Unlike Update this truncates, so a panel between pages counts as the earlier one: x =
		// -1000 with cellWidth 600 gives page 1 and a target of -1200.
		targetBanner = Mathf.Abs((int)localPos.x) / (int)bannerGrid.cellWidth; 

		// The count includes inactive children; from the last page the panel wraps back to offset
		// 0.
		if( targetBanner == bannerTemp.GetLength(0) - 1){
			movPos = 0;
		}else{
			movPos =  -(targetBanner + 1)*bannerGrid.cellWidth;
		}

		TweenPosition.Begin( gameObject, 0.2f, new Vector3( movPos, gameObject.GetComponent< UIPanel >().transform.localPosition.y, 0.0f) );

		// Stops the previous clip-following loop before starting a new one; this also stops any
		// other coroutine on this component.
		StopAllCoroutines();
		StartCoroutine( panelClipRangeMove() );
		
	}

	/// <summary>
	/// Runs until stopped, copying the negated panel x into clipRange.x so the clipped window
	/// follows the tween. After each write the stored value matches, so it yields and updates once
	/// per frame.
	/// </summary>
	IEnumerator panelClipRangeMove()
	{
		Vector4 tempUIPanelPos = new Vector4(0.0f,0.0f,0.0f,0.0f);
		while(true)
		{
			if( tempUIPanelPos.x == GetComponent< UIPanel >().clipRange.x )
			{
				yield return null;
			}

			GetComponent< UIPanel >().clipRange = new Vector4(-transform.localPosition.x, GetComponent< UIPanel >().clipRange.y, GetComponent< UIPanel >().clipRange.z, GetComponent< UIPanel >().clipRange.w );

			tempUIPanelPos = GetComponent< UIPanel >().clipRange;
		}
	}

	/// <summary>
	/// Snaps clipRange.x to the panel's final offset if the per-frame loop has not caught up when a
	/// tween ends.
	/// </summary>
	private void endCoroutimeSafely(UITweener tween)
	{
		//루틴이 아직 진행중일때 즉, 0.2 보간시간이 끝나기 전에 0.2초짜리 보간이 끝났을 경우 대비
		if( GetComponent< UIPanel >().clipRange.x != -transform.localPosition.x)
		{
			GetComponent< UIPanel >().clipRange = new Vector4(-transform.localPosition.x, GetComponent< UIPanel >().clipRange.y, GetComponent< UIPanel >().clipRange.z, GetComponent< UIPanel >().clipRange.w );
		}
	}

	//배너의 버튼 클릭 처리
	public void buttonAction( bool pressedFlag )
	{
		// Releasing a banner restarts the countdown, so auto-advance waits a full BANNER_MOVE_TIME
		// after a touch.
		if( pressedFlag )
		{
			//배너가 눌려진 경우
		}
		else
		{
			// 타이머 초기화
			lastDatetime = System.DateTime.Now;	
		}
	}
}
