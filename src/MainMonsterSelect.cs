/*
 * Drives the main-monster selection panel inside its parent PopupMonsterSelect: Start wires the
 * close, formation-info and order buttons and fills button captions from TextTableManager. Init
 * fills three party slots and later slot changes read the parent's SelectedMainMonsters, so the
 * parent must sit directly above this object. Closing checks the parent for deck changes and, if
 * there are any, asks for confirmation before tearing the popup down through PWManager's popup
 * stack.
 */
using UnityEngine;

public class MainMonsterSelect : MonoBehaviour {

	[SerializeField]private UILabel lblMainMonSelect; 
	[SerializeField]public UISprite sprite_MainMonTitle;
	[SerializeField]public UISprite sprite_SupportMonTitle;

	[SerializeField] private GameObject btnPopupClose;
	[SerializeField] public GameObject btnFormationInfo;
	[SerializeField] private GameObject btnOrder;
    [SerializeField] private UILabel btnMainmonsterText;
    [SerializeField] private UILabel btnSubmonsterText;
    [SerializeField] private UILabel btnPopupNextText;

    [SerializeField] private UILabel labelCurrentDeckIndex;

	public SelectMainMonster[] selectMainMonster;

	// Use this for initialization
	void Start () {
		UIEventListener.Get(btnPopupClose).onClick = OnClickBtnPopupClose;
		UIEventListener.Get(btnFormationInfo).onClick = OnClickBtnFormationInfo;
		UIEventListener.Get(btnOrder).onClick = OnClickBtnOrder;
        btnMainmonsterText.text = TextTableManager.Instance.getText(810345);
        btnSubmonsterText.text = TextTableManager.Instance.getText(810346);
        btnPopupNextText.text = TextTableManager.Instance.getText(810347);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	#region 온 클릭 이벤트
	void OnClickBtnOrder( GameObject go){
		// Queues the order popup with the parent PopupMonsterSelect; queued popups only appear
		// once executePopupSequence runs.
		PWManager.Instance.pwm.AddpopupMonsterOrder(transform.parent.GetComponent<PopupMonsterSelect>());
		PWManager.Instance.pwm.executePopupSequence();
	}

	void OnClickBtnPopupClose( GameObject go ){

		//덱변경내역 체크필요
		if(transform.parent.GetComponent<PopupMonsterSelect>().IsDeckChanged())
		{
			// Only the confirm callback is supplied (the last argument is null), so declining
			// leaves the selection popup open.
			PWManager.Instance.pwm.AddPopupCommon(false, TextTableManager.Instance.getText(810239), OnFinishedCloseConfirmPopupWithYes, null);
			PWManager.Instance.pwm.executePopupSequence();
		}
		else
		{
			// With no changes, clearToppestPopup is handed to the background-restoring coroutine
			// as its delegate.
			StartCoroutine(PWManager.Instance.pwm.setOriginalBackGround(PWManager.Instance.pwm.clearToppestPopup));
		}
	}

	void OnFinishedCloseConfirmPopupWithYes()
	{
		// The confirm popup is on top at this point, so it is cleared first; the coroutine's
		// clearToppestPopup then acts on the selection popup beneath it.
		PWManager.Instance.pwm.clearToppestPopup();
		StartCoroutine(PWManager.Instance.pwm.setOriginalBackGround(PWManager.Instance.pwm.clearToppestPopup));
	}


	// 포메이션 이펙트 설명창
	void OnClickBtnFormationInfo( GameObject go ){
		PWManager.Instance.pwm.AddPopupFormationDesc ();
		PWManager.Instance.pwm.executePopupSequence ();
	}
	#endregion


	#region 캐릭터 슬롯 셋팅, 변경, 롱프레스창
	public void Init(){ 
		sprite_SupportMonTitle.gameObject.SetActive( true );

		// Exactly three slots are filled, so selectMainMonster must hold at least three entries
		// and party slots 0 to 2 must exist.
		for( int i = 0 ; i < 3 ; i++ ) {
			selectMainMonster[i].Init( UserManager.Instance.getPartySlotMonsterInfo(i), i);
		}

		// Uses the same text entry as the main-monster button caption set in Start.
		setSelectedMonCountText( TextTableManager.Instance.getText(810345) );
	}

	public void changeSlotInfo( int slotNum, MTAssetLoading.DelOnDestroy del ){
		// slotNum indexes both this panel's slots and the parent's SelectedMainMonsters, so both
		// arrays must line up.
		selectMainMonster[slotNum].changeSlotInfo( this.transform.parent.GetComponent<PopupMonsterSelect>().SelectedMainMonsters[slotNum], slotNum, del );
	}

	public void setSelectedMonCountText( string str )
	{
		lblMainMonSelect.text = str;
	}
	#endregion

	#region 슬롯 스와핑 관련함수
	public void changeWinForSelectSupportMonster()
	{
		sprite_MainMonTitle.enabled = false;
		sprite_SupportMonTitle.enabled = true;
		int currentCnt = transform.gameObject.transform.parent.GetComponent<PopupMonsterSelect>().notNullCountSelectedSupportMonster();
		// The text entry serves as a format string whose {0} receives the parent's count of
		// non-null support monsters.
		setSelectedMonCountText(string.Format(TextTableManager.Instance.getText(810346), currentCnt));
	}
	#endregion

	public void SetLabelCurrentDeckIndex(int index)
	{
		// index is zero-based and is shown one-based, e.g. index 0 with a DeckCountMax of 5 reads
		// "1 / 5".
		labelCurrentDeckIndex.text = string.Format("{0} / {1}", index +1 , MT2.DeckCountMax);
	}
}
