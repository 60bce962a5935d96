/*
 * Fills one row of the quest list from a QuestManager.Quest. It stores the quest id for the click
 * handler, shows the name from the text table, turns on one status sprite chosen by step and sets
 * the category label. The new badge is set separately through SetNew after Init.
 */
using UnityEngine;

public class ListItemQuestList : MonoBehaviour {
	[SerializeField] UILabel labelBtnText;
	[SerializeField] UISprite spriteNew;
	[SerializeField] UILabel labelQuestCategory;
	[SerializeField] UISprite spriteAvailable;
	[SerializeField] UISprite spriteAccepted;
	[SerializeField] UISprite spriteCompleted;
	[SerializeField] UISprite spriteFinished;
	[SerializeField] UIImageButton button;

	public int questID;

	public void Init(QuestManager.Quest quest) {

		// 비활성화
		this.spriteNew.gameObject.SetActive(false);
		this.spriteAvailable.gameObject.SetActive(false);
		this.spriteAccepted.gameObject.SetActive(false);
		this.spriteCompleted.gameObject.SetActive(false);
		this.spriteFinished.gameObject.SetActive(false);

		// PopupQuestList reads questID back on click to look the quest up again.
		questID = quest.info.questID;
		labelBtnText.text = TextTableManager.Instance.getText(quest.info.nameID);

		// available, accepted, completed 
		if (quest.step == QuestManager.QuestStep.Available) {
			this.spriteAvailable.gameObject.SetActive(true);
		} else if (quest.step == QuestManager.QuestStep.Accepted) {
			// An accepted quest whose goal is met shows the finished sprite in place of the
			// accepted one.
			if (quest.isReadyToComplete) {
				this.spriteFinished.gameObject.SetActive(true);
			} else {
				this.spriteAccepted.gameObject.SetActive(true);
			}
		} else if (quest.step == QuestManager.QuestStep.Completed) {
			this.spriteCompleted.gameObject.SetActive(true);

			// All four button states get the same sprite, so a completed row looks alike when
			// hovered, pressed or disabled; RefreshImage applies it.
			button.normalSprite = "button_04_non";
			button.hoverSprite = "button_04_non";
			button.pressedSprite = "button_04_non";
			button.disabledSprite = "button_04_non";
			button.RefreshImage();
		}

		// category label
		if (quest.info.category == QuestManager.QuestCategory.Main) {
			// 임시 
			labelQuestCategory.text = "Main Quest";
		} else if (quest.info.category == QuestManager.QuestCategory.Sub) {
			// 임시 
			labelQuestCategory.text = "Sub Quest";
		} else if (quest.info.category == QuestManager.QuestCategory.Daily) {
			// 임시 
			labelQuestCategory.text = "Daily Quest";
		} else if (quest.info.category == QuestManager.QuestCategory.Event) {
			// A category other than these four matches no branch and leaves the label text
			// unchanged.
			labelQuestCategory.text = "Event Quest";
		}
	}

	public void SetNew(bool isNew) {
		this.spriteNew.gameObject.SetActive(isNew);
	}



}
