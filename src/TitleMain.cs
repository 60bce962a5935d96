using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Nettention.Proud;

/// <summary>
/// Main script of the Title scene (object "TitleMain"): service and login choice, terms, then
/// gateway, game server, version check and login; the login reply fills UserManager and loads
/// the loading scene. It also owns the in-game relogin replies, as it keeps the login type.
/// </summary>
public class TitleMain : MonoBehaviour
{
	public enum LoginKind { None, Kakao, Guest, IdPassword, Facebook }

	[SerializeField] ObjectTitle objectTitle;
	[SerializeField] popupAgreement popupAgreement;
	[SerializeField] GameObject objSpeechBalloon;
	public UILabel lblSpeech;
	// 서비스 선택 버튼들 (ButtonServer: 서비스 종류)
	[SerializeField] GameObject objServerSelect;
	[SerializeField] ButtonServer[] buttonServers;
	// 아이디 로그인 팝업 (TStore, Japan)
	[SerializeField] GameObject popupLogin;
	[SerializeField] UIInput inputLoginID;
	[SerializeField] UIInput inputLoginPassword;
	[SerializeField] GameObject btnLoginOK;
	[SerializeField] PopupUpdate popupUpdate;

	private LoginKind loginKind = LoginKind.None;
	// Set while a Kakao login may finish (kakaoTalkPlatformImp only marks isLogined).
	private bool waitKakaoLogin = false;

	void Awake()
	{
		// ObjectTitle calls back at its Start, so the delegate is set before any Start runs.
		objectTitle.SetDelegate(OnTitleAppeared);

		NetworkManager nm = NetworkManager.Instance;
		nm.getServerDel = GetServerInfoDelegate;
		nm.RequestVersionInfoDel = RequestVersionInfoDelegate;
		nm.login2Del = Login2Delegate;
		nm.LoginTStoreDel = LoginTStoreDelegate;
		nm.LoginTStore2Del = LoginTStore2Delegate;
		nm.GetTokenCheckFbGpDel = GetTokenCheckFbGpDelegate;
		nm.LoginFbGpDel = LoginFbGpDelegate;
		// The relogin replies come in game, after this scene is gone: static handlers.
		nm.reloginDel = ReloginDelegate;
		nm.ReloginFbGpDel = ReloginFbGpDelegate;
		nm.ReloginTStoreDel = ReloginTStoreDelegate;
		nm.ReloginTStore2Del = ReloginTStore2Delegate;

		UIEventListener.Get(objectTitle.buttonKakaoStart.gameObject).onClick = OnClickKakaoStart;
		UIEventListener.Get(objectTitle.buttonStart.gameObject).onClick = OnClickGuestStart;
		UIEventListener.Get(objectTitle.buttonUserStart.gameObject).onClick = OnClickUserStart;
		UIEventListener.Get(objectTitle.buttonFacebookStart.gameObject).onClick = OnClickFacebookStart;
		UIEventListener.Get(btnLoginOK).onClick = OnClickLoginOK;
		foreach (ButtonServer button in buttonServers)
			UIEventListener.Get(button.gameObject).onClick = OnClickServer;

		setStartBtnOff();
		objectTitle.buttonGooglePlusStart.gameObject.SetActive(false);
		objSpeechBalloon.SetActive(false);
		objServerSelect.SetActive(false);
		popupAgreement.gameObject.SetActive(false);
		popupLogin.SetActive(false);
		popupUpdate.gameObject.SetActive(false);
	}

	void Update()
	{
		// A Kakao login (the start button or a still valid token) ends in isLogined.
		if (waitKakaoLogin && ExternalPlatformManager.Instance.isLogined)
		{
			waitKakaoLogin = false;
			ExternalPlatformManager.Instance.isGuestMode = (byte)ExternalPlatformManager.GuestMode.NotGuest;
			StartLogin(LoginKind.Kakao);
		}
	}

	#region title screen

	void OnTitleAppeared()
	{
		StartCoroutine(ShowTitle());
	}

	/// <summary>
	/// The texts are read from the patched bundles before the title shows any of them.
	/// </summary>
	IEnumerator ShowTitle()
	{
		yield return StartCoroutine(ReadTable("Text_Table", table =>
		{
			TextTableManager.Instance.clearDictionary();
			TextTableManager.Instance.SetCSVInfo(table);
		}));

		// 9999: no service chosen yet (or logged out).
		if (UserManager.Instance.lastSelectServiceType == 9999)
			objServerSelect.SetActive(true);
		else
			SelectService((MT2.ServiceType)UserManager.Instance.lastSelectServiceType);
	}

