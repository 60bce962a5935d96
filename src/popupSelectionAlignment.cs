/*
 * Alignment picker in the tutorial flow: Init highlights Light, the three buttons move the
 * highlight, info texts and bonus coin, and the select button sends the choice to the server. The
 * camp reply records the camp, picks a costume ID for the alignment, adds the returned monster and
 * then sends the costume choice, whose reply closes the popup and advances the tutorial.
 * selectedAlignment is the only state shared between the clicks and the two reply handlers.
 */
using UnityEngine;
using Nettention.Proud;

public class popupSelectionAlignment : popupGameObject
{
	/// <summary>
	/// The numeric values are sent to the server and stored as the user's camp, so they must not
	/// change; Dark goes out as 3.
	/// </summary>
	public enum Alignment
	{
		Light = 1,
		Neutrality = 2,
		Dark = 3,
	}
	
	/// <summary>
	/// Monster IDs whose coin sprite and name are shown as the bonus for each alignment.
	/// </summary>
	public const int LIGHT_ALIGNMENT_MONSTER = 21005;
	public const int DARK_ALIGNMENT_MONSTER = 21000;
	public const int NEUTRAL_ALIGNMENT_MONSTER = 21002;
	
	[SerializeField] private GameObject btnDarkTiana;
	[SerializeField] private UISprite spriteDarkTiana;
	[SerializeField] private UILabel lblDark;
	[SerializeField] private UISprite iconDark;
	
	[SerializeField] private GameObject btnLightTiana;
	[SerializeField] private UISprite spriteLightTiana;
	[SerializeField] private UILabel lblLight;
	[SerializeField] private UISprite iconLight;
	
	[SerializeField] private GameObject btnNeutralityTiana;
	[SerializeField] private UISprite spriteNeutralityTiana;
	[SerializeField] private UILabel lblNeutrality;
	[SerializeField] private UISprite iconNeutrality;
	
	[SerializeField] private UILabel lbl_Notice;
	
	[SerializeField] private UILabel txt_SelectionName;
	[SerializeField] private UILabel txt_Info;
	
	[SerializeField] private UILabel lbl_BonusMonsterCoin;
	[SerializeField] private UILabel txt_MonsterCoinName;
	[SerializeField] private UISprite spriteMonsterCoin;
	
	[SerializeField] private GameObject btnSelectAlignment;
	[SerializeField] private UILabel lblSelectAlignment;
	
	/// <summary>
	/// Starts at Light to match the highlight Init sets, so selecting without any click sends
	/// Light.
	/// </summary>
	private Alignment selectedAlignment = Alignment.Light;
	
	private void Start()
	{
		UIEventListener.Get (btnDarkTiana).onClick = onClickBtnDarkTiana;
		UIEventListener.Get (btnLightTiana).onClick = onClickBtnLightTiana;
		UIEventListener.Get (btnNeutralityTiana).onClick = onClickBtnNeutralityTiana;
		UIEventListener.Get (btnSelectAlignment).onClick = onClickBtnSelectAlignmentTiana;

        //_iOS_외부링크
        if (MT2.Instance.IOS_CHECK_REDIRECT_FLAG)
        {
            // With the flag set, the alternative sprite set is used with Light shown selected,
            // matching the default selection.
            this.spriteDarkTiana.spriteName = "non_DarkTiana_gara";
            this.spriteLightTiana.spriteName = "select_LightTiana_gara";
            this.spriteNeutralityTiana.spriteName = "non_NeutralityTiana_gara";

        }

	}
	
	private void onClickBtnDarkTiana( GameObject go)
	{
		setAlignmentInfo( Alignment.Dark );
	}
	
	private void onClickBtnLightTiana( GameObject go)
	{
		setAlignmentInfo( Alignment.Light );
	}
	
	private void onClickBtnNeutralityTiana( GameObject go)
	{
		setAlignmentInfo( Alignment.Neutrality );
	}
	
