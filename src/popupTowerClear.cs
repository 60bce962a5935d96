/*
 * Shows the tower-clear reward popup and plays its entry animation. Init fills in the tower name,
 * icon and gained token count, and creates the Tiana panel hidden at its start point.
 * OnActualPopupAppear stops the BGM, plays the finish sound and starts a chain of NGUI tweens,
 * each naming the next step by method name through callWhenFinished. Update counts elapsed time,
 * so a tap on the large button closes the popup only after cantCloseInterval seconds.
 */
using UnityEngine;

public class popupTowerClear : popupGameObject {
	private const float cantCloseInterval = 4.0f;
	
	#region UIGameObject
	[SerializeField] GameObject largeBtnForTowerClear;
	
	#endregion
	
	#region UISlicedSprite
	[SerializeField] UISlicedSprite spriteScreen;
	#endregion
	
	#region UILabel
	[SerializeField] UILabel txtClearTowerName;
	[SerializeField] UILabel txtTokenCount;
	[SerializeField] UISprite spriteTowerIcon;
	#endregion
	
	#region Custom Panel
	[SerializeField] GameObject prefTiana;
	[SerializeField] PanelTianaBody panelTianaBody;
	#endregion
	
	#region UIPanel
	[SerializeField] Transform transformTianaDest;
	[SerializeField] Transform transformTianaStart;
	
	[SerializeField] UIPanel panelLight;
	
	[SerializeField] UIPanel panelTowerClearInfo;
	[SerializeField] UIPanel panelRewardInfo;
	
	[SerializeField] UILabel lblTowerReward;
	#endregion
	
	#region values
	

	
	float deltaSum = 0.0f;
	#endregion
	
	// Update is called once per frame
	void Update () {
		// Time stops accumulating once it reaches the 4-second limit, so the sum stays bounded.
		if(deltaSum < cantCloseInterval) {
			deltaSum += Time.deltaTime;
		}
	}
	
	#region Unity Function
	// Use this for initialization
	void Start () {
		UIEventListener.Get(largeBtnForTowerClear).onClick = OnClickLargeBtnForTowerClear;
		lblTowerReward.text = TextTableManager.Instance.getText( 810655 );
	}
	
	void OnClickLargeBtnForTowerClear( GameObject go ) {
		if(deltaSum >= cantCloseInterval) {
			PWManager.Instance.pwm.clearToppestPopup();
			PWManager.Instance.pwm.executePopupSequence();
		}
	}
	
	public void Init(int towerID, Consume token, int prevToken) {
		this.showBackgroundScreen = false;
		this.playStartEndAnimation = false;
		
		// The text and sprite come from the tower ID: for tower 1003, the text ID is 810349 + 3 =
		// 810352 and the sprite is 1003_towerIcon.
		txtClearTowerName.text 				= TextTableManager.Instance.getText( 810349 + ( towerID - 1000 ) );
		spriteTowerIcon.spriteName			= string.Format("{0}_towerIcon",towerID);
		
		// Shows the gain rather than the total: a new count of 25 against a previous 20 shows 5.
		int calToken = token.Count - prevToken;
		txtTokenCount.text					= string.Format( TextTableManager.Instance.getText( 810457 ), calToken );
		
		GameObject objTiana					= NGUITools.AddChild(this.gameObject, prefTiana);
		
		objTiana.transform.position			= transformTianaStart.position;
		
		panelTianaBody						= objTiana.GetComponent<PanelTianaBody>();
		panelTianaBody.SetTianaTexture(PopupTianaRoom.TianaPos.TIANA_TOWERCLEAR ,true);
		
		objTiana.SetActive (false);
	}
	
	public override void OnActualPopupAppear() {
		SoundManager.Instance.StopBGM();
		SoundManager.Instance.PlayUISFX( SoundManager.SFXUI.TowerFinish );
		StartAnimation();
	}
	#endregion
	
	#region Appear Animation
	public void StartAnimation() {
		
		//Image
		//First Screen Change
		TweenAlpha	ta = TweenAlpha.Begin ( spriteScreen.gameObject, 0.2f, 0.7f );
		ta.eventReceiver 	= this.gameObject; 
		ta.callWhenFinished = "OnFinishedScreenFadeIn";
		
	}
	
	public void OnFinishedScreenFadeIn() {
		
		//Tiana
		panelTianaBody.gameObject.SetActive(true);
		
		panelTianaBody.FadeIn(0.2f);
		
		TweenPosition	tp = TweenPosition.Begin( panelTianaBody.gameObject, 0.2f, transformTianaDest.localPosition);
		tp.eventReceiver 	= this.gameObject; 
		tp.callWhenFinished = "OnFinishedTianaAppear";
		
	}
	
	public void OnFinishedTianaAppear() {
		
		//Info
		float delay = 1.0f;
		
		TweenAlpha	ta = TweenAlpha.Begin ( panelTowerClearInfo.gameObject, delay, 1.0f );
		ta.eventReceiver 	= this.gameObject; 
		ta.callWhenFinished = "OnFinishedTowerClearInfoAppear";
		
		TweenAlpha.Begin ( panelLight.gameObject, delay, 1.0f );
	}
	
	public void OnFinishedTowerClearInfoAppear() {
		
		
		TweenAlpha.Begin ( panelRewardInfo.gameObject, 1.0f, 1.0f );
		
		
		
		return;
	}
	#endregion
}
