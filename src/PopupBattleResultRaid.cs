/*
 * Shows a raid battle-result popup that offers to create a private raid for one raid, after
 * playing a chained intro animation. Init wires the two buttons, fills the labels, looks up the
 * raid and its monster texture, and hides the panel and monster. Once the popup appears, each
 * tween's finish callback starts the next one, and the last callback unlocks the buttons. Confirm
 * sends a create request; its reply arrives in CreatePrivateRaidDelegate, which queues a PopupRaid
 * for the new raid. OnFinishedPopupRaid then trims the popup queue when that popup closes.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public class PopupBattleResultRaid : popupGameObject 
{
	[SerializeField]
	private UIImageButton buttonConfirm;
	[SerializeField]
	private UIImageButton buttonCancle;
	[SerializeField]
	private UITexture textureMonster;
	[SerializeField]
	private GameObject prefPanelDlgRaid;
	
	[SerializeField]
	private UILabel labelText00;
	[SerializeField]
	private UILabel labelText01;
	[SerializeField]
	private UILabel labelButtonConfirmText;	
	[SerializeField]
	private UILabel labelButtonCancleText;	

	[SerializeField]
	private UISprite spriteTitle;
	[SerializeField]
	private UISlicedSprite spriteScreen;
	[SerializeField]
	private Transform transformTitleDest;

	[SerializeField]
	private UIPanel panelPopup;

	/// <summary>
	/// Set only when Init finds the raid ID in RaidManager; Confirm later reads its raidID for the
	/// create request.
	/// </summary>
	private RaidManager.RaidInfo	raidInfo;
	/// <summary>
	/// Once set, Confirm only advances past this popup and does not send a second create request.
	/// </summary>
	private bool isMakePersonalRaid = false; // 레이드 폭파후 새로운 레이드를 만들어냈는가
	/// <summary>
	/// Both button handlers return early while this is true; only OnFinishedStartAnimation clears
	/// it.
	/// </summary>
	private bool isPlayingStartAnimation = true;

	public void Init(int raidID)
	{
		showBackgroundScreen = false;
		playStartEndAnimation = false;

		// Assigning replaces whatever handler was registered, so the reply to the request sent in
		// OnClickBtnConfirm is routed here.
		NetworkManager.Instance.CreatePrivateRaidDel = CreatePrivateRaidDelegate;
		
		UIEventListener.Get(buttonConfirm.gameObject).onClick = OnClickBtnConfirm;
		UIEventListener.Get(buttonCancle.gameObject).onClick = OnClickBtnCancle;

		labelText00.text = TextTableManager.Instance.getText(810056);
		labelText01.text = TextTableManager.Instance.getText(810057);
		labelButtonConfirmText.text = TextTableManager.Instance.getText(810000);
		labelButtonCancleText.text = TextTableManager.Instance.getText(810001);

		if (RaidManager.Instance.raidInfoDict.ContainsKey(raidID))
		{
			raidInfo = RaidManager.Instance.raidInfoDict[raidID];
			
			int monsterID = raidInfo.monsterID;
			MT2.EvolutionType grade = raidInfo.grade;
		
			MT2.SetMonsterTexture(textureMonster, monsterID, grade);
		}
		else
		{
		}

		// Both start invisible; OnFinishedBossSpriteFadeIn and OnFinishedTitleSpriteMove tween
		// them back to 1.
		panelPopup.alpha = 0f;
		textureMonster.alpha = 0f;
	}

	/// <summary>
	/// Handles the server reply to CreatePrivateRaid and returns true for success or error alike. A
	/// nonzero error changes no state, so Confirm can send the request again.
	/// </summary>
	bool CreatePrivateRaidDelegate( HostID remote, RmiContext rmiContext, short error, RaidList raidList, List<Parts> raidParts)
	{
		if (error == 0)
		{
			isMakePersonalRaid = true;
			int tmpRaidIDX = raidList.RaidIDX;
			// The new raid index is registered as new and then immediately marked as seen.
			NewManager.Instance.SetNew(NewManager.NewType.Raid, tmpRaidIDX);
			NewManager.Instance.SawNew(NewManager.NewType.Raid, tmpRaidIDX);
			// Requests a fresh raid list so the new raid appears; that reply is handled by another
			// delegate.
			NetworkManager.Instance.GetProxy().GetRaidList(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID);
			// Queues the raid popup for the created raid, with OnFinishedPopupRaid as its finish
			// callback, then runs the queue.
			PWManager.Instance.pwm.AddpopupRaid(raidList, 0, raidParts, OnFinishedPopupRaid);
			PWManager.Instance.pwm.executePopupSequence();
		}
		else
		{			
		}
		
		return true;
	}

	/// <summary>
	/// Scans the queue once for three popup types, then calls clearToppestPopup once each for
	/// PopupRaid and PopupBattleResultRaid if found. With both present, that is two clears. The
	/// queue resumes only when no PopupRaidList is queued and entries remain.
	/// </summary>
	void OnFinishedPopupRaid(int tag, PopupWindowManager.PopupReturnValue popupReturnValue)
	{
		bool isPopupRaidExistsInSequence = false;
		bool isPopupBattleResultRaidExistsInSequence = false;
		bool isPopupRaidListExistsInSequence = false;
		
		for (int i = 0;i < (PWManager.Instance.pwm.popupSequenceList.Count);i ++)
		{
			if (PWManager.Instance.pwm.popupSequenceList[i].GetComponent<PopupRaid>() != null)
				isPopupRaidExistsInSequence = true;
			if (PWManager.Instance.pwm.popupSequenceList[i].GetComponent<PopupBattleResultRaid>() != null)
				isPopupBattleResultRaidExistsInSequence = true;
			if (PWManager.Instance.pwm.popupSequenceList[i].GetComponent<PopupRaidList>() != null)
				isPopupRaidListExistsInSequence = true;
		}

		if (isPopupRaidExistsInSequence)
			PWManager.Instance.pwm.clearToppestPopup();
		if (isPopupBattleResultRaidExistsInSequence)
			PWManager.Instance.pwm.clearToppestPopup();

		// 레이드 뷰에서 가능한 팝업 갯수는 최대 2개 이므로
		// 여기서 여는 팝업이 PopupRaid 라면 팝업큐에 이것만 올라가있다. 
		// PopupRaidList 가 있으면 안됨
		// PopupBattleResult 가 있으면 안됨
		if (!isPopupRaidListExistsInSequence)
		{
			if (PWManager.Instance.pwm.popupSequenceList.Count > 0)
				PWManager.Instance.pwm.executePopupSequence();
		}
	}

	void OnClickBtnConfirm(GameObject go)
	{
		if (isPlayingStartAnimation)
			return;

		if (isMakePersonalRaid) // 기존의 생성한 팝업으로 넘어가라.
		{
			// popupNext with this popup's GUID moves the sequence past this result popup, on to
			// the already queued raid popup.
			PWManager.Instance.pwm.popupNext(popupGUID);
			return;
		}
		
		NetworkManager.Instance.GetProxy().CreatePrivateRaid(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, raidInfo.raidID);
	}

	void OnClickBtnCancle(GameObject go)
	{
		if (isPlayingStartAnimation)
			return;

		PWManager.Instance.pwm.popupNext(popupGUID);
	}

	public override void OnActualPopupAppear() 
	{
		StartAnimation();
	}

	public void StartAnimation()
	{
		// Fades the screen sprite to half opacity over 0.2 s. callWhenFinished is invoked by
		// method name on eventReceiver, so renaming any step method breaks the chain.
		TweenAlpha scrrenFadeInTween = TweenAlpha.Begin(spriteScreen.gameObject, 0.2f, 0.5f);
		scrrenFadeInTween.eventReceiver = this.gameObject;
		scrrenFadeInTween.callWhenFinished = "OnFinishedScreenFadeIn";
	}

	public void OnFinishedScreenFadeIn()
	{
		spriteTitle.alpha = 0f;
		// Doubling the scale and then tweening to half of it returns the title to its original
		// size. For example, 1 becomes 2 and shrinks back to 1 over 0.3 s.
		spriteTitle.transform.localScale *= 2;
		TweenScale titleCloseInTween = TweenScale.Begin(spriteTitle.gameObject, 0.3f, spriteTitle.gameObject.transform.localScale / 2);
		titleCloseInTween.eventReceiver = this.gameObject;
		titleCloseInTween.callWhenFinished = "OnFinishedTitleSpriteCloseOut";
		// Has no callback; it runs alongside the scale tween with the same 0.3 s duration.
		TweenAlpha titleFadeInTween = TweenAlpha.Begin(spriteTitle.gameObject, 0.3f, 1f);
	}

	public void OnFinishedTitleSpriteCloseOut()
	{
		TweenPosition titlePositionTween = TweenPosition.Begin(spriteTitle.gameObject, 0.2f, transformTitleDest.localPosition);
		// Holds the title in place for 0.5 s before the 0.2 s move to transformTitleDest.
		titlePositionTween.delay = 0.5f;
		titlePositionTween.eventReceiver = this.gameObject;
		titlePositionTween.callWhenFinished = "OnFinishedTitleSpriteMove";
	}

	public void OnFinishedTitleSpriteMove()
	{
		TweenAlpha spriteBossFadeInTween = TweenAlpha.Begin(textureMonster.gameObject, 0.3f, 1f);
		spriteBossFadeInTween.eventReceiver = this.gameObject;
		spriteBossFadeInTween.callWhenFinished = "OnFinishedBossSpriteFadeIn";
	}

	public void OnFinishedBossSpriteFadeIn()
	{
		TweenAlpha panelFadeInTween = TweenAlpha.Begin(panelPopup.gameObject, 0.3f, 1f);
		panelFadeInTween.eventReceiver = this.gameObject;
		panelFadeInTween.callWhenFinished = "OnFinishedStartAnimation";
	}

	public void OnFinishedStartAnimation()
	{
		isPlayingStartAnimation = false;
	}
}