	/// <summary>
	/// Resets all three portraits to unselected and dims labels and icons to 40% alpha, then gives
	/// only the chosen one its selected sprite and full alpha; without the reset an earlier choice
	/// would stay highlighted.
	/// </summary>
	private void setAlignmentInfo( Alignment alignment )
	{
        //_iOS_외부링크
        if (MT2.Instance.IOS_CHECK_REDIRECT_FLAG)
        {
            this.spriteDarkTiana.spriteName = "non_DarkTiana_gara";
            this.spriteLightTiana.spriteName = "non_LightTiana_gara";
            this.spriteNeutralityTiana.spriteName = "non_NeutralityTiana_gara";
        }
        else
        {
            this.spriteDarkTiana.spriteName = "non_DarkTiana";
            this.spriteLightTiana.spriteName = "non_LightTiana";
            this.spriteNeutralityTiana.spriteName = "non_NeutralityTiana";
        }


		// 기본 Setting
		lblDark.color = new Color(1,1,1,0.4f);
		lblLight.color = new Color(1, 1, 1, 0.4f);
		lblNeutrality.color = new Color(1, 1, 1, 0.4f);
		
		iconDark.color = new Color(1, 1, 1, 0.4f);
		iconLight.color = new Color(1, 1, 1, 0.4f);
		iconNeutrality.color = new Color(1, 1, 1, 0.4f);

		// Stored before the switch; this is the value the select button sends.
		selectedAlignment = alignment;
	
		// 선택된 진영의 색상 변경
		switch( alignment )
		{
		case Alignment.Light:
            //_iOS_외부링크
            if (MT2.Instance.IOS_CHECK_REDIRECT_FLAG)
            {
                this.spriteLightTiana.spriteName = "select_LightTiana_gara";
            }
            else
            {
                this.spriteLightTiana.spriteName = "select_LightTiana";
            }

			lblLight.color = new Color(1, 1, 1, 1);
			iconLight.color = new Color(1, 1, 1, 1);
			// Coin sprite, description, title and monster name of the bonus panel all follow the
			// chosen alignment.
			MT2.SetMonsterCoinSpriteWithoutFrame(spriteMonsterCoin, LIGHT_ALIGNMENT_MONSTER , MT2.EvolutionType.Normal);
			txt_Info.text = TextTableManager.Instance.getText( TextType.TT_DLGSELECTIONALIGNMENT_LIGHT );
			txt_SelectionName.text = TextTableManager.Instance.getText( TextType.TT_DLGSELECTIONALIGNMENT_LIGHT_TITLE );
			txt_MonsterCoinName.text = TextTableManager.Instance.getText( MonsterInfoManager.Instance[LIGHT_ALIGNMENT_MONSTER].MonNameTextID );
			break;
		case Alignment.Dark:
            //_iOS_외부링크
            if (MT2.Instance.IOS_CHECK_REDIRECT_FLAG)
            {
                this.spriteDarkTiana.spriteName = "select_DarkTiana_gara";
            }
            else
            {
                this.spriteDarkTiana.spriteName = "select_DarkTiana";
            }

			lblDark.color = new Color(1, 1, 1, 1);
			iconDark.color = new Color(1, 1, 1, 1);
			MT2.SetMonsterCoinSpriteWithoutFrame(spriteMonsterCoin, DARK_ALIGNMENT_MONSTER , MT2.EvolutionType.Normal);
			txt_Info.text = TextTableManager.Instance.getText( TextType.TT_DLGSELECTIONALIGNMENT_DARK );
			txt_SelectionName.text = TextTableManager.Instance.getText( TextType.TT_DLGSELECTIONALIGNMENT_DARK_TITLE );
			txt_MonsterCoinName.text = TextTableManager.Instance.getText( MonsterInfoManager.Instance[DARK_ALIGNMENT_MONSTER].MonNameTextID );
			break;
		case Alignment.Neutrality:
            //_iOS_외부링크
            if (MT2.Instance.IOS_CHECK_REDIRECT_FLAG)
            {
                this.spriteNeutralityTiana.spriteName = "select_NeutralityTiana_gara";
            }
            else
            {
                this.spriteNeutralityTiana.spriteName = "select_NeutralityTiana";
            }

			lblNeutrality.color = new Color(1, 1, 1, 1);
			iconNeutrality.color = new Color(1, 1, 1, 1);
			MT2.SetMonsterCoinSpriteWithoutFrame(spriteMonsterCoin, NEUTRAL_ALIGNMENT_MONSTER , MT2.EvolutionType.Normal);
			txt_Info.text = TextTableManager.Instance.getText( TextType.TT_DLGSELECTIONALIGNMENT_NEUTRALITY );
			txt_SelectionName.text = TextTableManager.Instance.getText( TextType.TT_DLGSELECTIONALIGNMENT_NEUTRALITY_TITLE );
			txt_MonsterCoinName.text = TextTableManager.Instance.getText( MonsterInfoManager.Instance[NEUTRAL_ALIGNMENT_MONSTER].MonNameTextID );
			break;
		}
	}
	
