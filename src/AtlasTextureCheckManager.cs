/*
 * Scans NGUI widgets in the running scene, or in prefabs found on disk, and records which
 * textures, atlases, sprite names, fonts and sliced sprites each one uses. The results are written
 * as text files under Application.persistentDataPath. Inspector flags drive the work: each frame
 * Update checks checkNow, checkTextureNow, checkPrefabNow and AllImageToBlank, clears each
 * one-shot flag and runs the matching pass. checkAllTextureList scans one hierarchy, building
 * report lines with getUpperPath and filling a dictionary and two lists that the caller owns and
 * later saves through SaveToFile. checkAllPrefabList walks folders recursively and sends each
 * instantiated prefab through that same scan.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

[AddComponentMenu("Valvotix/AtlasTextureCheckManager")]
public class AtlasTextureCheckManager : MonoBehaviour {

	/// <summary>
	/// Seconds between automatic scene scans while checkContinueFlag is set. The test is strictly
	/// greater-than, so with 1 a scan fires on the first frame more than one second after
	/// lastDatetime.
	/// </summary>
	[SerializeField] public int checkContinueSecounds = 1;
	[SerializeField] public bool[] ____________________0;
	/// <summary>
	/// While true, Update sets checkNow once per interval. The scene pass clears this flag after
	/// saving a non-empty result, unless changeAndContinueFlag is set.
	/// </summary>
	[SerializeField] public bool checkContinueFlag = false;
	/// <summary>
	/// One-shot trigger. Update resets it after a single scene pass, whether or not anything
	/// matched.
	/// </summary>
	[SerializeField] public bool checkNow = false;
	/// <summary>
	/// The scene-pass report goes straight under persistentDataPath. Each save replaces the
	/// previous file.
	/// </summary>
	[SerializeField] public string SaveFileName = "CheckList.txt";
	[SerializeField] public bool[] ____________________1;
	[SerializeField] public bool alertShowFlag = true;
	[SerializeField] public bool logPrintFlag = false;
	[SerializeField] public bool[] ____________________2;
	/// <summary>
	/// Keeps checkContinueFlag set after a scan that found matches, so timed scans keep running.
	/// </summary>
	[SerializeField] public bool changeAndContinueFlag = false;
	private Texture changeTexture = null;
	private UIAtlas changeAtlas = null;

	[SerializeField] public bool[] ____________________3;
	/// <summary>
	/// One-shot trigger that scans only this manager's own hierarchy (gameObject), not the whole
	/// scene.
	/// </summary>
	[SerializeField] public bool checkTextureNow = false;
	[SerializeField] public string SaveAtlasListName = "CheckAtlasList.txt";
	[SerializeField] public bool[] ____________________4;
	[SerializeField] public bool checkPrefabNow = false;
	/// <summary>
	/// File-system folder listed with DirectoryInfo. LoadRootPrefabFolder must name the same folder
	/// relative to Resources, because each file name found here is loaded through that path.
	/// </summary>
	[SerializeField] public string LoadPrefabFolder = "/Project/MT2/Assets/Resources/Prefab";
	[SerializeField] public string LoadRootPrefabFolder = "Prefab";
	/// <summary>
	/// Each prefab report is written to
	/// SavePrefabFolderName/SavePrefabListName_&lt;prefab&gt;.&lt;SavePrefabListExt&gt;, for
	/// example Prefab/CheckPrefabList_Shop.txt.
	/// </summary>
	[SerializeField] public string SavePrefabFolderName = "Prefab";
	[SerializeField] public string SavePrefabListName = "CheckPrefabList";
	[SerializeField] public string SavePrefabListExt = "txt";
	/// <summary>
	/// One-shot trigger for checkAllImageToBlank. Update clears it before making the call.
	/// </summary>
	[SerializeField] public bool AllImageToBlank = false;

	//どのatlasがあるのか調べる
	private string[] AtlasTextureName = new string[]{
		"FieldImages",
		"popupImages",
		"icon",
		"LevelUp",
	};

	/// <summary>
	/// Report lines from the scene pass. They are cleared only after a non-empty save, and an empty
	/// list has nothing to clear.
	/// </summary>
	ArrayList matchListName = new ArrayList();
	System.DateTime updateDateTime = System.DateTime.Now;
	/// <summary>
	/// Time of the last timed trigger. It starts at construction time, so the first automatic scan
	/// waits a full interval.
	/// </summary>
	System.DateTime lastDatetime   = System.DateTime.Now;

	//Singletonクラス
	private static AtlasTextureCheckManager _instance = null;
	/// <summary>
	/// Only this getter assigns _instance. It creates a GameObject named
	/// "AtlasTextureCheckManager", which is the name DeleteAllManager3 spares.
	/// </summary>
	public static AtlasTextureCheckManager Instance
	{
		get{
			if( _instance == null ) {
				GameObject go = new GameObject("AtlasTextureCheckManager");
				_instance = go.AddComponent<AtlasTextureCheckManager>( );
			}
			return _instance;
		}
	}

	private void Awake() {
		// Keeps the manager and its inspector flags alive across scene loads, so timed checks
		// continue after a scene change.
		DontDestroyOnLoad(this);
	}

	private void OnApplicationQuit() {
		Destroy(_instance);
	}

	private void Start () {
	}

	private void Update() {
		// Turns the timer into a checkNow request. The scan itself runs further down in this same
		// frame.
		if( checkContinueFlag ) {
			updateDateTime = System.DateTime.Now;
			System.TimeSpan timeSpan = updateDateTime - lastDatetime;
			if( timeSpan.TotalSeconds > checkContinueSecounds ) {
				checkNow = true;
				lastDatetime = System.DateTime.Now;
			}
		}

		if( AllImageToBlank ){
			AllImageToBlank = false;
			checkAllImageToBlank();
		}

		if( checkNow ) {
			//CheckNow
			GameObject[] objects = (GameObject[])FindObjectsOfType(typeof(GameObject));
			foreach(GameObject go in objects) {
				// Only roots are searched, so each hierarchy is visited once. Searching children
				// too would report the same widgets again from every ancestor.
				if( go.transform.parent == null ) {
					UITexture[] uiTextures = go.GetComponentsInChildren<UITexture>(true);
					foreach( UITexture uiTexture in uiTextures) {
						if( uiTexture.mainTexture != null ) {
							foreach( string atlasTextureName in AtlasTextureName) {
								// Exact, case-sensitive comparison of the texture name with the
								// AtlasTextureName entries.
								if( atlasTextureName.Equals( uiTexture.mainTexture.name ) ) {
									matchListName.Add( uiTexture.mainTexture.name+","+uiTexture.ToString());
									string addStr = uiTexture.mainTexture.name+":"+uiTexture.name;
									// Climbs from the widget to its scene root. Each ancestor gets
									// its own "-> name" line, and addStr collects the same chain
									// on a single line.
									for(Transform tempTransform = uiTexture.transform; tempTransform.parent != null; tempTransform = tempTransform.parent) {
										matchListName.Add( "-> "+ tempTransform.parent.gameObject.name );
										addStr = addStr + "->" +tempTransform.parent.gameObject.name;
									}
									if( changeAndContinueFlag ) {
									}

								}
							}
							if( logPrintFlag ){
							}
						}
					}

					UISprite[] uiSprites = go.GetComponentsInChildren<UISprite>(true);
					foreach( UISprite uiSprite in uiSprites) {
						if( uiSprite.atlas != null ) {
							foreach( string atlasTextureName in AtlasTextureName) {
								if( atlasTextureName.Equals( uiSprite.atlas.name ) ) {
									// Sprites are matched by atlas name, and the line records the
									// widget name, atlas and sprite name.
									matchListName.Add( uiSprite.name+":"+uiSprite.atlas.name+","+uiSprite.spriteName );
									string addStr = uiSprite.atlas.name+":"+uiSprite.spriteName+":"+uiSprite.name;
									for(Transform tempTransform = uiSprite.transform; tempTransform.parent != null; tempTransform = tempTransform.parent) {
										matchListName.Add( "-> "+ tempTransform.parent.gameObject.name );
										addStr = addStr + "->" +tempTransform.parent.gameObject.name;
									}
									if( changeAndContinueFlag ) {
									}

								}
							}
							if( logPrintFlag ){
							}
						}
					}
				}
			}
			checkNow = false;
			// Nothing is saved when nothing matched. The previous report file is left as it was,
			// and timed checking continues.
			if( matchListName.Count > 0 ){
				SaveToFile( null, SaveFileName, matchListName );
				if( changeAndContinueFlag ) {
				}
				else {
					// The first non-empty result stops timed checking unless changeAndContinueFlag
					// is set.
					checkContinueFlag = false;
				}
				matchListName.Clear();
				if( alertShowFlag ) {
				}
			}
		}

		if( checkTextureNow) {

			checkTextureNow = false;

			// This dictionary is filled by the scan, but only the returned list and the font and
			// sliced lists are saved in this pass.
			Dictionary<string, ArrayList> textureAtlasDic = new Dictionary<string, ArrayList>();
			ArrayList fontUseList = new ArrayList();
			ArrayList slicedUseList = new ArrayList();

			ArrayList tempRetList = checkAllTextureList( gameObject, textureAtlasDic, fontUseList, slicedUseList);

			SaveToFile( null, SaveAtlasListName, tempRetList );
			SaveToFile( null, "FontUSE.txt", fontUseList );
			SaveToFile( null, "SlicedUSE.txt", slicedUseList );
		}

		//prefabまで行って処理する場合
		if( checkPrefabNow ){
			checkPrefabNow = false;
			// One dictionary is shared by every prefab, so each saved USE/<key>.txt file, such as
			// USE/A_icon.txt, combines entries from all prefabs.
			Dictionary<string, ArrayList> textureAtlasDic = new Dictionary<string, ArrayList>();
			ArrayList fontUseTotalList = new ArrayList();
			ArrayList slicedUseTotalList = new ArrayList();
			checkAllPrefabList(LoadPrefabFolder, LoadRootPrefabFolder, textureAtlasDic, fontUseTotalList, slicedUseTotalList);

			foreach( KeyValuePair<string, ArrayList> pair in textureAtlasDic ){
				SaveToFile( "USE", pair.Key+".txt", pair.Value );
			}
			SaveToFile( null, "FontUSETOTAL.txt", fontUseTotalList );
			SaveToFile( null, "SlicedUSETOTAL.txt", slicedUseTotalList );
		}
	}

	/// <summary>
	/// Returns true after writing. Any exception, including a non-string entry in tempList, is
	/// caught and gives false. A non-null saveFolder is split on "/" with empty parts dropped, and
	/// each level is created in turn, so "a//b" becomes persistentDataPath/a/b.
	/// </summary>
	public bool SaveToFile( string saveFolder, string tempFileName, ArrayList tempList ) {
		try{
			string tempPath = Application.persistentDataPath;
			if( saveFolder != null ){
				string[] splitStr = new string[]{"/"};
				string[] pStr = saveFolder.Split(splitStr,System.StringSplitOptions.RemoveEmptyEntries);
				for( int i=0; i < pStr.GetLength(0); i++ ){
					tempPath = tempPath+"/"+pStr[i];
					if(!Directory.Exists(tempPath)) {
						Directory.CreateDirectory(tempPath);
					}
				}
			}

			tempPath = tempPath+"/"+tempFileName;
			// FileMode.Create truncates an existing file, so each call replaces the previous
			// contents.
			FileStream tempFileStream = new FileStream(tempPath, FileMode.Create, FileAccess.ReadWrite);
			StreamWriter tempStream = new StreamWriter(tempFileStream);
			string prefStr = string.Empty;
			foreach( string tempLine in tempList ){
				tempStream.WriteLine( tempLine );
			}
			// Every file ends with one extra blank line after the entries.
			tempStream.WriteLine( prefStr );

			tempStream.Close();
			tempFileStream.Close();
			return true;
		}
		catch (System.Exception ){
		}
		return false;
	}

	/// <summary>
	/// Walks checkObject's whole hierarchy, including inactive children. It builds a display list
	/// of textures, sprites and button sprites, adds entries to textureAtlasDic_ under "T_" or "A_"
	/// keys, and appends label and sliced-sprite lines to the two lists passed in. Because those
	/// collections are appended to and never cleared, repeated calls accumulate totals.
	/// </summary>
	public ArrayList checkAllTextureList(GameObject checkObject, Dictionary<string, ArrayList> textureAtlasDic_, ArrayList fontUseList_, ArrayList slicedUseList_ ) {

			ArrayList tempTextList = new ArrayList();
			// Sprite lines go here and end up under "Add to Start()". Nothing in this method adds
			// to tempSpriteList or tempSpriteList2, so their loops below contribute no lines.
			ArrayList tempTextList2 = new ArrayList();	//明示的にするためだけのリスト
			ArrayList tempSpriteList = new ArrayList();
			ArrayList tempSpriteList2 = new ArrayList();	//明示的にするためだけのリスト

			ArrayList displayList = new ArrayList();

				displayList.Add( "--Texture");
				// One counter covers both textured and blank UITextures, so their indices run
				// without gaps.
				int cntUITextureAll = 0;
				UITexture[] uiTextures = checkObject.GetComponentsInChildren<UITexture>(true);
				foreach( UITexture uiTexture in uiTextures) {
					if( uiTexture.mainTexture != null ) {
						// Example: texture "Bg" under Shop/Panel gives upperPath "Shop/Panel" and
						// fullPath "Shop/Panel/Bg". A widget with no parent gets a null upperPath
						// and uses its bare name.
						string upperPath = getUpperPath(checkObject,uiTexture.gameObject);
						string fullPath = null;
						if( upperPath == null ) {
							fullPath = uiTexture.name;
						}
						else {
							fullPath = upperPath+"/"+uiTexture.name;
						}
						// D3 pads to three digits, so index 7 gives "007 : FieldImages :
						// Shop/Panel/Bg".
						displayList.Add( string.Format("{0:D3} : {1}",cntUITextureAll, uiTexture.mainTexture.name+" : "+fullPath) );
						tempTextList.Add( string.Format("  //Texture [{0:D3}] : {1}", cntUITextureAll, fullPath) );
						cntUITextureAll++;
						// The "T_" prefix keeps texture keys apart from "A_" atlas keys that share
						// a name. Each key's list grows with every widget that uses it.
						if( textureAtlasDic_.ContainsKey("T_"+uiTexture.mainTexture.name) ){
							textureAtlasDic_["T_"+uiTexture.mainTexture.name].Add(uiTexture.mainTexture.name+":"+fullPath);
						}
						else {
							ArrayList addTempList = new ArrayList();
							addTempList.Add(uiTexture.mainTexture.name+":"+fullPath);
							textureAtlasDic_.Add("T_"+uiTexture.mainTexture.name, addTempList);
						}
					}
					else {
						// UITextures with no texture are still counted and are grouped under the
						// single key "T_blank".
						string upperPath = getUpperPath(checkObject,uiTexture.gameObject);
						string fullPath = null;
						if( upperPath == null ) {
							fullPath = uiTexture.name;
						}
						else {
							fullPath = upperPath+"/"+uiTexture.name;
						}
						displayList.Add( string.Format("{0:D3} : {1}",cntUITextureAll, "blank : "+fullPath) );
						tempTextList.Add( string.Format("  //Texture [{0:D3}] : {1}", cntUITextureAll, fullPath) );
						cntUITextureAll++;
						if( textureAtlasDic_.ContainsKey("T_blank") ){
							textureAtlasDic_["T_blank"].Add("blank:"+fullPath);
						}
						else {
							ArrayList addTempList = new ArrayList();
							addTempList.Add("blank:"+fullPath);
							textureAtlasDic_.Add("T_blank", addTempList);
						}

					}
				}
				// The header goes first in the list and is added only when at least one texture
				// was counted, and it carries that count as SIZE.
				if( cntUITextureAll > 0 )
					tempTextList.Insert( 0, string.Format("[SerializeField] UITexture[] changeTexture; // SIZE : {0}", cntUITextureAll ) );

				displayList.Add( "--Sprite");
				int cntUISpriteAll  = 0;
				UISprite[] uiSprites = checkObject.GetComponentsInChildren<UISprite>(true);
				foreach( UISprite uiSprite in uiSprites) {
					if( uiSprite.atlas != null ) {
						string upperPath = getUpperPath(checkObject,uiSprite.gameObject);
						string fullPath = null;
						if( upperPath == null ) {
							fullPath = uiSprite.name;
						}
						else {
							fullPath = upperPath+"/"+uiSprite.name;
						}
						displayList.Add( string.Format("{0:D3} : {1}",cntUISpriteAll, uiSprite.atlas.name+","+uiSprite.spriteName+" : "+fullPath) );
						tempTextList2.Add( string.Format("  //Atlas [{0:D3}] : {1}", cntUISpriteAll,fullPath) );
						cntUISpriteAll++;
						if( textureAtlasDic_.ContainsKey("A_"+uiSprite.atlas.name) ){
							textureAtlasDic_["A_"+uiSprite.atlas.name].Add(uiSprite.atlas.name+","+uiSprite.spriteName+":"+fullPath);
						}
						else {
							ArrayList addTempList = new ArrayList();
							addTempList.Add(uiSprite.atlas.name+","+uiSprite.spriteName+":"+fullPath);
							textureAtlasDic_.Add("A_"+uiSprite.atlas.name, addTempList);
						}
					}
				}
				// Same header rule for sprites, but the header lands in tempTextList2, the "Add to
				// Start()" section.
				if( cntUISpriteAll > 0 )
					tempTextList2.Insert( 0, string.Format("[SerializeField] UISprite[] changeSprite; // SIZE : {0}", cntUISpriteAll) );

				displayList.Add( "--Button");
				int cntUIButtonAll  = 0;
				UIImageButton[] uiButtons = checkObject.GetComponentsInChildren<UIImageButton>(true);
				foreach( UIImageButton uiButton in uiButtons) {
					if( uiButton.target != null ) {
						string upperPath = getUpperPath(checkObject,uiButton.gameObject);
						string fullPath = null;
						if( upperPath == null ) {
							fullPath = uiButton.name;
						}
						else {
							fullPath = upperPath+"/"+uiButton.name;
						}
						// target is already known to be non-null here, so this branch is really
						// the case of a missing atlas. A fixed marker string then replaces the
						// atlas name.
						if( uiButton.target == null || uiButton.target.atlas == null ){
							// Empty sprite names are left out of the display list.
							if( !uiButton.normalSprite.Equals(string.Empty) ){
								displayList.Add( string.Format("{0:D3} : {1}",cntUIButtonAll, "????????"+","+uiButton.normalSprite+" : "+fullPath) );
							}
							if( !uiButton.hoverSprite.Equals(string.Empty) ){
								displayList.Add( string.Format("{0:D3} : {1}",cntUIButtonAll, "????????"+","+uiButton.hoverSprite+" : "+fullPath) );
							}
							if( !uiButton.pressedSprite.Equals(string.Empty) ){
								displayList.Add( string.Format("{0:D3} : {1}",cntUIButtonAll, "????????"+","+uiButton.pressedSprite+" : "+fullPath) );
							}
							if( !uiButton.disabledSprite.Equals(string.Empty) ){
								displayList.Add( string.Format("{0:D3} : {1}",cntUIButtonAll, "????????"+","+uiButton.disabledSprite+" : "+fullPath) );
							}
						}
						else {
							if( !uiButton.normalSprite.Equals(string.Empty) ){
								displayList.Add( string.Format("{0:D3} : {1}",cntUIButtonAll, uiButton.target.atlas.name+","+uiButton.normalSprite+" : "+fullPath) );
							}
							if( !uiButton.hoverSprite.Equals(string.Empty) ){
								displayList.Add( string.Format("{0:D3} : {1}",cntUIButtonAll, uiButton.target.atlas.name+","+uiButton.hoverSprite+" : "+fullPath) );
							}
							if( !uiButton.pressedSprite.Equals(string.Empty) ){
								displayList.Add( string.Format("{0:D3} : {1}",cntUIButtonAll, uiButton.target.atlas.name+","+uiButton.pressedSprite+" : "+fullPath) );
							}
							if( !uiButton.disabledSprite.Equals(string.Empty) ){
								displayList.Add( string.Format("{0:D3} : {1}",cntUIButtonAll, uiButton.target.atlas.name+","+uiButton.disabledSprite+" : "+fullPath) );
							}
						}
						// The counter advances once per button, however many sprite lines the
						// button produced.
						cntUIButtonAll++;
						// Buttons without an atlas appear only in the display list and never in
						// the dictionary.
						if( uiButton.target == null || uiButton.target.atlas == null ) {
							continue;
						}
						// Unlike the display list, normal, hover and pressed names are always
						// added, even when empty (for example "icon,:path"). The disabled name is
						// added whenever it is non-null.
						if( textureAtlasDic_.ContainsKey("A_"+uiButton.target.atlas.name) ){
							textureAtlasDic_["A_"+uiButton.target.atlas.name].Add(uiButton.target.atlas.name+","+uiButton.normalSprite+":"+fullPath);
							textureAtlasDic_["A_"+uiButton.target.atlas.name].Add(uiButton.target.atlas.name+","+uiButton.hoverSprite+":"+fullPath);
							textureAtlasDic_["A_"+uiButton.target.atlas.name].Add(uiButton.target.atlas.name+","+uiButton.pressedSprite+":"+fullPath);
							if( uiButton.disabledSprite != null )
								textureAtlasDic_["A_"+uiButton.target.atlas.name].Add(uiButton.target.atlas.name+","+uiButton.disabledSprite+":"+fullPath);
						}
						else {
							ArrayList addTempList = new ArrayList();
							addTempList.Add(uiButton.target.atlas.name+","+uiButton.normalSprite+":"+fullPath);
							addTempList.Add(uiButton.target.atlas.name+","+uiButton.hoverSprite+":"+fullPath);
							addTempList.Add(uiButton.target.atlas.name+","+uiButton.pressedSprite+":"+fullPath);
							if( uiButton.disabledSprite != null )
								addTempList.Add(uiButton.target.atlas.name+","+uiButton.disabledSprite+":"+fullPath);
							textureAtlasDic_.Add("A_"+uiButton.target.atlas.name, addTempList);
						}
					}
				}

				{
					// Every UILabel is listed. Those with no font, or with a null font name, are
					// marked --EMPTY--.
					fontUseList_.Add( "--Label");
					int cntUILabel = 0;
					UILabel[] uiLabels = checkObject.GetComponentsInChildren<UILabel>(true);
					foreach( UILabel uiLabel in uiLabels ) {
						string upperPath = getUpperPath(checkObject,uiLabel.gameObject);
						string fullPath = null;
						if( upperPath == null ) {
							fullPath = uiLabel.name;
						}
						else {
							fullPath = upperPath+"/"+uiLabel.name;
						}
						if( uiLabel.font != null && uiLabel.font.name != null) {
							fontUseList_.Add( string.Format("{0:D3} : {1}",cntUILabel, uiLabel.font.name+" : "+fullPath) );
						}
						else {
							fontUseList_.Add( string.Format("{0:D3} : {1}",cntUILabel, "--EMPTY-- : "+fullPath) );
						}
						cntUILabel++;
					}
				}
				{
					slicedUseList_.Add( "--UISlicedSprite");
					int cntUILabel = 0;
					UISlicedSprite[] uiLabels = checkObject.GetComponentsInChildren<UISlicedSprite>(true);
					foreach( UISlicedSprite uiLabel in uiLabels ) {
						string upperPath = getUpperPath(checkObject,uiLabel.gameObject);
						string fullPath = null;
						if( upperPath == null ) {
							fullPath = uiLabel.name;
						}
						else {
							fullPath = upperPath+"/"+uiLabel.name;
						}
						// A line records atlas and sprite only when the atlas, its name and the
						// spriteName are all non-null. Otherwise the entry is marked --EMPTY--.
						if( uiLabel.atlas != null && uiLabel.atlas.name != null && uiLabel.spriteName != null ) {
							slicedUseList_.Add( string.Format("{0:D3} : {1}",cntUILabel, uiLabel.atlas.name+","+uiLabel.spriteName+" : "+fullPath) );
						}
						else {
							slicedUseList_.Add( string.Format("{0:D3} : {1}",cntUILabel, "--EMPTY-- : "+fullPath) );
						}
						cntUILabel++;
					}

				}

		// Report layout: a header with the object's name, the CheckList section, the "Add to
		// Declaration!" texture lines, then the "Add to Start()" sprite lines, with blank and
		// dashed separator lines between sections.
		ArrayList retList = new ArrayList();
		retList.Add( "// "+checkObject.name );
		retList.Add( " " );
		retList.Add("// CheckList!!!");
		foreach( string tempStr in displayList ) {
			retList.Add( tempStr );
		}
		retList.Add( " " );
		retList.Add("-----------");
		retList.Add( " " );
		retList.Add("// Add to Declaration!");
		foreach( string tempStr in tempTextList ) {
			retList.Add( tempStr );
		}
		foreach( string tempStr in tempSpriteList ) {
			retList.Add( tempStr );
		}
		retList.Add( " " );
		retList.Add("-----------");
		retList.Add( " " );
		retList.Add("// Add to Start()");
		foreach( string tempStr in tempTextList2 ) {
			retList.Add( tempStr );
		}
		foreach( string tempStr in tempSpriteList2 ) {
			retList.Add( tempStr );
		}

		return retList;
	}

	/// <summary>
	/// Returns null when searchObject has no parent. Otherwise it prepends ancestor names up to,
	/// but not including, rootGameObject, then adds the root's name in front. For R/A/B/C with
	/// searchObject C the result is "R/A/B", and a direct child of R gives "R". searchObject must
	/// lie under rootGameObject, since the loop reads each parent's gameObject before testing for
	/// null.
	/// </summary>
	public string getUpperPath(GameObject rootGameObject, GameObject searchObject) {
		string path = null;
		if( searchObject.transform.parent == null ) {
			return path;
		}
		for(GameObject tempObject = searchObject.transform.parent.gameObject; rootGameObject != tempObject && tempObject != null; tempObject = tempObject.transform.parent.gameObject ) {
			if( path == null ){
				path = tempObject.name;
			} else {
				path = tempObject.name + "/" + path;
			}
		}
		if( path != null ){
			path = rootGameObject.name + "/" + path;
		} else {
			path = rootGameObject.name;
		}
		return path;
	}

	/*-- 指定しているフォルダから階層を下下下の*.prefabまで読みにいく --*/
	public void checkAllPrefabList( 
		string rootFolder, 
		string innerRootFolder, 
		Dictionary<string, ArrayList> textureAtlasDic_, 
		ArrayList fontUseTotalList_, 
		ArrayList slicedUseTotalList_) {

		// Files in this folder are handled first, then each subfolder is visited with the disk
		// path and the Resources path extended in step.
		DirectoryInfo rootDirInfo = new DirectoryInfo(rootFolder);

		FileInfo[] rootFileInfo = rootDirInfo.GetFiles();
		for(int i=0; i<rootFileInfo.Length; i++){
			if( rootFileInfo[i].Name.EndsWith(".prefab") ){
				string[] splitStr = new string[]{"."};
				// Drops only the last dot-separated part, so "Ui.Shop.prefab" becomes "Ui.Shop".
				// Resources.Load expects the path without an extension.
				string[] pStr = rootFileInfo[i].Name.Split(splitStr,System.StringSplitOptions.RemoveEmptyEntries);
				string tempStr = null;
				for( int j=0; j<pStr.GetLength(0)-1; j++ ){
					if( tempStr == null ) {
						tempStr = pStr[j];
					}
					else {
						tempStr = tempStr+"."+pStr[j];
					}
				}
				// The scan runs on an instantiated copy. That copy is destroyed once its report is
				// saved.
				GameObject loadObject = Instantiate( Resources.Load(innerRootFolder +"/"+ tempStr ) ) as GameObject;
				ArrayList tempRetList = checkAllTextureList( loadObject, textureAtlasDic_, fontUseTotalList_, slicedUseTotalList_);
				SaveToFile( SavePrefabFolderName, SavePrefabListName+"_"+tempStr+"."+SavePrefabListExt, tempRetList );
				Destroy( loadObject );
			}
		}
		DirectoryInfo[] dirInfo = rootDirInfo.GetDirectories();
		for(int i=0;i<dirInfo.Length;i++){
			checkAllPrefabList( rootFolder+"/"+dirInfo[i].Name, innerRootFolder + "/"+dirInfo[i].Name, textureAtlasDic_, fontUseTotalList_, slicedUseTotalList_ );
		}

	}

	/// <summary>
	/// Swaps every assigned UITexture for one texture loaded from Resources, and every atlas-backed
	/// UISprite for one atlas and sprite name. Widgets with a null texture or atlas keep it. Scope
	/// is the same as the scene pass: active roots and all of their descendants.
	/// </summary>
	public void checkAllImageToBlank(){
		Texture2D texture = Resources.Load( "Popup/icon/B_android_32x32", typeof(Texture2D)) as Texture2D;
		UIAtlas atlas = Resources.Load( "dummyAtlas", typeof(UIAtlas)) as UIAtlas;
		string sprite = "monCoin";

		GameObject[] objects = (GameObject[])FindObjectsOfType(typeof(GameObject));
		foreach(GameObject go in objects) {
			if( go.transform.parent == null ) {
				UITexture[] uiTextures = go.GetComponentsInChildren<UITexture>(true);
				foreach( UITexture uiTexture in uiTextures) {
					if( uiTexture.mainTexture != null ) {
						uiTexture.mainTexture = texture;
					}
				}

				UISprite[] uiSprites = go.GetComponentsInChildren<UISprite>(true);
				foreach( UISprite uiSprite in uiSprites) {
					if( uiSprite.atlas != null ) {
						uiSprite.atlas = atlas;
						uiSprite.spriteName = sprite;
					}
				}
			}
		}
	}

	/// <summary>
	/// Destroys, through NGUITools.Destroy, every active GameObject whose name exactly matches one
	/// in this fixed list.
	/// </summary>
	public void DeleteAllManager()
	{
		GameObject[] gameObjects = (GameObject[])FindObjectsOfType(typeof(GameObject));
		foreach(GameObject go in gameObjects) {
			if(go.name.Equals("AchievementManager") || go.name.Equals("AdTableManager") || go.name.Equals("AssetBundleManager") ||
				go.name.Equals("BattleBuffManager") || go.name.Equals("CsvLeader") || go.name.Equals("DeleteRewardManager") ||
				go.name.Equals("EffectManager") || go.name.Equals("EventManager") || go.name.Equals("FormationBonusFactoryManager") ||
				go.name.Equals("FormationBonusManager") || go.name.Equals("IAPManager") || go.name.Equals("ItemTableManager") ||
				go.name.Equals("LevelTableManager") || go.name.Equals("LocaleTableManager") || go.name.Equals("MaterialManager") ||
				go.name.Equals("MaterialSetManager") || go.name.Equals("MonsterCoinBoxManager") || go.name.Equals("MonsterExpTableManager") ||
				go.name.Equals("MonsterInfoManager") || go.name.Equals("MonsterMixManager") || go.name.Equals("MonsterSkillFactoryManager") ||
				go.name.Equals("MTassetLoading") || go.name.Equals("MTTextureMix") || go.name.Equals("NewManager") ||
				go.name.Equals("GoogleIABManager") || go.name.Equals("QuestInfoManager") || go.name.Equals("RaidManager") ||
				go.name.Equals("RewardManager") || go.name.Equals("SkillTableManager") || go.name.Equals("TextTableManager") ||
				go.name.Equals("TowerInfoManager") || go.name.Equals("TutorialManager")) {
				NGUITools.Destroy(go);
			}
		}
	}

	/// <summary>
	/// Destroys every active GameObject named exactly "FieldLabTower".
	/// </summary>
	public void DeleteAllManager2()
	{
		GameObject[] gameObjects = (GameObject[])FindObjectsOfType(typeof(GameObject));
		foreach(GameObject go in gameObjects) {
			if(go.name.Equals("FieldLabTower")) {
				NGUITools.Destroy(go);
			}
		}
	}

	/// <summary>
	/// Destroys every active GameObject not named "AtlasTextureCheckManager", then forces a garbage
	/// collection. A child object goes with a destroyed parent even if its own name matches.
	/// </summary>
	public void DeleteAllManager3()
	{
		GameObject[] gameObjects = (GameObject[])FindObjectsOfType(typeof(GameObject));
		foreach(GameObject go in gameObjects) {
			if(!go.name.Equals("AtlasTextureCheckManager")) {
				NGUITools.Destroy(go);
			}
		}
		System.GC.Collect();
	}
}
