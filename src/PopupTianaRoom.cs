/*
 * Runs a character room popup that has a basic room mode and a gallery mode, in which pose and
 * background buttons change the body panel and the titleBG texture. Start wires every button and
 * the screen's click, press and drag events, and loads the default background. Init picks a
 * costume, falling back by camp, fills the labels and spawns the body panel through
 * changeCurrentTianaPos, which keeps exactly one panel alive by destroying the previous one. The
 * press, drag and click handlers share moveCheck, moveDegree and clickPassFlag: a drag past
 * CLICK_PASS_DEGREE moves the body and makes the following click be ignored instead of toggling
 * the gallery controls.
 */
using System;
using UnityEngine;
using Nettention.Proud;

public class PopupTianaRoom : popupGameObject
{
	[SerializeField]
	private UIImageButton btnDlgClose;
	[SerializeField]
	private GameObject Gallery;
	[SerializeField]
	private GameObject Room;
	[SerializeField]
    private UIImageButton btnBG00;
    [SerializeField]
    private UIImageButton btnBG01;
    [SerializeField]
    private UIImageButton btnBG02;
    [SerializeField]
    private UIImageButton btnBG03;
    [SerializeField]
    private UIImageButton btnPose01;
    [SerializeField]
    private UIImageButton btnPose02;
    [SerializeField]
    private UIImageButton btnPose03;
    [SerializeField]
    private UIImageButton btnPose04;
	
	[SerializeField]
    private GameObject btnScreen;
	
    [SerializeField]
    private UILabel lblBtnBG00;
    [SerializeField]
    private UILabel lblBtnBG01;
    [SerializeField]
    private UILabel lblBtnBG02;
    [SerializeField]
    private UILabel lblBtnBG03;
    [SerializeField]
    private UILabel lblBtnPose01;
    [SerializeField]
    private UILabel lblBtnPose02;
    [SerializeField]
    private UILabel lblBtnPose03;
    [SerializeField]
    private UILabel lblBtnPose04;
    [SerializeField]
    private UISprite spriteTitleGallery;
    [SerializeField]
    private UIImageButton btnDress;
    [SerializeField]
    private UIImageButton btnGallery;
    [SerializeField]
    private UILabel lblBtnDress;
    [SerializeField]
    private UILabel lblBtnGallery;

    [SerializeField]
    private Transform transformTianaRoomStart;
    [SerializeField]
    private Transform transformTianaQuestProcessDest;
    [SerializeField]
    private Transform transformTianaQuestCompleteDest;
    [SerializeField]
    private Transform transformTianaLevelUpDest;
    [SerializeField]
    private Transform transformTianaTowerClearDest;

    [SerializeField]
    private GameObject prefPanelTianaQuestProcess;
    [SerializeField]
    private GameObject prefPanelTianaQuestComplete;
    [SerializeField]
    private GameObject prefPanelTianaLevelUp;
    [SerializeField]
    private GameObject prefPanelTianaTowerClear;

    [SerializeField]
    private UISprite spriteRoomGallery;

    [SerializeField]
    private UILabel txtTianaWords;

    [SerializeField]
    private UITexture titleBG;

    [SerializeField]
    private UISprite titleDeco;

    [SerializeField]
    private UISprite buttonBG;

    /// <summary>
    /// Chooses which prefab and anchor changeCurrentTianaPos uses and is passed to SetTianaTexture;
    /// TIANA_MAINROOM reaches the default case there.
    /// </summary>
    public enum TianaPos
    {
        TIANA_MAINROOM = -1,
        TIANA_PROCESS = 0,
        TIANA_COMPLETE = 1,
        TIANA_LEVELUP = 2,
        TIANA_TOWERCLEAR = 3,
    }

    /// <summary>
    /// changeRoomStatusButton shows the Room object for ROOM_BASIC and the Gallery object for
    /// ROOM_GALLERY.
    /// </summary>
    public enum RoomStatus
    {
        ROOM_BASIC = 0,
        ROOM_GALLERY = 1,
    }

    /// <summary>
    /// The one live body panel, replaced on each changeCurrentTianaPos call and read by the press
    /// and drag handlers, so those rely on a panel having been spawned by Init.
    /// </summary>
    private PanelTianaBody panelTianaBody;

