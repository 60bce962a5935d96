/*
 * Shows one row of a gift list and handles claiming it. Init fills the row from a Gift. It picks
 * an icon and builds a title from Flag, turns MsgType into an explanation from the text table,
 * then applies the claimed or claimable look and the new badge. Clicking a claimable row marks it
 * seen and sends RequestGift2, with RequestGiftDelegate registered for the reply; deleteProcess
 * sends DeleteGift the same way with DeleteGiftDelegate. Both replies read the gift field, so Init
 * must run before any click or reply.
 */
using UnityEngine;
using System;
using Nettention.Proud;

public class ListGiftList : MonoBehaviour {
	[SerializeField]
	private GameObject btnArrow;
	[SerializeField]
	private UILabel lblGetComplete;
	[SerializeField]
	private UISprite gift_non_SpriteMonsterBlank;
	[SerializeField]
	private UISprite gift_on_Sprite;
	[SerializeField]
	private UISprite gift_on_SpriteBlank;
	[SerializeField]
	private UISprite gift_on_SpriteMonsterBlank;
	[SerializeField]
	private UISprite gift_on_SpritePopup;
	[SerializeField]
	private UILabel txtTime;
	[SerializeField]
	private UILabel txtGiftExplain;
	[SerializeField]
	private UISprite spriteNew;

	/// <summary>
	/// Gift shown by this row, set by Init and read by OnClick and both server replies. The enable
	/// and disable methods rewrite its ItemState, so after Init a value of 1 means claimable and 0
	/// means already claimed.
	/// </summary>
	public Gift gift;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {	
	}

	/// <summary>
	/// Rows in the disabled state (ItemState 0) ignore clicks. Otherwise the new badge is cleared
	/// at once, before the server answers.
	/// </summary>
	void OnClick() {
		if (gift.ItemState == 0) {
			return;
		}
		NewManager.Instance.SawNew(NewManager.NewType.Present, gift.IDX);
		setNew(false);

		// The handler is assigned, not added, on the shared NetworkManager, so it replaces any
		// handler another row set. It is set before the request is sent so that the reply reaches
		// this row's gift.
		NetworkManager.Instance.RequestGiftDel = new RequestGiftDelegate(RequestGiftDelegate);
		NetworkManager.Instance.GetProxy().RequestGift2(HostID.HostID_Server, RmiContext.ReliableSend, UserManager.Instance.accountID, gift);
	}

	public void setNew(bool isNew) {		
		spriteNew.gameObject.SetActive(isNew);
	}
	
	void closeCommonPopup() {
		PWManager.Instance.pwm.clearToppestPopup();
	}

	/// <summary>
	/// Closes the topmost popup first, then asks the server to delete this gift.
	/// </summary>
	void closeCommonPopupAndDeleteProcess() {
		closeCommonPopup();
		deleteProcess();
	}

	void deleteProcess() {
		// As in OnClick, the reply handler is registered before the request goes out.
		NetworkManager.Instance.DeleteGiftDel = new DeleteGiftDelegate(DeleteGiftDelegate);
		NetworkManager.Instance.GetProxy().DeleteGift (HostID.HostID_Server, RmiContext.ReliableSend, gift);
	}