	void OnClickServer(GameObject go)
	{
		foreach (ButtonServer button in buttonServers)
			button.ChangeButtonImageWhole(button.gameObject == go ? "button_01" : "button_04_non");
		SelectService(go.GetComponent<ButtonServer>().serviceType);
	}

	void SelectService(MT2.ServiceType serviceType)
	{
		objServerSelect.SetActive(false);
		MT2.Instance.serviceType = serviceType;
		UserManager.Instance.lastSelectServiceType = (int)serviceType;
		MT2.Instance.SaveUserEnv();

		if (serviceType == MT2.ServiceType.Kakao)
		{
			// Kakao init and authorize end in the terms, the Kakao start button or a login.
			waitKakaoLogin = true;
			if (!ExternalPlatformManager.Instance.isInited)
				ExternalPlatformManager.Instance.Init();
			else
				ExternalPlatformManager.Instance.Authorized();
		}
		else if (UserManager.Instance.accountID == 0)
		{
			popupAgreement.InitTstore(setLoginBtnOn);
		}
		else
		{
			setLoginBtnOn();
		}
	}

	void setLoginBtnOn()
	{
		if (MT2.Instance.serviceType == MT2.ServiceType.USA)
			objectTitle.buttonFacebookStart.gameObject.SetActive(true);
		else
			objectTitle.buttonUserStart.gameObject.SetActive(true);
	}

	public void setPopupAgreementInit(popupAgreementDelegate del)
	{
		popupAgreement.Init(del);
	}

	/// <summary>Kakao start, and start without Kakao (guest).</summary>
	public void setKakaoStartBtnOn()
	{
		objectTitle.buttonKakaoStart.gameObject.SetActive(true);
		objectTitle.buttonStart.gameObject.SetActive(true);
	}

	public void setStartBtnOff()
	{
		objectTitle.buttonStart.gameObject.SetActive(false);
		objectTitle.buttonUserStart.gameObject.SetActive(false);
		objectTitle.buttonKakaoStart.gameObject.SetActive(false);
		objectTitle.buttonFacebookStart.gameObject.SetActive(false);
	}

	public void sayLoadingBalloon()
	{
		objSpeechBalloon.SetActive(true);
		lblSpeech.text = TextTableManager.Instance.getText(810012);
	}

	void OnClickKakaoStart(GameObject go)
	{
		setStartBtnOff();
		waitKakaoLogin = true;
		ExternalPlatformManager.Instance.curPlatform.login();
	}

	void OnClickGuestStart(GameObject go)
	{
		ExternalPlatformManager.Instance.isGuestMode = (byte)ExternalPlatformManager.GuestMode.Guest;
		StartLogin(LoginKind.Guest);
	}

	void OnClickUserStart(GameObject go)
	{
		popupLogin.SetActive(true);
	}

	void OnClickLoginOK(GameObject go)
	{
		if (inputLoginID.text == string.Empty || inputLoginPassword.text == string.Empty)
			return;

		popupLogin.SetActive(false);
		UserManager.Instance.userEmail = inputLoginID.text;
		UserManager.Instance.userPassword = ComputeMD5Hash(inputLoginPassword.text);
		StartLogin(LoginKind.IdPassword);
	}

	void OnClickFacebookStart(GameObject go)
	{
		StartLogin(LoginKind.Facebook);
	}

	#endregion

	#region connect and login

	/// <summary>Connects to the gateway of the settings; its answer names the game server.</summary>
	void StartLogin(LoginKind kind)
	{
		loginKind = kind;
		setStartBtnOff();
		sayLoadingBalloon();

		NetworkManager nm = NetworkManager.Instance;
		nm.isReconnect = false;
		nm.isGateWayServerConnected = false;
		nm.serverIP = MT2.Instance.serverInfo.ServerBaseAddress;
		nm.serverPort = MT2.Instance.serverInfo.ServerBasePort;
		nm.SetNetClient();
		nm.Connect();
	}

	bool GetServerInfoDelegate(HostID remote, RmiContext rmiContext, short error, string ip, int port)
	{
		if (error != (short)errorType.Success)
		{
			ShowError(error);
			return true;
		}

		// The game server's join then asks for the version.
		NetworkManager.Instance.serverIP = ip;
		NetworkManager.Instance.serverPort = (ushort)port;
		NetworkManager.Instance.Connect();
		return true;
	}