    /// <summary>
    /// Starts at the main room, so the first Init spawns the default layout at
    /// transformTianaRoomStart.
    /// </summary>
    private TianaPos currentTianaPos = TianaPos.TIANA_MAINROOM;
    private RoomStatus currentRoomStatus;
    /// <summary>
    /// Read only in gallery mode; screen clicks flip it and entering the gallery resets it to true.
    /// </summary>
    private bool isShowBtns = true;

    /// <summary>
    /// The panel's local position at press time; drag totals are added to this fixed point rather
    /// than to the moving position, so offsets are not counted twice.
    /// </summary>
    private Vector2 lastTianaPosition;
    /// <summary>
    /// Running sum of drag deltas since the last press.
    /// </summary>
    private Vector2 moveDegree;
    /// <summary>
    /// True between press and release; drags outside that window are ignored.
    /// </summary>
    private bool moveCheck = false;
    /// <summary>
    /// Set once a drag passes the threshold; the next screen click consumes it instead of toggling
    /// the controls.
    /// </summary>
    private bool clickPassFlag = false;

    /// <summary>
    /// Compared with the summed absolute x and y drag totals, e.g. deltas (6, -5) give 11, which
    /// reaches 10 and counts as a move.
    /// </summary>
    public const float CLICK_PASS_DEGREE = 10.0f;

    /// <summary>
    /// Passed to setSprite together with questProcessMouth for the process pose and for the default
    /// main room layout.
    /// </summary>
    public static readonly string[] questProcessEyes = {
        "tiana_quest_process_eyes_00",
        "tiana_quest_process_eyes_01",
        "tiana_quest_process_eyes_02"
    };
    public static readonly string[] questProcessMouth = {
        "tiana_quest_process_mouth_00",
        "tiana_quest_process_mouth_01",
        "tiana_quest_process_mouth_02"
    };

    /// <summary>
    /// Passed to setSprite together with questCompleteMouth for the complete pose only.
    /// </summary>
    public static readonly string[] questCompleteEyes = {
        "tiana_quest_complete_eyes_00",
        "tiana_quest_complete_eyes_01",
        "tiana_quest_complete_eyes_02"
    };
    public static readonly string[] questCompleteMouth = {
        "tiana_quest_complete_mouth_00",
        "tiana_quest_complete_mouth_01",
        "tiana_quest_complete_mouth_02"
    };

    /// <summary>
    /// Unity calls this once; every button is wired here, so Init only fills text and spawns the
    /// body.
    /// </summary>
    public void Start()
    {
        UIEventListener.Get(btnDlgClose.gameObject).onClick = OnClickBtnDlgClose;
        UIEventListener.Get(btnDress.gameObject).onClick = OnClickBtnDress;
        UIEventListener.Get(btnGallery.gameObject).onClick = OnClickBtnGallery;

        UIEventListener.Get(btnScreen).onClick = OnClickBtnScreen;
        UIEventListener.Get(btnScreen).onPress = OnPressBtnScreen;
        UIEventListener.Get(btnScreen).onDrag = OnDragBtnScreen;

        UIEventListener.Get(btnPose01.gameObject).onClick = OnClickBtnPose01;
        UIEventListener.Get(btnPose02.gameObject).onClick = OnClickBtnPose02;
        UIEventListener.Get(btnPose03.gameObject).onClick = OnClickBtnPose03;
        UIEventListener.Get(btnPose04.gameObject).onClick = OnClickBtnPose04;

        UIEventListener.Get(btnBG00.gameObject).onClick = OnClickBtnBG00;
        UIEventListener.Get(btnBG01.gameObject).onClick = OnClickBtnBG01;
        UIEventListener.Get(btnBG02.gameObject).onClick = OnClickBtnBG02;
        UIEventListener.Get(btnBG03.gameObject).onClick = OnClickBtnBG03;

        // Assignment replaces any earlier handler on NetworkManager.
        NetworkManager.Instance.SetTianaCostumeSelectDel = SetTianaCostumeSelectDelegate;

        // The same default background load is repeated by OnClickBtnBG00 and when closing the
        // gallery.
        AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule (titleBG, "tianaBg", "Popup/tianaRoom/tianaBg", null);

    }