	/// <summary>
	/// Builds the row in three passes: a Flag switch picks the icon and title, a MsgType switch
	/// fills the explanation, then the claimed state and new badge are applied.
	/// </summary>
	public void Init(Gift _gift) {
		gift = _gift;
		// The pattern gives year / month / day, then hour:minute on a 24-hour clock.
		txtTime.text = gift.LogDate.ToString("yyyy / MM / dd HH:mm");
		Debug.Log("CHECK LISTGIFTLIST INIT  !!!! "+((e_consume)gift.Flag).ToString() + "," + gift.ClassID + "," + gift.MsgType );

		string title;

		// Every branch sets title, which the MsgType switch below needs. Names come from
		// monsterDetailInfo or from text-table IDs found through the material, item or mix tables,
		// so gift.ClassID must exist in the table its branch indexes. For example, a Gem gift with
		// ItemCount 5 gets the gem text followed by " 5".
		switch (gift.Flag) {
		case (int)e_consume.Monster: case (int)e_consume.MonsterEquip: case (int)e_consume.MonsterRare: //몬스터
		{
			MT2.SetMonsterCoinSpriteWithoutFrame(gift_on_Sprite, gift.ClassID, MT2.EvolutionType.Normal);
			gift_on_Sprite.transform.localScale = new Vector3(100, 100, 0);
			txtGiftExplain.text = string.Format(gift.Msg, monsterDetailInfo.getMonsterName(gift.ClassID), gift.ItemCount);
				title = string.Format("{0} {1}", monsterDetailInfo.getMonsterName(gift.ClassID), gift.ItemCount);
		} break;

		case (int)e_consume.MaterialShiledScroll: case (int)e_consume.MaterialAttackScroll: case (int)e_consume.MaterialMagicScroll: // 각종 재료
		{
			MT2.SetMaterialItemSpriteWithoutFrame(gift_on_Sprite, gift.ClassID);	
			gift_on_Sprite.transform.localScale = new Vector3(100, 100, 0);
				title = string.Format("{0} {1}", TextTableManager.Instance.getText(MaterialManager.Instance[gift.ClassID].NameID), gift.ItemCount);

		} break;

		case (int)e_consume.MonsterMix:	// 몬스터 진화 레시피
		{			
			AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule(gift_on_Sprite, "ItemAtlas", "MaterialItem/materialItemAtlas/ItemAtlas", "recipeRoll", null);
			gift_on_Sprite.transform.localScale = new Vector3(100, 100, 0);
				// The title is the name of the mix's result monster, then a fixed text entry, then
				// the count.
				title = string.Format("{0} {1} {2}", TextTableManager.Instance.getText(MonsterInfoManager.Instance[MonsterMixManager.Instance[gift.ClassID].ResultMonID].MonNameTextID), TextTableManager.Instance.getText(810417), gift.ItemCount);
		} break;

		case (int)e_consume.Gem: // 보석
		{
			AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule(gift_on_Sprite, "ItemAtlas", "MaterialItem/materialItemAtlas/ItemAtlas", "mi_150001", null);
			gift_on_Sprite.transform.localScale = new Vector3(100, 100, 0);
				title = string.Format("{0} {1}", TextTableManager.Instance.getText(810419), gift.ItemCount);
		} break;

		case (int)e_consume.runeAttack: // 룬
		{			
			AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule(gift_on_Sprite, "ItemAtlas", "MaterialItem/materialItemAtlas/ItemAtlas", "mi_150002", null);
			gift_on_Sprite.transform.localScale = new Vector3(100, 100, 0);
			title = string.Format("{0} {1}", TextTableManager.Instance.getText(ItemTableManager.Instance[gift.ClassID].ItemNameID), gift.ItemCount);
		} break;

		case (int)e_consume.runeProtect: // 룬
		{			
			AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule(gift_on_Sprite, "ItemAtlas", "MaterialItem/materialItemAtlas/ItemAtlas", "mi_150000", null);
			gift_on_Sprite.transform.localScale = new Vector3(100, 100, 0);
			title = string.Format("{0} {1}", TextTableManager.Instance.getText(ItemTableManager.Instance[gift.ClassID].ItemNameID), gift.ItemCount);
		} break;

		case (int)e_consume.Stone: // 스톤
		{
			AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule(gift_on_Sprite, "ItemAtlas", "MaterialItem/materialItemAtlas/ItemAtlas", "mi_150006", null);
			gift_on_Sprite.transform.localScale = new Vector3(100, 100, 0);
			title = string.Format("{0} {1}", TextTableManager.Instance.getText(ItemTableManager.Instance[gift.ClassID].ItemNameID), gift.ItemCount);
		} break;

		case (int)e_consume.shop400:
		{			
			AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule(gift_on_Sprite, "ItemAtlas", "MaterialItem/materialItemAtlas/ItemAtlas", "mi_150005", null);
			gift_on_Sprite.transform.localScale = new Vector3(100, 100, 0);
				title = string.Format("{0} {1}", TextTableManager.Instance.getText(891005), gift.ItemCount);
		} break;

		case (int)e_consume.Tiana1: //tianaDress
		{
			// The sprite name is ClassID with an "_on" suffix; ClassID 3 loads sprite "3_on".
			AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule(gift_on_Sprite, "tianadressAtlas", "Popup/tianaRoom/tianadressAtlas", gift.ClassID+"_on", null);
			gift_on_Sprite.transform.localScale = new Vector3(100, 100, 0);
			title = string.Format("{0} {1}", TextTableManager.Instance.getText(ItemTableManager.Instance[gift.ClassID].ItemNameID), gift.ItemCount);
		} break;

		default: // 정해져 있지 않은 기타 아이템
		{ 
			AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule(gift_on_Sprite, "ItemAtlas", "MaterialItem/materialItemAtlas/ItemAtlas", "mi_150006", null);	
			gift_on_Sprite.transform.localScale = new Vector3(100, 100, 0);
			title = string.Format("{0} {1}", gift.ItemCount, gift.ItemCount);
		} break;
		}

		string msg = null;
		// MsgType values not listed show gift.Msg unchanged.
		switch (gift.MsgType) {
		case 900: msg = string.Format(TextTableManager.Instance.getText(900), title); break;
		case 901: 	
			// Msg and title are joined with a comma and split again. Each comma-separated field of
			// Msg becomes one format argument and title comes last: Msg "A,B" with title "Gem 5"
			// gives A, B, Gem 5. A comma inside title would split it too.
			string[] tmp901 = string.Format("{0},{1}",gift.Msg,title).Split(',');
			msg = string.Format(TextTableManager.Instance.getText(901) ,tmp901);break;
		case 902: 		
			string[] tmp902 = string.Format("{0},{1}",gift.Msg, title).Split(',');
			msg = string.Format(TextTableManager.Instance.getText(902), tmp902);break;
		case 903: 
			// Msg needs at least two comma-separated fields, the second an integer monster class
			// ID. Msg "Tom,101" formats with Tom, the name of monster 101, and title.
			// Convert.ToInt32 throws if the second field is not numeric.
			string[] tmp903 = gift.Msg.Split(',');
			string monName903 = monsterDetailInfo.getMonsterName(Convert.ToInt32(tmp903[1]));
			msg = string.Format(TextTableManager.Instance.getText(903), tmp903[0], monName903, title); break;
		case 904:	
			string[] tmp904 = gift.Msg.Split(',');
			string monName904 = monsterDetailInfo.getMonsterName(Convert.ToInt32(tmp904[1]));
			msg = string.Format(TextTableManager.Instance.getText(904), tmp904[0], monName904, title); break;
		case 905:	 
			string[] tmp905 = gift.Msg.Split(',');
			string monName905 = monsterDetailInfo.getMonsterName(Convert.ToInt32(tmp905[1]));
			msg = string.Format(TextTableManager.Instance.getText(905), tmp905[0], monName905, title);break;
		case 906:		msg = string.Format(TextTableManager.Instance.getText(906), title);break;
		case 907:
			string[] tmp907 = string.Format("{0},{1}",gift.Msg,title).Split(',');
			msg = string.Format(TextTableManager.Instance.getText(907),tmp907);break;
		case 908:		msg = string.Format(TextTableManager.Instance.getText(908), title);break;
		case 909:		msg = string.Format(TextTableManager.Instance.getText(909), gift.Msg); break;
		case 910:		msg = string.Format(TextTableManager.Instance.getText(910), title);break;
		case 898:
			string[] tmp898 = gift.Msg.Split(',');
			// The first Msg field is parsed as a friend user ID and matched against each app
			// friend's parsed userid. If no friend matches, the nickname stays the fallback text
			// entry.
			long friendID = long.Parse(tmp898[0]);
			string nickname = TextTableManager.Instance.getText(810750); 
			for (int i = 0; i < KakaoFriends.Instance.appFriends.Count; i++) {
				KakaoFriends.Friend tFriend = KakaoFriends.Instance.appFriends[i];
				if (long.Parse(tFriend.userid) == friendID) {
					nickname = tFriend.nickname;
					break;
				}
			}
			msg = string.Format(TextTableManager.Instance.getText(810730), nickname);break;
		case 894:		msg = string.Format(TextTableManager.Instance.getText(810054));break;
		case 895:		msg = string.Format(TextTableManager.Instance.getText(810716), title, string.Empty);break;
		case 896:		msg = string.Format(TextTableManager.Instance.getText(810735), title, string.Empty);break;
		case 897:
			string[] tmp897 = string.Format("{0},{1}",gift.Msg,title).Split(',');
			// Only the first field of the joined string is used, followed by title and an empty
			// string.
			msg = string.Format(TextTableManager.Instance.getText(810734), tmp897[0], title, string.Empty); break;
		default: msg = gift.Msg;break;
		}		txtGiftExplain.text = msg;

		// The stored value is swapped here. ItemState 1 shows the claimed look and leaves
		// ItemState at 0. Any other value shows the claimable look and leaves ItemState at 1.
		if (gift.ItemState == 1) {
			SetGiftBtnDisable();
		} else {
				SetGiftBtnEnable();
		}

		// The badge follows NewManager's record for this gift's IDX.
		setNew(NewManager.Instance.IsNew(NewManager.NewType.Present, gift.IDX, true));
			
	}

