using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("Valvotix/MTAssetLoading")]
public class MTAssetLoading : MonoBehaviour {
	/// <summary>
	/// Retry cap for the path where the bundle comes back null. The WWW error paths use the
	/// same cap.
	/// </summary>
	public const int RETRY_COUNT_TOTAL_SIZE = 3;
    /// <summary>
    /// Measured in milliseconds against the time since lastCoroutineTime was last refreshed.
    /// </summary>
    public const double RECHECK_ASSET_LOADING_TIME = 300;//MS

	/// <summary>
	/// Chooses the asset type loaded in the Work region. UITEXTURE goes to targetUITexture,
	/// TEXTURE2D goes to targetTexture2D and then to del2D, and ATLAS, handled by the final else,
	/// goes to targetUISprite.
	/// </summary>
	public enum LOADTYPE{
		UITEXTURE,
		ATLAS,
		TEXTURE2D,
	};

	public LOADTYPE loadType;
	[HideInInspector]
	public UITexture targetUITexture;
	[HideInInspector]
	public UISprite targetUISprite;
	public string targetSpriteName;
	[HideInInspector]
	public Texture2D targetTexture2D;
	[HideInInspector]
	public patchMain.patchFileInfo tempFileInfo;
	/// <summary>
	/// A one-shot request that Update consumes and clears when it starts the coroutine.
	/// </summary>
	public bool startCheck = false;
    /// <summary>
    /// Set when a run is launched and cleared when a run ends or fails validation. While set,
    /// Update watches for a stalled run.
    /// </summary>
    public bool startedFlag = false;
	public bool makePerfectFlag = false;

	private static MTAssetLoading _instance = null;
	/// <summary>
	/// Lazily creates a GameObject carrying this component. Loaders use it only as the shared
	/// source of getUniqNumber, so keys are unique across all loaders.
	/// </summary>
	public static MTAssetLoading Instance{
		get{
			if(_instance == null){
					_instance = new GameObject("MTAssetLoading").AddComponent<MTAssetLoading>();
					if(_instance== null){
					}
			}
			return _instance;
		}
	}

	/// <summary>
	/// The shared per-atlas entry. It holds the WWW, the bundle taken from it, the size recorded by
	/// the loader that created it, and every loader registered with it.
	/// </summary>
	public class MTLoadingInfo{
		public WWW www = null;
		public string atlasName = null;
		public AssetBundle assetBundle = null;
		public int width = 0;
		public int height = 0;
        public System.DateTime lastLoadDateTime;

		/// <summary>
		/// Keyed by each loader's myUniqNumber. Dictionary.Add throws on a duplicate key, which is
		/// why registration is guarded.
		/// </summary>
		public Dictionary<int,MTUserInfo> userDic = new Dictionary<int, MTUserInfo>();
        
    }

    /// <summary>
    /// A per-loader record. finishedFlag becomes true when the Work region completes or when the
    /// component is destroyed first.
    /// </summary>
    public class MTUserInfo {
        public int objectInstanceID;
        public System.DateTime loadDateTime;
        public bool finishedFlag;

        public MTUserInfo(int objectInstanceID_) {
            objectInstanceID = objectInstanceID_;
            loadDateTime = System.DateTime.Now;
            finishedFlag = false;
        }
    }
	private MTLoadingInfo tempMTLoadingInfo;
	public delegate void DelOnDestroy();
	public DelOnDestroy del = null;
	public delegate void DelOnDestroy2D(string textureName,Texture2D resultTexture2D);
	public DelOnDestroy2D del2D = null;

	[HideInInspector]
	public int uniqNumber = 1;
	/// <summary>
	/// Shared by the download-error path and the null-bundle path, so together they allow at most
	/// three retries.
	/// </summary>
	public int retryCount = 0;
	/// <summary>
	/// Kept across restarted runs. In the joining branch a non-null value stops the same loader
	/// from registering twice.
	/// </summary>
	private MTUserInfo tempUserInfo;

