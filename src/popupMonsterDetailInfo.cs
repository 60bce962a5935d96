/*
 * Shows a detail popup for one monster and runs its actions: training, evolution, rebirth,
 * deletion and token revival. Init fills the labels, stats, skill slots, artwork and button states
 * from the Monster record and the lookup tables. InitFromPopupSelectMonster and InitFriendVersion
 * call Init and then change which action buttons are shown. Start wires the clicks and the rebirth
 * reply handler, and Update refreshes the recovery countdown and event badges every frame.
 * Handlers queue prompts on the PWManager popup sequence, send server requests when confirmed, and
 * re-run Init from the reply handlers. The monInfo field is read by Update and most handlers, so
 * one of the Init methods must run before them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using Nettention.Proud;

public class popupMonsterDetailInfo : popupGameObject
{
	/// <summary>
	/// Duration in seconds of each half of the rebirth flash: the fade to white in
	/// MonsterRebornDelegate and the fade back in OnMovingReboneAnimation.
	/// </summary>
	public const float POPUPMONSTERDETAILINFO_SPRITE_WHITE_IN = 1.0f;

	[SerializeField] GameObject btnClose;
	[SerializeField] public GameObject btnTraining;
	[SerializeField] public GameObject btnEvolution;
	[SerializeField] GameObject btnReborn;
	[SerializeField] GameObject btnMonsterDelete;
	[SerializeField] public GameObject btnRevival;

	[SerializeField] UISprite spriteMonsterNameOutLine;
	[SerializeField] UILabel monsterName;
	[SerializeField] UILabel textAttack;
	[SerializeField] UILabel textHP;
	[SerializeField] UILabel textDef;
	[SerializeField] UILabel txtLevel;
	[SerializeField] UILabel txtMonsterComment;

	[SerializeField] UILabel lbl_exp;
	[SerializeField] UILabel txt_Exp;
	[SerializeField] UILabel txt_MaxLevel;
	[SerializeField] UILabel txt_LeaderSkillInfo;
	[SerializeField] UISlider monsterExpBar;
	/// <summary>
	/// SkillIcons, SkillLevelIcons and SkillBtns are indexed 0 to 2 in parallel with Skill1 to
	/// Skill3, so setSkillSlot needs at least three entries in each.
	/// </summary>
	[SerializeField] UISprite[] SkillIcons;
	[SerializeField] UISprite[] SkillLevelIcons;

	[SerializeField] UITexture characterTexture;

	[SerializeField] GameObject Attribute;
	[SerializeField] GameObject Tribe;
	[SerializeField] GameObject UpgradeClass;
	[SerializeField] GameObject EvolutionInfo;

	[SerializeField] UILabel lbl_Life;
	[SerializeField] UILabel lbl_Attack;
	[SerializeField] UILabel lbl_Defence;
	[SerializeField] UILabel lbl_Leaderskill;
	[SerializeField] UILabel LabelDeleteTxt;

	[SerializeField] UILabel LabelRevivalTxt;

	[SerializeField] UILabel txtTrainingBtn;

	[SerializeField] UILabel txtEvolutionBtn;
	[SerializeField] UILabel txtRebornBtn;
	[SerializeField] UILabel txtRebornCount;
	[SerializeField] GameObject[] SkillBtns;
	[SerializeField] GameObject popupSkill_info;
	[SerializeField] UILabel txtSkillInfo;
	[SerializeField] UILabel txtSkillName;
	[SerializeField] UILabel txtEventExp;
	/// <summary>
	/// Shown together with the grey shader while the monster has a countdown entry in
	/// monSlotRegenTimeDict.
	/// </summary>
	[SerializeField] GameObject recoveryObject;
	[SerializeField] UILabel lblRecovery;
	[SerializeField] UILabel txtRecoveryTime;
	/// <summary>
	/// Swapped onto characterTexture: GreyTexture during recovery, TransparentColored otherwise.
	/// </summary>
	[SerializeField] Shader GreyTexture;
	[SerializeField] Shader TransparentColored;
	[SerializeField] UISprite spriteRarityDeco;

	/// <summary>
	/// The monster on display; only Init assigns it.
	/// </summary>
	Monster monInfo;
	Monster friendMonInfo;
	/// <summary>
	/// The selection list this popup was opened from, or null. InitFromPopupSelectMonster sets it
	/// after Init. It decides how close, rebirth and removal restore the screen.
	/// </summary>
	public PopupMonsterSelect pms;

	[SerializeField] public GameObject eventExp;
	[SerializeField] public UILabel lblEventExp;
	[SerializeField] public UILabel txtEventExp2;

	[SerializeField] public GameObject eventSkill;
	[SerializeField] public UILabel lblEventSkill;
	[SerializeField] public UILabel txtEventSkill;

	void Start()
	{
		// Clicking the monster artwork closes the popup, the same as the close button.
		UIEventListener.Get(btnClose).onClick = OnClickBtnClose;
		UIEventListener.Get(btnTraining).onClick = OnClickBtnTraining;
		UIEventListener.Get(btnEvolution).onClick = OnClickBtnEvolution;
		UIEventListener.Get(btnMonsterDelete).onClick = OnClickBtnMonsterDelete;
		UIEventListener.Get (btnReborn).onClick = OnClickBtnReborn;
		UIEventListener.Get(characterTexture.gameObject).onClick = OnClickBtnClose;
		UIEventListener.Get(btnRevival).onClick = OnClickBtnRevival;	
		
		// Plain assignment replaces any earlier handler, so rebirth replies go to the popup that
		// started most recently.
		NetworkManager.Instance.MonsterRebornDel = MonsterRebornDelegate;
	}

	// Update is called once per frame
	void Update()
	{
		// Reads the shared UserManager record rather than monInfo, so a change there shows up on
		// the next frame. A monster missing from that dictionary, such as a friend's, always takes
		// the else branch.
		if ( UserManager.Instance.monInfo.ContainsKey( this.monInfo.MonsterIDX )
			&& UserManager.Instance.monInfo[ this.monInfo.MonsterIDX ].RegenTime > 0 
			&& UserManager.Instance.monSlotRegenTimeDict.ContainsKey(this.monInfo.MonsterIDX) )
		{
			txtRecoveryTime.text = UserManager.Instance.monSlotRegenTimeDict[this.monInfo.MonsterIDX].strRecoveryTime;
		}
		else
		{
			// Undoes the grey look set by Init once recovery no longer applies.
			characterTexture.shader = TransparentColored;
			recoveryObject.SetActive(false);
		}
		
		// Event multipliers from the server; only values above 1 show a badge. For example, 1.5
		// shows "x 1.5".
		float exp = MT2.Instance.serverEventDataGet(ServerEventDataType.MONSTER_EXP_UP);
		float skillExp = MT2.Instance.serverEventDataGet(ServerEventDataType.MONSTER_SKILL_UP);

		if (exp > 1)
		{
			eventExp.SetActive(true);
			lblEventExp.text = "EXP";
			txtEventExp2.text = string.Format("x {0}", exp);
		}
		else
		{
			eventExp.SetActive(false);
		}
			
		if (skillExp > 1)
		{
			eventSkill.SetActive(true);
			lblEventSkill.text = "SKILL LV UP";
			txtEventSkill.text = string.Format("x {0}", skillExp);
			// Places the skill badge relative to the EXP badge. It sits 35 units lower when both
			// are shown, and 12 units below the EXP badge's spot when that badge is hidden.
			if (exp > 1)
				eventSkill.transform.localPosition = new Vector3(
					eventSkill.transform.localPosition.x,
					eventExp.transform.localPosition.y - 35.0f,
					eventSkill.transform.localPosition.z);
			else
				eventSkill.transform.localPosition = new Vector3(
					eventSkill.transform.localPosition.x,
					eventExp.transform.localPosition.y - 12.0f,
					eventSkill.transform.localPosition.z);
		}
		else
		{
			eventSkill.SetActive(false);
		}
	}

	void OnClickBtnRevival(GameObject go)
	{
		// Only offered while regenerating. The 10 passed into the prompt matches the token check
		// in OnClickYesQuickRecoverByUsingToken.
		if ( monInfo.RegenTime > 0 )
		{
			PWManager.Instance.pwm.AddPopupCommon(false, string.Format( TextTableManager.Instance.getText(810455), 10), OnClickYesQuickRecoverByUsingToken);
			PWManager.Instance.pwm.executePopupSequence();
		}
	}
	
	/// <summary>
	/// Closes the prompt first, then either sends the regeneration request through the lab main
	/// script or chains a purchase prompt. The token balance is checked when the player confirms,
	/// not when the prompt opens.
	/// </summary>
	void OnClickYesQuickRecoverByUsingToken()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		
		if ( UserManager.Instance.userInfo.Token >= 10 )
		{
			PWManager.Instance.pwm.LabMainScript().sendMonsterRegeneration(monInfo);
		}
		else
		{
			PWManager.Instance.pwm.AddPopupCommon(false, TextTableManager.Instance.getText(810006), OnClickYesBuyToken);
			PWManager.Instance.pwm.executePopupSequence();
		}
	}
	
	/// <summary>
	/// Replaces the purchase prompt with the token shop.
	/// </summary>
	void OnClickYesBuyToken()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		PWManager.Instance.pwm.AddpopupShopToken();
		PWManager.Instance.pwm.executePopupSequence();
	}

	/// <summary>
	/// Press handler registered by setSkillSlot. state is true while the slot is held, which shows
	/// the tooltip, and false on release, which hides it and clears its text. The next two handlers
	/// do the same for Skill2 and Skill3.
	/// </summary>
	void OnClickSkillBtn0(GameObject go, bool state)
	{
		if(state)
		{
			popupSkill_info.SetActive(true);
			txtSkillName.text = TextTableManager.Instance.getText(SkillTableManager.Instance[monInfo.Skill1].NameID);
			txtSkillInfo.text = TextTableManager.Instance.getText(SkillTableManager.Instance[monInfo.Skill1].DescriptionID);
		}
		else
		{
			popupSkill_info.SetActive(false);
			txtSkillName.text = string.Empty;
			txtSkillInfo.text = string.Empty;	
		}
	}

	void OnClickSkillBtn1(GameObject go, bool state)
	{
		if(state)
		{
			popupSkill_info.SetActive(true);
			txtSkillName.text = TextTableManager.Instance.getText(SkillTableManager.Instance[monInfo.Skill2].NameID);
			txtSkillInfo.text = TextTableManager.Instance.getText(SkillTableManager.Instance[monInfo.Skill2].DescriptionID);
		}
		else
		{
			popupSkill_info.SetActive(false);
			txtSkillName.text = string.Empty;
			txtSkillInfo.text = string.Empty;
		}
	}

	void OnClickSkillBtn2(GameObject go, bool state)
	{
		if(state)
		{
			popupSkill_info.SetActive(true);
			txtSkillName.text = TextTableManager.Instance.getText(SkillTableManager.Instance[monInfo.Skill3].NameID);
			txtSkillInfo.text = TextTableManager.Instance.getText(SkillTableManager.Instance[monInfo.Skill3].DescriptionID);
		}
		else
		{
			popupSkill_info.SetActive(false);
			txtSkillName.text = string.Empty;
			txtSkillInfo.text = string.Empty;

		}
	}

	/// <summary>
	/// Rebirth needs evolution 2, level at or above MaxLevel, and fewer rebirths than the table's
	/// Rebirth_Count; any other case shows the message at the end. The token cost is 3 for RARE, 5
	/// for LEGEND, 10 for UNIQUE and 0 for any other rarity.
	/// </summary>
	void OnClickBtnReborn(GameObject go)
	{
		MonsterInfo monsterInfo = MonsterInfoManager.Instance[ monInfo.ClassID ];
		int reqPoint = 0;
		if((monInfo.Evolution == 2) && (monInfo.Level >= monInfo.MaxLevel) && ( monInfo.Reborn < monsterInfo.Rebirth_Count ))
		{
			int myPoint = (int)UserManager.Instance.userInfo.Token;
			int reqToken = 0;
			if ( monInfo.Rarity == Monster.e_rarity.RARE )
			{
				reqToken = 3;
			}
			else if ( monInfo.Rarity == Monster.e_rarity.LEGEND )
			{
				reqToken = 5;
			}
			else if ( monInfo.Rarity == Monster.e_rarity.UNIQUE )
			{
				reqToken = 10;
			}

			// Too few tokens opens the token purchase dialog instead of the prompt.
			if (myPoint >= reqToken)
			{
				string monsterName;
				// Enhanced monsters get an extra text prefix before their name, the same as in
				// Init.
				if ( monInfo.Enhance > 0 )
				{
					monsterName = string.Format( "{0} {1}",
						                            TextTableManager.Instance.getText(810463),
						                            TextTableManager.Instance.getText(monsterInfo.MonNameTextID) );
				}
				else
				{
					monsterName = TextTableManager.Instance.getText( monsterInfo.MonNameTextID );
				}

				// reqPoint is the gap between the threshold for the next rebirth and the previous
				// one. For example, Reborn 1 with Rebirth_1 100 and Rebirth_2 250 gives 150. With
				// Reborn at 5 or more, no case matches and it stays 0.
				switch ( monInfo.Reborn )
				{
				case 0:
					reqPoint = monsterInfo.Rebirth_1;
					break;
				case 1:
					reqPoint = monsterInfo.Rebirth_2 - monsterInfo.Rebirth_1;
					break;
				case 2:
					reqPoint = monsterInfo.Rebirth_3 - monsterInfo.Rebirth_2;
					break;
				case 3:
					reqPoint = monsterInfo.Rebirth_4 - monsterInfo.Rebirth_3;
					break;
				case 4:
					reqPoint = monsterInfo.Rebirth_5 - monsterInfo.Rebirth_4;
					break;
				}
				
				// A free rebirth uses a prompt with no token argument; otherwise the token cost is
				// the first format argument.
				if(reqToken == 0)
				{
					PWManager.Instance.pwm.AddPopupCommon( false, string.Format(TextTableManager.Instance.getText(810641), monsterName, reqPoint ), OnClosedPopupCommonRebirthYes);
				}
				else
				{
					PWManager.Instance.pwm.AddPopupCommon( false, string.Format(TextTableManager.Instance.getText(810464), reqToken, monsterName, reqPoint ), OnClosedPopupCommonRebirthYes);
				}
				PWManager.Instance.pwm.executePopupSequence();
			}
			else
			{
				DlgRoot.Instance.ShowTokenPurchaseDlg2(0);
			}
		}
		else
		{
			PWManager.Instance.pwm.AddPopupCommon( true, TextTableManager.Instance.getText(810551), OnClosedPopupCommon );
			PWManager.Instance.pwm.executePopupSequence();
		}
	}

	void OnClosedPopupCommon()
	{
		PWManager.Instance.pwm.clearToppestPopup();
		
	}

	/// <summary>
	/// Runs when rebirth is confirmed. It clears the prompt, restores the background when opened
	/// from the list, then sends the request; the reply arrives in MonsterRebornDelegate.
	/// </summary>
	void OnClosedPopupCommonRebirthYes()
	{
		PWManager.Instance.pwm.clearToppestPopup();

		if(pms != null)
		{
			StartCoroutine( PWManager.Instance.pwm.setOriginalBackGround( null ) );
		}

		NetworkManager.Instance.GetProxy().MonsterReborn(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, monInfo.MonsterIDX);
	}

	/// <summary>
	/// If the source list is hidden, re-show it and close at once. Otherwise restore the background
	/// first and close from its callback; this includes the case where the list is already visible.
	/// </summary>
	void OnClickBtnClose(GameObject go)
	{
		if( pms != null && !pms.gameObject.activeSelf )
		{
			pms.gameObject.SetActive(true);

			_OnClickBtnClose();
		}
		else
		{
			StartCoroutine( PWManager.Instance.pwm.setOriginalBackGround( _OnClickBtnClose ) );
		}
	}
	
	void _OnClickBtnClose()
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}

	public void OnClickBtnTraining(GameObject go)
	{
		// Training is refused while the monster regenerates. Otherwise the training popup opens
		// with UpdateInfoDel as its refresh callback.
		if ( monInfo.RegenTime > 0 )
		{
			PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText(810640) );
			PWManager.Instance.pwm.executePopupSequence();
		}
		else
		{
			popupMonsterTraining popup = PWManager.Instance.pwm.AddPopupMonsterTraining(monInfo, PopupMonsterCoinBox.CoinBoxType.TrainingMatarial, RefreshDelegate);
			popup.setDelegate(UpdateInfoDel);
			PWManager.Instance.pwm.executePopupSequence();
		}
	}
	
	void RefreshDelegate()
	{
	}
	
	/// <summary>
	/// Reloads the display after training, evolution or rebirth. Slots 0 to 2 mean a party member,
	/// whose record is taken from the lab grid slot so party stats match. Any other result reads
	/// UserManager.monInfo, whose indexer throws if the monster is no longer there.
	/// </summary>
	public void UpdateInfoDel()
	{
		int slot = UserManager.Instance.isMainMonGuidSelected( monInfo.MonsterIDX );

		if( slot >= (int)0 &&  slot <= (int)2 )
		{
			Monster m = PWManager.Instance.pwm.LabMainScript().monsterListGrid.GetComponent<monsterListGrid>().monsterSlot[slot].getMonInfo();
			Init( m, slot );
		}
		else
		{
			Init( UserManager.Instance.monInfo[ this.monInfo.MonsterIDX ], -1 );
		}
	}

	public void OnClickBtnEvolution(GameObject go)
	{
		// Passes pms on and refreshes through UpdateInfoDel when the reinforcement popup reports
		// back.
		popupMonsterReinforcement popup = PWManager.Instance.pwm.AddPopupMonsterReinforcement(monInfo, pms);
		popup.setDelegate(UpdateInfoDel);
		PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnMonsterDelete(GameObject go)
	{
		string monsterName;
		if ( monInfo.Enhance > 0 )
		{
			monsterName = string.Format("{0} {1}",
				                            TextTableManager.Instance.getText(810463),
				                            TextTableManager.Instance.getText(MonsterInfoManager.Instance[ monInfo.ClassID ].MonNameTextID) );
		}
		else
		{
			monsterName = TextTableManager.Instance.getText(MonsterInfoManager.Instance[ monInfo.ClassID ].MonNameTextID);
		}
		
		// A monster set in a deck cannot be removed; only a notice is shown. Otherwise the confirm
		// prompt names its rarity and name, and yes calls setRemoveMonsterDelegate.
		if ( UserManager.Instance.IsMonsterSetInDeck( monInfo.MonsterIDX ) )
		{
			PWManager.Instance.pwm.AddPopupCommonConfirm( TextTableManager.Instance.getText(810380) );
			PWManager.Instance.pwm.executePopupSequence();
		}
		else
		{
			PWManager.Instance.pwm.AddPopupCommon(false, new StringBuilder().AppendFormat( TextTableManager.Instance.getText(810034), monsterDetailInfo.getRarityName( (byte)monInfo.Rarity ), monsterName ).ToString(), setRemoveMonsterDelegate);
			PWManager.Instance.pwm.executePopupSequence();
		}

	}

	public void InitFromPopupSelectMonster(Monster _monInfo, int slot, PopupMonsterSelect _pms)
	{
		// Init hides the delete button and may show the event label, so both are reset here. pms
		// is assigned last.
		Init(_monInfo, slot);
		btnTraining.SetActive(true);

		btnMonsterDelete.SetActive(true);
		txtEventExp.gameObject.SetActive( false );

		if ( _monInfo.RegenTime > 0 )
		{
			btnRevival.SetActive(true);
		}
		else
		{
			btnRevival.SetActive(false);
		}
		
		setBtnEvolutionBtnReborn( _monInfo );
		pms = _pms;
	}

	public void Init(Monster _monInfo, int slot)
	{
		// Field inherited from popupGameObject.
		playStartEndAnimation = false;

		MonsterInfo monsterInfo = MonsterInfoManager.Instance[ _monInfo.ClassID ];
		// Must be set before setSkillSlot, which reads the field rather than the parameter.
		monInfo = _monInfo;
		
		// Hidden by default; only InitFromPopupSelectMonster shows it again.
		btnMonsterDelete.SetActive(false);
		
		if ( monInfo.RegenTime > 0 )
		{
			btnRevival.SetActive(true);
		}
		else
		{
			btnRevival.SetActive(false);
		}

		// A gold name frame marks a monster reborn at least once.
		if ( monInfo.Reborn > 0 )
		{
			spriteMonsterNameOutLine.spriteName = "name_blank_gold";
		}
		else
		{
			spriteMonsterNameOutLine.spriteName = "name_blank";
		}
		
		string monsterName = null;
		if ( monInfo.Enhance > 0 )
		{
			monsterName = string.Format( "{0} {1}",
				                            TextTableManager.Instance.getText(810463),
				                            TextTableManager.Instance.getText(monsterInfo.MonNameTextID) );
			// Enhanced monsters get the prefixed name and a reddish tint.
			this.monsterName.color = new Color(0.72f, 0.25f, 0.25f, 1f);
		}
		else
		{
			monsterName = TextTableManager.Instance.getText( monsterInfo.MonNameTextID );
		}
		
		this.monsterName.text = monsterName;

		if ( UserManager.Instance.isMainMonGuidSelected( monInfo.MonsterIDX ) > -1 )
		{
			this.textAttack.text = UserManager.Instance.getUserPartyMonsterAtkOnly( monInfo ).ToString();
			this.textHP.text = UserManager.Instance.getUserPartyMonsterHPOnly( monInfo ).ToString();
			this.textDef.text = UserManager.Instance.getUserPartyMonsterDefOnly( monInfo ).ToString();
		}
		else
		{
			this.textAttack.text = UserManager.Instance.getUserPartyMonsterAtkOnly( monInfo ).ToString();
			this.textHP.text = UserManager.Instance.getUserPartyMonsterHPOnly( monInfo ).ToString();
			this.textDef.text = UserManager.Instance.getUserPartyMonsterDefOnly( monInfo ).ToString();
		}

		txtLevel.text = monInfo.Level.ToString();
		if ( monInfo.Enhance > 0 )
		{
			txtLevel.color = new Color(0.72f, 0.25f, 0.25f, 1f);
		}

		lbl_Leaderskill.text = TextTableManager.Instance.getText( 810317 );
		txt_LeaderSkillInfo.text = new StringBuilder().AppendFormat( "{0} : {1}", TextTableManager.Instance.getText( SkillTableManager.Instance[ _monInfo.LeaderSkill ].NameID ),
			                                                             TextTableManager.Instance.getText( SkillTableManager.Instance[ _monInfo.LeaderSkill ].DescriptionID ) ).ToString();
		lbl_exp.text = TextTableManager.Instance.getText( 810163 );
		txt_Exp.text = monsterDetailInfo.getMonsterExpString( monInfo );
		monsterExpBar.sliderValue = monsterDetailInfo.getMonsterSliderValue( monInfo );
		txt_MaxLevel.text = new StringBuilder().AppendFormat( TextTableManager.Instance.getText( 810314 ), monInfo.MaxLevel.ToString() ).ToString();
		txtMonsterComment.text = TextTableManager.Instance.getText( monsterInfo.MonDescriptionID );

		// Artwork names combine class and evolution. For example, ClassID 1203 at evolution 1
		// gives "1203_1" and "monster/1203_1".
		string spriteName = string.Format( "{0}_{1}", monInfo.ClassID.ToString(), monInfo.Evolution.ToString() );
        string resourceName = string.Format( "monster/{0}_{1}", monInfo.ClassID.ToString(), monInfo.Evolution.ToString() );
		AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(characterTexture, spriteName, resourceName, null);

		setSkillSlot();

		this.Attribute.GetComponent<Attribute>().Init((int)monInfo.Alignment);
		this.EvolutionInfo.GetComponent<EvolutionInfo>().Init(monInfo.Evolution);
		this.Tribe.GetComponent<Tribe>().Init((int)monInfo.Species);
		this.UpgradeClass.GetComponent<UpgradeClass>().Init((int)monInfo.Rarity);
		
		this.lbl_Life.text = TextTableManager.Instance.getText(810282);
		this.lbl_Attack.text = TextTableManager.Instance.getText(810280);
		this.lbl_Defence.text = TextTableManager.Instance.getText(810281);

		this.LabelDeleteTxt.text = string.Format( TextTableManager.Instance.getText(810514) );
		this.LabelRevivalTxt.text = string.Format( TextTableManager.Instance.getText(810068) );
		this.txtTrainingBtn.text = string.Format( TextTableManager.Instance.getText(810515) );
		this.txtEvolutionBtn.text = string.Format( TextTableManager.Instance.getText(810516) );
		txtRebornBtn.text = string.Format( TextTableManager.Instance.getText(810458) );

		// At evolution 2 the evolve button is disabled; setBtnEvolutionBtnReborn below also hides
		// it.
		if ( monInfo.Evolution == 2 )
		{
			btnEvolution.GetComponent<UIImageButton>().isEnabled = false;
		}
		else
		{
			btnEvolution.GetComponent<UIImageButton>().isEnabled = true;
		}
		
		setBtnEvolutionBtnReborn( monInfo );
		
		SetDecoColorByMonsterRarity( (int)monInfo.Rarity );
		
		// Nothing in Init hides this label, so a previous monster's state can carry over;
		// InitFromPopupSelectMonster hides it explicitly.
		if ( UserManager.Instance.IsEventTowerMonster( monInfo.ClassID ) )
		{
			txtEventExp.gameObject.SetActive( true );
		}
		lblRecovery.text = TextTableManager.Instance.getText(810529);
		// Starts the grey recovery look; Update reverts it once the countdown conditions stop
		// holding.
		if ( UserManager.Instance.monSlotRegenTimeDict.ContainsKey( monInfo.MonsterIDX ) )
		{
			characterTexture.shader = GreyTexture;
			recoveryObject.SetActive(true);
		}
		else
		{
			characterTexture.shader = TransparentColored;
			recoveryObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Sets the rebirth counter label and the evolve and rebirth buttons. The counter shows once
	/// Reborn is above 0, and the rebirth button hides when Reborn reaches Rebirth_Count. At
	/// evolution 0 or 1 only evolve shows. At evolution 2 rebirth shows while rebirths remain,
	/// drawn normal when the level is at max and with the "_non" look otherwise. The button stays
	/// clickable, and OnClickBtnReborn explains why it cannot proceed.
	/// </summary>
	private void setBtnEvolutionBtnReborn( Monster monInfo )
	{
		MonsterInfo monsterInfo = MonsterInfoManager.Instance[ monInfo.ClassID ];
		if ( monInfo.Reborn >= monsterInfo.Rebirth_Count )
		{
			txtRebornCount.gameObject.SetActive( true );
			txtRebornCount.text = string.Format(TextTableManager.Instance.getText(810550), monInfo.Reborn);
			btnReborn.SetActive(false);
		}
		else if ( monInfo.Reborn > 0 )
		{
			txtRebornCount.gameObject.SetActive( true );
			txtRebornCount.text = string.Format(TextTableManager.Instance.getText(810550), monInfo.Reborn);
		}
		else
		{
			txtRebornCount.gameObject.SetActive( false );
		}
		
		if ( monInfo.Evolution == 0 || monInfo.Evolution == 1 )
		{
			btnEvolution.SetActive(true);
			btnReborn.SetActive(false);
		}
		else if ( monInfo.Evolution == 2 )
		{
			btnEvolution.SetActive(false);
			
			if ( monInfo.Reborn >= monsterInfo.Rebirth_Count )
			{
				btnReborn.SetActive(false);
			}
			else
			{
				btnReborn.SetActive(true);
				
				if ( monInfo.Level >= monInfo.MaxLevel && monInfo.Reborn < monsterInfo.Rebirth_Count )
				{
					btnReborn.GetComponent<UIImageButton>().normalSprite = "button_nomal";
					btnReborn.GetComponent<UIImageButton>().hoverSprite = "button_nomal";
					btnReborn.GetComponent<UIImageButton>().disabledSprite = "button_nomal";
					btnReborn.GetComponent<UIImageButton>().RefreshImage();
				}
				else
				{
					btnReborn.GetComponent<UIImageButton>().normalSprite = "button_nomal_non";
					btnReborn.GetComponent<UIImageButton>().hoverSprite = "button_nomal_non";
					btnReborn.GetComponent<UIImageButton>().disabledSprite = "button_nomal_non";
					btnReborn.GetComponent<UIImageButton>().RefreshImage();
				}
			}
		}
	}

	public void InitFriendVersion(Monster _friendMonInfo)
	{
		// Fills the display with slot 0, then hides every action button because a friend's monster
		// cannot be changed.
		Init(_friendMonInfo, 0);

		btnEvolution.SetActive(false);
		btnTraining.SetActive(false);
		btnReborn.SetActive(false);
		btnMonsterDelete.SetActive(false);
		btnRevival.SetActive(false);
	}

	void SetDecoColorByMonsterRarity(int rarity)
	{
		Color color = MT2.GetMonsterInfoPopupDecoColorByRarity(rarity);

		spriteRarityDeco.color = color;
	}

	void setRemoveMonsterDelegate()
	{
		// Registers the reply handler just before sending, so this popup handles the removal
		// result.
		NetworkManager.Instance.RemoveMonsterDel = RemoveMonsterDelegate;
		NetworkManager.Instance.GetProxy().RemoveMonster(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, monInfo.MonsterIDX );
	}

	bool RemoveMonsterDelegate( HostID _remote,  RmiContext _rmiContext, short error, User user)
	{
		switch((errorType)error)
		{
		// On success it pops the two topmost popups: the confirm prompt, which
		// setRemoveMonsterDelegate left open, and then this popup.
		case errorType.NoError:
		{
			SoundManager.Instance.PlayUISFX( SoundManager.SFXUI.Remove );

			PWManager.Instance.pwm.clearToppestPopup();
			PWManager.Instance.pwm.clearToppestPopup();

			// Adopts the server's User record, then turns remaining seconds into local deadlines.
			// For example, an EnergySecond of 90 sets LastTime to now plus 90 seconds.
			UserManager.Instance.userInfo = user;
			
			DateTime tempTime = System.DateTime.Now;
			UserManager.Instance.userInfo.LastTime = tempTime + System.TimeSpan.FromSeconds(UserManager.Instance.userInfo.EnergySecond);
			UserManager.Instance.userInfo.LastBpTime = tempTime + System.TimeSpan.FromSeconds(UserManager.Instance.userInfo.BpSecond);

			// Drops the monster locally, then rebuilds the source list in its current mode and
			// shows it again.
			UserManager.Instance.monInfo.Remove( monInfo.MonsterIDX );

			if ( pms != null )
			{
				if ( !pms.isSupportMonSelectMode )
				{
					pms.InitLab( UserManager.Instance.selectedSortType, true );
				}
				else
				{
					pms.InitSupportMon( UserManager.Instance.selectedSortType );
				}
				pms.gameObject.SetActive(true);
			}
		}
		break;
		// Any other error code leaves the screen unchanged; the handler returns true in every
		// case.
		case errorType.NoEnrollUser:
			break;
		case errorType.ItemGiving:
			break;
		case errorType.NotMyMonsterCoin:
			break;
		default:
			break;
		}

		return true;
	}

	bool MonsterRebornDelegate( HostID remote, RmiContext rmiContext, short error, Monster monster, Consume Token )
	{
		switch ( (errorType)error )
		{
		case errorType.NoError:
		{
			// Applies the new token count and monster record, then fades the shared white sprite
			// from 0 to 1. The finish callback is looked up by its string name, so the method
			// names must match.
			UserManager.Instance.userInfo.Token = Token.Count;
			DlgRoot.Instance.UpdatePlayerStatus();
			
			UserManager.Instance.setMonsterInfo( monster );
			
			PWManager.Instance.pwm.spriteBlankWhite.SetActive( true );
			TweenAlpha tweenAlpha1 = TweenAlpha.Begin( PWManager.Instance.pwm.spriteBlankWhite.gameObject, POPUPMONSTERDETAILINFO_SPRITE_WHITE_IN, 1f );
			tweenAlpha1.from = 0;
			tweenAlpha1.eventReceiver = gameObject;
			tweenAlpha1.callWhenFinished = "OnMovingReboneAnimation";
		}
		break;
		}
		
		return true;
	}
	
	void OnMovingReboneAnimation()
	{
		// Second half of the flash: fades back from 1 to 0, then calls OnFinishedReboneAnimation.
		TweenAlpha tweenAlpha1 = TweenAlpha.Begin( PWManager.Instance.pwm.spriteBlankWhite.gameObject, POPUPMONSTERDETAILINFO_SPRITE_WHITE_IN, 0f );
		tweenAlpha1.from = 1f;
		tweenAlpha1.eventReceiver = gameObject;
		tweenAlpha1.callWhenFinished = "OnFinishedReboneAnimation";
	}
	
	void OnFinishedReboneAnimation()
	{
		// Runs after the flash. It shows a success message with sound and refreshes the lab party
		// data and owned monsters. It then reloads this popup through UpdateInfoDel and a second
		// Init.
		PWManager.Instance.pwm.spriteBlankWhite.gameObject.SetActive(false);
		
		string monsterName;

		// The name comes from ClassID, so reading it from the pre-reload monInfo is enough here.
		MonsterInfo monsterInfo = MonsterInfoManager.Instance[ monInfo.ClassID ];
		if ( monInfo.Enhance > 0 )
		{
			monsterName = string.Format( "{0} {1}",
				                            TextTableManager.Instance.getText(810463),
				                            TextTableManager.Instance.getText(monsterInfo.MonNameTextID) );
		}
		else
		{
			monsterName = TextTableManager.Instance.getText( monsterInfo.MonNameTextID );
		}

		PWManager.Instance.pwm.AddPopupCommonConfirmWithSound( string.Format( TextTableManager.Instance.getText( 810578 ), monsterName ), SoundManager.SFXUI.ReinforcementSuccess);
		PWManager.Instance.pwm.executePopupSequence();

		fieldLabTower fieldLab = PWManager.Instance.pwm.labMain.GetComponent<fieldLabTower>();
		fieldLab.setSelectedMonsterPartyData( UserManager.Instance.monInfo );
		fieldLab.setSelectedMonsterPartySprite( UserManager.Instance.monInfo );
		fieldLab.SelectedPartyMonsterHP();

		PWManager.Instance.pwm.LabMainScript().refreshCurrentOwnMonsters();

		UpdateInfoDel();
		this.Init( this.monInfo, monInfo.Slot );

		// Refreshes the source list when there is one; otherwise restores the background.
		if ( pms != null )
		{
			pms.refreshMonsterBox( UserManager.Instance.selectedSortType );
		}
		else
		{
			StartCoroutine( PWManager.Instance.pwm.setOriginalBackGround( null ) );
		}
	}

	/// <summary>
	/// Slot i is shown only when its skill id is nonzero and i is at most Evolution. For example,
	/// evolution 1 shows slots 0 and 1 and hides slot 2.
	/// </summary>
	public void setSkillSlot()
	{
		List<int> skillList = new List<int>();
		skillList.Add(monInfo.Skill1);
		skillList.Add(monInfo.Skill2);
		skillList.Add(monInfo.Skill3);

		for (int i = 0; i < 3; i++)
		{
			if (skillList[i] != 0 && i <= monInfo.Evolution)
			{
                // The icon number is SkillID minus Level plus 1. For example, SkillID 5003 at
                // Level 3 gives "si_5001".
                SkillIcons[i].spriteName = "si_" + ((SkillTableManager.Instance[skillList[i]].SkillID - SkillTableManager.Instance[skillList[i]].Level + 1)).ToString();
				if (i == 0)
				{
					SkillBtns[0].gameObject.SetActive(true);
					UIEventListener.Get(SkillBtns[0]).onPress = OnClickSkillBtn0;
                    // The level mark adds Level after "mark_0". For example, Level 2 gives
                    // "mark_02".
                    SkillLevelIcons[i].spriteName = string.Format("mark_0{0}", SkillTableManager.Instance[monInfo.Skill1].Level);
				}
				if (i == 1)
				{
					SkillBtns[1].gameObject.SetActive(true);
					UIEventListener.Get(SkillBtns[1]).onPress = OnClickSkillBtn1;
                    SkillLevelIcons[i].spriteName = string.Format("mark_0{0}", SkillTableManager.Instance[monInfo.Skill2].Level);
				}
				if (i == 2)
				{
					SkillBtns[2].gameObject.SetActive(true);
					UIEventListener.Get(SkillBtns[2]).onPress = OnClickSkillBtn2;
                    SkillLevelIcons[i].spriteName = string.Format("mark_0{0}", SkillTableManager.Instance[monInfo.Skill3].Level);
				}
			}
			else
			{
				// Hidden slots lose their icon, level mark and button.
				SkillIcons[i].enabled = false;
				SkillLevelIcons[i].enabled = false;
				SkillBtns[i].gameObject.SetActive(false);
			}
		}
	}
}
