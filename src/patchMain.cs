/*
 * Runs the patch screen: it checks a timed maintenance notice, downloads an encrypted index of
 * asset bundle files, compares it with the local patch list and the files on disk, downloads only
 * what is missing and then loads the Title scene. Control goes from Start to checkUpdate,
 * LoadPatchList, downLoadAssetBundleInfo, parsingAssetBundleInfo, compareServerWithFile,
 * patchWarningYesDelegate, downLoadAssetBundle and finally SavePatchList. Three dictionaries keyed
 * by MD5 carry state between these steps. Download coroutines ask for a retry by setting
 * autoReconnectFlag, which Update turns into a fresh checkUpdate on the next frame, while manual
 * retries go through the reconnect button.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using Foundation.Benchmark;
using System.Security.Cryptography;
using P31;
using System;
using Jsonic;

public class patchMain : MonoBehaviour
{
	/// <summary>
	/// Manual retries allowed through the reconnect button; once reconnectCount reaches this, the
	/// button quits the application instead.
	/// </summary>
	public const int RECONNECT_COUNT_LIMIT = 3; 
	/// <summary>
	/// Automatic retries after a failed download before the reconnect button is shown; the counter
	/// goes back to 0 when this is reached, so a later failure starts a new round.
	/// </summary>
	public const int AUTO_RECONNECT_COUNT_LIMIT = 5; 
	/// <summary>
	/// Net alternating left/right presses needed to skip the maintenance check.
	/// </summary>
	private const int PUSH_FINISHED_COUNT = 10;
	
	[SerializeField] private UILabel txtCurPatchFileName;
	[SerializeField] private UILabel txtLeftFileCount;
	[SerializeField] private UILabel lblEntireFileBar;
	[SerializeField] private UILabel lblEntireFilePercent;
	[SerializeField] private UILabel lblPatchingFileBar;
	[SerializeField] private UILabel lblPatchingFilePercent;
	[SerializeField] private UILabel lblSpeech;
	[SerializeField] private GameObject btnReconnect;
	[SerializeField] private UILabel lblReconnect;
	[SerializeField] private UISlider sliderPatchingFile;
	[SerializeField] private UISlider sliderEntireFiles;
	[SerializeField] private TextAsset TextTableCSVFile;
	[SerializeField] private UIRoot rootScript;
	[SerializeField] private Camera mainCamera;
	[SerializeField] private GameObject popupPatchWarning;
	[SerializeField] private UITexture imgBG;
	[SerializeField] private UITexture imgTitle;
	[SerializeField] private UILabel labelVersion;
	[SerializeField] private GameObject leftPushButton;
	[SerializeField] private GameObject rightPushButton;
	[SerializeField] private UISprite valvotixText;
	[SerializeField] private UILabel ydOnlineText;

	/// <summary>
	/// Starts at 1 so the progress label shows the file being fetched rather than the ones
	/// finished; downLoadAssetBundle increments it after each successful file.
	/// </summary>
	private int patchedFilesCount = 1;
	private string updateURL;
	
	/// <summary>
	/// Holds the request of whichever download coroutine started last; downLoadAssetBundleInfo,
	/// downLoadAssetBundle and downLoadWorkoutInfo each replace it.
	/// </summary>
	private WWW www = null;
	private bool downLoadAssetBundleExitFlag = false;
	
	private System.TimeSpan result;
	private System.DateTime updateDateTime;
	private System.DateTime lastDatetime;
	
	private int reconnectCount;
	private int autoReconnectCount;
	
	private bool autoReconnectFlag;
	private bool popupPatchWarningViewFlag;
	private bool tokenSent;
	private bool bPaused = false;
	/// <summary>
	/// True until downLoadAssetBundle starts; while true, Update animates the file slider as a busy
	/// sweep and handles the Escape key.
	/// </summary>
	private bool isFileChecking = true;
	
	/// <summary>
	/// One row of the server index or of the local patch list; the parsers fill atlasName,
	/// fileDirectoryName, fileFullName, fileMD5, fileDate and fileLength from the row, and fileMD5
	/// is the dictionary key.
	/// </summary>
	public struct patchFileInfo
	{
		public string atlasNickname;
		public int fileType;
		public UserManager.LOCALE	atlasLocale;
		public string atlasName;
		public string fileDirectoryName;
		public string fileFullName;
		public string fileMD5;
		public string fileDate;
		public double fileLength;
	}
	
	/// <summary>
	/// Entries from the saved local patch list, keyed by MD5; compareServerWithFile removes those
	/// still on the server and deletes the files of the rest.
	/// </summary>
	private Dictionary<string, patchFileInfo> myPatchInfoDict = new Dictionary<string, patchFileInfo>();	
	/// <summary>
	/// Entries known to be present on disk; SavePatchList writes exactly these back as the new
	/// local list.
	/// </summary>
	private Dictionary<string, patchFileInfo> myPatchSaveDict = new Dictionary<string, patchFileInfo>();	
	/// <summary>
	/// Server index entries keyed by MD5; after compareServerWithFile it holds only the files that
	/// still need downloading.
	/// </summary>
	private Dictionary<string, patchFileInfo> patchFileInfoDict = new Dictionary<string, patchFileInfo>();	

	/// <summary>
	/// Set by SetCsvData(string) when a maintenance window from workout.txt covers the current
	/// server time; checkUpdate then shows workoutPassString and stops.
	/// </summary>
	[HideInInspector] public string workoutPassString = null;
	[HideInInspector] public bool workoutPassFlag = false;
	/// <summary>
	/// Set once the push sequence completes; it skips the workout.txt download on later checkUpdate
	/// runs and blocks further presses.
	/// </summary>
	[HideInInspector] public bool workoutIgnoreFlag = false;
	private int pushCount = 0;
	/// <summary>
	/// -1 before any press, 0 after a left press, 1 after a right press.
	/// </summary>
	private int pushSide = -1;
	
	/// <summary>
	/// Wires the buttons, sets resolution and title art, then starts checkUpdate. The USA title
	/// from Resources is assigned right after loadPatchTitle starts its coroutines; since those
	/// first wait for their file loads, a patched title from the bundle replaces it once ready.
	/// </summary>
	IEnumerator Start()
	{
		// Kept on so downloads go on while the app is in the background; downLoadAssetBundle turns
		// it off before leaving the scene.
		Application.runInBackground = true;
		TextTableManager.Instance.SetCSVInfo(TextTableCSVFile);
		
		if(MT2.Instance.reconnectFlag)
		{
			MT2.Instance.LoadUserEnv();
		}
		
		labelVersion.text = string.Format("Version {0}", MT2.Instance.gameVersion);
		
		ydOnlineText.gameObject.SetActive(false);
		
		valvotixText.transform.localPosition = new Vector3(0.0f, valvotixText.transform.localPosition.y, valvotixText.transform.localPosition.z);
		
		popupPatchWarning.SetActive(false);
		
		UIEventListener.Get(this.btnReconnect).onClick = OnClickButtonReconnect;
		
		UIEventListener.Get(leftPushButton).onClick = OnClickLeftButton;
		UIEventListener.Get(rightPushButton).onClick = OnClickRightButton;
		
		MT2.setResolution(this.rootScript, this.mainCamera, null);
		
		loadPatchTitle();
		
		if(MT2.Instance.serviceType == MT2.ServiceType.USA)
			imgTitle.mainTexture = Resources.Load("Titles/img_title_us",typeof(Texture)) as Texture;
		
		StartCoroutine(checkUpdate());
		
		yield break;
	}
	
	/// <summary>
	/// Switching sides adds one, pressing the same side again subtracts one, never below 0.
	/// Example: left then left gives 1 then 0; ten presses alternating left and right from the
	/// start reach PUSH_FINISHED_COUNT.
	/// </summary>
	private void OnClickLeftButton(GameObject go)
	{
		if(workoutIgnoreFlag)
			return;
		
		if(pushSide == 0)
		{
			pushCount--; 
		}
		else
		{
			pushCount++;
			pushSide = 0;
		}
		
		if(pushCount < 0)
			pushCount = 0;
		
		// Reaching the limit blocks further presses, clears any maintenance notice and reruns
		// checkUpdate without downloading workout.txt.
		if(pushCount >= PUSH_FINISHED_COUNT)
		{
			workoutIgnoreFlag = true;
			workoutPassFlag = false;
			StartCoroutine(checkUpdate());
		}
	}
	
	/// <summary>
	/// Mirror of OnClickLeftButton with side 1, sharing the same counter, so both buttons form one
	/// alternating sequence.
	/// </summary>
	private void OnClickRightButton(GameObject go)
	{
		if(workoutIgnoreFlag)
			return;
		
		if(pushSide == 1)
		{
			pushCount--; 
		}
		else
		{
			pushCount++;
			pushSide = 1;
		}
		
		if(pushCount < 0)
			pushCount = 0;
		
		if(pushCount >= PUSH_FINISHED_COUNT)
		{
			workoutIgnoreFlag = true;
			workoutPassFlag = false;
			StartCoroutine(checkUpdate());
		}
	}

	void Update()
	{	
		// A failing download coroutine sets this flag and then ends; starting checkUpdate here
		// begins a new full attempt on the next frame.
		if(autoReconnectFlag)
		{
			StartCoroutine(checkUpdate());
			autoReconnectFlag = false;
		}
		
		if(!this.isFileChecking)
			return;
		
		// Drives the file slider as a sweep showing how far into the current one-second period it
		// is, e.g. 0.4 seconds since lastDatetime gives 0.4; lastDatetime moves forward once more
		// than a second has passed.
		this.updateDateTime = System.DateTime.Now;
		
		System.TimeSpan result = this.updateDateTime - this.lastDatetime;
		
		if(result.TotalSeconds > 1.0f)
		{
			this.lastDatetime = this.updateDateTime;
		}
		
		sliderPatchingFile.sliderValue = (float)result.TotalMilliseconds / 1000.0f;
		
		// Escape, which Unity also reports for the Android back key, asks the Java activity to
		// show the exit popup with text from MT2. Because of the early return above, this happens
		// only during the file check phase.
		if( Input.GetKeyUp( KeyCode.Escape ) )
		{
			AndroidJNI.AttachCurrentThread();			
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");			
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			
			jo.Call("setPopupExit", MT2.Instance.makeInfoYDExitPopupString());
		}
		
	}
	
	void OnApplicationPause(bool pause)
	{
		// Sends the end-session call when SDK_ADBRIX_001 is on; bPaused lets the matching
		// start-session call go only to a resume that follows a pause seen here.
		if(pause)
		{
			bPaused = true;
			
			if(MT2.Instance.specs.SDK_ADBRIX_001)
			{
				AndroidJNI.AttachCurrentThread();
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
				jo.Call("sendADBrixManagerEndSession");
			}
		}
		else
		{
			if(bPaused)
			{
				bPaused = false;
			
				if(MT2.Instance.specs.SDK_ADBRIX_001)
				{
					AndroidJNI.AttachCurrentThread();
					AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
					jo.Call("sendADBrixManagerStartSession");
				}
			}
		}

		// UpsightRequestAppOpen runs on every resume, independently of bPaused.
		if(MT2.Instance.specs.SDK_UPSIGHT_001 && pause == false)
			MT2.Instance.UpsightRequestAppOpen();
	}
	
	void OnApplicationQuit()
	{
		if(MT2.Instance.specs.SDK_ADBRIX_001)
		{
			AndroidJNI.AttachCurrentThread();
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("sendADBrixManagerEndSession");
		}
	}
	
	/// <summary>
	/// Entry point for every patch attempt: startup, the push sequence, and manual and automatic
	/// retries. Unless the sequence was completed it first downloads workout.txt; an active
	/// maintenance window hides the progress UI and ends here. Otherwise it reloads the local list,
	/// makes sure the root folder exists and downloads the index named after
	/// AssetBundleBaseDirectory.
	/// </summary>
	IEnumerator checkUpdate()
	{
		lblSpeech.text = TextTableManager.Instance.getText(810707);
		
		if(!workoutIgnoreFlag)
			yield return StartCoroutine(downLoadWorkoutInfo(string.Format("{0}{1}{2}", MT2.Instance.serverInfo.ServerBasePort, "workout.txt?p=", Time.time)));
		
		if(workoutPassFlag)
		{
			lblSpeech.text = workoutPassString;
			
			txtCurPatchFileName.gameObject.SetActive(false);
			txtLeftFileCount.gameObject.SetActive(false);
			lblEntireFileBar.gameObject.SetActive(false);
			lblEntireFilePercent.gameObject.SetActive(false);
			lblPatchingFileBar.gameObject.SetActive(false);
			lblPatchingFilePercent.gameObject.SetActive(false);
			sliderPatchingFile.gameObject.SetActive(false);
			
			yield break;
		}
		
		LoadPatchList();	
		makeAssetBundleRootDirectory(MT2.Instance.serverInfo.AssetBundleBaseDirectory);		
		yield return StartCoroutine(downLoadAssetBundleInfo(string.Format("{0}.txt",MT2.Instance.serverInfo.AssetBundleBaseDirectory), MT2.Instance.serverInfo.AssetBundleBaseDirectory));				
	}
	
	/// <summary>
	/// Looks only at direct children of persistentDataPath for an exact name match; CreateDirectory
	/// runs when none matches.
	/// </summary>
	private void makeAssetBundleRootDirectory(string directoryName)
	{
		DirectoryInfo rootDirectory = new DirectoryInfo(Application.persistentDataPath);
		
		DirectoryInfo[] subDirectories = rootDirectory.GetDirectories();
	
		for(int i = 0 ; i < subDirectories.Length ; i++)
		{
			if(subDirectories[i].Name == directoryName)
			{
				return;
			}
		}
		
		Directory.CreateDirectory(Application.persistentDataPath + "/" + directoryName);
	}
	
	/// <summary>
	/// Downloads the encrypted index, updating the file slider while waiting. On failure it either
	/// requests an automatic retry, up to AUTO_RECONNECT_COUNT_LIMIT, or shows the reconnect
	/// button. On success it resets the manual retry count, saves the bytes under
	/// persistentDataPath with the same name and parses them.
	/// </summary>
	IEnumerator downLoadAssetBundleInfo(string assetBundleFileName, string startFolderName)
	{
		www = new WWW(string.Format(MT2.Instance.serverInfo.PatchLoadingBaseURL, assetBundleFileName + "?p=" + Time.time));
		
		txtCurPatchFileName.text = assetBundleFileName;
		txtLeftFileCount.text = string.Format(string.Empty);
		
		while (!www.isDone)
		{
			sliderPatchingFile.sliderValue = www.progress;
			lblPatchingFilePercent.text =  ((int)(www.progress*100)).ToString() + "%";
			yield return null;
		}
		
		if(www.error!=null)
		{
			lblSpeech.text = TextTableManager.Instance.getText(810586);
			
			if(autoReconnectCount < AUTO_RECONNECT_COUNT_LIMIT)
			{
				autoReconnectCount++;
				autoReconnectFlag = true;
				yield break;
			}
			else
			{
				autoReconnectCount = 0;
			}
			
			btnReconnect.SetActive(true);
			
			// The label tells whether another manual retry is left or the button will now quit.
			if(reconnectCount < RECONNECT_COUNT_LIMIT)
			{
				lblReconnect.text = TextTableManager.Instance.getText(810589);
			}
			else
			{
				lblReconnect.text = TextTableManager.Instance.getText(810590);
			}
		}
		else
		{
			reconnectCount = 0;
			
			ByteArrayToFile(Application.persistentDataPath + "/" + assetBundleFileName, www.bytes);
			yield return StartCoroutine(parsingAssetBundleInfo(assetBundleFileName, startFolderName));	
		}	
	}
	
	/// <summary>
	/// FileMode.Create replaces any existing file. Returns false after logging when the write
	/// throws; downLoadAssetBundle uses this result to record only files that were written.
	/// </summary>
	public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
	{
		try
		{
			FileStream _FileStream = new FileStream(_FileName, FileMode.Create, FileAccess.ReadWrite);
            
			_FileStream.Write(_ByteArray, 0, _ByteArray.Length);
			_FileStream.Close();
			return true;
		}
		catch (Exception e)
		{
			Debug.LogError(e.Message);
		}

		return false;
	}
	
	/// <summary>
	/// Decrypts the saved index with Rijndael, using the UTF-16 bytes of the password as both key
	/// and IV, so that byte count must be valid for both. Each decrypted line becomes one entry
	/// through SetCsvData. listTotalCount is taken before compareServerWithFile prunes the
	/// dictionary, so the drop afterwards counts files already present; e.g. 50 entries with 45
	/// found leaves 5 to download and alreadyGetCount 45.
	/// </summary>
	IEnumerator parsingAssetBundleInfo(string assetBundleFileName, string startFolderName)
	{	
		FileStream fsCrypt = new FileStream(Application.persistentDataPath + "/" + assetBundleFileName, FileMode.OpenOrCreate, FileAccess.Read);

		string password = "CHANGEME";
		//UE = Unicode encoding
     	UnicodeEncoding UE = new UnicodeEncoding();
     	byte[] key = UE.GetBytes(password);
		RijndaelManaged RMCrypto = new RijndaelManaged();

		CryptoStream cs = new CryptoStream(fsCrypt,RMCrypto.CreateDecryptor(key,key),CryptoStreamMode.Read);

		StreamReader sr = new StreamReader(cs);
			
		while(sr.Peek() > -1)
		{
			string line = sr.ReadLine();
			string[] grid = CSVReader.Instance.SplitCsvLine(line);
			SetCsvData(grid);
		}
		listTotalCount = patchFileInfoDict.Count;
		compareServerWithFile();
		
		alreadyGetCount = listTotalCount - patchFileInfoDict.Count;
		patchWarningYesDelegate();
		
		yield break;
	}
	
	/// <summary>
	/// Hides the warning popup, clears the exit flag and restarts the per-file counter before the
	/// download loop; parsingAssetBundleInfo calls it directly.
	/// </summary>
	private void patchWarningYesDelegate()
	{
		popupPatchWarning.SetActive(false);
		downLoadAssetBundleExitFlag = false;
		patchedFilesCount = 1;
		StartCoroutine(downLoadAssetBundle());
	}
	
	/// <summary>
	/// Saves user settings and, when the SDK_YDADVIEW_001 spec is on, adds the popupYDExit
	/// component.
	/// </summary>
	public void patchWarningNODelegate()
	{
		MT2.Instance.SaveUserEnv();
		
		if(MT2.Instance.specs.SDK_YDADVIEW_001)
			gameObject.AddComponent<popupYDExit>();
	}
	
	/// <summary>
	/// Fields in order: atlas name, directory, full file path, MD5, date, length. Rows with an
	/// empty first field are ignored, and rows whose file or directory path resolves outside
	/// persistentDataPath are dropped before anything is stored. A duplicate MD5 keeps the first
	/// row in patchFileInfoDict; AssetBundleManager's table, keyed by atlas name, likewise keeps
	/// the first row per name.
	/// </summary>
	private void SetCsvData(string[] grid)
	{
		int count = 0;
	
		if(grid[0] == string.Empty)
			return;
		
		patchFileInfo pfi = new patchFileInfo();
				
		pfi.atlasName = grid[count++];
		pfi.fileDirectoryName = grid[count++];
		pfi.fileFullName = grid[count++];
		pfi.fileMD5 = grid[count++];
		pfi.fileDate = grid[count++];
		pfi.fileLength = double.Parse(grid[count++]);
		
		if(!isInsideDataPath(pfi.fileFullName) || !isInsideDataPath(pfi.fileDirectoryName))
			return;
		
		if(!this.patchFileInfoDict.ContainsKey(pfi.fileMD5))
		{
			this.patchFileInfoDict.Add(pfi.fileMD5, pfi);
		}
	
		if(!AssetBundleManager.Instance.bundleFileInfoDict.ContainsKey(pfi.atlasName))
		{
			AssetBundleManager.Instance.bundleFileInfoDict.Add(pfi.atlasName, pfi);
		}
		
		
	}
			
	IEnumerator compareServerWithClient(DirectoryInfo directoryInfo)
	{
		DirectoryInfo resourcesFileInfo = new DirectoryInfo(directoryInfo.FullName);
		
		foreach(DirectoryInfo dInfo in resourcesFileInfo.GetDirectories())
		{
			DirectoryInfo subResourcesFileInfo = new DirectoryInfo(dInfo.FullName);
			
			yield return StartCoroutine(compareServerWithClient(subResourcesFileInfo));
		}
		
		foreach(FileInfo finfo in resourcesFileInfo.GetFiles())
		{
			string fileMD5 = AssetBundleManager.Instance.ComputeMD5Hash(finfo.FullName);
		
			if(patchFileInfoDict.ContainsKey(fileMD5))
			{
				patchFileInfoDict.Remove(fileMD5);
			}
			else
			{
				finfo.Delete();
			}
		}	
	}
	
	/// <summary>
	/// listTotalCount is the number of index entries and alreadyGetCount how many of them were
	/// already present; both feed the progress labels.
	/// </summary>
	int listTotalCount = 0;
	int alreadyGetCount = 0;
	
	/// <summary>
	/// Downloads every entry left in patchFileInfoDict into persistentDataPath, creating its folder
	/// first, and records each written file in myPatchSaveDict. A failure ends the coroutine
	/// without saving the list; on the next attempt compareServerWithFile hashes files on disk, so
	/// files written in this run are still recognised. When the loop completes it saves the list
	/// and loads the Title scene.
	/// </summary>
	IEnumerator downLoadAssetBundle()
	{
		this.isFileChecking = false;
		
		lblSpeech.text = TextTableManager.Instance.getText(810704);
		
		foreach(KeyValuePair<string, patchFileInfo> pair in patchFileInfoDict)
		{	
			txtCurPatchFileName.text = pair.Value.fileFullName;
			// Example: alreadyGetCount 45, patchedFilesCount 1 and listTotalCount 50 show "46 /
			// 50".
			txtLeftFileCount.text = string.Format("{0} / {1}", alreadyGetCount + patchedFilesCount, listTotalCount);
					
			www = new WWW(string.Format(MT2.Instance.serverInfo.PatchLoadingBaseURL, pair.Value.fileFullName + "?p=" + Time.time));
			
			while(!www.isDone)
			{	
				sliderPatchingFile.sliderValue = www.progress;
				lblPatchingFilePercent.text = ((int)(www.progress*100)).ToString() + "%";
				yield return null;
			}
			
			if(www.error != null)
			{
				if(autoReconnectCount < AUTO_RECONNECT_COUNT_LIMIT)
				{
					autoReconnectCount++;
					
					downLoadAssetBundleExitFlag = true;
					autoReconnectFlag = true;
					yield break;
				}
				else
				{
					autoReconnectCount = 0;
				}
					
				lblSpeech.text = TextTableManager.Instance.getText(810586);
				btnReconnect.SetActive(true);
				
				if(reconnectCount < RECONNECT_COUNT_LIMIT)
				{
					lblReconnect.text = TextTableManager.Instance.getText(810589);
				}
				else
				{
					lblReconnect.text = TextTableManager.Instance.getText(810590);
				}
				
				downLoadAssetBundleExitFlag = true;
				yield break;
			}
			else
			{
				// With the same numbers the overall slider becomes 46 / 50 = 0.92 and the label
				// 92%, with Mathf.Min capping the label at 100. This runs only inside the loop, so
				// an empty list never divides by zero.
				sliderEntireFiles.sliderValue = (float)(alreadyGetCount + patchedFilesCount) / (float)listTotalCount;
				lblEntireFilePercent.text = Mathf.Min((int)((alreadyGetCount + patchedFilesCount)*100.0f / listTotalCount),100).ToString() + "%";
				patchedFilesCount++;
				
				makeAssetBundleDirectory(pair.Value.fileDirectoryName);
				bool written = ByteArrayToFile(Application.persistentDataPath + "/" + pair.Value.fileFullName, www.bytes);
				// A file whose write failed is not recorded, so the saved patch list does not list
				// it as present.
				if(written && !myPatchSaveDict.ContainsKey(pair.Key))
				{
					myPatchSaveDict.Add(pair.Key, pair.Value);
				}
			}
		}
		
		if(downLoadAssetBundleExitFlag)
		{
			yield return true;
		}
		
		SavePatchList();
			
		patchedFilesCount = 1;
		
		// Background running ends here as the patcher leaves for the Title scene.
		Application.runInBackground = false;
		Application.LoadLevelAsync("Title");
	}
	
	/// <summary>
	/// Resolves relativePath against persistentDataPath with GetFullPath, which collapses ".."
	/// segments, and accepts the base itself or anything beneath it under either separator,
	/// compared ordinally. Example: "Bundles/a.unity3d" is accepted, while "../x" resolves beside
	/// the data folder and is rejected. Any exception from path handling, such as invalid
	/// characters, gives false.
	/// </summary>
	private bool isInsideDataPath(string relativePath)
	{
		try
		{
			string basePath = Path.GetFullPath(Application.persistentDataPath).TrimEnd('/', '\\');
			string fullPath = Path.GetFullPath(basePath + "/" + relativePath).TrimEnd('/', '\\');
			return fullPath == basePath
				|| fullPath.StartsWith(basePath + "/", StringComparison.Ordinal)
				|| fullPath.StartsWith(basePath + "\\", StringComparison.Ordinal);
		}
		catch
		{
			return false;
		}
	}
	
	private string getParentDirectoryName(string fileDirectoryName)
	{
		string[] tempFileDirectoryName = fileDirectoryName.Split("/"[0]);
													
		string finalFileDirectoryName = string.Empty;
		
		if(tempFileDirectoryName.Length > 2)
		{
			for(int k = 0 ; k < tempFileDirectoryName.Length - 2 ; k++)
			{
				finalFileDirectoryName = finalFileDirectoryName + "/" + tempFileDirectoryName[k];
			}
			return finalFileDirectoryName;
		}
		else
			return string.Empty;
		
	}
	
	/// <summary>
	/// Returns at once if the full directory exists; otherwise creates each level in turn, skipping
	/// empty segments, so "Bundles/UI/" creates Bundles and then Bundles/UI.
	/// </summary>
	private void makeAssetBundleDirectory(string directoryName)
	{
		if(Directory.Exists(Application.persistentDataPath + "/" + directoryName))
		{
			return;
		}
		
		string dataPath = Application.persistentDataPath;

		if(directoryName != null)
		{
			string[] mDirectory = directoryName.Split(new char[] {'/'}, StringSplitOptions.RemoveEmptyEntries);
			
			for(int i = 0 ; i < mDirectory.GetLength(0) ; i++)
			{
				dataPath = dataPath + "/" + mDirectory[i];
				if(!Directory.Exists(dataPath))
					Directory.CreateDirectory(dataPath);
			}
		}
	}
	
	/// <summary>
	/// Each press spends one of RECONNECT_COUNT_LIMIT retries and restarts checkUpdate; a press
	/// after they are used up quits. A successful index download resets the count to 0.
	/// </summary>
	private void OnClickButtonReconnect(GameObject go)
	{
		if(reconnectCount < RECONNECT_COUNT_LIMIT)
		{
			reconnectCount++;
			
			btnReconnect.SetActive(false);
			
			StartCoroutine(checkUpdate());
		}
		else
			Application.Quit();
		
	}
	
	/// <summary>
	/// Fetches the maintenance table. A failed request clears workoutPassFlag so patching goes on;
	/// otherwise SetCsvData(string) checks the rows.
	/// </summary>
	IEnumerator downLoadWorkoutInfo(string assetBundleFileName)
	{
		www = new WWW(string.Format(MT2.Instance.serverInfo.PatchLoadingBaseURL, assetBundleFileName));
		
		while (!www.isDone)
		{
			yield return null;
		}
		
		if(www.error!=null)
		{
			workoutPassFlag = false;
			yield break;
		}
		else
		{
			SetCsvData(www.text);	
		}	
	}
	
	/// <summary>
	/// Each line holds a message plus start and finish times as DateTime tick counts, compared with
	/// the server time's ticks. The first row with start &lt;= now &lt; finish sets the notice and
	/// stops. Example: start 100, finish 200 and now 150 match, now 200 does not. Rows with missing
	/// or unparseable numbers are skipped, since the catch covers both parse and index errors.
	/// </summary>
	private void SetCsvData(string sourceData)
	{
		System.DateTime currentTime = MT2.getDateToServerTime();
		long tickTime = currentTime.Ticks;
		
		string[] line = sourceData.Split("\n"[0]);
		for(int i = 0 ; i < line.GetLength(0) ; i++)
		{
			string[] grid = CSVReader.Instance.SplitCsvLine(line[i]);
			if(grid.GetLength(0) == 0)
				continue;
	
			long startTime = 0;
			long finishTime = 0;
			
			try
			{
				startTime = long.Parse(grid[1]);
				finishTime = long.Parse(grid[2]);
			}
			catch
			{
				continue;
			}			
			
			if(startTime <= tickTime && finishTime > tickTime)
			{
				workoutPassString = grid[0];
				workoutPassFlag = true;
				return;
			}
		}
	}
	
	/// <summary>
	/// Reads key/value rows: patch, server, asset and port update MT2's server info. A "version"
	/// row sets IOS_CHECK_REDIRECT_FLAG only when its second field is "AND" and its third equals
	/// gameVersion; otherwise parsing returns and later rows are not read.
	/// </summary>
	public void ParseCsvData(string sourceData)
	{
		string[] line = sourceData.Split("\n"[0]);
		for(int i = 0 ; i < line.GetLength(0) ; i++)
		{
			string[] grid = CSVReader.Instance.SplitCsvLine(line[i]);
			
			if(grid.GetLength(0) >= 2)
			{		
				if(grid[0].Equals("version"))
				{
					if(grid[1].Equals("AND"))
					{
						MT2.Instance.IOS_CHECK_REDIRECT_FLAG = true;	
					}
					else
					{
						return;
					}
					
					if(MT2.Instance.gameVersion.Equals(grid[2]))
					{
						MT2.Instance.IOS_CHECK_REDIRECT_FLAG = true;
					}
					else
					{
						return;
					}
				}
				
				if(grid[0].Equals("patch"))
				{
					MT2.Instance.serverInfo.PatchLoadingBaseURL = grid[1];
				}
				
				if(grid[0].Equals("server"))
				{
					MT2.Instance.serverInfo.ServerBaseAddress = grid[1];
				}
				
				if(grid[0].Equals("asset"))
				{
					MT2.Instance.serverInfo.AssetBundleBaseDirectory = grid[1];
				}
				
				if(grid[0].Equals("port"))
				{
					// ushort.Parse throws on text that is not a number from 0 to 65535.
					MT2.Instance.serverInfo.ServerBasePort = ushort.Parse(grid[1]);
				}
			}
		}
	}
	
	/// <summary>
	/// Starts loading the background and a service-specific title from locally patched bundles
	/// under AssetBundleBaseDirectory; each falls back to the copy in Resources when its bundle
	/// file can't be read.
	/// </summary>
	public void loadPatchTitle()
	{
		string title_patch = "img_bg2";
		string filePath = MT2.Instance.serverInfo.AssetBundleBaseDirectory + "/Titles/img_bg2.unity3d";
		StartCoroutine(AssetLoadingStart(imgBG, title_patch, filePath, "Titles/img_bg2"));
		
		if(MT2.Instance.serviceType == MT2.ServiceType.USA)
		{
			title_patch = "img_title_us";
			filePath = MT2.Instance.serverInfo.AssetBundleBaseDirectory + "/Titles/img_title_us.unity3d";
			StartCoroutine(AssetLoadingStart(imgTitle, title_patch, filePath, "Titles/img_title_us"));
		}
		else
		{
			title_patch = "img_title";
			filePath = MT2.Instance.serverInfo.AssetBundleBaseDirectory + "/Titles/img_title.unity3d";
			StartCoroutine(AssetLoadingStart(imgTitle, title_patch, filePath, "Titles/img_title"));
		}
	}
	
	public IEnumerator AssetLoadingStart(UITexture tempUITexture, string name, string path, string resourcePath)
	{
		WWW www = new WWW("file://" + Application.persistentDataPath + "/" + path);
	
		while (!www.isDone) 
			yield return null;

		if(www.error != null) 
		{	
			tempUITexture.mainTexture = Resources.Load(resourcePath, typeof(Texture)) as Texture;
			yield break;
		}
	
		if(www.assetBundle != null)
    	{
			Texture tempUIAtlas = www.assetBundle.Load(name, typeof(Texture)) as Texture;
			if(tempUIAtlas != null)
			{
				tempUITexture.mainTexture = tempUIAtlas;
			}
		}
		
		www.assetBundle.Unload(false);
		www.Dispose();
		www = null;
	}
	
	/// <summary>
	/// Writes myPatchSaveDict as six comma-separated fields per line, in the order LoadPatchList
	/// reads them, replacing the previous patchlist_ file for AssetBundleBaseDirectory.
	/// </summary>
	public void SavePatchList()
	{
		string filePath = Application.persistentDataPath;
		filePath = filePath + "/patchlist_"+MT2.Instance.serverInfo.AssetBundleBaseDirectory;
		
		FileStream fsPatchList = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite);

		StreamWriter sw = new StreamWriter(fsPatchList);
			
		foreach(var item in myPatchSaveDict)
		{
			sw.WriteLine(string.Format("{0},{1},{2},{3},{4},{5}", 
			item.Value.atlasName, item.Value.fileDirectoryName, item.Value.fileFullName, item.Value.fileMD5, item.Value.fileDate, item.Value.fileLength));
		}
		
		sw.Close();
		
		fsPatchList.Close();
	}
	
	
	
	/// <summary>
	/// OpenOrCreate makes an empty list on first run, leaving myPatchInfoDict empty so every server
	/// file is checked against disk. Rows outside persistentDataPath are skipped and a duplicate
	/// MD5 keeps the first row.
	/// </summary>
	public void LoadPatchList()
	{
		string filePath = Application.persistentDataPath;
		filePath = filePath + "/patchlist_"+MT2.Instance.serverInfo.AssetBundleBaseDirectory;
		FileStream fsPatchList = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);

		StreamReader sr = new StreamReader(fsPatchList);
			
		while(sr.Peek() > -1)
		{
			int counter = 0;
			string line = sr.ReadLine();
			string[] grid = CSVReader.Instance.SplitCsvLine(line);

			patchFileInfo pfi = new patchFileInfo();
					
			pfi.atlasName = grid[counter++];
			pfi.fileDirectoryName = grid[counter++];
			pfi.fileFullName = grid[counter++];
			pfi.fileMD5 = grid[counter++];
			pfi.fileDate = grid[counter++];
			pfi.fileLength = double.Parse(grid[counter++]);
		
			if(!isInsideDataPath(pfi.fileFullName) || !isInsideDataPath(pfi.fileDirectoryName))
				continue;
		
			if(!this.myPatchInfoDict.ContainsKey(pfi.fileMD5))
			{
				this.myPatchInfoDict.Add(pfi.fileMD5, pfi);
			}
		}
		sr.Close();
		
		fsPatchList.Close();	
	}
	
	/// <summary>
	/// Reconciles in passes. First, MD5s found both on the server and in the local list count as
	/// present without rehashing: they move to myPatchSaveDict and leave both dictionaries. Next,
	/// files of local entries no longer on the server are deleted. Last, remaining server entries
	/// whose file exists with a matching MD5 are also marked present. Whatever stays in
	/// patchFileInfoDict is downloaded.
	/// </summary>
	public void compareServerWithFile()
	{
		int count = 0;
		// Keys are copied to an array first because removing from a Dictionary while enumerating
		// it throws.
		string[] matchedPatchInfoFiles = new string[patchFileInfoDict.Count];
		foreach(var key in patchFileInfoDict.Keys)
		{
			matchedPatchInfoFiles[count] = key;
			count++;
		}
		
		for(count = 0; count < matchedPatchInfoFiles.GetLength(0) ; count++)
		{
			if(myPatchInfoDict.ContainsKey(matchedPatchInfoFiles[count]))
			{
				if(!myPatchSaveDict.ContainsKey(matchedPatchInfoFiles[count]))
				{
					myPatchSaveDict.Add(matchedPatchInfoFiles[count], patchFileInfoDict[matchedPatchInfoFiles[count]]);
				}
				myPatchInfoDict.Remove(matchedPatchInfoFiles[count]);
				patchFileInfoDict.Remove(matchedPatchInfoFiles[count]);
			}
		}

		foreach(var item in myPatchInfoDict)
		{	
			
			if(File.Exists(Application.persistentDataPath + "/" + item.Value.fileFullName))
			{
				File.Delete(Application.persistentDataPath + "/" + item.Value.fileFullName);
				
			}
		}
		
		count = 0;
		matchedPatchInfoFiles = new string[patchFileInfoDict.Count];
		foreach(string key in patchFileInfoDict.Keys)
		{
			matchedPatchInfoFiles[count] = key;
			count++;
		}
		
		for(count = 0; count < matchedPatchInfoFiles.GetLength(0) ; count++)
		{
			patchFileInfo pfi = patchFileInfoDict[matchedPatchInfoFiles[count]];
			if(File.Exists(Application.persistentDataPath + "/" + pfi.fileFullName))
			{
				// Hashing the file on disk keeps a file written by an interrupted run, even though
				// it never reached the saved list.
				string md5_temp = AssetBundleManager.Instance.ComputeMD5Hash(Application.persistentDataPath + "/" + pfi.fileFullName);
				if(md5_temp.Equals(matchedPatchInfoFiles[count]))
				{
					if(!myPatchSaveDict.ContainsKey(matchedPatchInfoFiles[count]))
					{
						myPatchSaveDict.Add(matchedPatchInfoFiles[count], patchFileInfoDict[matchedPatchInfoFiles[count]]);
					}
					patchFileInfoDict.Remove(md5_temp);
				}
			}
		}
	}
}