	[SerializeField]
	private bool destroyFlag = true;
	/// <summary>
	/// Scale factors applied to the UITexture after loading. A value of 1.0 skips the step.
	/// </summary>
	public float afterLocaleScale = 1.0f;
	public float afterLocaleX = 1.0f;
	public float afterLocaleY = 1.0f;
	[HideInInspector]
	public int myUniqNumber = 1;
	public bool dontDestroyAssetBundle = true;

	void Awake() {
		DontDestroyOnLoad(this);
	}

	void OnApplicationQuit() {
		_instance = null;
	}

	/// <summary>
	/// Post-increment, so on a fresh instance the calls return 1, 2, 3 and so on.
	/// </summary>
	public int getUniqNumber(){
		return uniqNumber++;
	}

	void OnDestroy() {
		// Marks this loader's record finished if it is destroyed before its work completes.
		// ContainsKey covers a component destroyed before it registered.
		if(this.tempMTLoadingInfo != null && this.tempMTLoadingInfo.userDic != null &&
           this.tempMTLoadingInfo.userDic.ContainsKey(myUniqNumber) && this.tempMTLoadingInfo.userDic[myUniqNumber].finishedFlag == false) {
				this.tempMTLoadingInfo.userDic[myUniqNumber].finishedFlag = true;
		}
	}
	
	// Use this for initialization
	void Start () {
	}

    // Update is called once per frame
    void Update () {
        // startedFlag is cleared when a run completes, so only an unfinished run is restarted
        // after 300 ms with no yield.
        if(startedFlag) {
            System.DateTime newTime = System.DateTime.Now;
            // While a run waits, it refreshes lastCoroutineTime every frame, so frames 16 ms apart
            // never reach the limit. A run that stops advancing for more than 300 ms does.
            if((newTime - lastCoroutineTime).TotalMilliseconds > RECHECK_ASSET_LOADING_TIME) {
                startCheck = true;
            }
        }

        if(startCheck) {
            // StartCoroutine runs synchronously up to the first yield, so lastCoroutineTime is
            // refreshed before the next Update checks it.
            startedFlag = true;
            startCheck = false;
            StartCoroutine(AssetLoadingStart());
        }
    }

    //Setting public method
    public void setSpriteDataSetting(UISprite tempSprite_,patchMain.patchFileInfo tempFileInfo_,string spriteName_,DelOnDestroy del_) {
        // The setters only record targets. Loading begins on the next Update, which reads these
        // fields.
        loadType = LOADTYPE.ATLAS;
        targetUISprite = tempSprite_;
        tempFileInfo = tempFileInfo_;
        targetSpriteName = spriteName_;
        del = del_;
        //Start Asset Check
        this.startCheck = true;
    }

    //Setting public method
    public void setTextureDataSetting(UITexture tempTexture_,patchMain.patchFileInfo tempFileInfo_,DelOnDestroy del_) {
        loadType = LOADTYPE.UITEXTURE;
        targetUITexture = tempTexture_;
        tempFileInfo = tempFileInfo_;
        del = del_;
        //Start Asset Check
        this.startCheck = true;
    }

    //Setting public method
    public void setTexture2DDataSetting(patchMain.patchFileInfo tempFileInfo_,DelOnDestroy2D del2D_) {
        loadType = LOADTYPE.TEXTURE2D;
        tempFileInfo = tempFileInfo_;
        del2D = del2D_;
        //Start Asset Check
        this.startCheck = true;
    }

    private System.DateTime lastCoroutineTime = System.DateTime.Now;

    /// <summary>
    /// After a failed download the shared entry is unregistered, if it is still this one, so a retry
    /// starts a new download. True when a retry was scheduled, up to RETRY_COUNT_TOTAL_SIZE.
    /// </summary>
    private bool RetryAfterDownloadError() {
		// Removes the entry only if it is still the one this loader used, leaving alone any entry
		// another loader has since registered.
		if(AssetBundleManager.Instance.wwwDict2.ContainsKey(tempFileInfo.atlasName) && AssetBundleManager.Instance.wwwDict2[tempFileInfo.atlasName] == tempMTLoadingInfo) {
			AssetBundleManager.Instance.wwwDict2.Remove(tempFileInfo.atlasName);
		}
		// retryCount goes 0, 1, 2, 3. After that it returns false, and the run continues with a
		// null bundle into the callbacks.
		if(retryCount < RETRY_COUNT_TOTAL_SIZE) {
			retryCount ++;
			startCheck = true;
			return true;
		}
		return false;
    }