    /// <summary>
    /// With changeTextFlag true the costume's own line from the item table is shown; with false a
    /// fixed text entry is shown.
    /// </summary>
    public void Init(bool changeTextFlag)
    {
        int costumeID = MT2.Instance.selectedCostume;

        // A selected costume of zero triggers a fallback chosen by the user's camp; any camp
        // outside the three listed gets the default case.
        if (costumeID == 0)
        {
            switch (UserManager.Instance.userInfo.Camp)
            {
                case (int)CaptainType.CAP_LIGHTNING:
                    costumeID = 151010;
                    break;
                case (int)CaptainType.CAP_EARTH:
                    costumeID = 151000;
                    break;
                case (int)CaptainType.CAP_WIND:
                    costumeID = 151005;
                    break;
                default:
                    costumeID = 151015;
                    break;
            }
        }

        // Only the field is reset here; the Gallery and Room objects are switched by
        // changeRoomStatusButton, which Init does not call.
        currentRoomStatus = RoomStatus.ROOM_BASIC;

        if (changeTextFlag)
        {
            // Uses costumeID after the fallback, so a zero selection still finds a table entry.
            txtTianaWords.text = TextTableManager.Instance.getText(ItemTableManager.Instance[costumeID].TianaTextID);
        }
        else
        {
            txtTianaWords.text = TextTableManager.Instance.getText(810614);
        }
		
        lblBtnBG00.text = TextTableManager.Instance.getText(810675);
        lblBtnBG01.text = TextTableManager.Instance.getText(810676);
        lblBtnBG02.text = TextTableManager.Instance.getText(810677);
        lblBtnBG03.text = TextTableManager.Instance.getText(810678);
		
        lblBtnPose01.text = TextTableManager.Instance.getText(810683);
        lblBtnPose02.text = TextTableManager.Instance.getText(810684);
        lblBtnPose03.text = TextTableManager.Instance.getText(810685);
        lblBtnPose04.text = TextTableManager.Instance.getText(810686);
		
        lblBtnDress.text = TextTableManager.Instance.getText(810599);
        lblBtnGallery.text = TextTableManager.Instance.getText(810600);

        // Spawns the body for whatever currentTianaPos holds, which is the main room on the first
        // Init.
        changeCurrentTianaPos();
    }

    private void changeCurrentTianaPos()
    {
        // The old panel is destroyed first so only one body exists; the field is null on the first
        // call.
        if (panelTianaBody != null)
            GameObject.DestroyObject(panelTianaBody.gameObject);
        // Complete and process poses also receive face sprite sets; level-up and tower clear set
        // only the texture.
        GameObject temp;

        switch (currentTianaPos)
        {
            case TianaPos.TIANA_COMPLETE:
                temp = NGUITools.AddChild(this.gameObject, prefPanelTianaQuestComplete);
                temp.transform.position = transformTianaQuestCompleteDest.position;
                panelTianaBody = temp.GetComponent<PanelTianaBody>();
                panelTianaBody.SetTianaTexture(currentTianaPos, false);
                panelTianaBody.setSprite(questCompleteEyes, questCompleteMouth);
                break;
            case TianaPos.TIANA_LEVELUP:
                temp = NGUITools.AddChild(this.gameObject, prefPanelTianaLevelUp);
                temp.transform.position = transformTianaLevelUpDest.position;
                panelTianaBody = temp.GetComponent<PanelTianaBody>();
                panelTianaBody.SetTianaTexture(currentTianaPos, false);
                break;
            case TianaPos.TIANA_TOWERCLEAR:
                temp = NGUITools.AddChild(this.gameObject, prefPanelTianaTowerClear);
                temp.transform.position = transformTianaTowerClearDest.position;
                panelTianaBody = temp.GetComponent<PanelTianaBody>();
                panelTianaBody.SetTianaTexture(currentTianaPos, false);
                break;
            case TianaPos.TIANA_PROCESS:
                temp = NGUITools.AddChild(this.gameObject, prefPanelTianaQuestProcess);
                temp.transform.position = transformTianaQuestProcessDest.position;
                panelTianaBody = temp.GetComponent<PanelTianaBody>();
                panelTianaBody.SetTianaTexture(currentTianaPos, false);
                panelTianaBody.setSprite(questProcessEyes, questProcessMouth);
                break;
            // The main room reuses the quest process prefab but places it at the room start
            // anchor.
            default:
                temp = NGUITools.AddChild(this.gameObject, prefPanelTianaQuestProcess);
                temp.transform.position = transformTianaRoomStart.position;
                panelTianaBody = temp.GetComponent<PanelTianaBody>();
                panelTianaBody.SetTianaTexture(currentTianaPos, false);
                panelTianaBody.setSprite(questProcessEyes, questProcessMouth);
                break;
        }
    }

