using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The game's global settings and helpers. The server and patch addresses come from the text asset
/// Resources/ServerSettings (lines "patch,&lt;url pattern&gt;", "server,&lt;address&gt;",
/// "port,&lt;n&gt;", "asset,&lt;folder&gt;", as patchMain.ParseCsvData reads them). The player's
/// saved login and options live in UserEnv.txt under persistentDataPath.
/// </summary>
public class MT2
{
	public enum ServiceType { Kakao, TStore, Japan, USA }
	/// <summary>UserManager.lastSelectLoginType; NetworkManager's relogin sends FB's token for 1 and the stored token for 2.</summary>
	public enum LoginType { IDPASSWORD = 0, FACEBOOK = 1, GOOGLEPLUS = 2 }
	public enum EvolutionType { Normal = 0 }
	/// <summary>Index of the gem spawn points and progress prefabs: fire (None), earth, air, water, soul.</summary>
	public enum GemType { None = 0, Earth = 1, Air = 2, Water = 3, Soul = 4 }
	/// <summary>In the order of their caption texts 810658 to 810667.</summary>
	public enum SortType { Default, Attack, Defence, HP, Rarity, Alignment, Species, Summon, Level, CoinBox }
	/// <summary>MonsterInfo.MonType (CommonMonsterType: tower 1, event 2, mix 3).</summary>
	public enum MonsterType { Tower = 1, Gacha = 2, Mix = 3 }
	public enum FloorType { Floor }
	public enum FOXLtvType { BuyCashItem, ClearTower_01, PlayGachaByFP, PlayGachaByToken, ReachedLevel_10, ReachedLevel_20, ReachedLevel_40, RefreshBPByToken, RefreshEnergyByToken, TutorialComplete }
	public enum UpsightCustomEvent { ClearTower, CreateName, PlayGachaByTicket, PlayGachaByToken, ReachedLevel, RefreshBPByToken, RefreshEnergyByToken }

	public class ServerInfo
	{
		/// <summary>string.Format pattern; {0} is the file asked for.</summary>
		public string PatchLoadingBaseURL;
		public string ServerBaseAddress;
		public ushort ServerBasePort;
		public string AssetBundleBaseDirectory;
	}

	/// <summary>
	/// Build switches: the SDKs this build talks to and the game systems it has.
	/// </summary>
	public class Specs
	{
		public bool SDK_KAKAO_001 = true;
		public bool SDK_ADBRIX_001 = false;
		public bool SDK_UPSIGHT_001 = false;
		public bool SDK_FOX_001 = true;
		public bool SDK_PARTYTRACK_001 = true;
		public bool SDK_TAPJOY_001 = true;
		public bool SDK_EEAF_001 = true;
		public bool SDK_YDADVIEW_001 = false;
		public bool SYSTEM_GACHAMILEAGE_001 = true;
		public bool SYSTEM_REPEATGACHA_001 = true;
		public string ydGameID = string.Empty;
		public string ydMarket = string.Empty;
	}

	public const int DeckCountMax = 3;
	/// <summary>Three main monsters and their three supports.</summary>
	public const int MonsterPerDeck = 6;