    public IEnumerator AssetLoadingStart() {
        // Becomes true only for the loader that created the entry and took the bundle, so each
        // download is added to the size total once.
        bool newFlag = false;

        lastCoroutineTime = System.DateTime.Now;

		#region Pre-Work
		
		//Validation Check
		if(tempFileInfo.atlasName == null || tempFileInfo.atlasName.Equals(string.Empty)){
			startedFlag = false;
			//Post Valid Callback
			if(del != null) {
				del();
			}
			
			//Post Vaild Callback
			if(del2D != null) {
				del2D(tempFileInfo.atlasName,targetTexture2D);
			}

			//Auto Destroy Itself
			if(destroyFlag) {
				NGUITools.Destroy(this);
			}
			
			yield break;			
		}

		//WWW lookup
		if(!AssetBundleManager.Instance.wwwDict2.ContainsKey(tempFileInfo.atlasName)) {
			tempMTLoadingInfo = new MTLoadingInfo();
			tempMTLoadingInfo.www = new WWW("file://" + Application.persistentDataPath+"/"+tempFileInfo.fileFullName);
			tempMTLoadingInfo.atlasName = tempFileInfo.atlasName;
			myUniqNumber = Instance.getUniqNumber();
			tempUserInfo = new MTUserInfo(myUniqNumber);
			tempMTLoadingInfo.userDic.Add(myUniqNumber,tempUserInfo);
            tempMTLoadingInfo.lastLoadDateTime = System.DateTime.Now;
            // Registered before waiting, so loaders started meanwhile find this entry and wait on
            // the same WWW instead of opening a second one.
            AssetBundleManager.Instance.wwwDict2.Add(tempFileInfo.atlasName, tempMTLoadingInfo);
			while(!tempMTLoadingInfo.www.isDone) {
                lastCoroutineTime = System.DateTime.Now;
                yield return null;
			}
			
			// On an error with a retry left, the entry has just been removed, so the next run
			// starts a fresh download.
			if(tempMTLoadingInfo.www.error != null && RetryAfterDownloadError()) {
				yield break;
			}

			//Atlas Memory
			if(tempMTLoadingInfo.assetBundle == null && tempMTLoadingInfo.www.error == null) {
				tempMTLoadingInfo.assetBundle = tempMTLoadingInfo.www.assetBundle;
                newFlag = true;
			}
			
			 //Already Destroyed?
			if(tempMTLoadingInfo.assetBundle == null) {
			}
		}else {
			tempMTLoadingInfo = AssetBundleManager.Instance.wwwDict2[tempFileInfo.atlasName];
			// On a restarted run tempUserInfo is already set, so no second userDic entry is added.
			if (tempUserInfo == null) {
				myUniqNumber = Instance.getUniqNumber();
				tempUserInfo = new MTUserInfo(myUniqNumber);
				tempMTLoadingInfo.userDic.Add(myUniqNumber,tempUserInfo);
			}

            tempMTLoadingInfo.lastLoadDateTime = System.DateTime.Now;
            while (!tempMTLoadingInfo.www.isDone) {
                lastCoroutineTime = System.DateTime.Now;
                yield return null;
            }
			
			if(tempMTLoadingInfo.www.error != null && RetryAfterDownloadError()) {
				yield break;
			}

			//Atlas Memory
			if(tempMTLoadingInfo.assetBundle == null && tempMTLoadingInfo.www.error == null) {
				tempMTLoadingInfo.assetBundle = tempMTLoadingInfo.www.assetBundle;
			}
		}
		
		#endregion

		#region Work
		if(tempMTLoadingInfo.assetBundle != null) {
			if(loadType == LOADTYPE.UITEXTURE) {
				Texture tempUIAtlas = tempMTLoadingInfo.assetBundle.Load(tempFileInfo.atlasName,typeof(Texture)) as Texture;
				if(tempUIAtlas != null) {
					targetUITexture.mainTexture = tempUIAtlas;

                    //Calculate Size
                    if(newFlag) {
                        tempMTLoadingInfo.width = tempUIAtlas.width;
                        tempMTLoadingInfo.height = tempUIAtlas.height;
                        AssetBundleManager.Instance.addSizeToTotal(tempUIAtlas.width,tempUIAtlas.height);
                    }

                    //Make Fixel Perfect Option
                    if(makePerfectFlag) {
                        // Runs before the locale scaling, so the scale factors multiply the
                        // pixel-perfect size.
                        targetUITexture.MakePixelPerfect();
                    }

                    //Locale Scaling
                    if(this.afterLocaleScale != 1.0f) {
                        this.targetUITexture.transform.localScale *= this.afterLocaleScale;
                    }
                    if(this.afterLocaleX != 1.0f || this.afterLocaleY != 1.0f) {
                        // For example, a scale of (100,50,1) with afterLocaleScale 0.5 becomes
                        // (50,25,0.5). With afterLocaleX 2 it then becomes (100,25,0.5). Z is
                        // never changed here.
                        this.targetUITexture.transform.localScale = new Vector3(this.targetUITexture.transform.localScale.x*this.afterLocaleX,this.targetUITexture.transform.localScale.y*this.afterLocaleY
                                                                                ,this.targetUITexture.transform.localScale.z);
                    }
				}
				// Set even when the asset is missing from the bundle.
				tempUserInfo.finishedFlag = true;
		    }else if(loadType == LOADTYPE.TEXTURE2D) {
				targetTexture2D = tempMTLoadingInfo.assetBundle.Load(tempFileInfo.atlasName,typeof(Texture2D)) as Texture2D;
				if(targetTexture2D != null) {
					//Calculate Size
					if(newFlag) {
						tempMTLoadingInfo.width = targetTexture2D.width;
						tempMTLoadingInfo.height = targetTexture2D.height;
						AssetBundleManager.Instance.addSizeToTotal(targetTexture2D.width,targetTexture2D.height);
					}
				}
				tempUserInfo.finishedFlag = true;
		    }else {
				UIAtlas tempUIAtlas = tempMTLoadingInfo.assetBundle.Load(tempFileInfo.atlasName,typeof(UIAtlas)) as UIAtlas;
				if(tempUIAtlas != null) {
		          	targetUISprite.atlas = tempUIAtlas;
					targetUISprite.spriteName = targetSpriteName;					

					//Calculate Size
                	if(newFlag) {
						// The size is read from the sprite's mainTexture after the atlas is
						// assigned, which is the atlas texture.
						tempMTLoadingInfo.width = targetUISprite.mainTexture.width;
						tempMTLoadingInfo.height = targetUISprite.mainTexture.height;
                        AssetBundleManager.Instance.addSizeToTotal(targetUISprite.mainTexture.width,targetUISprite.mainTexture.height);
                	}
				}
				tempUserInfo.finishedFlag = true;
		    }
		}

		// Cleared before the retry check. A retry sets startCheck, and Update then starts a new
		// run.
		startedFlag = false;
		// The entry is not removed here. The retry joins it, finds tempUserInfo set and tries the
		// WWW's bundle again.
		if(tempMTLoadingInfo.assetBundle == null) {
			if(retryCount < RETRY_COUNT_TOTAL_SIZE) {
				retryCount ++;
				startCheck = true;
				yield break;
			}
		}

		//Post Valid Callback
		if(del != null) {
			del();
		}

		//Post Vaild Callback
		if(del2D != null) {
			del2D(tempFileInfo.atlasName,targetTexture2D);
		}
		
		//Auto Destroy Itself
		if(destroyFlag) {
			NGUITools.Destroy(this);
		}

		
		#endregion
	}
}