	bool RequestVersionInfoDelegate(HostID remote, RmiContext rmiContext, short error, byte device, string version, byte newVersion)
	{
		if (newVersion != 0)
		{
			// A newer version is out, no login: the phone's update banner, or the balloon says so without the YD ad view.
			if (MT2.Instance.specs.SDK_YDADVIEW_001)
			{
				objSpeechBalloon.SetActive(false);
				gameObject.AddComponent<popupYDUpdateBanner>();
			}
			else
				lblSpeech.text = TextTableManager.Instance.getText(810708);
		}
		else if (error != (short)errorType.Success)
		{
			ShowError(error);
		}
		else
		{
			StartCoroutine(SendLogin());
		}
		return true;
	}

	/// <summary>
	/// Reads one table from the patched bundles (through the shared commonTextAsset slot) into its reader.
	/// </summary>
	IEnumerator ReadTable(string name, Action<TextAsset> read)
	{
		yield return StartCoroutine(AssetBundleManager.Instance.ResourcesLocaleLoadTextAsset(name));
		if (AssetBundleManager.Instance.commonTextAsset != null)
		{
			read(AssetBundleManager.Instance.commonTextAsset);
			AssetBundleManager.Instance.commonTextAsset = null;
		}
	}

	/// <summary>
	/// The quest tables are read first, so that the login reply can set up the quests.
	/// </summary>
	IEnumerator SendLogin()
	{
		// The event table too: the loading scene looks the server's events up in it.
		yield return StartCoroutine(ReadTable("event_table", EventManager.Instance.SetCSVInfo));
		yield return StartCoroutine(ReadTable("quest_table", QuestManager.Instance.SetCSVInfo));
		yield return StartCoroutine(ReadTable("quest_text_table", QuestManager.Instance.SetCSVInfoText));

		NetworkManager nm = NetworkManager.Instance;
		UserManager um = UserManager.Instance;
		switch (loginKind)
		{
		case LoginKind.Kakao:
		case LoginKind.Guest:
			// 3: the relogin is sent with the account index. A new guest is known by this launch's token.
			um.lastSelectLoginType = 3;
			string publisherToken = loginKind == LoginKind.Kakao ? KakaoLocalUser.Instance.userId : nm.internalToken.ToString();
			nm.GetProxy().Login2(HostID.HostID_Server, RmiContext.SecureReliableSend, publisherToken, nm.internalToken, um.accountID, nm.deviceKind);
			break;
		case LoginKind.IdPassword:
			um.lastSelectLoginType = (int)MT2.LoginType.IDPASSWORD;
			byte firstLogin = (byte)(um.accountID == 0 ? 1 : 0);
			if (MT2.Instance.serviceType == MT2.ServiceType.Japan)
				nm.GetProxy().LoginTStore2(HostID.HostID_Server, RmiContext.SecureReliableSend, "123456", nm.internalToken, um.userEmail, um.userPassword, nm.deviceKind, MT2.Instance.pushIdentifier, firstLogin);
			else
				nm.GetProxy().LoginTStore(HostID.HostID_Server, RmiContext.SecureReliableSend, "123456", nm.internalToken, um.userEmail, um.userPassword, nm.deviceKind, MT2.Instance.pushIdentifier, firstLogin);
			break;
		case LoginKind.Facebook:
			um.lastSelectLoginType = (int)MT2.LoginType.FACEBOOK;
			um.FbGpAccessToken = FB.AccessToken;
			um.FbGpUserId = FB.UserId;
			nm.GetProxy().GetTokenCheckFbGp(HostID.HostID_Server, RmiContext.SecureReliableSend, (byte)MT2.LoginType.FACEBOOK, um.accountID.ToString(), um.FbGpAccessToken);
			break;
		}
	}

	bool GetTokenCheckFbGpDelegate(HostID remote, RmiContext rmiContext, short error, Guid internalToken, long accountIDX)
	{
		if (error != (short)errorType.Success)
		{
			ShowError(error);
			return true;
		}

		// The server's token is the one later relogins carry.
		NetworkManager nm = NetworkManager.Instance;
		nm.internalToken = internalToken;
		UserManager.Instance.accountID = accountIDX;
		nm.GetProxy().LoginFbGp(HostID.HostID_Server, RmiContext.SecureReliableSend, UserManager.Instance.FbGpAccessToken, internalToken, accountIDX, nm.deviceKind, MT2.Instance.pushIdentifier);
		return true;
	}

