/*
 * Turns one collider over a group of monster boxes into tap and long-press input. Press starts a
 * timer, Update polls it, and after 250 ms it fires a long press that opens a monster's detail;
 * drag or release before then cancels it. A tap raycasts through the popup camera to the BtnMonBox
 * under the pointer and then has PopupMonsterSelect recheck leader and formation bonuses.
 * ignoreClick ties the two paths together so the release after a long press is not also taken as a
 * tap.
 */
using UnityEngine;

public class MonBtnBundle : MonoBehaviour {

    public  const int MONBTNBUNDLE_PRESSTIME = 250;

    [SerializeField]
    public Camera popupCamera;

    [SerializeField]
    public PopupMonsterSelect popupMain;
    [SerializeField]
    GameObject [] _btnMonBoxs;
    
    public GameObject[] BtnMonBoxs
    { 
        get 
        { 
            return _btnMonBoxs; 
        } 
    } 
    bool pressed_ = false;
    bool ignoreClick = false;

    private System.DateTime pressStartDateTime;
    private System.TimeSpan pressDelayLength;

    void Awake()
    {
        // Every box starts hidden and is shown only by other code.
        foreach( var i in BtnMonBoxs )
        {
            i.SetActive(false);
        }
    }

	void Start () {	
        // 2,500,000 ticks of 100 ns each is 250 ms, the long-press threshold.
        pressDelayLength = new System.TimeSpan(2500000);
        UIEventListener.Get(this.gameObject).onClick = MonBtnBundleOnClick;
        UIEventListener.Get(this.gameObject).onPress = MonBtnBundleOnPress;
        UIEventListener.Get(this.gameObject).onDrag = MonBtnBundleOnDrag;
	}

    void Update()
    {
        if (pressed_)
        {
            System.DateTime now = System.DateTime.Now;
            System.TimeSpan dateTimeDiff = now - pressStartDateTime;
            // A press held from t=0 fires on the first frame at or after t=250 ms; clearing
            // pressed_ keeps it from firing again during the same hold.
            if( dateTimeDiff >= pressDelayLength)
            {
                MonBtnBuldleOnLongPress(this.gameObject);
                pressed_ = false;
                // Makes the click that NGUI sends on release return early instead of selecting a
                // box.
                ignoreClick = true;
            }
        }
    }

    public void MonBtnBundleOnClick(GameObject go)
    {
        if (ignoreClick)
        {
            pressed_ = false;
            ignoreClick = false;
            return;
        }

        pressed_ = false;
        ignoreClick = false;

        // The bundle's own collider is switched off so the ray reaches the BtnMonBox colliders
        // behind it, then switched back on.
        GetComponent<BoxCollider>().enabled = false;

        // The raycast only runs if the left button was released this frame.
        if (Input.GetMouseButtonUp(0)) {
            Ray _ray = popupCamera.ScreenPointToRay(Input.mousePosition);
            rayCasting(_ray); 
        }

        GetComponent<BoxCollider>().enabled = true;
    }

    public void MonBtnBundleOnPress(GameObject go, bool pressed)
    {
        if (pressed)
        {
            pressed_ = true;
            ignoreClick = false;
            pressStartDateTime = System.DateTime.Now;
        }
        else
        {
            pressed_ = false;
        }
    }

    public void MonBtnBundleOnDrag(GameObject go, Vector2 delta)
    {
        // Any drag cancels a pending long press, so scrolling does not open details.
        pressed_ = false;
    }

    public void MonBtnBuldleOnLongPress(GameObject go)
    {
        GetComponent<BoxCollider>().enabled = false;

        Ray _ray = popupCamera.ScreenPointToRay(Input.mousePosition);
        rayCastingPopupMonsterDetail(_ray);

        GetComponent<BoxCollider>().enabled = true;
    }

    private void rayCasting(Ray ray)
    {
        RaycastHit hit;
        hit = new RaycastHit();

        if (Physics.Raycast(ray, out hit, float.PositiveInfinity) == true) {
            BtnMonBox btnBox = hit.transform.GetComponent<BtnMonBox>();
            if (null != btnBox)
            {
                btnBox.RayCast();
				// Bonuses are rechecked after each box hit, since the box's RayCast may change the
				// selection.
				popupMain.checkLeaderBonus();
				popupMain.checkFormationBonus();
            }
        }
    }

    private void rayCastingPopupMonsterDetail(Ray ray)
    {
        RaycastHit hit;
        hit = new RaycastHit();

        if (Physics.Raycast(ray, out hit, float.PositiveInfinity) == true) {
            BtnMonBox btnBox = hit.transform.GetComponent<BtnMonBox>();
            if (null != btnBox)
            {
                btnBox.RayCastPopupMonsterDetail();
            }
        }
    }

    public void disableBtnMonBoxsSpriteMonBox()
    {
        foreach (GameObject item in  BtnMonBoxs)
	    {
            // Assumes every entry in BtnMonBoxs carries a BtnMonBox component.
            item.GetComponent<BtnMonBox>().longPressedSpriteOFF();
	    }
    }
}