    private void changeRoomStatusButton()
    {
        if (currentRoomStatus == RoomStatus.ROOM_BASIC)
        {
            Gallery.SetActive(false);
            Room.SetActive(true);
        }
        else if (currentRoomStatus == RoomStatus.ROOM_GALLERY)
        {
            Gallery.SetActive(true);
            Room.SetActive(false);
            // When isShowBtns is true all twelve gallery controls are shown, and otherwise all of
            // them are hidden, including the close button, so only a screen click can bring them
            // back.
            if (isShowBtns)
            {
                btnDlgClose.gameObject.SetActive(true);
                btnBG00.gameObject.SetActive(true);
                btnBG01.gameObject.SetActive(true);
                btnBG02.gameObject.SetActive(true);
                btnBG03.gameObject.SetActive(true);
                btnPose01.gameObject.SetActive(true);
                btnPose02.gameObject.SetActive(true);
                btnPose03.gameObject.SetActive(true);
                btnPose04.gameObject.SetActive(true);
                spriteTitleGallery.gameObject.SetActive(true);
                titleDeco.gameObject.SetActive(true);
                buttonBG.gameObject.SetActive(true);
            }
            
            
            else
            {
                btnDlgClose.gameObject.SetActive(false);
                btnBG00.gameObject.SetActive(false);
                btnBG01.gameObject.SetActive(false);
                btnBG02.gameObject.SetActive(false);
                btnBG03.gameObject.SetActive(false);
                btnPose01.gameObject.SetActive(false);
                btnPose02.gameObject.SetActive(false);
                btnPose03.gameObject.SetActive(false);
                btnPose04.gameObject.SetActive(false);
                spriteTitleGallery.gameObject.SetActive(false);
                titleDeco.gameObject.SetActive(false);
                buttonBG.gameObject.SetActive(false);
                
            }
        }
    }

    /// <summary>
    /// In gallery mode, close goes back to the basic room, resets the pose to the main room and
    /// reloads the default background; only from the basic room does it close the popup.
    /// </summary>
    private void OnClickBtnDlgClose(GameObject go)
    {
        if (currentRoomStatus == RoomStatus.ROOM_GALLERY)
        {
            currentRoomStatus = RoomStatus.ROOM_BASIC;
            changeRoomStatusButton();

            currentTianaPos = TianaPos.TIANA_MAINROOM;
            changeCurrentTianaPos();
            AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule (titleBG, "tianaBg", "Popup/tianaRoom/tianaBg", null);
            
        }
        else
        {
        	PWManager.Instance.pwm.clearToppestPopup();
        }
    }


    private void OnClickBtnDress(GameObject go)
    {
        // Passes this popup to the dress room popup.
        PWManager.Instance.pwm.AddpopupDressroom(this);
        PWManager.Instance.pwm.executePopupSequence();
    }

    private void OnClickBtnGallery(GameObject go)
    {
        // Entering the gallery always shows the controls and switches to the process pose.
        currentRoomStatus = RoomStatus.ROOM_GALLERY;
        isShowBtns = true;
        changeRoomStatusButton();

        currentTianaPos = TianaPos.TIANA_PROCESS;
        changeCurrentTianaPos();
    }