	bool Login2Delegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, Dictionary<Guid, Monster> monsters, Dictionary<byte, List<int>> consumeList, Dictionary<int, short> collectionList, Dictionary<int, Consume> consumes, Dictionary<int, Property> props, bool bQuest, short fp)
	{
		return OnLogin(error, notice, user, monsters, consumeList, collectionList, consumes, props, fp, null);
	}

	bool LoginTStoreDelegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, Dictionary<Guid, Monster> monsters, Dictionary<byte, List<int>> consumeList, Dictionary<int, short> collectionList, Dictionary<int, Consume> consumes, Dictionary<int, Property> props, bool bQuest, short fp)
	{
		return OnLogin(error, notice, user, monsters, consumeList, collectionList, consumes, props, fp, null);
	}

	bool LoginTStore2Delegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, Dictionary<Guid, Monster> monsters, Dictionary<byte, List<int>> consumeList, Dictionary<int, short> collectionList, Dictionary<int, Consume> consumes, Dictionary<int, Property> props, bool bQuest, short fp, Dictionary<byte, Dictionary<byte, Guid>> deckBundle)
	{
		return OnLogin(error, notice, user, monsters, consumeList, collectionList, consumes, props, fp, deckBundle);
	}

	bool LoginFbGpDelegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, Dictionary<Guid, Monster> monsters, Dictionary<byte, List<int>> consumeList, Dictionary<int, short> collectionList, Dictionary<int, Consume> consumes, Dictionary<int, Property> props, bool bQuest, short fp, Dictionary<byte, Dictionary<byte, Guid>> deckBundle)
	{
		return OnLogin(error, notice, user, monsters, consumeList, collectionList, consumes, props, fp, deckBundle);
	}

	bool OnLogin(short error, string notice, User user, Dictionary<Guid, Monster> monsters, Dictionary<byte, List<int>> consumeList, Dictionary<int, short> collectionList, Dictionary<int, Consume> consumes, Dictionary<int, Property> props, short fp, Dictionary<byte, Dictionary<byte, Guid>> deckBundle)
	{
		if (error != (short)errorType.Success)
		{
			ShowError(error);
			return true;
		}

		SetUserData(user, monsters, consumeList, collectionList, consumes, props, fp, deckBundle);
		// The tutorial's saved step is property 9991, -1 once done: a player who has not finished
		// it resumes it in the lab.
		Property tutorial;
		if (props.TryGetValue(9991, out tutorial) && tutorial.Value >= 0)
		{
			TutorialManager.Instance.SetCurrentTutorialPosition(tutorial.Value);
			TutorialManager.Instance.setTutorialMode();
		}
		else
			TutorialManager.Instance.setNormalMode();
		MT2.Instance.noticeText = notice;
		MT2.Instance.SaveUserEnv();
		Application.LoadLevelAsync("LoadingFieldlabTowerFromTitle");
		return true;
	}

	/// <summary>
	/// A refused login: a wrong id or password shows the password text and the login popup again,
	/// anything else its code. The player may choose again.
	/// </summary>
	void ShowError(short error)
	{
		NetworkManager.Instance.Disconnect();
		NetworkManager.Instance.isGateWayServerConnected = false;
		sayLoadingBalloon();
		if (loginKind == LoginKind.IdPassword)
		{
			lblSpeech.text = TextTableManager.Instance.getText(810410);
			popupLogin.SetActive(true);
		}
		else
		{
			lblSpeech.text = "ERROR " + error;
			if (MT2.Instance.serviceType == MT2.ServiceType.Kakao)
				setKakaoStartBtnOn();
			else
				setLoginBtnOn();
		}
		loginKind = LoginKind.None;
	}

	/// <summary>The password as the server keeps it: lower-case hex MD5, as PopupPassword makes it.</summary>
	static string ComputeMD5Hash(string text)
	{
		byte[] bytes = MD5.Create().ComputeHash(Encoding.Default.GetBytes(text));
		StringBuilder builder = new StringBuilder();
		foreach (byte b in bytes)
			builder.Append(b.ToString("x2"));
		return builder.ToString();
	}

	#endregion

	#region user data (login and relogin)

	/// <summary>
	/// Replaces the player's data with a login reply: user, monsters, collection, coins, items,
	/// recipes and the other consumes, properties, deck and quests.
	/// </summary>
	static void SetUserData(User user, Dictionary<Guid, Monster> monsters, Dictionary<byte, List<int>> consumeList, Dictionary<int, short> collectionList, Dictionary<int, Consume> consumes, Dictionary<int, Property> props, short fp, Dictionary<byte, Dictionary<byte, Guid>> deckBundle)
	{
		UserManager um = UserManager.Instance;
		um.quests.Clear();
		um.userInfo = user;
		MT2.Instance.selectedCostume = user.TianaCostume;
		// The refill clocks restart from the seconds the server reports.
		DateTime now = DateTime.Now;
		um.userInfo.LastTime = now + TimeSpan.FromSeconds(user.EnergySecond);
		um.userInfo.LastBpTime = now + TimeSpan.FromSeconds(user.BpSecond);
		um.friendAddPoint = fp;
		um.accountID = user.AccountIDX;

		um.monInfo = monsters;
		um.evolutionList = collectionList;
		um.GetCollectCoin(consumeList);
		um.GetCollectItem(consumeList);

		um.coins.Clear();
		um.items.Clear();
		um.recipes.Clear();
		um.potions.Clear();
		um.gachaTickets.Clear();
		um.tianaCostumes.Clear();
		um.GetCoins(consumes, true);
		um.GetItems(consumes);
		um.GetRecipes(consumes, true);
		foreach (Consume consume in consumes.Values)
		{
			// Coins (1-3), items (10-12) and recipes (20) are set above.
			if (consume.Type > 3 && (consume.Type < 10 || consume.Type > 12) && consume.Type != 20)
				um.SetConsume(consume, true);
		}

		um.propDict.Clear();
		foreach (Property prop in props.Values)
			um.SetProperty(prop);

		// Without a deck bundle the monsters' positions make the current deck.
		if (deckBundle == null)
		{
			deckBundle = new Dictionary<byte, Dictionary<byte, Guid>>();
			deckBundle[user.Deck] = new Dictionary<byte, Guid>();
			foreach (Monster monster in monsters.Values)
			{
				if (monster.Position > 0)
					deckBundle[user.Deck][monster.Position] = monster.MonsterIDX;
			}
		}
		um.deck = deckBundle;
		um.SetCurrentDeckToMonInfoPartyIndex();

		um.InitQuest(false);
		um.isInited = true;
	}

	static bool OnRelogin(short error, User user, Dictionary<Guid, Monster> monsters, Dictionary<byte, List<int>> consumeList, Dictionary<int, short> collectionList, Dictionary<int, Consume> consumes, Dictionary<int, Property> props, short fp, Dictionary<byte, Dictionary<byte, Guid>> deckBundle)
	{
		if (error != (short)errorType.Success)
		{
			MT2.LoadTitleSceneFromFieldLabTowerScene();
			return true;
		}

		NetworkManager.Instance.isReconnect = false;
		SetUserData(user, monsters, consumeList, collectionList, consumes, props, fp, deckBundle);
		if (DlgRoot.Instance != null)
			DlgRoot.Instance.UpdatePlayerStatus();
		return true;
	}

	static bool ReloginDelegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, Dictionary<Guid, Monster> monsters, Dictionary<byte, List<int>> consumeList, Dictionary<int, short> collectionList, Dictionary<int, Consume> consumes, Dictionary<int, Property> props, bool bQuest, short fp)
	{
		return OnRelogin(error, user, monsters, consumeList, collectionList, consumes, props, fp, null);
	}

	static bool ReloginTStoreDelegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, Dictionary<Guid, Monster> monsters, Dictionary<byte, List<int>> consumeList, Dictionary<int, short> collectionList, Dictionary<int, Consume> consumes, Dictionary<int, Property> props, bool bQuest, short fp)
	{
		return OnRelogin(error, user, monsters, consumeList, collectionList, consumes, props, fp, null);
	}

	static bool ReloginFbGpDelegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, Dictionary<Guid, Monster> monsters, Dictionary<byte, List<int>> consumeList, Dictionary<int, short> collectionList, Dictionary<int, Consume> consumes, Dictionary<int, Property> props, bool bQuest, short fp, Dictionary<byte, Dictionary<byte, Guid>> deckBundle)
	{
		return OnRelogin(error, user, monsters, consumeList, collectionList, consumes, props, fp, deckBundle);
	}

	static bool ReloginTStore2Delegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, Dictionary<Guid, Monster> monsters, Dictionary<byte, List<int>> consumeList, Dictionary<int, short> collectionList, Dictionary<int, Consume> consumes, Dictionary<int, Property> props, bool bQuest, short fp, Dictionary<byte, Dictionary<byte, Guid>> deckBundle)
	{
		return OnRelogin(error, user, monsters, consumeList, collectionList, consumes, props, fp, deckBundle);
	}

	#endregion
}
