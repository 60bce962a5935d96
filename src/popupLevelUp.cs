/*
 * Plays the level-up popup, then steps through the notices it queues. Init makes the level texts
 * transparent, spawns Tiana hidden at her start point, builds the stat gain text, and queues one
 * hidden common popup per reward plus a closing message, counting them. When the popup appears, a
 * chain of tweens fades the screen, slides Tiana in, fades in the level texts and info, then runs
 * the queued sequence. Each queued popup's close lowers the count, and the large button closes
 * this popup only after the count reaches zero.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// popupLevelUp
/// 由玩家升級出現的Popup UI
/// 
public class popupLevelUp : popupGameObject
{
	const float cantCloseInterval = 4.0f;
	
	[SerializeField] private GameObject largeBtnForLevelUp;
	
	[SerializeField] private UISprite spriteLevelUp;
	[SerializeField] private UISprite spriteLight00;
	[SerializeField] private UISprite spriteLight01;
	
	[SerializeField] private UILabel lblLevel;		// 提示等級
	
	[SerializeField] private PanelTianaBody panelTianaBody;	// 提娜肢體
	[SerializeField] private GameObject prefTiana;			// 提娜
	
	[SerializeField] private Transform transformTianaDest;	// 提娜移動目標
	[SerializeField] private Transform transformTianaStart;	// 提娜起始位置
	
	[SerializeField] private GameObject anchorCenterObject;	// 放置提娜與背景的 Anchor(置中形式)
	
	[SerializeField] private UISlicedSprite spriteScreen;	// 背景漸淡

	[SerializeField] private UILabel lvlLevelInfo;
	
	[SerializeField] private UISprite spriteInfoFrame;
	
	private bool isPopupAfterBattle;
	
	private Vector3 tianaDestPos;
	
	private GameObject tianaRealObj;
	
	[SerializeField]
	GameObject GameObjectForSizeAdjust;
	
	float deltaSum;
	int levelUpInfoPopupCount;
	
	private void Update()
	{
		if (deltaSum < cantCloseInterval)
		{
			deltaSum += Time.deltaTime;
		}
	}

	private void Start()
	{
		UIEventListener.Get (largeBtnForLevelUp).onClick = new UIEventListener.VoidDelegate (OnClickLargeBtnForLevelUp);
	}

	void OnClickLargeBtnForLevelUp(GameObject go)
	{
		// Queued notices are still open while the count is above zero, so taps are ignored until
		// all of them are closed.
		if (levelUpInfoPopupCount <= 0)
		{
			// After a battle, the manager's popup sequence continues once this popup is cleared.
			if (isPopupAfterBattle)
			{
				PWManager.Instance.pwm.clearToppestPopup();
				PWManager.Instance.pwm.executePopupSequence();
			}
			else
			{
				PWManager.Instance.pwm.clearToppestPopup();
			}

			// Restores the music stopped in OnFinishedScreenFadeIn; both steps are gated by the
			// SFX mute flag.
			if (!SoundManager.Instance.isMuteSFX)
			{
				SoundManager.Instance.PlayBGM(SoundManager.Instance.lastBgmNumber);
			}
		}
	}
	
	public void Init(bool isPopupAfterBattle, Int16 prevMaxEnergy, Int16 prevMaxBp, Int16 prevMaxFriend, Dictionary<int, Consume> lvlupReward)
	{
		this.isPopupAfterBattle = isPopupAfterBattle;
		
		// 上層背景不變暗
		showBackgroundScreen = false;
		
		// 設定提示等級
		lblLevel.text = UserManager.Instance.userInfo.Lv.ToString();
		lblLevel.alpha = 0.0f;
		
		lvlLevelInfo.alpha = 0.0f;
		
		// 設定升級與光芒淡入
		spriteLevelUp.alpha = 0.0f;
		spriteLight00.alpha = 0.0f;
		spriteLight01.alpha = 0.0f;
		
		// 叫出提娜人體上半身
		tianaRealObj = NGUITools.AddChild(anchorCenterObject, prefTiana);
		
		// 設定提娜初始位置
		tianaRealObj.transform.position = transformTianaStart.position;
		// The field is replaced by the component on the spawned copy, so later fades act on that
		// copy.
		panelTianaBody = tianaRealObj.GetComponent<PanelTianaBody>();
		panelTianaBody.SetTianaTexture(PopupTianaRoom.TianaPos.TIANA_LEVELUP, true);
		
		// 紀錄提娜結束位置
		this.tianaDestPos = new Vector3(transformTianaDest.position.x,
										transformTianaDest.position.y,
										transformTianaDest.position.z);
		
		// 先隱藏提娜
		tianaRealObj.SetActive(false);
		
		// 檢查「提娜升級X次」的成就
		AchievementManager.Instance.CheckAchievement(AchievementManager.ObjectType.LevelUp, 0);
		// 設定提娜體力、BP、朋友數增加情形
		
		var deltaMaxEnergy = UserManager.Instance.userInfo.MaxEnergy - prevMaxEnergy;
		var deltaMaxBp = UserManager.Instance.userInfo.MaxBp - prevMaxBp;
		var deltaMaxFriend = UserManager.Instance.userInfo.MaxFriend - prevMaxFriend;
		
		// Each positive gain adds a line from its text template with the new max and the gain. For
		// example, max energy rising from 48 to 50 fills in 50 and 2. The last newline is trimmed.
		var lvlup_info = string.Empty;
		if (deltaMaxEnergy > 0)
			lvlup_info += string.Format("{0}\n",string.Format(TextTableManager.Instance.getText(810048), UserManager.Instance.userInfo.MaxEnergy, deltaMaxEnergy));
		if (deltaMaxBp > 0)
			lvlup_info += string.Format("{0}\n",string.Format(TextTableManager.Instance.getText(810049), UserManager.Instance.userInfo.MaxBp, deltaMaxBp));
		if (deltaMaxFriend > 0)
			lvlup_info += string.Format("{0}\n",string.Format(TextTableManager.Instance.getText(810050), UserManager.Instance.userInfo.MaxFriend, deltaMaxFriend));
		
		if (!lvlup_info.Equals(string.Empty))
			lvlup_info = lvlup_info.TrimEnd('\n');
		
		lvlLevelInfo.text = lvlup_info;
		
		// With no gains, the frame around the info text is hidden.
		if (deltaMaxEnergy <= 0 && deltaMaxBp <= 0 && deltaMaxFriend <= 0)
			spriteInfoFrame.gameObject.SetActive(false);
	
		if (lvlupReward != null)
		{
			foreach (KeyValuePair<int, Consume> lvlupUnit in lvlupReward)
			{
				// Each reward gets its own common popup, shrunk to scale zero and queued for
				// executePopupSequence.
				var obj = NGUITools.AddChild(popupParent.gameObject, Resources.Load("Prefab/popupCommon") as GameObject);
				
				// Keys 150000 to 150013 name an item looked up by the key; any other key names a
				// material looked up by the value's ClassID. Both use the same text template with
				// the name and count, and both set the present new mark.
				switch (lvlupUnit.Key)
				{
				case 150000:
				case 150001:
				case 150002:
				case 150003:
				case 150004:
				case 150005:
				case 150006:
				case 150007:
				case 150008:
				case 150009:
				case 150010:
				case 150011:
				case 150012:
				case 150013:
					obj.GetComponent<popupCommon>().Init(true, string.Format(TextTableManager.Instance.getText(810695), TextTableManager.Instance.getText(ItemTableManager.Instance[lvlupUnit.Key].ItemNameID), lvlupUnit.Value.Count), OnClosePopupLevelUpInfo, null, -1);
					DlgRoot.Instance.lm.SetNewMark(NewManager.NewType.Present, true);
				break;
				default:
					obj.GetComponent<popupCommon>().Init(true, string.Format(TextTableManager.Instance.getText(810695), TextTableManager.Instance.getText(MaterialManager.Instance[lvlupUnit.Value.ClassID].NameID), lvlupUnit.Value.Count), OnClosePopupLevelUpInfo, null, -1);
					DlgRoot.Instance.lm.SetNewMark(NewManager.NewType.Present, true);
				break;
				}
				obj.transform.localScale = new Vector3(0,0,0);
				
				popupSequenceList.Add(obj);
				levelUpInfoPopupCount ++;
			}
		}
		
		// A final message is always queued after the rewards. The count is therefore at least 1,
		// and the large button cannot close the popup before that message is closed.
		var message = NGUITools.AddChild(popupParent.gameObject, Resources.Load("Prefab/popupCommon") as GameObject);
		
		message.GetComponent<popupCommon>().Init(true, TextTableManager.Instance.getText(810706), OnClosePopupLevelUpInfo, null, -1);
		message.transform.localScale = new Vector3(0,0,0);
		
		popupSequenceList.Add(message);
		levelUpInfoPopupCount ++;
	}
	
	public override void OnActualPopupAppear()
	{
		StartAnimation();
	}
	
	public void StartAnimation()
	{
		// The tween chain passes callWhenFinished method names as strings sent to this object, so
		// renaming a handler breaks the chain.
		TweenAlpha tweenScreen = TweenAlpha.Begin(spriteScreen.gameObject, 0.2f, 0.7f);
		tweenScreen.eventReceiver = this.gameObject;
		tweenScreen.callWhenFinished = "OnFinishedScreenFadeIn";
	}
	
	// 背景完成之後要做的事
	public void OnFinishedScreenFadeIn()
	{
		if (!SoundManager.Instance.isMuteSFX)
		{
			SoundManager.Instance.StopBGM();
			SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.LevelUp);
		}
		
		// 開啟提娜
		panelTianaBody.gameObject.SetActive(true);
		
		// 使提娜淡入
		panelTianaBody.FadeIn(0.2f);
		
		// 提娜動畫
		TweenPosition tweenTiana = TweenPosition.Begin(this.tianaRealObj, 0.2f, this.tianaDestPos);
		tweenTiana.eventReceiver = this.gameObject;
		tweenTiana.callWhenFinished = "OnFinishedTianaAppear";
	}

	// 提娜出現完成，接下來要做的事
	public void OnFinishedTianaAppear()
	{
		float duration = 1.0f;
		
		// 上方中央文字淡入
		TweenAlpha tweenLevel = TweenAlpha.Begin(lblLevel.gameObject, duration, 1.0f);
		tweenLevel.eventReceiver = this.gameObject;
		tweenLevel.callWhenFinished = "OnFinishedUpperTextAppear";
		
		TweenAlpha.Begin(spriteLevelUp.gameObject, duration, 1.0f);
		
		TweenAlpha.Begin(spriteLight00.gameObject, duration, 1.0f);
		
		TweenAlpha.Begin(spriteLight01.gameObject, duration, 1.0f);
	}
	
	// 上方中央文字出現之後要做的事
	public void OnFinishedUpperTextAppear()
	{
		TweenAlpha.Begin(lvlLevelInfo.gameObject, 1.0f, 1.0f);
		
		// Tweening to the label's current local position leaves it in place, so this acts as a 1.5
		// s wait before the callback.
		TweenPosition tweenInfo = TweenPosition.Begin(lvlLevelInfo.gameObject, 1.5f, lvlLevelInfo.transform.localPosition);
		tweenInfo.eventReceiver = this.gameObject;
		tweenInfo.callWhenFinished = "OnFinishedLevelInfoAppear";
	}
	
	// 中間文字出現之後要做的事
	public void OnFinishedLevelInfoAppear()
	{
        // Shows the queued reward and message popups now that the animation has finished.
        executePopupSequence();
	}
	
	/// <summary>
	/// 點擊「關閉」
	/// </summary>
	void OnClosePopupLevelUpInfo()
	{
		// Each close lowers the count checked by the large button and moves to the next queued
		// popup.
		levelUpInfoPopupCount --;
		popupNext();
	}
}
