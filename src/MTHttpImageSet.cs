using UnityEngine;
using System.Collections;

public class MTHttpImageSet : MonoBehaviour {
	public UITexture targetUITexture;
    public string targetImageUrl;
    public bool _startCheck = false;
	public bool startCheck = false;

	private static MTHttpImageSet _instance = null;
	public static MTHttpImageSet Instance{
		get{
			if(_instance == null){
				_instance = new GameObject("MTHttpImageSet").AddComponent<MTHttpImageSet>();
					if(_instance== null){
					}
			}
			return _instance;
		}
	}

    //Delegate & Callback
	public delegate void DelOnDestroy();
	public DelOnDestroy del = null;
    
    [SerializeField]
    private bool destroyFlag = true;

	// Use this for initialization
	void Awake() {
		DontDestroyOnLoad(this);
	}

	void OnApplicationQuit() {
		_instance = null;
	}

	void OnDestroy() {
	}
	
	void Start () {
	}

	// Update is called once per frame
	void Update () {
        // Setting up does not start the load. Callers must set startCheck, and it is cleared in
        // the same frame, so each set starts one coroutine.
        if(startCheck && !_startCheck){
            StartCoroutine(ImageLoadingStart());
        }

		if(startCheck) {
			startCheck = false;
		}
	}

    //Setting public method
    public static MTHttpImageSet LoadProfileTextureWithSchedule(UITexture tempUITexture,string callUrl,DelOnDestroy del_) {
        if(tempUITexture == null) {
            return null;
        }
        MTHttpImageSet loadHttpImage = tempUITexture.gameObject.AddComponent<MTHttpImageSet>() as MTHttpImageSet;
        if(loadHttpImage != null) {
            loadHttpImage.setTextureDataSetting(tempUITexture,callUrl,del_);
        }

        return loadHttpImage;
    }

	//Setting public method
	public void setTextureDataSetting(UITexture tempTexture_,string callUrl,DelOnDestroy del_) {
		targetUITexture = tempTexture_;
        targetImageUrl = callUrl;
		del = del_;
	}
	
	public IEnumerator ImageLoadingStart() {

		#region Pre-Work
		
		//Validation Check
        if(targetImageUrl == null || targetImageUrl.Equals(string.Empty)){
			//Post Valid Callback
			if(del != null) {
				del();
			}
			
			//Auto Destroy Itself
			if(destroyFlag) {
				NGUITools.Destroy(this);
			}

			yield break;			
		}

		//WWW lookup
        WWW tempWWW = new WWW(targetImageUrl);
        // The loop also ends as soon as an error appears. The texture below is assigned only when
        // the download succeeded.
        while(!tempWWW.isDone && tempWWW.error == null) {
            yield return null;
        }

		#endregion
        if(tempWWW.error == null) {
            targetUITexture.mainTexture = tempWWW.texture;
        }

        //Post Valid Callback
        if(del != null) {
            del();
        }

        //Auto Destroy Itself
        if(destroyFlag) {
            NGUITools.Destroy(this);
        }
	}
}
