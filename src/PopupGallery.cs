/*
 * Shows one monster's picture full screen over a choice of eight backgrounds, with buttons for
 * three growth grades. Init wires every handler, grays out the grade buttons the user has not
 * unlocked, and starts on grade 0 and background 0. A press on the screen button records the
 * picture's position. Drags move the picture once their summed movement reaches CLICK_PASS_DEGREE,
 * and the click that ends such a drag is swallowed instead of toggling the controls. The grade
 * handlers check activatedEvo again, so the gray sprites only change how the buttons look.
 */
using UnityEngine;

public class PopupGallery : popupGameObject
{
	private const int countBG = 8;//갤러리 배경 갯수. 

	public const float CLICK_PASS_DEGREE = 10f;//10도 이상 돌리면, 클릭하는걸 무효화함.

	[SerializeField]
	private UIImageButton btnDlgClose;
	[SerializeField]
	private UIButton btnScreen;
	[SerializeField]
	private UIImageButton btnNormal;
	[SerializeField]
	private UIImageButton btnElder;
	[SerializeField]
	private UIImageButton btnMaster;
	[SerializeField]
	private UITexture textureMonster;
	[SerializeField]
	private UITexture textureBG;
	[SerializeField]
	private UISlicedSprite textureBGWhite;
	[SerializeField]
	private UISlicedSprite textureBGBlack;
	[SerializeField]
	private UISprite spriteTitleFrame;
	[SerializeField]
	private UISprite spriteTitleText;
	[SerializeField]
	private UILabel lblBG00;
	[SerializeField]
	private UILabel lblBG01;
	[SerializeField]
	private UILabel lblBG02;
	[SerializeField]
	private UILabel lblBG03;
	[SerializeField]
	private UILabel lblBG04;
	[SerializeField]
	private UILabel lblBG05;
	[SerializeField]
	private UILabel lblBG06;
	[SerializeField]
	private UILabel lblBG07;

	[SerializeField]
	private UISprite spriteBtnsBG;

	[SerializeField]
	private UIImageButton[] btnsBG = new UIImageButton[countBG];

	private int monsterID;
	private bool isShowBtns = true;
	/// <summary>
	/// Highest unlocked growth grade, read once in Init: 1 unlocks the elder view, and 2 also
	/// unlocks the master view.
	/// </summary>
	private int activatedEvo;

	/// <summary>
	/// The picture's local position at the last press. Drags are applied as offsets from it, so
	/// each new gesture continues from where the last one left the picture.
	/// </summary>
	Vector2 lastTianaPosition;
	/// <summary>
	/// Sum of all drag deltas since the last press, on both axes.
	/// </summary>
	Vector2 moveDegree;
	/// <summary>
	/// True only between press and release, so drag events outside a press are ignored.
	/// </summary>
	bool moveCheck;
	/// <summary>
	/// Set once a drag reaches the threshold. It tells OnClickBtnScreen to consume the next click,
	/// and it is cleared again on the next press.
	/// </summary>
	bool clickPassFlag;

	#region interface

	public void Init(int monsterID)
	{
		playStartEndAnimation = false;

		this.monsterID = monsterID;

		UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
		UIEventListener.Get(btnScreen.gameObject).onClick = OnClickBtnScreen;

		UIEventListener.Get(btnScreen.gameObject).onPress = OnPressBtnScreen;
		UIEventListener.Get(btnScreen.gameObject).onDrag = OnDragBtnScreen;

		UIEventListener.Get(btnNormal.gameObject).onClick = OnClickBtnNormal;
		UIEventListener.Get(btnElder.gameObject).onClick = OnClickBtnElder;
		UIEventListener.Get(btnMaster.gameObject).onClick = OnClickBtnMaster;

		for (int i = 0 ; i < countBG ; i++)
		{
			UIEventListener.Get(btnsBG[i].gameObject).onClick = OnClickBtnBG;
			// Each background button stores its slot index in its ButtonGallery, and OnClickBtnBG
			// reads it back to choose the background.
			btnsBG[i].GetComponent<ButtonGallery> ().index = i;
		}

		SetMonsterTexture(0);

		activatedEvo = UserManager.Instance.GetMonsterActivated(monsterID);

		// Graying only swaps sprites: with activatedEvo 0 both master and elder are grayed, and
		// with 1 only master is grayed.
		if (activatedEvo < 2)
		{
			UIImageButton btnImageButton = btnMaster.GetComponent<UIImageButton>();
			btnImageButton.normalSprite = "button_nomal_gray";
			btnImageButton.hoverSprite = "button_nomal_gray";
			btnImageButton.pressedSprite = "button_nomal_gray";
			btnImageButton.disabledSprite = "button_nomal_gray";
		}
		if (activatedEvo < 1)
		{
			UIImageButton btnImageButton = btnElder.GetComponent<UIImageButton>();
			btnImageButton.normalSprite = "button_nomal_gray";
			btnImageButton.hoverSprite = "button_nomal_gray";
			btnImageButton.pressedSprite = "button_nomal_gray";
			btnImageButton.disabledSprite = "button_nomal_gray";
		}

		lblBG00.text = TextTableManager.Instance.getText(810675);
		lblBG01.text = TextTableManager.Instance.getText(810676);
		lblBG02.text = TextTableManager.Instance.getText(810677);
		lblBG03.text = TextTableManager.Instance.getText(810678);
		lblBG04.text = TextTableManager.Instance.getText(810679);
		lblBG05.text = TextTableManager.Instance.getText(810680);
		lblBG06.text = TextTableManager.Instance.getText(810681);
		lblBG07.text = TextTableManager.Instance.getText(810682);

		SetGalleryBG (0);
	}

