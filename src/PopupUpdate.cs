/*
 * Shows a blocking overlay for update or network waits. Init picks a VIEW_TYPE, hides every panel,
 * and for UPDATE, NETWORK or NETWORK_NOREBOOT starts showPopup, which darkens the screen, waits
 * one second, shows the matching panel and records the start time. Update animates the indicator
 * for UPDATE and NETWORK_NOREBOOT, and for NETWORK and UPDATE sends the user back to the title
 * once 10 seconds pass after showPopup finishes. showPopupBackToTitle fades a black sprite in, and
 * its tween calls backToTitle by name. hideNetworkUpdatePopup undoes the panels and resets the
 * retry count.
 */
using System;
using UnityEngine;
using System.Collections;
using Nettention.Proud;

public class PopupUpdate : MonoBehaviour
{
	private const float waitBlankBlackTime = 1f;
	private const float makeBlankBlackTime = 0f;

	private const float loadingPopupShowTime = 10f;

	// bar, point가 이동하는 시간
	private const float loadingPointMoveTime = 0.5f;
	
	// 로딩 팝업창 재등장 시간 
    private const float loadingPopupRestartTime = 10f;
	
	public enum VIEW_TYPE
	{
		NONE,
		UPDATE,
		NETWORK,
		NETWORK_NOREBOOT,
		COMMON,
	};

    [SerializeField]
    GameObject objNetwork;

    [SerializeField]
    GameObject objUpdate;

    [SerializeField]
    GameObject popupUpdateObject;

    float deltaSum = 0;
    int currentIndicatorIndex = 0;

    [SerializeField]
    UISprite spriteIndicatorForeground;
	[SerializeField]
    Transform[] transformsIndicator;

    [SerializeField]
    UISlicedSprite spriteBlackBlackLocal;

	[SerializeField]
	UISlicedSprite	spriteBlackBlackMainGame;

	[SerializeField]
	GameObject popupCommon;

    DateTime networkSendStartTime = DateTime.MinValue;

    VIEW_TYPE isUpdatePopup = VIEW_TYPE.NONE;

    bool isCommonPopupShow = false;

    bool isInited = false;

	public int networkRetryCount;

	void Start()
	{
		// The message label is read as widget index 1 of objNetwork, and the cast fails if that
		// widget is not a UILabel.
		UILabel lblText = (UILabel)objNetwork.GetComponent<objNetwork>().objNetworkWidgets[1];
		lblText.text = TextTableManager.Instance.getText(810012);
		
	}
    void Awake()
	{
	}

    void Update()
    {
        if (transformsIndicator != null)
        {
            if ((isUpdatePopup == VIEW_TYPE.UPDATE) || (isUpdatePopup == VIEW_TYPE.NETWORK_NOREBOOT))
            {
                //~ Update Indicator 
                deltaSum += Time.deltaTime;

                if(deltaSum >= loadingPointMoveTime)
                {
                    deltaSum =0;
                    currentIndicatorIndex++;
                    // Steps through the indicator points cyclically every 0.5 seconds. With 4
                    // points, index 3 advances to 4 and wraps to 0. Resetting deltaSum to 0 drops
                    // any extra time left in that frame.
                    if (currentIndicatorIndex >= transformsIndicator.GetLength(0))
                        currentIndicatorIndex = 0;
                    spriteIndicatorForeground.transform.position = transformsIndicator[currentIndicatorIndex].position;
                }
            }
        }

        if (isUpdatePopup == VIEW_TYPE.NETWORK || isUpdatePopup == VIEW_TYPE.UPDATE)
        {
            if (networkSendStartTime == DateTime.MinValue)
                return;
            DateTime currentTime = DateTime.Now;
            // isInited stays false until showPopup finishes, so a start time left from an earlier
            // popup cannot trigger a timeout during the one-second darkening. isCommonPopupShow
            // makes the timeout fire only once per Init.
            if ((currentTime - networkSendStartTime).TotalSeconds >= loadingPopupShowTime && isInited == true && isCommonPopupShow == false)
            {
                isCommonPopupShow = true;
                showPopupBackToTitle();    
            }
        }
    }