    private void OnClickBtnScreen(GameObject go)
    {
        // A click that ends a drag only clears the flag, so moving the body does not also hide or
        // show the controls.
        if (clickPassFlag)
        {
            clickPassFlag = false;
            return;
        }


        if (!isShowBtns)
        {
            isShowBtns = true;
        }
        else
        {
            isShowBtns = false;
        }
        // In the basic room this reapplies only the Gallery and Room states, so flipping
        // isShowBtns there has no visible effect until the gallery is entered, which resets it
        // anyway.
        changeRoomStatusButton();
    }

    private void OnPressBtnScreen(GameObject go, bool pressed)
    {
        if (pressed)
        {
            // Captures the starting point for drag offsets; clearing clickPassFlag here drops any
            // flag left by a drag that was not followed by a click.
            lastTianaPosition = new Vector2(panelTianaBody.transform.localPosition.x, panelTianaBody.transform.localPosition.y);
            moveDegree = new Vector2(0.0f, 0.0f);

            moveCheck = true;
            clickPassFlag = false;
        }
        else
        {
            moveCheck = false;
        }
    }

    private void OnDragBtnScreen(GameObject go, Vector2 pos)
    {
        if (moveCheck)
        {
            moveDegree.x += pos.x;
            moveDegree.y += pos.y;

            // Once set, the flag stays set until the next press or click, so the body keeps
            // following even if the drag comes back under the threshold. E.g. press with the panel
            // at (100, 0), then drags (6, 0) and (5, 0) give a total of 11, and the panel moves to
            // (111, 0).
            if (Mathf.Abs(moveDegree.x) + Mathf.Abs(moveDegree.y) >= CLICK_PASS_DEGREE)
            {
                clickPassFlag = true;
            }

            if (clickPassFlag)
            {
                // Only x and y follow the drag; z is kept.
                panelTianaBody.transform.localPosition = new Vector3(lastTianaPosition.x + moveDegree.x, lastTianaPosition.y + moveDegree.y, panelTianaBody.transform.localPosition.z);
            }
        }
    }

    /// <summary>
    /// Pose buttons one to four set PROCESS, COMPLETE, LEVELUP and TOWERCLEAR, each of which
    /// respawns the body.
    /// </summary>
    private void OnClickBtnPose01(GameObject go)
    {
        currentTianaPos = TianaPos.TIANA_PROCESS;
        changeCurrentTianaPos();
    }

    private void OnClickBtnPose02(GameObject go)
    {
        currentTianaPos = TianaPos.TIANA_COMPLETE;
        changeCurrentTianaPos();
    }

    private void OnClickBtnPose03(GameObject go)
    {
        currentTianaPos = TianaPos.TIANA_LEVELUP;
        changeCurrentTianaPos();
    }

    private void OnClickBtnPose04(GameObject go)
    {
        currentTianaPos = TianaPos.TIANA_TOWERCLEAR;
        changeCurrentTianaPos();
    }

    /// <summary>
    /// Background buttons only swap the titleBG texture and do not change the pose or the mode.
    /// </summary>
    private void OnClickBtnBG00(GameObject go)
    {
        AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule (titleBG, "tianaBg", "Popup/tianaRoom/tianaBg", null);
    }

    private void OnClickBtnBG01(GameObject go)
    {
        // The D2 format pads the index, so 0 gives "GalleryBG_00"; OnClickBtnBG03 uses 2, which
        // gives "GalleryBG_02".
        AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule (titleBG, string.Format("GalleryBG_{0:D2}", 0), string.Format("Gallery/GalleryBG_{0:D2}", 0), null);
    }

    private void OnClickBtnBG02(GameObject go)
    {
        AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule (titleBG, "BG_02", "Gallery_/BG_02", null);
    }

    private void OnClickBtnBG03(GameObject go)
    {
        AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule (titleBG, string.Format("GalleryBG_{0:D2}", 2), string.Format("Gallery/GalleryBG_{0:D2}", 2), null);
    }

    /// <summary>
    /// Takes no action on either result and returns true in both cases.
    /// </summary>
    private bool SetTianaCostumeSelectDelegate(HostID remote, RmiContext rmiContext, Int16 error, int costumeID)
    {
        errorType errType = (errorType)error;
        if (errType == errorType.ERROR_TYPE_NONE)
        {

        }
        else
        {
        }
        return true;
    }
}