	private static MT2 _instance = null;
	public static MT2 Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MT2();
				_instance.LoadServerSettings();
			}
			return _instance;
		}
	}

	public ServerInfo serverInfo = new ServerInfo();
	public ServiceType serviceType = ServiceType.Kakao;
	public Specs specs = new Specs();
	public string gameVersion = "1.0.0";
	public string pushIdentifier = string.Empty;
	/// <summary>Store review build: gacha and camp art show their stand-in images.</summary>
	public bool IOS_CHECK_REDIRECT_FLAG = false;
	/// <summary>The patch screen reloads the saved login when set (at start).</summary>
	public bool reconnectFlag = true;
	public string noticeText = string.Empty;
	public EventInfo currentEventInfo = null;
	public Tower currentEventTower = null;
	public int uiLastTower = 1000;
	public int uiLastTowerEvent = 0;
	public int uiLastNormalTower = 1000;
	/// <summary>0 shows the HP potion on top, 1 at the bottom.</summary>
	public int potionPosition = 0;
	public int selectedCostume = 0;
	public BattleFriendList.SortType friendSortType = BattleFriendList.SortType.Level;
	/// <summary>The server's running events (GetServerEventDataList); serverEventDataGet reads them.</summary>
	public List<ServerEventData> serverEventDataList = new List<ServerEventData>();

	private Dictionary<MonsterType, int> monsterCounts = new Dictionary<MonsterType, int>();

	/// <summary>Google Play 0, TStore 1.</summary>
	public byte marketType
	{
		get { return (byte)(serviceType == ServiceType.TStore ? 1 : 0); }
	}

	private void LoadServerSettings()
	{
		TextAsset asset = Resources.Load("ServerSettings", typeof(TextAsset)) as TextAsset;
		if (asset == null)
		{
			return;
		}
		foreach (string line in asset.text.Split('\n'))
		{
			string[] cells = CSVReader.Instance.SplitCsvLine(line);
			if (cells.Length < 2)
			{
				continue;
			}
			switch (cells[0])
			{
			case "patch": serverInfo.PatchLoadingBaseURL = cells[1]; break;
			case "server": serverInfo.ServerBaseAddress = cells[1]; break;
			case "asset": serverInfo.AssetBundleBaseDirectory = cells[1]; break;
			case "port": serverInfo.ServerBasePort = ushort.Parse(cells[1]); break;
			}
		}
	}

	#region user environment

	private static string UserEnvPath()
	{
		return Path.Combine(Application.persistentDataPath, "UserEnv.txt");
	}

	public void SaveUserEnv()
	{
		UserManager user = UserManager.Instance;
		Dictionary<string, string> env = new Dictionary<string, string>();
		env["accountID"] = user.accountID.ToString();
		env["userEmail"] = user.userEmail;
		env["userPassword"] = user.userPassword;
		env["lastSelectServiceType"] = user.lastSelectServiceType.ToString();
		env["lastSelectLoginType"] = user.lastSelectLoginType.ToString();
		env["FbGpUserId"] = user.FbGpUserId;
		env["FbGpAccessToken"] = user.FbGpAccessToken;
		env["reviewFlag"] = user.reviewFlag.ToString();
		env["isPushNotificationOn"] = user.isPushNotificationOn.ToString();
		env["isRaidNotificationOn"] = user.isRaidNotificationOn.ToString();
		env["isMuteBGM"] = SoundManager.Instance.isMuteBGM.ToString();
		env["isMuteSFX"] = SoundManager.Instance.isMuteSFX.ToString();
		env["potionPosition"] = potionPosition.ToString();

		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, string> pair in env)
		{
			lines.Add(pair.Key + "=" + pair.Value);
		}
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllLines(UserEnvPath(), lines.ToArray());
	}

	/// <summary>
	/// Restores what SaveUserEnv wrote; with no saved file nothing changes.
	/// </summary>
	public void LoadUserEnv()
	{
		if (!File.Exists(UserEnvPath()))
		{
			return;
		}
		Dictionary<string, string> env = new Dictionary<string, string>();
		foreach (string line in File.ReadAllLines(UserEnvPath()))
		{
			int split = line.IndexOf('=');
			if (split > 0)
			{
				env[line.Substring(0, split)] = line.Substring(split + 1);
			}
		}
		UserManager user = UserManager.Instance;
		string value;
		if (env.TryGetValue("accountID", out value)) user.accountID = long.Parse(value);
		if (env.TryGetValue("userEmail", out value)) user.userEmail = value;
		if (env.TryGetValue("userPassword", out value)) user.userPassword = value;
		if (env.TryGetValue("lastSelectServiceType", out value)) user.lastSelectServiceType = int.Parse(value);
		if (env.TryGetValue("lastSelectLoginType", out value)) user.lastSelectLoginType = int.Parse(value);
		if (env.TryGetValue("FbGpUserId", out value)) user.FbGpUserId = value;
		if (env.TryGetValue("FbGpAccessToken", out value)) user.FbGpAccessToken = value;
		if (env.TryGetValue("reviewFlag", out value)) user.reviewFlag = int.Parse(value);
		if (env.TryGetValue("isPushNotificationOn", out value)) user.isPushNotificationOn = bool.Parse(value);
		if (env.TryGetValue("isRaidNotificationOn", out value)) user.isRaidNotificationOn = bool.Parse(value);
		if (env.TryGetValue("isMuteBGM", out value)) SoundManager.Instance.isMuteBGM = bool.Parse(value);
		if (env.TryGetValue("isMuteSFX", out value)) SoundManager.Instance.isMuteSFX = bool.Parse(value);
		if (env.TryGetValue("potionPosition", out value)) potionPosition = int.Parse(value);
	}

	#endregion

	#region time

	public static DateTime getDateToServerTime()
	{
		return DateTime.Now;
	}

	/// <summary>
	/// Seconds as "hh:mm:ss"; a negative time shows as "00:00:00".
	/// </summary>
	public static string ConvertTimeToString(int seconds)
	{
		seconds = Math.Max(0, seconds);
		return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds / 60 % 60, seconds % 60);
	}

	#endregion

	#region screens

	/// <summary>
	/// Leaves the game: drops the server connection, removes the game's common dialog root and
	/// loads the title scene, where the login starts again from the gateway.
	/// </summary>
	public static void LoadTitleSceneFromFieldLabTowerScene()
	{
		if (NetworkManager.Instance.IsConnected())
		{
			NetworkManager.Instance.Disconnect();
		}
		NetworkManager.Instance.isGateWayServerConnected = false;
		NetworkManager.Instance.isReconnect = false;
		if (DlgRoot.Instance != null)
		{
			UnityEngine.Object.Destroy(DlgRoot.Instance.gameObject);
		}
		Application.LoadLevel("Title");
	}

	/// <summary>
	/// The UI is laid out 640 wide: the root's height follows the screen's aspect, 960 at least.
	/// </summary>
	public static void setResolution(UIRoot root, Camera camera, Camera subCamera = null)
	{
		root.manualHeight = Math.Max(960, (int)(640f * Screen.height / Screen.width));
	}

	/// <summary>
	/// Shrinks a downsized popup on screens wider than 2:3 so it still fits.
	/// </summary>
	public void setPopupScreenFit(GameObject popup)
	{
		float scale = Math.Min(1f, (float)Screen.height / Screen.width / 1.5f);
		popup.transform.localScale = new Vector3(scale, scale, 1f);
	}

	public static void removeChildrenFromGrid(UIGrid grid)
	{
		for (int i = grid.transform.childCount - 1; i >= 0; i--)
		{
			NGUITools.Destroy(grid.transform.GetChild(i).gameObject);
		}
	}

	/// <summary>
	/// Yes of the review prompt: it is not asked again.
	/// </summary>
	public void OnClickReviewOk()
	{
		UserManager.Instance.reviewFlag = 1;
		SaveUserEnv();
		PWManager.Instance.pwm.popupNext(Guid.Empty);
	}

	/// <summary>
	/// The game ID and market the Android exit popup is given.
	/// </summary>
	public string makeInfoYDExitPopupString()
	{
		return specs.ydGameID + "," + specs.ydMarket;
	}

	#endregion

	#region game data

	/// <summary>
	/// Multiplier of the running server events of a kind: 1 plus their percentIncrease / 100. An
	/// event runs from startTime to endTime (DateTime ticks of server time).
	/// </summary>
	public float serverEventDataGet(ServerEventDataType type)
	{
		float ratio = 1f;
		long now = getDateToServerTime().Ticks;
		foreach (ServerEventData data in serverEventDataList)
		{
			if (data.serverEventType == (byte)type && data.startTime <= now && now < data.endTime)
			{
				ratio += data.percentIncrease / 100f;
			}
		}
		return ratio;
	}

	/// <summary>
	/// Counts the monsters of the monster table by MonType, for GetMonsterCount.
	/// </summary>
	public void countMonster()
	{
		monsterCounts.Clear();
		foreach (MonsterInfo info in MonsterInfoManager.Instance.monsterInfoDict.Values)
		{
			MonsterType type = (MonsterType)info.MonType;
			monsterCounts[type] = GetMonsterCount(type) + 1;
		}
	}

	public int GetMonsterCount(MonsterType type)
	{
		int count;
		return monsterCounts.TryGetValue(type, out count) ? count : 0;
	}

	public static string GetStringByRarity(Monster.e_rarity rarity)
	{
		return MonsterInfoManager.Instance.getRarityName((int)rarity);
	}

	public static Color GetMonsterInfoPopupDecoColorByRarity(int rarity)
	{
		switch (rarity)
		{
		case Const.RARITY_numTwo: return new Color(0.4f, 1f, 0.4f);
		case Const.RARITY_numThree: return new Color(0.4f, 0.6f, 1f);
		case Const.RARITY_numFour: return new Color(0.8f, 0.4f, 1f);
		case Const.RARITY_numFive: return new Color(1f, 0.6f, 0.2f);
		default: return new Color(1f, 1f, 1f);
		}
	}

	#endregion

	#region sprites and textures

	private const string ITEM_ATLAS = "ItemAtlas";
	private const string ITEM_ATLAS_PATH = "MaterialItem/materialItemAtlas/ItemAtlas";
	private const string COIN_ATLAS = "MonsterCoinAtlas";
	private const string COIN_ATLAS_PATH = "CoinBox_/monsterCoinAtlas/MonsterCoinAtlas";
	private const string COINBOX_ATLAS = "CommonCoinbox";
	private const string COINBOX_ATLAS_PATH = "CoinBox_/monsterCoinCommonAtlas/CommonCoinbox";

	private static void SetAtlasSprite(UISprite sprite, string atlas, string atlasPath, string spriteName, MTAssetLoading.DelOnDestroy del)
	{
		AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule(sprite, atlas, atlasPath, spriteName, del);
	}

	/// <summary>A monster coin in its frame: "mc_&lt;id&gt;_&lt;evolution&gt;" of the coin atlas.</summary>
	public static void SetMonsterCoinSprite(UISprite sprite, int monsterID, EvolutionType evolution)
	{
		SetAtlasSprite(sprite, COIN_ATLAS, COIN_ATLAS_PATH, string.Format("mc_{0}_{1}", monsterID, (int)evolution), null);
	}

	/// <summary>The coin alone: "mcn_&lt;id&gt;_&lt;evolution&gt;".</summary>
	public static void SetMonsterCoinSpriteWithoutFrame(UISprite sprite, int monsterID, EvolutionType evolution = EvolutionType.Normal)
	{
		SetAtlasSprite(sprite, COIN_ATLAS, COIN_ATLAS_PATH, string.Format("mcn_{0}_{1}", monsterID, (int)evolution), null);
	}

	/// <summary>A material in a coin box slot; 0 is the empty slot.</summary>
	public static void SetMaterialItemSprite(UISprite sprite, int materialID)
	{
		if (materialID <= 0)
		{
			SetAtlasSprite(sprite, COINBOX_ATLAS, COINBOX_ATLAS_PATH, "select_coinbox", null);
		}
		else
		{
			SetMaterialItemSpriteWithoutFrame(sprite, materialID);
		}
	}

	public static void SetMaterialItemSpriteWithoutFrame(UISprite sprite, int materialID)
	{
		SetAtlasSprite(sprite, ITEM_ATLAS, ITEM_ATLAS_PATH, "mi_" + materialID, null);
	}

	/// <summary>
	/// By Consume.Type: a monster coin, a material, a recipe scroll, a Tiana costume, or the item
	/// "mi_&lt;id&gt;".
	/// </summary>
	public static void SetConsumeItemSprite(UISprite sprite, Consume consume)
	{
		if (consume.Type < ConsumeType.ItemDummy)
		{
			SetMonsterCoinSpriteWithoutFrame(sprite, consume.ClassID);
		}
		else if (consume.Type <= (byte)e_consume.e_reinforce_material)
		{
			SetMaterialItemSpriteWithoutFrame(sprite, consume.ClassID);
		}
		else if (consume.Type == (byte)e_consume.e_recipe)
		{
			SetAtlasSprite(sprite, ITEM_ATLAS, ITEM_ATLAS_PATH, "recipeRoll", null);
		}
		else if (consume.Type == (byte)e_consume.e_tiana)
		{
			SetAtlasSprite(sprite, "tianadressAtlas", "Popup/tianaRoom/tianadressAtlas", consume.ClassID + "_on", null);
		}
		else
		{
			SetAtlasSprite(sprite, ITEM_ATLAS, ITEM_ATLAS_PATH, "mi_" + consume.ClassID, null);
		}
	}

	/// <summary>The floor background "&lt;tower&gt;_towerFloor" of the tower's atlas; del runs once it is set.</summary>
	public static void SetTowerSprite(UISprite sprite, int towerID, FloorType floorType, MTAssetLoading.DelOnDestroy del)
	{
		SetAtlasSprite(sprite, string.Format("towerAtlas_{0}", towerID), string.Format("Tower/towerAtlas_{0}/towerAtlas_{0}", towerID),
			string.Format("{0}_towerFloor", towerID), del);
	}

	/// <summary>The monster picture "monster/&lt;id&gt;_&lt;evolution&gt;".</summary>
	public static void SetMonsterTexture(UITexture texture, int monsterID, EvolutionType evolution)
	{
		SetMonsterTexture(texture, monsterID, evolution, null);
	}

	public static void SetMonsterTextureWithPerfectAndScale(UITexture texture, int monsterID, EvolutionType evolution, float scale)
	{
		SetMonsterTexture(texture, monsterID, evolution, delegate
		{
			texture.MakePixelPerfect();
			Vector3 size = texture.transform.localScale;
			texture.transform.localScale = new Vector3(size.x * scale, size.y * scale, size.z);
		});
	}

	private static void SetMonsterTexture(UITexture texture, int monsterID, EvolutionType evolution, MTAssetLoading.DelOnDestroy del)
	{
		string name = string.Format("{0}_{1}", monsterID, (int)evolution);
		AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(texture, name, "monster/" + name, del);
	}

	#endregion

	#region analytics (sent to the Android activity)

	private static void CallActivity(string method, params object[] args)
	{
		AndroidJNI.AttachCurrentThread();
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call(method, args);
	}

	public void FOXSendLtv(FOXLtvType type)
	{
		if (specs.SDK_FOX_001)
		{
			CallActivity("sendFoxLtv", type.ToString());
		}
	}

	public void UpsightRequestAppOpen()
	{
		if (specs.SDK_UPSIGHT_001)
		{
			CallActivity("sendUpsightAppOpen");
		}
	}

	public void UpsightReportCustomEvent(UpsightCustomEvent customEvent, int value = 0)
	{
		if (specs.SDK_UPSIGHT_001)
		{
			CallActivity("sendUpsightCustomEvent", customEvent.ToString(), value);
		}
	}

	public void UpsightTrackInAppPurchase(string productID, int quantity, int resultCode, double price, string orderID, string store)
	{
		if (specs.SDK_UPSIGHT_001)
		{
			CallActivity("sendUpsightInAppPurchase", productID, quantity, resultCode, price, orderID, store);
		}
	}

	#endregion
}
