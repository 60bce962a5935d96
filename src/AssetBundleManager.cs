/*
 * Loads UI atlases, textures and text assets from patched asset bundle files under
 * Application.persistentDataPath, falling back to Resources when no patch entry or file exists. It
 * also frees loaded bundles over time. bundleFileInfoDict, keyed by asset name, decides the path.
 * A patched atlas or texture is handed to an MTAssetLoading component added to the target object.
 * Update calls freeAssetBundle every ASSET_CLEAR_CHECK_TIME seconds, or sooner once addSizeToTotal
 * raises memoryResetFlag; it unloads wwwDict2 entries with no recent unfinished user. A separate
 * cache keyed by url and version, dictAssetBundleRefs, backs downloadAssetBundle, getAssetBundle
 * and Unload.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq;

public class AssetBundleManager : MonoBehaviour {
    /// <summary>
    /// Compared with textureTotalUseSize, a sum of width*height pixel counts rather than bytes. 5 *
    /// 1024 * 1024 = 5,242,880, so one 2048x2048 texture (4,194,304) plus one 1024x1024 (1,048,576)
    /// reaches it exactly.
    /// </summary>
    public const int memoryManageLimit = 1024 * 1024 * 5;

    /// <summary>
    /// An unfinished user that began loading at least this many seconds ago no longer keeps its
    /// bundle alive in freeAssetBundle.
    /// </summary>
    public const double CLEAR_TIME_WAIT_SECOND = 30.0f;
    /// <summary>
    /// Interval in seconds between the periodic freeAssetBundle calls made from Update.
    /// </summary>
    public const double ASSET_CLEAR_CHECK_TIME = 5.0f;

    /// <summary>
    /// Running pixel total: addSizeToTotal adds to it and recountTotalSize rebuilds it from
    /// wwwDict2.
    /// </summary>
    public int textureTotalUseSize = 0;
    /// <summary>
    /// Set by addSizeToTotal at the limit so the next Update frees bundles without waiting for the
    /// interval. Both free methods clear it.
    /// </summary>
    public bool memoryResetFlag = false;

    /// <summary>
    /// Copy of wwwDict2's entry count, refreshed every Update.
    /// </summary>
    public int AssetBundleManagerCount = 0;

	/// <summary>
	/// Entry of dictAssetBundleRefs; assetBundle stays null until downloadAssetBundle stores the
	/// loaded bundle.
	/// </summary>
	public class AssetBundleRef {
		public AssetBundle assetBundle = null;
		public int version;
		public string url;
		public AssetBundleRef(string strUrlIn, int intVersionIn) {
			url = strUrlIn;
			version = intVersionIn;
		}
	};

    /// <summary>
    /// One-shot switch: Update calls printLogData once and then resets it.
    /// </summary>
    public bool logPrintFlag = false;

    /// <summary>
    /// Result slot written by the ResourcesLocaleLoadTextAsset coroutine.
    /// </summary>
    public TextAsset commonTextAsset = null;

	static AssetBundleManager _instance = null;

	Dictionary<string, AssetBundleRef> _dictAssetBundleRefs = new Dictionary<string, AssetBundleRef>();

    /// <summary>
    /// The bundle path is used only when the asset name is a key here and the listed file also
    /// exists under persistentDataPath.
    /// </summary>
    public Dictionary<string, patchMain.patchFileInfo> bundleFileInfoDict = new Dictionary<string, patchMain.patchFileInfo>();
    /// <summary>
    /// Tracked bundles. freeAssetBundle and freeAllAssetBundle remove entries by their atlasName
    /// field, so the key must equal that field for removal to work.
    /// </summary>
    public Dictionary<string, MTAssetLoading.MTLoadingInfo> wwwDict2 = new Dictionary<string, MTAssetLoading.MTLoadingInfo>();

    /// <summary>
    /// Time of the last free run by Update; reset only when a free runs.
    /// </summary>
    DateTime lastCheckTime = DateTime.Now;


    public static AssetBundleManager Instance {
		get {
			if (_instance == null) {
				_instance = new GameObject("AssetBundleManager").AddComponent<AssetBundleManager>();
			}
			return _instance;
		}
	}

    void Awake()
    {
        DontDestroyOnLoad(this);
    }
    void OnApplicationQuit()
    {
        Destroy(_instance);
    }
    // Use this for initialization
	void Start () {
	}

    #region MD5

       public string ComputeMD5Hash(string FilePath)
        { 
                return ComputeHash(FilePath, new MD5CryptoServiceProvider());
        } 


       
       public string ComputeSHA1Hash(string FilePath)
        { 
                return ComputeHash(FilePath, new SHA1CryptoServiceProvider());            
        }
        
        
        /// <summary>
        /// Hashes the whole file and returns the digest as uppercase hex without BitConverter's
        /// dashes: 32 characters for MD5, 40 for SHA-1. File.OpenRead throws if the file does not
        /// exist.
        /// </summary>
        public string ComputeHash(string FilePath, HashAlgorithm Algorithm)
        {
            using (var FileStream = File.OpenRead(FilePath)) {
                var Result = Algorithm.ComputeHash(FileStream);
                var HashString = BitConverter.ToString(Result).Replace("-", String.Empty);
                return HashString;
            }
        }
    #endregion

    #region AssetBundle

	public Dictionary<string, AssetBundleRef> dictAssetBundleRefs {
		get {
			return _dictAssetBundleRefs;
		}
	}
	
	/// <summary>
	/// Returns null for a missing key instead of throwing; keys are the url-plus-version strings
	/// built below.
	/// </summary>
	public AssetBundleRef this[string strFileMD5] {
		get {
			if (dictAssetBundleRefs.ContainsKey(strFileMD5) == false)
				return null;

			return dictAssetBundleRefs[strFileMD5];
		}
	}
	
	public AssetBundle getAssetBundle(string url, int version)
	{
		AssetBundleRef abRef;
		// The key is the url followed by the version's decimal text, e.g. "ui" and 3 give "ui3".
		// downloadAssetBundle and Unload build it the same way.
		string keyName = url + version.ToString();
		if (dictAssetBundleRefs.TryGetValue(keyName, out abRef))
			return abRef.assetBundle;
		return null;
	}

    /// <param name="url">요청하는 번들 패키지 이름.. directory 경로까진 들어가지 않는다</param>
	public IEnumerator downloadAssetBundle(string url, int version) {
		string keyName = url + version.ToString();
		if (dictAssetBundleRefs.ContainsKey(keyName))
		{
			yield return null;
			yield break;
		}
	
		using (WWW www = WWW.LoadFromCacheOrDownload (url, version)) {		
			yield return www;
			// The exception ends the coroutine without adding an entry, so a later call retries
			// the download.
			if (www.error != null)
				throw new Exception("WWW download:" + www.error);
				
			AssetBundleRef abRef = new AssetBundleRef(url, version);
			abRef.assetBundle = www.assetBundle;
			dictAssetBundleRefs.Add(keyName, abRef);
		}
	}
	
	public void Unload(string url, int version, bool allObjects)
	{
		AssetBundleRef abRef;
		string keyName = url + version.ToString();
		
		if (dictAssetBundleRefs.TryGetValue(keyName, out abRef)) {
			// Unload(true) also destroys objects already loaded from the bundle; false leaves them
			// alive. The entry is removed, so the next download for this key loads again.
			abRef.assetBundle.Unload(allObjects);
			abRef.assetBundle = null;
			dictAssetBundleRefs.Remove(keyName);
		}
	}

    #endregion

    void Update()
    {
        DateTime curDateTime = DateTime.Now;
        TimeSpan timeWait = curDateTime - lastCheckTime;

        if (logPrintFlag == true)
        {
            printLogData();
            logPrintFlag = false;
        }
        // The timer restarts only when a free runs, so a free triggered by memoryResetFlag also
        // pushes the next timed free a full interval later.
        if (memoryResetFlag == true ||
            timeWait.TotalSeconds >= ASSET_CLEAR_CHECK_TIME)
        {
            lastCheckTime = curDateTime;
            freeAssetBundle();
        }

        AssetBundleManagerCount = Instance.wwwDict2.Count();
    }

    /// <summary>
    /// Returns an MTAssetLoading, passed del_, when the atlas comes from a patched bundle file.
    /// Otherwise it loads the atlas from Resources at once, sets the sprite, calls del_ and returns
    /// null. A null atlasName or spriteName returns null without touching the sprite or calling
    /// del_.
    /// </summary>
    public MTAssetLoading ResourcesLocaleLoadUIAtlasWidthSchedule(UISprite tempUISprite, string atlasName, string atlasPath, string spriteName, MTAssetLoading.DelOnDestroy del_)
    {
        bool patchFoundFlag = false;

        if (atlasName == null ||
            spriteName == null)
        {
            return null;
        }

        patchMain.patchFileInfo tempFileInfo;
        if (bundleFileInfoDict.ContainsKey(atlasName) == true)
        {
            tempFileInfo = bundleFileInfoDict[atlasName];
            patchFoundFlag = true;
        }
        else
        {
            tempFileInfo = new patchMain.patchFileInfo();
        }

        if (patchFoundFlag == true)
        {
            // A name listed in bundleFileInfoDict whose file is missing falls through to the
            // Resources path below.
            if (File.Exists(Application.persistentDataPath + "/" + tempFileInfo.fileFullName))
            {
                MTAssetLoading tempMTAssetLoading = tempUISprite.gameObject.AddComponent<MTAssetLoading>();
                if (tempMTAssetLoading != null)
                {
                    tempMTAssetLoading.setSpriteDataSetting(tempUISprite, tempFileInfo, spriteName, del_);
                    return tempMTAssetLoading;
                }
            }
            else
            {
            }
        }
        else
        {
        }


        // Resources.Load returns null for an unknown path, so the atlas can be set to null here.
        tempUISprite.atlas = Resources.Load(atlasPath, typeof(UIAtlas)) as UIAtlas;
        tempUISprite.spriteName = spriteName;

        if (del_ != null)
            del_();

        return null;

    }

    // 텍스쳐를 리소스에서 로드해 온다
    public MTAssetLoading ResourcesLocaleLoadTextureWithSchedule(UITexture tempUITexture, string textureName, string texturePath, MTAssetLoading.DelOnDestroy del_ = null)
    {
        // Same flow as the atlas method, for a UITexture; del_ is optional and, on the Resources
        // path, is called right after assignment.
        bool patchFoundFlag = false;
        if (textureName == null)
        {
            return null;
        }

        patchMain.patchFileInfo tempFileInfo;
        if (bundleFileInfoDict.ContainsKey(textureName) == true)
        {
            tempFileInfo = bundleFileInfoDict[textureName];
            patchFoundFlag = true;
        }
        else
        {
            tempFileInfo = new patchMain.patchFileInfo();
        }

        if (patchFoundFlag == true)
        {
            if (File.Exists(Application.persistentDataPath + "/" + tempFileInfo.fileFullName))
            {
                MTAssetLoading tempMTAssetLoading = tempUITexture.gameObject.AddComponent<MTAssetLoading>();
                if (tempMTAssetLoading != null)
                {
                    tempMTAssetLoading.setTextureDataSetting(tempUITexture, tempFileInfo, del_);
                    return tempMTAssetLoading;
                }
            }
            else
            {
            }
        }
        else
        {

        }


        tempUITexture.mainTexture = Resources.Load(texturePath, typeof(Texture)) as Texture;
        if (del_ != null)
            del_();

        return null;

    }

    public MTAssetLoading ResourcesLocaleLoadTexture2DWithSchedule(GameObject masterObject, string textureName, string texturePath, MTAssetLoading.DelOnDestroy2D del2D_)
    {
        // textureName is not checked: Dictionary.ContainsKey throws ArgumentNullException on a
        // null key. On the Resources path nothing is assigned to an object. The texture reaches
        // the caller only through del2D_, and only when del2D_ is given and a Texture2D is found.
        bool patchFoundFlag = false;

        patchMain.patchFileInfo tempFileInfo;
        if (bundleFileInfoDict.ContainsKey(textureName) == true)
        {
            tempFileInfo = bundleFileInfoDict[textureName];
            patchFoundFlag = true;
        }
        else
        {
            tempFileInfo = new patchMain.patchFileInfo();
        }


        if (patchFoundFlag == true)
        {
            if (File.Exists(Application.persistentDataPath + "/" + tempFileInfo.fileFullName))
            {
                MTAssetLoading tempMTAssetLoading = masterObject.AddComponent<MTAssetLoading>();
                if (tempMTAssetLoading != null)
                {
                    tempMTAssetLoading.setTexture2DDataSetting(tempFileInfo, del2D_);
                    return tempMTAssetLoading;
                }
                
            }
            else
            {
            }
        }
        else
        {

        }

        if (del2D_ != null)
        {
            Texture2D tempTex = Resources.Load(texturePath, typeof(Texture2D)) as Texture2D;
            if (tempTex != null)
            {
                del2D_(textureName, tempTex);
            }
        }
        return null;
    }

    public TextAsset ResourcesLocaleLoadTextAssetOLD(string textureName)
    {
        // Synchronous variant: returns the TextAsset named by the patch entry's atlasName. It
        // returns null if the name is unpatched, the file is missing or the asset is absent; there
        // is no Resources fallback.
        bool patchFoundFlag = false;

        patchMain.patchFileInfo tempFileInfo;
        if (bundleFileInfoDict.ContainsKey(textureName) == true)
        {
            tempFileInfo = bundleFileInfoDict[textureName];
            patchFoundFlag = true;
        }
        else
        {
            tempFileInfo = new patchMain.patchFileInfo();
        }

        if (patchFoundFlag == true)
        {
            if (File.Exists(Application.persistentDataPath + "/" + tempFileInfo.fileFullName))
            {
                WWW tempWWW = new WWW("file://" + Application.persistentDataPath + "/" + tempFileInfo.fileFullName);

                AssetBundle tempUIAtlasAssetBundle = tempWWW.assetBundle;
                if (tempUIAtlasAssetBundle != null)
                {
                    TextAsset returnData = tempUIAtlasAssetBundle.Load(tempFileInfo.atlasName, typeof(TextAsset)) as TextAsset;
                    // Unload(false) releases the bundle while the TextAsset already loaded stays
                    // usable.
                    tempUIAtlasAssetBundle.Unload(false);
                    if (returnData != null)
                    {
                        return returnData;
                    }
                }
            }
            else
            {
            }
        }
        else
        {
        }
        return null;
    }

    public IEnumerator ResourcesLocaleLoadTextAsset(string textureName)
    {
        // Coroutine: the result is left in commonTextAsset, which is cleared first. After it ends,
        // null means unpatched, missing file, load error or absent asset. The field is shared, so
        // read it before starting another load.
        bool patchFoundFlag = false;

        commonTextAsset = null;

        patchMain.patchFileInfo tempFileInfo;
        if (bundleFileInfoDict.ContainsKey(textureName) == true)
        {
            tempFileInfo = bundleFileInfoDict[textureName];
            patchFoundFlag = true;
        }
        else
        {
            tempFileInfo = new patchMain.patchFileInfo();
        }

        if (patchFoundFlag == true)
        {
            if (File.Exists(Application.persistentDataPath + "/" + tempFileInfo.fileFullName))
            {
                WWW tempWWW = new WWW("file://" + Application.persistentDataPath + "/" + tempFileInfo.fileFullName);
                // Polls once per frame until the local file has loaded.
                while (!tempWWW.isDone)
                    yield return null;

                if (tempWWW.error != null)
                    yield break;

                AssetBundle tempUIAtlasAssetBundle = tempWWW.assetBundle;
                if (tempUIAtlasAssetBundle != null)
                {
                    commonTextAsset = tempUIAtlasAssetBundle.Load(tempFileInfo.atlasName, typeof(TextAsset)) as TextAsset;
                    tempUIAtlasAssetBundle.Unload(false);
                }
            }
        }
    }


    /// <summary>
    /// Walks a copy of wwwDict2's values, oldest lastLoadDateTime first, so entries can be removed
    /// from the dictionary inside the loop. Entries still downloading or already emptied are
    /// skipped.
    /// </summary>
    public void freeAssetBundle()
    {
        DateTime curDateTime;
        TimeSpan timeWait;

        List<MTAssetLoading.MTLoadingInfo> list;
        int tempTotalSize;

        int removeCount = 0;
        bool findOldestUsage = false;

        curDateTime = DateTime.Now;
        tempTotalSize = textureTotalUseSize;

        findOldestUsage = false;

        list = Instance.wwwDict2.Values.ToList();
        list.Sort((x, y) => x.lastLoadDateTime.CompareTo(y.lastLoadDateTime));

        foreach (MTAssetLoading.MTLoadingInfo eachInfoData in list)
        {
            if (eachInfoData.www == null || eachInfoData.assetBundle == null || eachInfoData.www.isDone == false)
            {
                continue;
            }
            bool deleteFlag = true;

            // Only the first user with finishedFlag false is examined before the break. If it
            // began loading 12 seconds ago the entry is kept; at 45 seconds it is freed. An entry
            // with no unfinished user, including an empty userDic, is freed.
            foreach (KeyValuePair<int, MTAssetLoading.MTUserInfo> kvp in eachInfoData.userDic)
            {
                if (kvp.Value.finishedFlag == false)
                {
                    timeWait = curDateTime - kvp.Value.loadDateTime;
                    if (timeWait.TotalSeconds >= CLEAR_TIME_WAIT_SECOND)
                    {
                    }
                    else
                    {
                        deleteFlag = false;
                    }
                    break;
                }
            }

            if (deleteFlag == true)
            {
                tempTotalSize -= eachInfoData.width * eachInfoData.height;
                eachInfoData.assetBundle.Unload(false);
                eachInfoData.assetBundle = null;
                eachInfoData.www = null;
                eachInfoData.userDic.Clear();

                Instance.wwwDict2.Remove(eachInfoData.atlasName);
                removeCount++;

                findOldestUsage = true;
            }

        }

        memoryResetFlag = false;

        // The total is recomputed from what remains in wwwDict2.
        recountTotalSize();

        // UnloadUnusedAssets and a full GC run only when at least one entry was freed.
        if (findOldestUsage == true)
        {
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }
    }

    /// <summary>
    /// Unloads every entry holding a bundle, regardless of users or download state. Entries whose
    /// assetBundle is already null stay in wwwDict2. It always ends with UnloadUnusedAssets and
    /// GC.Collect.
    /// </summary>
    public void freeAllAssetBundle()
    {
        List<MTAssetLoading.MTLoadingInfo> list = new List<MTAssetLoading.MTLoadingInfo>();
        list = Instance.wwwDict2.Values.ToList();



        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].assetBundle != null)
            {
                list[i].assetBundle.Unload(false);
                list[i].assetBundle = null;
                list[i].www = null;
                if (list[i].userDic != null)
                {
                    list[i].userDic.Clear();
                }
                Instance.wwwDict2.Remove(list[i].atlasName);
            }
        }

        memoryResetFlag = false;

        recountTotalSize();

        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    /// <summary>
    /// Adds width*height pixels. Reaching memoryManageLimit sets memoryResetFlag, so the next
    /// Update frees bundles; the flag is never lowered here.
    /// </summary>
    public void addSizeToTotal(int width, int height)
    {
        textureTotalUseSize += width * height;

        if (textureTotalUseSize >= memoryManageLimit)
        {
            memoryResetFlag = true; // 메모리 초과 리셋  .
        }
    }
    

    /// <summary>
    /// Rebuilds the total from every entry now in wwwDict2, whether or not its bundle is loaded.
    /// Entries with a zero dimension add nothing.
    /// </summary>
    public void recountTotalSize()
    {
        textureTotalUseSize = 0;

        foreach (KeyValuePair<string, MTAssetLoading.MTLoadingInfo> kvp in Instance.wwwDict2)
        {
            if (kvp.Value.width == 0 || kvp.Value.height == 0)
            {
                continue;
            }

            textureTotalUseSize += kvp.Value.width * kvp.Value.height;

        }
    }

    public void printLogData()
    {
        foreach (KeyValuePair<string, MTAssetLoading.MTLoadingInfo> kvp in Instance.wwwDict2)
        {
            foreach(KeyValuePair<int , MTAssetLoading.MTUserInfo> kvp2 in kvp.Value.userDic)
            {

            }
        }
    }
}
