/*
 * Defeat popup: Init fills in the tower monster's name and the text labels. On appearance it stops
 * the BGM and plays the lose sound unless SFX is muted, in which case the BGM keeps playing.
 * Confirm restarts the tower BGM and closes the top popup.
 */
using UnityEngine;

public class popupBattleDefeat : popupGameObject {
	
	[SerializeField]
	private GameObject btnConfirm;
	[SerializeField]
	private UILabel txtAvengeMonsterName;
	[SerializeField]
	private UILabel txtDefeatExplain;
	[SerializeField]
	private UILabel txtOKText;
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get (btnConfirm).onClick = OnClickConfirmBtnClick;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public override void OnActualPopupAppear ()
	{
		if ( SoundManager.Instance.isMuteSFX == false )
		{
			SoundManager.Instance.StopBGM();
			SoundManager.Instance.PlayUISFX( SoundManager.SFXUI.BattleLose );
		}
	}
	
	public void Init(Tower twInfo)
	{
		txtAvengeMonsterName.text = monsterDetailInfo.getMonsterName(twInfo.MonsterID);
		txtDefeatExplain.text = TextTableManager.Instance.getText(810412);
		txtOKText.text = TextTableManager.Instance.getText(810002);
	}
	

	
	void OnClickConfirmBtnClick(GameObject go){
        SoundManager.Instance.PlayBGM( SoundManager.BGM.Tower );
		PWManager.Instance.pwm.clearToppestPopup();
	}
}