	#endregion

	#region private methods

	void SetGalleryBG (int index)
	{
		// Indexes 6 and 7 show solid sliced sprites and hide the texture, while every other index
		// loads a texture into textureBG.
		if (index == 6) // 흰배경
		{
			textureBG.gameObject.SetActive (false);
			textureBGBlack.gameObject.SetActive (false);
			textureBGWhite.gameObject.SetActive (true);
		}
		else if (index == 7) // 검은배경
		{
			textureBG.gameObject.SetActive (false);
			textureBGWhite.gameObject.SetActive (false);
			textureBGBlack.gameObject.SetActive (true);
		}
		else
		{
			textureBGWhite.gameObject.SetActive (false);
			textureBGBlack.gameObject.SetActive (false);
			textureBG.gameObject.SetActive (true);

			// Index 5 reuses the tianaBg texture. Other indexes build two-digit names, so index 3
			// loads GalleryBG_03 from Gallery/GalleryBG_03.
			if(index == 5) AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(textureBG, "tianaBg", "Popup/tianaRoom/tianaBg", null);
			else AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(textureBG, string.Format("GalleryBG_{0:D2}", index), string.Format("Gallery/GalleryBG_{0:D2}", index), null);
		}
	}

	#endregion

	#region down

	void OnClickBtnBG (GameObject go)
	{
		int index = go.GetComponent<ButtonGallery> ().index;
		SetGalleryBG (index);
	}

	//몬스터 갤러리
	void SetMonsterTexture(int grade)
	{//성장등급 0:성체, 1:장로, 2:승급체
		MT2.SetMonsterTextureWithPerfectAndScale(textureMonster, monsterID, (MT2.EvolutionType)grade, 1.328f);
	}

	void OnClickBtnDlgClose(GameObject go)
	{
		PWManager.Instance.pwm.clearToppestPopup();
	}

	void OnClickBtnScreen(GameObject go)
	{
		// A drag that reached the threshold still ends in a click. Clearing the flag here swallows
		// that one click, so dragging the picture does not hide the controls.
		if(clickPassFlag){
			clickPassFlag = false;
		}else{
			// Only the controls toggle; the monster picture and the background stay as they are.
			isShowBtns = !isShowBtns;
			btnDlgClose.gameObject.SetActive(isShowBtns);
			btnNormal.gameObject.SetActive(isShowBtns);
			btnElder.gameObject.SetActive(isShowBtns);
			btnMaster.gameObject.SetActive(isShowBtns);
			spriteTitleFrame.gameObject.SetActive(isShowBtns);
			spriteTitleText.gameObject.SetActive(isShowBtns);
			for (int i = 0; i < countBG; i++) {
				btnsBG[i].gameObject.SetActive(isShowBtns);
			}
			spriteBtnsBG.gameObject.SetActive (isShowBtns);
		}
	}

	void OnClickBtnNormal(GameObject go)
	{
		SetMonsterTexture(0);		
	}
	void OnClickBtnElder(GameObject go)
	{
		// Checked here because the grayed button still receives clicks.
		if(activatedEvo >= 1)
		{
			SetMonsterTexture(1);
		}
	}
	void OnClickBtnMaster(GameObject go)
	{
		if(activatedEvo >= 2)
		{
			SetMonsterTexture(2);
		}
	}

	void OnPressBtnScreen(GameObject go, bool pressed)
	{
		if (pressed)
		{
			// Store the current position and reset the accumulated movement, so this gesture is
			// measured from zero.
			lastTianaPosition = new Vector2(textureMonster.transform.localPosition.x, textureMonster.transform.localPosition.y);
			moveDegree = new Vector2(0f, 0f);
			moveCheck = true;
			clickPassFlag = false;
		}
		else
		{
			moveCheck = false;
		}
	}

	void OnDragBtnScreen(GameObject go, Vector2 pos)
	{
		if(moveCheck)
		{
			moveDegree.x += pos.x;
			moveDegree.y += pos.y;

			// The threshold is the sum of absolute offsets. Deltas (6,-3) then (2,1) give |8| +
			// |-2| = 10, which reaches 10 and turns dragging on.
			if(Mathf.Abs (moveDegree.x) + Mathf.Abs (moveDegree.y) >= CLICK_PASS_DEGREE){
				clickPassFlag = true;
			}

			// Below the threshold the picture stays put, so the small jitter of a tap does not
			// shift it. Once the flag is set it stays set for the rest of the gesture.
			if(clickPassFlag){
				textureMonster.transform.localPosition = new Vector3 (lastTianaPosition.x + moveDegree.x, lastTianaPosition.y + moveDegree.y, textureMonster.transform.localPosition.z);
			}
		}
	}
	
	#endregion
}