    public void Init(VIEW_TYPE _isUpdatePopup)
    {
        isUpdatePopup = _isUpdatePopup;
        isCommonPopupShow = false;
        
        // The indicator resumes from the last index rather than resetting to 0.
        if (transformsIndicator != null)
            spriteIndicatorForeground.transform.position = transformsIndicator[currentIndicatorIndex].position;
        
        objUpdate       .SetActive(false);
        objNetwork      .SetActive(false);
        popupUpdateObject.SetActive(false);
		popupCommon		.SetActive(false);
		
		if (isUpdatePopup == VIEW_TYPE.NETWORK || isUpdatePopup == VIEW_TYPE.NETWORK_NOREBOOT || isUpdatePopup == VIEW_TYPE.UPDATE)
		{
			isInited = false;
			StartCoroutine(showPopup());
		}
		
		
	}

    public void ShowCommonPopupRetryFromDisconnect( )
    {
        showPopupBackToTitle();
    }

    public void showPopupBackToTitle()
    {
        PWManager.Instance.pwm.clearAllPopup();
        objUpdate       .SetActive(false);
        objNetwork      .SetActive(false);
        popupUpdateObject.SetActive(false);
		
        gameObject.SetActive(true);
        PWManager.Instance.pwm.spriteBlankBlack.SetActive(true);
		// Clears the stored server address before leaving for the title.
		NetworkManager.Instance.serverPort = 0;
		NetworkManager.Instance.serverIP = string.Empty;
        // The fade calls backToTitle by its string name on this object, so that method's name must
        // not change. The object is activated just above so that it can receive the call.
        TweenAlpha tweenAlpha = TweenAlpha.Begin(PWManager.Instance.pwm.spriteBlankBlack,waitBlankBlackTime , 1f);
		tweenAlpha.eventReceiver = gameObject;
        tweenAlpha.from = 0;
        tweenAlpha.callWhenFinished = "backToTitle";
    }
	
	public void hideNetworkUpdatePopup()
	{
		isCommonPopupShow = false;
		
		objNetwork      .SetActive(false);
		objUpdate       .SetActive(false);
		popupCommon		.SetActive(false);
		popupUpdateObject.SetActive(false);
		networkRetryCount = 0;
		// Only the three waiting types deactivate the whole object; NONE and COMMON leave it
		// active.
		if (isUpdatePopup == VIEW_TYPE.UPDATE || isUpdatePopup == VIEW_TYPE.NETWORK || isUpdatePopup == VIEW_TYPE.NETWORK_NOREBOOT)
			gameObject.SetActive(false);
		
		spriteBlackBlackLocal.gameObject.SetActive(false);
	}

    void backToReconnect()
    {
    }

    void gameQuit()
    {
        Application.Quit();
    }
	
	public void backToTitle()
	{
        MT2.LoadTitleSceneFromFieldLabTowerScene();
	}

    private IEnumerator showPopup()
    {
		spriteBlackBlackLocal.gameObject.SetActive(true);
		// The overlay starts at alpha 0 (makeBlankBlackTime), then after the wait a zero-length
		// tween sets it to 0.78.
		spriteBlackBlackLocal.alpha = makeBlankBlackTime;
		yield return new WaitForSeconds(waitBlankBlackTime);
		TweenAlpha.Begin(spriteBlackBlackLocal.gameObject, makeBlankBlackTime, 0.78f);
		popupUpdateObject.SetActive(true);
        if (isUpdatePopup == VIEW_TYPE.UPDATE)
        {
            objUpdate.SetActive(true);
            objNetwork.SetActive(false);
        }
        else
        {
            objUpdate.SetActive(false);
            objNetwork.SetActive(true);
        }

        isInited = true;
        networkSendStartTime = DateTime.Now;
				
    }
}
