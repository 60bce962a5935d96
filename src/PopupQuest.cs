/*
 * Shows the quest hub popup, whose two buttons queue a PopupQuestList for normal or daily quests,
 * with badges for unseen quests. The list is given OnFinishedDlgQuestList as its callback, so the
 * badges are recounted when it closes. Closing runs the manager's background-restore coroutine,
 * whose callback marks quests seen, refreshes the tower's quest indicator and advances the popup
 * sequence.
 */
using UnityEngine;

public class PopupQuest : popupGameObject {

	[SerializeField] UIImageButton btnDlgClose;
	[SerializeField] UIImageButton btnQuestNormal;
	[SerializeField] UIImageButton btnQuestDaily;

	[SerializeField] UILabel lblTowerQuestBtntxt;
	[SerializeField] UILabel lblDailyQuestBtntxt;

	[SerializeField] UISprite spriteNewNormal;
	[SerializeField] UISprite spriteNewDaily;
	[SerializeField] UILabel labelNewCountNormal;

	[SerializeField] UILabel labelDailyQuestText;

	[SerializeField] UISprite[] kr_font;


	//	================================================================================================================
	// MonoBehaviour
	//	================================================================================================================
	public void Start() { }

	public void Init() {
		// Kept inactive while listeners, labels and badges are set, and shown only at the end.
		gameObject.SetActive(false);

		UIEventListener.Get(btnDlgClose.gameObject).onClick			= OnClickBtnDlgClose;
		UIEventListener.Get(btnQuestNormal.gameObject).onClick		= OnClickBtnQuestNormal;
		UIEventListener.Get(btnQuestDaily.gameObject).onClick		= OnClickBtnQuestDaily;


		labelDailyQuestText.text = TextTableManager.Instance.getText(810374);

		UpdateNew();

		lblTowerQuestBtntxt.text = string.Format(TextTableManager.Instance.getText(810085));
		lblDailyQuestBtntxt.text = string.Format(TextTableManager.Instance.getText(810086));



		gameObject.SetActive(true);
	}


	private void UpdateNew() {
		// Index 0 of the counts is the normal list and index 1 the daily list; only the normal
		// count has a number label.
		int[] count = NewManager.Instance.GetNewQuestCounts();
		labelNewCountNormal.text = count[0].ToString();
		spriteNewNormal.gameObject.SetActive(count[0] > 0 ? true : false);
		spriteNewDaily.gameObject.SetActive(count[1] > 0 ? true : false);
	}

	void ShowDlgQuestList(PopupQuestList.QuestCategory category) {
		// Adding only queues the list popup; executePopupSequence runs it.
		PWManager.Instance.pwm.AddpopupQuestList(category, OnFinishedDlgQuestList);
		PWManager.Instance.pwm.executePopupSequence();//원활한 팝업 관리를 위한 호출
	}

	private void OnFinishedDlgQuestList(int dlgTag, PopupWindowManager.PopupReturnValue dlgReturnValue) {
		UpdateNew();
	}

	public void OnClickBtnDlgClose(GameObject go) {
		StartCoroutine(PWManager.Instance.pwm.setOriginalBackGround(_OnClickBtnDlgClose));
	}
	void _OnClickBtnDlgClose(){
		NewManager.Instance.SawNew(NewManager.NewType.Quest);
		PWManager.Instance.pwm.TowerMainScript().RefreshQuestIndicator();
		// popupNext comes last, after quests are marked seen and the indicator is refreshed.
		PWManager.Instance.pwm.popupNext(popupGUID);
	}

	void OnClickBtnQuestNormal(GameObject go) {
		ShowDlgQuestList(PopupQuestList.QuestCategory.Normal);
	}

	void OnClickBtnQuestDaily(GameObject go) {
		ShowDlgQuestList(PopupQuestList.QuestCategory.Daily);
	}
}
