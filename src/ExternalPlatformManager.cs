/*
 * A singleton that attaches a platform-specific component to its own GameObject and forwards
 * initialization and authorization to it through the externalPlatform reference held in
 * curPlatform. Init must run before Authorized, because curPlatform is assigned only there.
 */
using UnityEngine;
using System.Security.Cryptography;


public class ExternalPlatformManager : MonoBehaviour
{
    private static ExternalPlatformManager _instance = null;
    public bool isInited = false;
    public bool isLogined = false;
    public bool isLoginWindowActivated;
    public externalPlatform curPlatform;
    public enum PlatformKind
    {
        KAKAOTALK = 0,
        MAX
    };
    public PlatformKind curPlatformKind { get; set; }
    /// <summary>isGuestMode: NotGuest plays with the Kakao account, Guest without one.</summary>
    public enum GuestMode
    {
        NotGuest = 0,
        Guest = 1
    };
    public static ExternalPlatformManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("ExternalPlatformManager").AddComponent<ExternalPlatformManager>();
            }
            return _instance;
        }
    }

    public getFriendSuccessDelegate getFriendSuccessDel;
    public getFriendErrorDelegate getFriendErrorDel;
    public logoutSuccessDelegate logoutSuccessDel;
    public TryLoginDelegate logoutErrorDel;
    public unregisterSuccessDelegate unregisterSuccessDel;
    public TryLoginDelegate unregisterErrorDel;

    public bool isExternalPlatformLogined;
    public byte isGuestMode;

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// The kind is assigned just before the switch, so the first case is always taken and the
    /// default branch cannot run here. Each call adds another platform component to the GameObject
    /// and then calls init on the new one.
    /// </summary>
    public void Init()
    {
        //set platfrom kind as instance variable
        curPlatformKind = PlatformKind.KAKAOTALK;
        switch (curPlatformKind)
        {
            //kakaotalk sdk
            case PlatformKind.KAKAOTALK:
                {
                    curPlatform = (externalPlatform)gameObject.AddComponent<kakaoTalkPlatform>();
                    break;
                }
            default:
                Debug.LogError("invalid plaform kind [" + curPlatformKind + "].");
                break;
        }
        curPlatform.init();
    }

    public void Authorized()
    {
        curPlatform.authorized();
    }

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

    void OnApplicationQuit()
    {
        Destroy(_instance);
    }
}
