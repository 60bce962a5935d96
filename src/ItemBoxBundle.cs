/*
 * Turns press, click and drag events on the bundle's own collider into actions on whichever
 * ItemBoxButton lies under the pointer. A short click calls RayCast, and a hold of at least 250 ms
 * calls RayCastPopupMonsterDetail. OnPress arms pressed_ and stamps the start time, Update polls
 * the elapsed time each frame and fires the long press once, and ignoreClick then swallows the
 * click that arrives on release. Dragging cancels a pending hold. Both raycast paths switch off
 * the bundle's own BoxCollider around the cast.
 */
using System;
using UnityEngine;

public class ItemBoxBundle : BoxBundle
{

    /// <summary>
    /// Milliseconds a press must be held before Update treats it as a long press.
    /// </summary>
    public const int COINBOXBUNDLE_PRESSTIME = 250;


    [SerializeField]
    private GameObject[] _materialBoxBtns;

    /// <summary>
    /// True while a press is held and the long press has not fired yet; cleared by release, drag,
    /// click or firing.
    /// </summary>
    private bool pressed_;
    /// <summary>
    /// Set once a long press fires, so the click NGUI delivers on release is dropped.
    /// </summary>
    private bool ignoreClick;
    private DateTime pressStartDateTime;
    private TimeSpan pressDelayLength;

    public ItemBoxBundle()
    {
    }


    public GameObject[] materialBoxBtns { get { return _materialBoxBtns; } }
    
    //operator []
    public GameObject this[int i]
    {
        get { return _materialBoxBtns[i]; }
        set { _materialBoxBtns[i] = value; }
    }

    private void Start()
    {
        // TicksPerMillisecond is 10,000, so 250 ms becomes 2,500,000 ticks.
        pressDelayLength = new TimeSpan(TimeSpan.TicksPerMillisecond * COINBOXBUNDLE_PRESSTIME);
        // Plain assignment replaces any handler already on this object's listener rather than
        // adding one.
        UIEventListener.Get(gameObject).onClick = MaterialBoxBundleOnClick;
        UIEventListener.Get(gameObject).onPress = MaterialBoxBundleOnPress;
        UIEventListener.Get(gameObject).onDrag = MaterialBoxBundleOnDrag;
    }

    private void Update()
    {
        if (pressed_)
        {
            DateTime dateTime = DateTime.Now;
            TimeSpan timeSpan = dateTime - pressStartDateTime;

            // Example: pressed at t, a frame at t+200 ms does nothing, and a frame at t+260 ms
            // fires because 260 >= 250.
            if (timeSpan >= pressDelayLength)
            {
                MaterialBoxBundleOnLongPress(gameObject);
                pressed_ = false;
                ignoreClick = true;
            }
        }
    }

    private void MaterialBoxBundleOnClick(GameObject go)
    {
        // The click after a long press is consumed here and both flags reset, so the next click
        // works normally.
        if (ignoreClick)
        {
            pressed_ = false;
            ignoreClick = false;
            return;
        }

        pressed_ = false;
        ignoreClick = false;

        // Disabled so Physics.Raycast is not stopped by the bundle's own collider and can reach a
        // button; re-enabled after the cast.
        gameObject.GetComponent<BoxCollider>().enabled = false;

        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
            rayCasting(ray);
        }

        gameObject.GetComponent<BoxCollider>().enabled = true;
    }

    private void rayCasting(Ray ray)
    {
        RaycastHit hit = new RaycastHit();
        if (Physics.Raycast(ray, out hit, Mathf.Infinity))
        {
            ItemBoxButton component = hit.transform.GetComponent<ItemBoxButton>();
            if (null != component)
            {
                component.RayCast();
            }
        }
    }


    public void MaterialBoxBundleOnPress(GameObject go, bool pressed)
    {
        if (pressed)
        {
            // A new press restarts the timer and clears any leftover ignoreClick.
            pressed_ = true;
            ignoreClick = false;
            pressStartDateTime = DateTime.Now;
        }
        else
        {
            // A release before the threshold cancels the long press, and the click that follows
            // does a short-click raycast.
            pressed_ = false;
        }
    }

    public void MaterialBoxBundleOnDrag(GameObject go, Vector2 delta)
    {
        // Any drag movement cancels the pending long press.
        pressed_ = false;
    }

    public void MaterialBoxBundleOnLongPress(GameObject go)
    {
        gameObject.GetComponent<BoxCollider>().enabled = false;

        Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
        rayCastingPopupMonsterDetail(ray);

        gameObject.GetComponent<BoxCollider>().enabled = true;
    }


    private void rayCastingPopupMonsterDetail(Ray ray)
    {
        RaycastHit hit = new RaycastHit();
        if (Physics.Raycast(ray, out hit, Mathf.Infinity))
        {
            ItemBoxButton component = hit.transform.GetComponent<ItemBoxButton>();
            if (null != component)
            {
                component.RayCastPopupMonsterDetail();
            }
        }
    }
}