	private void onClickBtnSelectAlignmentTiana(GameObject go)
	{
		// Both reply handlers are registered before the request goes out, so the camp reply and
		// the costume request it triggers find them in place.
		NetworkManager.Instance.SetCampSelectDel = new SetCampSelectDelegate(this.SetCampSelectDelegate);
		NetworkManager.Instance.SetTianaCostumeSelectDel = new SetTianaCostumeSelectDelegate(this.SetTianaCostumeSelectDelegate);
		// The enum is narrowed to a byte, e.g. Neutrality is sent as 2.
		NetworkManager.Instance.GetProxy().SetCampSelect(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, (byte)(int)selectedAlignment ) ;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void Init()
	{
		// Runs the Light case so the panel matches selectedAlignment's default before any click.
		setAlignmentInfo( Alignment.Light );
		lbl_Notice.text = TextTableManager.Instance.getText( TextType.TT_DLGSELECTIONALIGNMENT_NOTICE );
		lbl_BonusMonsterCoin.text = TextTableManager.Instance.getText( TextType.TT_DLGSELECTIONALIGNMENT_BONUSMONSTERCOIN );
		lblSelectAlignment.text = TextTableManager.Instance.getText( TextType.TT_DLGSELECTIONALIGNMENT_SELECT2 );
	}
		
	/// <summary>
	/// Handles the camp reply; on any error nothing changes and the popup stays open, so the player
	/// can press select again. Returns true in every case.
	/// </summary>
	private bool SetCampSelectDelegate( HostID remote, RmiContext rmiContext, short error, Monster monster)
	{		
		errorType e = (errorType)error;

		switch( (errorType)e )
		{
		case errorType.Success:
		{
			// Stored as the same byte value that was sent.
			UserManager.Instance.userInfo.Camp = (byte)(int)this.selectedAlignment;
			
			switch( selectedAlignment )
			{
			case Alignment.Dark:
				// Each alignment maps to a fixed costume ID, which is sent to the server below.
				MT2.Instance.selectedCostume = 151010;
				break;
			case Alignment.Light:
				MT2.Instance.selectedCostume = 151000;
				break;
			case Alignment.Neutrality:
				MT2.Instance.selectedCostume = 151005;
				break;
			}
			// The reply's monster is added to the coin collection by ClassID and to owned monsters
			// by MonsterIDX before the lab view refreshes, so the refresh includes it.
			UserManager.Instance.collectCoin.Add(monster.ClassID);
			UserManager.Instance.monInfo.Add(monster.MonsterIDX , monster);
			PWManager.Instance.pwm.LabMainScript().refreshCurrentOwnMonsters();
					
			// Sent only after selectedCostume is set above; its reply lands in
			// SetTianaCostumeSelectDelegate.
			NetworkManager.Instance.GetProxy().SetTianaCostumeSelect(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, MT2.Instance.selectedCostume);
		}
			break;
			
		default:
			break;
		}
		
		return true;
	}
	
	/// <summary>
	/// On success clears the topmost popup, saves the tutorial position and then advances the
	/// tutorial; other errors do nothing. Returns true in every case.
	/// </summary>
	private bool SetTianaCostumeSelectDelegate( HostID remote, RmiContext rmiContext, short error, int costumeID)
	{
		errorType e = (errorType)error;
		
		switch( (errorType)e )
		{
		case errorType.Success:
			
			PWManager.Instance.pwm.clearToppestPopup();
			
			// 튜토리얼 진행
			TutorialManager.Instance.saveTutorialPosition();
			// Saving comes first so the position is recorded before the tutorial moves on.
			TutorialManager.Instance.progressTutorial();
			break;
		default:
			break;
		}
		
		return true;
	}
	
	private void startDelay()
	{
		TutorialManager.Instance.progressTutorial();
	}
	
}
