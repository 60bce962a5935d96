/*
 * Shows a friend's profile popup with their name and level, last connect time, leader monster
 * image, name and level, the leader skill, and the monster's alignment, rarity and species icons.
 * Init fills the popup and stores the friend in frInfo, which every button handler and network
 * callback reads afterwards. Each server request sets its callback on NetworkManager just before
 * sending, and a successful callback queues the next popup through PWManager. Deleting a friend
 * first asks for confirmation; on success the friend is removed from UserManager's list, the
 * friend count is updated and the YesBtnClicked callback given to Init is invoked.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using Nettention.Proud;

public class popupFriendInfo : popupGameObject 
{
	[SerializeField] private UISprite spritePopupTitle_Invitation;
	[SerializeField] private UISprite spriteMonsterBlank;
	[SerializeField] private UITexture spriteMonsterImage;

	[SerializeField] private UILabel txtUserName;
	[SerializeField] private UILabel lblTime;
	[SerializeField] private UILabel txtTime;
	[SerializeField] private UILabel lblLeader;
	[SerializeField] private UILabel txtMonsterName;
	[SerializeField] private UILabel lblLeaderBonus;
	[SerializeField] private UILabel txtSkillInfo;
	[SerializeField] private UILabel txtAchivementNextBtn;
	[SerializeField] private UILabel txtMessageNextBtn;
	[SerializeField] private UILabel txtDelNextBtn;

	[SerializeField] private GameObject btnAchievements;
	[SerializeField] private GameObject btnMessage;
	[SerializeField] private GameObject btnDel;
	[SerializeField] private GameObject btnArrow;
	[SerializeField] private GameObject btnClose;

	[SerializeField] private UISprite Sprite_Alignment;
	[SerializeField] private UISprite Sprite_Rarity;
	[SerializeField] private UISprite Sprite_Species;

	private YesBtnClicked del;
	private Friend frInfo;

	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(btnAchievements).onClick 		= OnClickBtnAchievements;		
		UIEventListener.Get(btnMessage).onClick 		= OnClickBtnMessage;		
		UIEventListener.Get(btnDel).onClick 		= OnClickBtnDel;		
		UIEventListener.Get(btnArrow).onClick		= OnClickBtnArrow;		
		UIEventListener.Get(btnClose).onClick 		= OnClickBtnClose;		
	}

	void OnClickBtnAchievements(GameObject go)
	{
		NetworkManager.Instance.GetUserAchievementDel	= GetUserAchievementDelegate;
		NetworkManager.Instance.GetProxy().GetUserAchievement(Const.SERVERID, RmiContext.ReliableSend,frInfo.AccountIDX);
	}

	void OnClickBtnMessage(GameObject go)
	{
		PWManager.Instance.pwm.AddPopupMessageSend(frInfo.AccountIDX,string.Empty);
		PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnDel(GameObject go)
	{
		PWManager.Instance.pwm.AddPopupCommon(false,string.Format(TextTableManager.Instance.getText(810026),frInfo.Name),BtnDelYesDelegate,BtnDelNoDelegate);
		PWManager.Instance.pwm.executePopupSequence();
	}
	
	void OnClickBtnArrow(GameObject go)
	{
		// When the friend's ClassID is 29999 the arrow button does nothing and no request is sent.
		if(frInfo.ClassID == 29999) return;

		NetworkManager.Instance.GetMonsterInfoDel			= GetMonsterInfoDelegate;
		NetworkManager.Instance.GetProxy().GetMonsterInfo(Const.SERVERID, RmiContext.ReliableSend, frInfo.MonsterIDX);
	}
	
	void OnClickBtnClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}

	void BtnDelYesDelegate()
	{
		NetworkManager.Instance.SetDelFriendDel			= SetDelFriendDelegate;
		// The confirmation popup is closed right after sending, without waiting for the result;
		// SetDelFriendDelegate handles the reply later.
		NetworkManager.Instance.GetProxy().SetDelFriend(Const.SERVERID, RmiContext.ReliableSend, UserManager.Instance.accountID, frInfo.AccountIDX);

		PWManager.Instance.pwm.clearToppestPopup();
	}
	
	void BtnDelNoDelegate()
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}


	/// <summary>
	/// The del callback is stored here and only invoked after a successful delete reply.
	/// </summary>
	public void Init(Friend fr,YesBtnClicked del)
	{
		this.del = del;

		// With this spec flag on, the message button is hidden and the two outer buttons move a
		// third of the gap toward the middle. For example, if achievements, message and delete sit
		// at x 0, 300 and 600, they end up at x 100 and 500.
		if(MT2.Instance.specs.SDK_KAKAO_001)
		{
			// Both offsets are measured from the original positions, before btnMessage is
			// deactivated.
			Vector3 vec = btnMessage.gameObject.transform.position - btnAchievements.gameObject.transform.position;
			btnAchievements.gameObject.transform.position += vec / 3.0f;
			
			vec = btnDel.gameObject.transform.position - btnMessage.gameObject.transform.position;
			btnDel.gameObject.transform.position -= vec / 3.0f;

			btnMessage.gameObject.SetActive(false);
		}

		// For ClassID 1001 and Evolution 2 this gives the frame name "mb_1001_2" and the image
		// path "monsterBox/monsterBox_Image/mb_1001_2".
		string imgFrameName = string.Format("mb_{0}_{1}",fr.ClassID,fr.Evolution);
		string imgName      = string.Format("{0}mb_{1}_{2}","monsterBox/monsterBox_Image/",fr.ClassID,fr.Evolution);
		AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(spriteMonsterImage,imgFrameName,imgName,null);

		txtUserName.text 		= new StringBuilder().AppendFormat("{0} [LV {1}]",fr.Name,fr.Level).ToString();
		lblTime.text			= TextTableManager.Instance.getText(810071);
		lblLeader.text			= TextTableManager.Instance.getText(810142);

		string monName;
		// An enhanced monster's name gets the text of entry 810463 in front of it, separated by a
		// space.
		if(fr.Enhance > 0)
		{
			monName	= string.Format("{0} {1}",TextTableManager.Instance.getText(810463),
			                                  TextTableManager.Instance.getText(MonsterInfoManager.Instance[fr.ClassID].MonNameTextID));
			
		}
		else
		{
			monName = TextTableManager.Instance.getText(MonsterInfoManager.Instance[fr.ClassID].MonNameTextID);
		}


		txtMonsterName.text 	= new StringBuilder().AppendFormat("{0} [LV {1}]",monName,fr.MonsterLevel).ToString();
		lblLeaderBonus.text		= string.Format(TextTableManager.Instance.getText(810511),
		                                        TextTableManager.Instance.getText(SkillTableManager.Instance[fr.SkillID].NameID));


		txtSkillInfo.text 		= TextTableManager.Instance.getText(SkillTableManager.Instance[fr.SkillID].DescriptionID);

		txtAchivementNextBtn.text	= TextTableManager.Instance.getText(810112);
		txtMessageNextBtn.text		= TextTableManager.Instance.getText(810113);
		txtDelNextBtn.text			= TextTableManager.Instance.getText(810114);
		txtTime.text			= DateTimeManager.Instance.setLastConnectTimeTxt(fr.LoginDate);

		// frInfo is set only after all the labels are filled; the click handlers dereference it,
		// so they must not run before Init.
		frInfo					= fr;

		//icon_dark icon_neutrality icon_light
		switch(MonsterInfoManager.Instance[frInfo.ClassID].Alignment)
		{
		case Const.ALIGNMENT_DARK: 		Sprite_Alignment.spriteName="icon_dark"; 		break;
		case Const.ALIGNMENT_NEUTRAL:	Sprite_Alignment.spriteName="icon_neutrality"; 	break;
		case Const.ALIGNMENT_LIGHT:		Sprite_Alignment.spriteName="icon_light"; 		break;
		}

		//icon_rarity common
		switch(MonsterInfoManager.Instance[frInfo.ClassID].Rarity)
		{
		case Const.RARITY_numOne		 : Sprite_Rarity.spriteName = "icon_rarity common";    	break;
		case Const.RARITY_numTwo		 : Sprite_Rarity.spriteName = "icon_rarity uncommon";    	break;
		case Const.RARITY_numThree		 : Sprite_Rarity.spriteName = "icon_rarity rare";    	break;
		case Const.RARITY_numFour		 : Sprite_Rarity.spriteName = "icon_rarity legend";    	break;
		case Const.RARITY_numFive		 : Sprite_Rarity.spriteName = "icon_rarity unique";    	break;
		}

		//icon_humanoid
		switch(MonsterInfoManager.Instance[frInfo.ClassID].Species)
		{
		case Const.SPECIES_ANCIENT 	: 	Sprite_Species.spriteName = "icon_ancient";		break;
		case Const.SPECIES_HUMANOID:    Sprite_Species.spriteName = "icon_humanoid";   	break;
		case Const.SPECIES_IMMORTAL:    Sprite_Species.spriteName = "icon_immortal";    break;
		case Const.SPECIES_PHANTOM :    Sprite_Species.spriteName = "icon_spirit";      break;	
		case Const.SPECIES_UNDEAD  : 	Sprite_Species.spriteName = "icon_undead";      break;
		case Const.SPECIES_wildbeast:	Sprite_Species.spriteName = "icon_wild beast";  break;
		}
		// Reborn monsters swap the blank frame sprite; otherwise it keeps its prefab sprite.
		if(fr.Reborn > 0)
		{
			spriteMonsterBlank.spriteName = "monsternext-03";
		}
	}

	//FRIEND_DEL
	bool SetDelFriendDelegate(HostID remote, RmiContext rmiContext, System.Int16 error, User user )
	{
		// The Int16 error code is compared against errorType values cast to int. The default case
		// does nothing, so no message is shown for other codes.
		switch(error)
		{
		case (int)errorType.NoError: 	
			{
				UserManager.Instance.friendList.Remove(frInfo);
				// The friend count is recomputed from the list size after the removal, not
				// decremented, and cast to Int16.
				UserManager.Instance.userInfo.CurrentFriend = (System.Int16)UserManager.Instance.friendList.Count;
				SoundManager.Instance.PlayUISFX(SoundManager.SFXUI.Remove);

				// The owner's refresh callback runs only on success and only if one was given.
				if(del != null) del();
			}break;
		case (int)errorType.WrongFriendDelLimitTime:
			{
				// Entry 810009 is shown when the server refuses the delete with
				// WrongFriendDelLimitTime.
				PWManager.Instance.pwm.AddPopupCommonConfirm(TextTableManager.Instance.getText(810009));
				PWManager.Instance.pwm.executePopupSequence();
			}break;
		default:
			{
			}break;
		}


		// Every callback in this class returns true, whatever the error code.
		return true;
	}

	bool GetMonsterInfoDelegate(HostID remote, RmiContext rmiContext, System.Int16 error, Monster monster )
	{
		errorType result = (errorType)error;
		switch(result)
		{
		// Only a successful reply opens the monster detail popup; any other error is ignored
		// silently.
		case errorType.NoError: 
			{
				PWManager.Instance.pwm.AddPopupFriendMonsterDetailInfo(monster);
				PWManager.Instance.pwm.executePopupSequence();
			}
			break;
		default:
			{
			}
			break;
		}
		return true;
	}


	bool GetUserAchievementDelegate(HostID remote, RmiContext rmiContext, System.Int16 error, Dictionary<int,Property> props)
	{
		errorType result = (errorType)error;
		switch(result)
		{
		case errorType.NoError: 
			{
				// The achievement popup shows the friend's name and AP taken from frInfo, together
				// with the props returned by the server.
				PWManager.Instance.pwm.AddpopupAchievement(frInfo.Name, frInfo.AP, props);
				PWManager.Instance.pwm.executePopupSequence();
			}
			break;
		default:
			{
			}
			break;
		}
		
		return true;
	}
}