	/// <summary>
	/// Shows the claimed look. It hides the arrow, shows the completion label, dims the icon to
	/// half brightness and the explanation to 40% opacity, and hides the badge. It also sets
	/// ItemState to 0, so OnClick ignores later clicks.
	/// </summary>
	public void SetGiftBtnDisable () {
		btnArrow.SetActive (false);
		lblGetComplete.enabled = true;
		lblGetComplete.text = TextTableManager.Instance.getText(810699);
		gift_on_Sprite.color = new Color(0.5f,0.5f,0.5f,1.0f);
		txtGiftExplain.color = new Color(1.0f, 1.0f, 1.0f, 0.4f);
		spriteNew.enabled = false;
		gift.ItemState = 0;
	}

	/// <summary>
	/// Restores the claimable look and sets ItemState to 1, which OnClick requires.
	/// </summary>
	private void SetGiftBtnEnable () {
		btnArrow.SetActive (true);
		lblGetComplete.enabled = false;
		gift_on_Sprite.color = new Color(1.0f,1.0f,1.0f,1.0f);
		gift.ItemState = 1;
	}
	
	/// <summary>
	/// Handles the RequestGift2 reply. On NoError the returned consumables go to UserManager, the
	/// row switches to the claimed look, and a confirm popup shows the title chosen by Flag with
	/// gift.ItemCount; Flags not listed leave the title empty. ItemOverFlow shows a message and
	/// leaves the row claimable. Other errors do nothing, and the method always returns true.
	/// </summary>
	private bool RequestGiftDelegate(HostID remote, RmiContext rmiContext, short error, System.Collections.Generic.Dictionary<int, Consume> gifts) {	
		switch((errorType)error) {
		case errorType.NoError:
			string title = string.Empty;
			UserManager.Instance.SetConsume(gifts, false);
			SetGiftBtnDisable();
			
			switch(gift.Flag) {
			//몬스터 인벤토리 전용팝업
			case (int)e_consume.Monster: case (int)e_consume.MonsterEquip: case (int)e_consume.MonsterRare: //몬스터  
				title = monsterDetailInfo.getMonsterName(gift.ClassID);
				break;
			
				//몬스터 재료 인벤토리 전용팝업
			case (int)e_consume.MaterialShiledScroll: case (int)e_consume.MaterialAttackScroll: case (int)e_consume.MaterialMagicScroll: // 각종 재료					
				title = TextTableManager.Instance.getText(MaterialManager.Instance[gift.ClassID].NameID);
				break;
			
				//몬스터 진화 레시피 인벤토리 전용팝업
			case (int)e_consume.MonsterMix://형상 조합 기억 조각 recipe
				title = TextTableManager.Instance.getText(810417);
				break;
			
				//보석 인벤토리 전용 팝업
			case (int)e_consume.Gem: 				
				title = TextTableManager.Instance.getText(810419);
				// Gem claims also refresh the player status display.
				DlgRoot.Instance.UpdatePlayerStatus();
				break;
			
				//보석 방어,공격 재료 인벤토리 전용 팝업
			case (int)e_consume.runeAttack: case (int)e_consume.runeProtect: 				
				title = TextTableManager.Instance.getText(810418);
				break;
			
				//스톤 인벤토리 전용 팝업
			case (int)e_consume.Stone: 				
				title = TextTableManager.Instance.getText(ItemTableManager.Instance[gift.ClassID].ItemNameID);
				break;
			
				//기타 물품 인벤토리 전용 팝업
			case (int)e_consume.shop400: 				
				title = TextTableManager.Instance.getText(810343);
				break;

			case (int)e_consume.Tiana1:
				title = TextTableManager.Instance.getText(ItemTableManager.Instance[gift.ClassID].ItemNameID);
				break;
			}
			// Adds the confirm popup, then starts the popup sequence so that it shows.
			PWManager.Instance.pwm.AddPopupCommonConfirm (string.Format(TextTableManager.Instance.getText(810555), title, gift.ItemCount));
			PWManager.Instance.pwm.executePopupSequence();

			DlgRoot.Instance.UpdatePlayerPotionPanel ();
			break;
		
		case errorType.ItemOverFlow:
			PWManager.Instance.pwm.AddPopupCommonConfirm (TextTableManager.Instance.getText(810581));
			PWManager.Instance.pwm.executePopupSequence ();
			break;
		
		default:
			break;
		}
		return true;
	}

	/// <summary>
	/// Handles the DeleteGift reply. On NoError it calls Init(null) on the popupGiftBox found three
	/// parents up, so this row must sit at exactly that depth under the box. Other errors are
	/// ignored, and the method always returns true.
	/// </summary>
	private bool DeleteGiftDelegate(HostID remote, RmiContext rmiContext, short error) {
		switch((errorType)error) {
		case errorType.NoError:
			gameObject.transform.parent.parent.parent.GetComponent<popupGiftBox>().Init(null);
			break;
		}
		return true;
	}
}
