/*
 * Turns each incoming client-to-server message into a call on a replaceable handler.
 * ProcessReceivedMessage reads an RmiID from the front of the Message and picks the case with that
 * ID. The case reads that call's arguments from the same Message one after another with
 * CustomMarshaler.Read, then passes them, with the sender's HostID, to the delegate field of the
 * same name. Every delegate field starts as a lambda that returns false, so a call whose handler
 * was never assigned gives the same result as an unknown RmiID. The handler's bool becomes the
 * return value of ProcessReceivedMessage, and every handler gets RmiContext.ReliableSend as its
 * context.
 */
using System;
using System.Runtime.InteropServices;
using Nettention.Proud;

namespace C2S
{
    // Remote(C2S) binding stub of proxy and stub classes
    public partial class Stub : RmiStub
    {
        /// <summary>
        /// Gives the base class the IDs this stub answers to. The array comes from Common and is
        /// not built from the switch in ProcessReceivedMessage, so the list and the cases only
        /// agree if they are kept in step by hand. An ID in the list with no case still ends in the
        /// default branch and returns false.
        /// </summary>
        public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }

        // C2S => GetServerInfo
        public delegate
        bool GetServerInfoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 uuid);
        /// <summary>
        /// Takes one Int64 from the message. Every handler below is a public field rather than an
        /// event, so plain assignment replaces the false-returning default. Using += instead keeps
        /// the default in the invocation list, and a delegate with several targets returns the
        /// result of the last one invoked. Fields must stay non-null: each case invokes its
        /// delegate directly, so a null field throws NullReferenceException when that call arrives.
        /// </summary>
        public GetServerInfoDelegate GetServerInfo = (remote, rmiContext, uuid) =>
        { return false; };

        // C2S => GetTokenCheck
        public delegate
        bool GetTokenCheckDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, string accessToken, string sdkVersion);
        /// <summary>
        /// Receives accountIDX, accessToken and sdkVersion in exactly the order its case reads
        /// them. Both strings come straight from the message, so the handler sees whatever the
        /// client put there, including an empty string. Left at its default, the handler makes
        /// ProcessReceivedMessage report false.
        /// </summary>
        public GetTokenCheckDelegate GetTokenCheck = (remote, rmiContext, accountIDX, accessToken, sdkVersion) =>
        { return false; };

        // C2S => GetTokenCheckFbGp
        public delegate
        bool GetTokenCheckFbGpDelegate(
            HostID remote, RmiContext rmiContext,
            byte loginType, string accountIDX, string accessToken);
        /// <summary>
        /// Differs from GetTokenCheck in two ways: loginType is a byte read first, and accountIDX
        /// arrives as a string, not an Int64. A handler that needs a numeric account id has to
        /// convert the string itself and must deal with text that is not a number.
        /// </summary>
        public GetTokenCheckFbGpDelegate GetTokenCheckFbGp = (remote, rmiContext, loginType, accountIDX, accessToken) =>
        { return false; };

        // C2S => NewAlert
        public delegate
        bool NewAlertDelegate(
            HostID remote, RmiContext rmiContext,
            Byte  key, Int64 dataIDX, System.Collections.Generic.List<Int64>  idxs);
        /// <summary>
        /// The key parameter uses Byte, which is the same type as byte. idxs is a whole
        /// List&lt;Int64&gt; decoded by a single Read call, so its length is whatever the message
        /// carries, and the handler has to cope with any count, including zero.
        /// </summary>
        public NewAlertDelegate NewAlert = (remote, rmiContext, key, dataIDX, idxs) =>
        { return false; };

        // C2S => LoginTStore
        public delegate
        bool LoginTStoreDelegate(
            HostID remote, RmiContext rmiContext,
            string publisherToken, System.Guid internalToken, string id, string pw, byte device, string deviceID, byte firstLogin);
        /// <summary>
        /// Has seven arguments after remote and context, ending with the firstLogin byte. The case
        /// reads them strictly in sequence from one message, so one extra or missing field earlier
        /// in the stream would shift every later value. firstLogin would then hold a byte that
        /// belongs to something else.
        /// </summary>
        public LoginTStoreDelegate LoginTStore = (remote, rmiContext, publisherToken, internalToken, id, pw, device, deviceID, firstLogin) =>
        { return false; };

        // C2S => LoginTStore2
        public delegate
        bool LoginTStore2Delegate(
            HostID remote, RmiContext rmiContext,
            string publisherToken, System.Guid internalToken, string id, string pw, byte device, string deviceID, byte firstLogin);
        /// <summary>
        /// Same parameter list and read order as LoginTStore. The two calls are told apart only by
        /// their RmiID, which lets a different handler run for each while the wire layout stays the
        /// same.
        /// </summary>
        public LoginTStore2Delegate LoginTStore2 = (remote, rmiContext, publisherToken, internalToken, id, pw, device, deviceID, firstLogin) =>
        { return false; };

        // C2S => ReloginTStore
        public delegate
        bool ReloginTStoreDelegate(
            HostID remote, RmiContext rmiContext,
            string publisherToken, System.Guid internalToken, string id, string pw, byte device, string deviceID);
        /// <summary>
        /// Same arguments as LoginTStore without the trailing firstLogin byte, so its case reads
        /// six values rather than seven. Sending a login-shaped message under this ID would leave
        /// the final byte unread.
        /// </summary>
        public ReloginTStoreDelegate ReloginTStore = (remote, rmiContext, publisherToken, internalToken, id, pw, device, deviceID) =>
        { return false; };

        // C2S => ReloginTStore2
        public delegate
        bool ReloginTStore2Delegate(
            HostID remote, RmiContext rmiContext,
            string publisherToken, System.Guid internalToken, string id, string pw, byte device, string deviceID);
        /// <summary>
        /// Same shape as ReloginTStore and separated from it only by its RmiID. Its case performs
        /// the same six reads in the same order.
        /// </summary>
        public ReloginTStore2Delegate ReloginTStore2 = (remote, rmiContext, publisherToken, internalToken, id, pw, device, deviceID) =>
        { return false; };

        // C2S => SetTStorePW
        public delegate
        bool SetTStorePWDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, string id, string oldPW, string newPW);
        /// <summary>
        /// id, oldPW and newPW are three strings read back to back after accountIDX. Because they
        /// share a type, swapping two names in the signature without swapping the reads would still
        /// compile. The handler would then receive the old and new password the other way round.
        /// </summary>
        public SetTStorePWDelegate SetTStorePW = (remote, rmiContext, accountIDX, id, oldPW, newPW) =>
        { return false; };

        // C2S => SetTStoreLogout
        public delegate
        bool SetTStoreLogoutDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, string id, string pw);
        /// <summary>
        /// Carries accountIDX, id and pw, in that order. SetTStoreUnregister below uses the
        /// identical three values, so only the RmiID decides which of the two handlers is run.
        /// </summary>
        public SetTStoreLogoutDelegate SetTStoreLogout = (remote, rmiContext, accountIDX, id, pw) =>
        { return false; };

        // C2S => SetTStoreUnregister
        public delegate
        bool SetTStoreUnregisterDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, string id, string pw);
        /// <summary>
        /// Same arguments and read order as SetTStoreLogout; the handler assigned here is the only
        /// thing that distinguishes the two calls.
        /// </summary>
        public SetTStoreUnregisterDelegate SetTStoreUnregister = (remote, rmiContext, accountIDX, id, pw) =>
        { return false; };

        // C2S => LoginFbGp
        public delegate
        bool LoginFbGpDelegate(
            HostID remote, RmiContext rmiContext,
            string publisherToken, System.Guid internalToken, Int64 accountIDX, byte device, string deviceID);
        /// <summary>
        /// Reads the two tokens first, then accountIDX as an Int64, then device and deviceID. The
        /// same idea travels as a string in GetTokenCheckFbGp, so each handler sees accountIDX in
        /// whatever type its own case reads.
        /// </summary>
        public LoginFbGpDelegate LoginFbGp = (remote, rmiContext, publisherToken, internalToken, accountIDX, device, deviceID) =>
        { return false; };

        // C2S => ReloginFbGp
        public delegate
        bool ReloginFbGpDelegate(
            HostID remote, RmiContext rmiContext,
            string publisherToken, System.Guid internalToken, Int64 accountIDX, byte device, string deviceID);
        /// <summary>
        /// Same shape as LoginFbGp, five reads in the same order. Only the RmiID chooses between
        /// the login and relogin handlers.
        /// </summary>
        public ReloginFbGpDelegate ReloginFbGp = (remote, rmiContext, publisherToken, internalToken, accountIDX, device, deviceID) =>
        { return false; };

        // C2S => RequestVersionInfo
        public delegate
        bool RequestVersionInfoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, byte device, string version);
        /// <summary>
        /// version is read as a string, so any ordering or comparison between versions has to be
        /// done by the handler. The device byte is read before it and sits between accountIDX and
        /// version on the wire.
        /// </summary>
        public RequestVersionInfoDelegate RequestVersionInfo = (remote, rmiContext, accountIDX, device, version) =>
        { return false; };

        // C2S => RequestBannerInfo
        public delegate
        bool RequestBannerInfoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        /// <summary>
        /// Takes only accountIDX. A large share of the handlers below have this single-Int64 shape,
        /// and their cases differ only in which delegate they invoke.
        /// </summary>
        public RequestBannerInfoDelegate RequestBannerInfo = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => RequestFriendKakao
        public delegate
        bool RequestFriendKakaoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public RequestFriendKakaoDelegate RequestFriendKakao = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => DelFriendKakao
        public delegate
        bool DelFriendKakaoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, System.Collections.Generic.List<KatokFriend> delKatokFriends);
        /// <summary>
        /// delKatokFriends is decoded in one Read call; the layout of each element is decided by
        /// the CustomMarshaler.Read overload for List&lt;KatokFriend&gt;. If that read leaves the
        /// list unfilled, the handler still runs with whatever value the out parameter received.
        /// </summary>
        public DelFriendKakaoDelegate DelFriendKakao = (remote, rmiContext, accountIDX, delKatokFriends) =>
        { return false; };

        // C2S => AddFriendKakao
        public delegate
        bool AddFriendKakaoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, System.Collections.Generic.List<KatokFriend> addKatokFriends);
        /// <summary>
        /// Uses the same argument types as DelFriendKakao. Whether friends are added or removed is
        /// decided only by the RmiID, not by anything inside the list.
        /// </summary>
        public AddFriendKakaoDelegate AddFriendKakao = (remote, rmiContext, accountIDX, addKatokFriends) =>
        { return false; };

        // C2S => EventFriendKakao
        public delegate
        bool EventFriendKakaoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public EventFriendKakaoDelegate EventFriendKakao = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => InviteFriendKakao
        public delegate
        bool InviteFriendKakaoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, KatokFriend inviteFriend);
        /// <summary>
        /// Takes a single KatokFriend rather than a list, read by the CustomMarshaler overload for
        /// that type.
        /// </summary>
        public InviteFriendKakaoDelegate InviteFriendKakao = (remote, rmiContext, accountIDX, inviteFriend) =>
        { return false; };

        // C2S => SignupFriendKakao
        public delegate
        bool SignupFriendKakaoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, System.Collections.Generic.List<KatokFriend> signupKatokFriends);
        /// <summary>
        /// Another List&lt;KatokFriend&gt; call with the same two-argument shape as the add and
        /// delete handlers above.
        /// </summary>
        public SignupFriendKakaoDelegate SignupFriendKakao = (remote, rmiContext, accountIDX, signupKatokFriends) =>
        { return false; };

        // C2S => AddFriendFromFriendKakao
        public delegate
        bool AddFriendFromFriendKakaoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int64 friendKakaoIDX);
        /// <summary>
        /// Both arguments are Int64, accountIDX first and friendKakaoIDX second. The compiler
        /// cannot catch the two being swapped, so the signature order and the read order must be
        /// kept identical by hand.
        /// </summary>
        public AddFriendFromFriendKakaoDelegate AddFriendFromFriendKakao = (remote, rmiContext, accountIDX, friendKakaoIDX) =>
        { return false; };

        // C2S => DelFriendFromFriendKakao
        public delegate
        bool DelFriendFromFriendKakaoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int64 friendKakaoIDX);
        /// <summary>
        /// Same two Int64 arguments and order as AddFriendFromFriendKakao; only the handler
        /// differs.
        /// </summary>
        public DelFriendFromFriendKakaoDelegate DelFriendFromFriendKakao = (remote, rmiContext, accountIDX, friendKakaoIDX) =>
        { return false; };

        // C2S => SendGiftFriendKakao
        public delegate
        bool SendGiftFriendKakaoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int64 friendKakaoIDX, byte checkBlock);
        /// <summary>
        /// Adds a checkBlock byte as the third value after the two Int64 ids. Its case reads it
        /// last.
        /// </summary>
        public SendGiftFriendKakaoDelegate SendGiftFriendKakao = (remote, rmiContext, accountIDX, friendKakaoIDX, checkBlock) =>
        { return false; };

        // C2S => SetKatokGiftBlocked
        public delegate
        bool SetKatokGiftBlockedDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, byte katokGiftBlocked);
        /// <summary>
        /// The flag travels as a byte, so any value from 0 to 255 can arrive. Nothing here
        /// restricts it to two states; that interpretation belongs to the handler.
        /// </summary>
        public SetKatokGiftBlockedDelegate SetKatokGiftBlocked = (remote, rmiContext, accountIDX, katokGiftBlocked) =>
        { return false; };

        // C2S => SetKatokUnregister
        public delegate
        bool SetKatokUnregisterDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, string HashedIDX);
        /// <summary>
        /// The second parameter is the string HashedIDX, named with a capital letter. It is passed
        /// to the handler exactly as read.
        /// </summary>
        public SetKatokUnregisterDelegate SetKatokUnregister = (remote, rmiContext, accountIDX, HashedIDX) =>
        { return false; };

        // C2S => GetPushBlocked
        public delegate
        bool GetPushBlockedDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        /// <summary>
        /// Single accountIDX; pairs with SetPushBlocked below, which adds the flag byte.
        /// </summary>
        public GetPushBlockedDelegate GetPushBlocked = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => SetPushBlocked
        public delegate
        bool SetPushBlockedDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX,
            byte pushBlocked);
        /// <summary>
        /// pushBlocked is a byte read after accountIDX; like the other flag bytes, its full 0 to
        /// 255 range reaches the handler unchecked.
        /// </summary>
        public SetPushBlockedDelegate SetPushBlocked = (remote, rmiContext, accountIDX, pushBlocked) =>
        { return false; };

        // C2S => SetDeckNumber
        public delegate
        bool SetDeckNumberDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX,
            byte deck);
        /// <summary>
        /// deck is a byte, so at most 256 distinct values can be expressed. Any bound on the number
        /// of decks is left to the handler.
        /// </summary>
        public SetDeckNumberDelegate SetDeckNumber = (remote, rmiContext, accountIDX, deck) =>
        { return false; };

        // C2S => Login2
        public delegate
        bool Login2Delegate(
            HostID remote, RmiContext rmiContext,
            string publisherToken, System.Guid internalToken, Int64 accountIDX, byte device);
        /// <summary>
        /// Same first four values as LoginFbGp: publisherToken, internalToken, accountIDX and
        /// device. There is no deviceID, so its case reads four values, not five.
        /// </summary>
        public Login2Delegate Login2 = (remote, rmiContext, publisherToken, internalToken, accountIDX, device) =>
        { return false; };

        // C2S => SetCampSelect
        public delegate
        bool SetCampSelectDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, byte camp);
        /// <summary>
        /// camp is a byte read after accountIDX and handed over without a range check.
        /// </summary>
        public SetCampSelectDelegate SetCampSelect = (remote, rmiContext, accountIDX, camp) =>
        { return false; };

        // C2S => SetTianaCostumeSelect
        public delegate
        bool SetTianaCostumeSelectDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, int costumeID);
        /// <summary>
        /// costumeID is declared as int, which is the same type as Int32, so it is read with the
        /// same overload as the Int32 arguments elsewhere.
        /// </summary>
        public SetTianaCostumeSelectDelegate SetTianaCostumeSelect = (remote, rmiContext, accountIDX, costumeID) =>
        { return false; };

        // C2S => SetTutorialState
        public delegate
        bool SetTutorialStateDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int16 value);
        /// <summary>
        /// value is an Int16, so it spans -32768 to 32767; negative values reach the handler
        /// unchanged.
        /// </summary>
        public SetTutorialStateDelegate SetTutorialState = (remote, rmiContext, accountIDX, value) =>
        { return false; };

        // C2S => GetUserInfo
        public delegate
        bool GetUserInfoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetUserInfoDelegate GetUserInfo = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => SetUserNickName
        public delegate
        bool SetUserNickNameDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, string nickName);
        /// <summary>
        /// nickName is passed through as read, so length limits and allowed characters are for the
        /// handler to enforce.
        /// </summary>
        public SetUserNickNameDelegate SetUserNickName = (remote, rmiContext, accountIDX, nickName) =>
        { return false; };

        // C2S => UpdateBp
        public delegate
        bool UpdateBpDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public UpdateBpDelegate UpdateBp = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => RequestFp
        public delegate
        bool RequestFpDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public RequestFpDelegate RequestFp = (remote, rmiContext, accountIDX) =>
        { return false; };
        
		// C2S => RequestOnActivateUpdate
        public delegate
        bool RequestOnActivateUpdateDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, System.Collections.Generic.List<System.Guid> monsters);
        /// <summary>
        /// monsters is a List&lt;System.Guid&gt; read in one call after accountIDX. An empty list
        /// is a valid value and is handed over as is.
        /// </summary>
        public RequestOnActivateUpdateDelegate RequestOnActivateUpdate = (remote, rmiContext, accountIDX, monsters) =>
        { return false; };

        // C2S => Relogin
        public delegate
        bool ReloginDelegate(
            HostID remote, RmiContext rmiContext,
            string publisherToken, System.Guid internalToken, Int64 accountIDX, byte device);
        /// <summary>
        /// Same four arguments and read order as Login2; only the RmiID separates the first login
        /// from a relogin.
        /// </summary>
        public ReloginDelegate Relogin = (remote, rmiContext, publisherToken, internalToken, accountIDX, device) =>
        { return false; };

        // C2S => GetMonsterList
        public delegate
        bool GetMonsterListDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetMonsterListDelegate GetMonsterList = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => GetMonsterInfo
        public delegate
        bool GetMonsterInfoDelegate(
            HostID remote, RmiContext rmiContext,
            System.Guid itemIDX);
        /// <summary>
        /// Takes only a Guid, with no accountIDX, so any check on who owns the monster has to rely
        /// on the remote HostID or on the handler's own lookup.
        /// </summary>
        public GetMonsterInfoDelegate GetMonsterInfo = (remote, rmiContext, itemIDX) =>
        { return false; };

        // C2S => MonsterSummon
        public delegate
        bool MonsterSummonDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, System.Guid itemIDX, Int32 classID, Int16 slot);
        /// <summary>
        /// Four reads follow the ID: accountIDX, itemIDX, classID as Int32 and slot as Int16. slot
        /// is signed, so negative slot numbers can reach the handler.
        /// </summary>
        public MonsterSummonDelegate MonsterSummon = (remote, rmiContext, accountIDX, itemIDX, classID, slot) =>
        { return false; };

        // C2S => GetCollectCoin
        public delegate
        bool GetCollectCoinDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetCollectCoinDelegate GetCollectCoin = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => SetMonsterTeam
        public delegate
        bool SetMonsterTeamDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, System.Collections.Generic.Dictionary<System.Guid, byte> dicMonsters);
        /// <summary>
        /// dicMonsters maps a monster Guid to a byte. The whole dictionary is produced by a single
        /// Read call after accountIDX.
        /// </summary>
        public SetMonsterTeamDelegate SetMonsterTeam = (remote, rmiContext, accountIDX, dicMonsters) =>
        { return false; };

        // C2S => SetMonsterTeamDeck
        public delegate
        bool SetMonsterTeamDeckDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, System.Collections.Generic.Dictionary<byte, System.Collections.Generic.Dictionary<byte, System.Guid>> deckBundle, byte deck);
        /// <summary>
        /// deckBundle is a dictionary whose values are dictionaries, byte to byte to Guid, decoded
        /// in one Read. It comes before the deck byte on the wire, so deck is the last value read.
        /// </summary>
        public SetMonsterTeamDeckDelegate SetMonsterTeamDeck = (remote, rmiContext, accountIDX, deckBundle, deck) =>
        { return false; };

        // C2S => MonsterTeamReGeneration
        public delegate
        bool MonsterTeamReGenerationDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public MonsterTeamReGenerationDelegate MonsterTeamReGeneration = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => UnLockNewSlot
        public delegate
        bool UnLockNewSlotDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public UnLockNewSlotDelegate UnLockNewSlot = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => RemoveMonster
        public delegate
        bool RemoveMonsterDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, System.Guid monseterIDX);
        /// <summary>
        /// The Guid parameter is spelled monseterIDX here and in its case; the name has no effect
        /// on the wire, only the order of reads does.
        /// </summary>
        public RemoveMonsterDelegate RemoveMonster = (remote, rmiContext, accountIDX, monseterIDX) =>
        { return false; };

        // C2S => MonsterTraining
        public delegate
        bool MonsterTrainingDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, System.Guid monsterIDX, System.Collections.Generic.Dictionary<Int32, Int16> coins);
        /// <summary>
        /// coins maps Int32 keys to Int16 values. Counts above 32767 cannot be expressed in this
        /// argument.
        /// </summary>
        public MonsterTrainingDelegate MonsterTraining = (remote, rmiContext, accountIDX, monsterIDX, coins) =>
        { return false; };

        // C2S => MonsterReGeneration
        public delegate
        bool MonsterReGenerationDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, System.Guid MonsterIDX);
        public MonsterReGenerationDelegate MonsterReGeneration = (remote, rmiContext, accountIDX, MonsterIDX) =>
        { return false; };

        // C2S => MonsterEvolution
        public delegate
        bool MonsterEvolutionDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, System.Guid monsterIDX, System.Collections.Generic.Dictionary<Int32, Int16> items);
        /// <summary>
        /// Uses the same Dictionary&lt;Int32, Int16&gt; type as MonsterTraining. The two calls
        /// share a wire layout and are told apart only by their RmiID.
        /// </summary>
        public MonsterEvolutionDelegate MonsterEvolution = (remote, rmiContext, accountIDX, monsterIDX, items) =>
        { return false; };

        // C2S => GetMaterialList
        public delegate
        bool GetMaterialListDelegate(
            HostID remote, RmiContext rmiContext,
            Int32 materialID);
        /// <summary>
        /// Takes just the Int32 materialID, with no account argument.
        /// </summary>
        public GetMaterialListDelegate GetMaterialList = (remote, rmiContext, materialID) =>
        { return false; };

        // C2S => SetMixMonster
        public delegate
        bool SetMixMonsterDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int32 classid);
        public SetMixMonsterDelegate SetMixMonster = (remote, rmiContext, accountIDX, classid) =>
        { return false; };

        // C2S => MonsterRebornX
        public delegate
        bool MonsterRebornXDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, System.Guid MonsterIDX);
        /// <summary>
        /// Same shape as MonsterReborn below: accountIDX then the Guid MonsterIDX.
        /// </summary>
        public MonsterRebornXDelegate MonsterRebornX = (remote, rmiContext, accountIDX, MonsterIDX) =>
        { return false; };

        // C2S => MonsterReborn
        public delegate
        bool MonsterRebornDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, System.Guid MonsterIDX);
        public MonsterRebornDelegate MonsterReborn = (remote, rmiContext, accountIDX, MonsterIDX) =>
        { return false; };

        // C2S => AddMonsterCoin
        public delegate
        bool AddMonsterCoinDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, int classID, int count);
        /// <summary>
        /// classID and count are signed ints, so zero and negative counts arrive just as readily as
        /// positive ones and are passed on unchanged.
        /// </summary>
        public AddMonsterCoinDelegate AddMonsterCoin = (remote, rmiContext, accountIDX, classID, count) =>
        { return false; };

        // C2S => AddToken
        public delegate
        bool AddTokenDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, int count);
        /// <summary>
        /// count is a signed int read after accountIDX; the handler decides what zero or a negative
        /// amount means.
        /// </summary>
        public AddTokenDelegate AddToken = (remote, rmiContext, accountIDX, count) =>
        { return false; };

        // C2S => AddItem
        public delegate
        bool AddItemDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, int classID, int count);
        /// <summary>
        /// Same three-argument shape and types as AddMonsterCoin and AddRecipe.
        /// </summary>
        public AddItemDelegate AddItem = (remote, rmiContext, accountIDX, classID, count) =>
        { return false; };

        // C2S => AddPotion
        public delegate
        bool AddPotionDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, int count);
        /// <summary>
        /// Takes accountIDX and a signed int count.
        /// </summary>
        public AddPotionDelegate AddPotion = (remote, rmiContext, accountIDX, count) =>
        { return false; };

        // C2S => AddRecipe
        public delegate
        bool AddRecipeDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, int classID, int count);
        /// <summary>
        /// accountIDX, classID and count, read in that order.
        /// </summary>
        public AddRecipeDelegate AddRecipe = (remote, rmiContext, accountIDX, classID, count) =>
        { return false; };

        // C2S => UseBpPotion
        public delegate
        bool UseBpPotionDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, int classID);
        /// <summary>
        /// accountIDX followed by the int classID of the potion.
        /// </summary>
        public UseBpPotionDelegate UseBpPotion = (remote, rmiContext, accountIDX, classID) =>
        { return false; };

        // C2S => RefreshBp
        public delegate
        bool RefreshBpDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        /// <summary>
        /// Single accountIDX, like RefreshEnergy below.
        /// </summary>
        public RefreshBpDelegate RefreshBp = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => RefreshEnergy
        public delegate
        bool RefreshEnergyDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public RefreshEnergyDelegate RefreshEnergy = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => GetGachaInfo
        public delegate
        bool GetGachaInfoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        /// <summary>
        /// Single accountIDX; the gacha calls that follow add a gachaID and, for the numbered
        /// variants, a playCount.
        /// </summary>
        public GetGachaInfoDelegate GetGachaInfo = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => PlayGacha
        public delegate
        bool PlayGachaDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int32 gachaID);
        /// <summary>
        /// accountIDX and an Int32 gachaID, with no play count.
        /// </summary>
        public PlayGachaDelegate PlayGacha = (remote, rmiContext, accountIDX, gachaID) =>
        { return false; };

        // C2S => PlayGacha2
        public delegate
        bool PlayGacha2Delegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int32 gachaID, Int32 playCount);
        /// <summary>
        /// Adds playCount as an Int32 after gachaID. It is signed, so zero or negative counts are
        /// passed to the handler unchanged.
        /// </summary>
        public PlayGacha2Delegate PlayGacha2 = (remote, rmiContext, accountIDX, gachaID, playCount) =>
        { return false; };

        // C2S => PlayGacha3
        public delegate
        bool PlayGacha3Delegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int32 gachaID, Int32 playCount);
        /// <summary>
        /// Same arguments and read order as PlayGacha2; only the RmiID decides which of the two
        /// handlers runs.
        /// </summary>
        public PlayGacha3Delegate PlayGacha3 = (remote, rmiContext, accountIDX, gachaID, playCount) =>
        { return false; };

        // C2S => GetFieldInfo
        public delegate
        bool GetFieldInfoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetFieldInfoDelegate GetFieldInfo = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => SetAirGem
        public delegate
        bool SetAirGemDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int16 count);
        /// <summary>
        /// count is an Int16 read after accountIDX. This and the four gem setters below all share
        /// this layout, and only the RmiID chooses the element.
        /// </summary>
        public SetAirGemDelegate SetAirGem = (remote, rmiContext, accountIDX, count) =>
        { return false; };

        // C2S => SetEarthGem
        public delegate
        bool SetEarthGemDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int16 count);
        /// <summary>
        /// Same accountIDX and Int16 count layout as SetAirGem.
        /// </summary>
        public SetEarthGemDelegate SetEarthGem = (remote, rmiContext, accountIDX, count) =>
        { return false; };

        // C2S => SetFireGem
        public delegate
        bool SetFireGemDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int16 count);
        /// <summary>
        /// Same accountIDX and Int16 count layout as SetAirGem.
        /// </summary>
        public SetFireGemDelegate SetFireGem = (remote, rmiContext, accountIDX, count) =>
        { return false; };

        // C2S => SetSoulGem
        public delegate
        bool SetSoulGemDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int16 count);
        /// <summary>
        /// Same accountIDX and Int16 count layout as SetAirGem.
        /// </summary>
        public SetSoulGemDelegate SetSoulGem = (remote, rmiContext, accountIDX, count) =>
        { return false; };

        // C2S => SetWaterGem
        public delegate
        bool SetWaterGemDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int16 count);
        /// <summary>
        /// Same accountIDX and Int16 count layout as SetAirGem.
        /// </summary>
        public SetWaterGemDelegate SetWaterGem = (remote, rmiContext, accountIDX, count) =>
        { return false; };

        // C2S => UpdateEnergy
        public delegate
        bool UpdateEnergyDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public UpdateEnergyDelegate UpdateEnergy = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => GetUserProperty
        public delegate
        bool GetUserPropertyDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetUserPropertyDelegate GetUserProperty = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => SetUserProperty
        public delegate
        bool SetUserPropertyDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int32 propertyID, Int32 value);
        /// <summary>
        /// propertyID and value are both Int32 and are read in that order after accountIDX.
        /// Swapping them in the signature alone would still compile.
        /// </summary>
        public SetUserPropertyDelegate SetUserProperty = (remote, rmiContext, accountIDX, propertyID, value) =>
        { return false; };

        // C2S => GetUserAchievement
        public delegate
        bool GetUserAchievementDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetUserAchievementDelegate GetUserAchievement = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => JoinBattle
        public delegate
        bool JoinBattleDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int64 friendIDX, Int32 towerID, Int16 floor);
        /// <summary>
        /// Reads accountIDX, friendIDX, towerID and floor, the last as an Int16.
        /// </summary>
        public JoinBattleDelegate JoinBattle = (remote, rmiContext, accountIDX, friendIDX, towerID, floor) =>
        { return false; };

        // C2S => BattleResult
        public delegate
        bool BattleResultDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int32 potionCount, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters);
        /// <summary>
        /// monsters maps a Guid to a Monster object, decoded in a single Read after potionCount.
        /// The handler receives the dictionary exactly as the marshaler built it from the message.
        /// </summary>
        public BattleResultDelegate BattleResult = (remote, rmiContext, accountIDX, potionCount, monsters) =>
        { return false; };

        // C2S => TowerClear
        public delegate
        bool TowerClearDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int32 towerID, Int16 floor);
        /// <summary>
        /// accountIDX, towerID as Int32 and floor as Int16, the same tower and floor types
        /// JoinBattle uses.
        /// </summary>
        public TowerClearDelegate TowerClear = (remote, rmiContext, accountIDX, towerID, floor) =>
        { return false; };

        // C2S => BattleFail
        public delegate
        bool BattleFailDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int32 monsterID, Int32 Hp, Int32 potionCount, System.Collections.Generic.Dictionary<System.Guid, Monster> monsters);
        /// <summary>
        /// The order on the wire is accountIDX, monsterID, Hp, potionCount, then the monster
        /// dictionary. Three of these are Int32 in a row, so their order in the signature and in
        /// the case must match exactly.
        /// </summary>
        public BattleFailDelegate BattleFail = (remote, rmiContext, accountIDX, monsterID, Hp, potionCount, monsters) =>
        { return false; };

        // C2S => RaidNotification
        public delegate
        bool RaidNotificationDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public RaidNotificationDelegate RaidNotification = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => CreatePrivateRaid
        public delegate
        bool CreatePrivateRaidDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int32 raidID);
        /// <summary>
        /// accountIDX then an Int32 raidID.
        /// </summary>
        public CreatePrivateRaidDelegate CreatePrivateRaid = (remote, rmiContext, accountIDX, raidID) =>
        { return false; };

        // C2S => GetRaidList
        public delegate
        bool GetRaidListDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetRaidListDelegate GetRaidList = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => GetRaidInfo
        public delegate
        bool GetRaidInfoDelegate(
            HostID remote, RmiContext rmiContext,
            int raidIDX, byte raidType);
        /// <summary>
        /// Takes raidIDX as int and raidType as byte, with no accountIDX.
        /// </summary>
        public GetRaidInfoDelegate GetRaidInfo = (remote, rmiContext, raidIDX, raidType) =>
        { return false; };

        // C2S => GetPartInfo
        public delegate
        bool GetPartInfoDelegate(
            HostID remote, RmiContext rmiContext,
            int raidIDX, int raidID, byte phase, byte partNo);
        /// <summary>
        /// raidIDX, raidID, phase and partNo identify one part; phase and partNo are bytes.
        /// </summary>
        public GetPartInfoDelegate GetPartInfo = (remote, rmiContext, raidIDX, raidID, phase, partNo) =>
        { return false; };

        // C2S => AttackRaidPart
        public delegate
        bool AttackRaidPartDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, int raidIDX, int raidID, byte phase, byte partNo);
        /// <summary>
        /// Same four part values as GetPartInfo, preceded by accountIDX, so its case performs five
        /// reads.
        /// </summary>
        public AttackRaidPartDelegate AttackRaidPart = (remote, rmiContext, accountIDX, raidIDX, raidID, phase, partNo) =>
        { return false; };

        // C2S => GetRaidLog
        public delegate
        bool GetRaidLogDelegate(
            HostID remote, RmiContext rmiContext,
            int raidIDX);
        /// <summary>
        /// Only the int raidIDX.
        /// </summary>
        public GetRaidLogDelegate GetRaidLog = (remote, rmiContext, raidIDX) =>
        { return false; };

        // C2S => GetRaidRanking
        public delegate
        bool GetRaidRankingDelegate(
            HostID remote, RmiContext rmiContext,
            Int32 raidIDX, Int64 accountIDX);
        /// <summary>
        /// Reads raidIDX before accountIDX, the reverse of the usual account-first order in this
        /// class, so a sender writing the account first would have its values misread.
        /// </summary>
        public GetRaidRankingDelegate GetRaidRanking = (remote, rmiContext, raidIDX, accountIDX) =>
        { return false; };

        // C2S => GetWorldRaidRanking
        public delegate
        bool GetWorldRaidRankingDelegate(
            HostID remote, RmiContext rmiContext,
            Int32 raidIDX, Int32 page);
        /// <summary>
        /// raidIDX and a page number, both Int32; negative or zero pages pass through unchecked.
        /// </summary>
        public GetWorldRaidRankingDelegate GetWorldRaidRanking = (remote, rmiContext, raidIDX, page) =>
        { return false; };

        // C2S => GetWorldRaidRanking2
        public delegate
        bool GetWorldRaidRanking2Delegate(HostID remote, RmiContext rmiContext, Int32 raidIDX, Int32 page);
        /// <summary>
        /// Identical arguments to GetWorldRaidRanking and kept separate only by its RmiID. Unlike
        /// the others, its declaration sits on a single line.
        /// </summary>
        public GetWorldRaidRanking2Delegate GetWorldRaidRanking2 = (remote, rmiContext, raidIDX, page) => { return false; };

        // C2S => GetOldRaidList
        public delegate
        bool GetOldRaidListDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetOldRaidListDelegate GetOldRaidList = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => GetEventList
        public delegate
        bool GetEventListDelegate(
            HostID remote, RmiContext rmiContext);
        /// <summary>
        /// Takes no arguments beyond remote and rmiContext, so its case reads nothing after the
        /// RmiID.
        /// </summary>
        public GetEventListDelegate GetEventList = (remote, rmiContext) =>
        { return false; };

        // C2S => GetEventTowerInfo
        public delegate
        bool GetEventTowerInfoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int32 towerID, Int16 floor);
        /// <summary>
        /// accountIDX, towerID and an Int16 floor, the same triple TowerClear uses.
        /// </summary>
        public GetEventTowerInfoDelegate GetEventTowerInfo = (remote, rmiContext, accountIDX, towerID, floor) =>
        { return false; };

        // C2S => GetOntimeEventInfo
        public delegate
        bool GetOntimeEventInfoDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetOntimeEventInfoDelegate GetOntimeEventInfo = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => GetEventTowerRankingList
        public delegate
        bool GetEventTowerRankingListDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int32 towerID, Int32 page);
        /// <summary>
        /// accountIDX, towerID and page, where page is an Int32 rather than the Int16 used for
        /// floors.
        /// </summary>
        public GetEventTowerRankingListDelegate GetEventTowerRankingList = (remote, rmiContext, accountIDX, towerID, page) =>
        { return false; };
        
		// C2S => GetOldEventTowerList
        public delegate
        bool GetOldEventTowerListDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetOldEventTowerListDelegate GetOldEventTowerList = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => GetServerEventDataList
        public delegate
        bool GetServerEventDataListDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetServerEventDataListDelegate GetServerEventDataList = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => SetQuestStart
        public delegate
        bool SetQuestStartDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int32 questID);
        /// <summary>
        /// SetQuestStart, SetQuestState, SetQuestEnd and QuestAbandon all take accountIDX and an
        /// Int32 questID, so the RmiID alone selects the quest step.
        /// </summary>
        public SetQuestStartDelegate SetQuestStart = (remote, rmiContext, accountIDX, questID) =>
        { return false; };

        // C2S => SetQuestState
        public delegate
        bool SetQuestStateDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int32 questID);
        public SetQuestStateDelegate SetQuestState = (remote, rmiContext, accountIDX, questID) =>
        { return false; };

        // C2S => SetQuestEnd
        public delegate
        bool SetQuestEndDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int32 questID);
        public SetQuestEndDelegate SetQuestEnd = (remote, rmiContext, accountIDX, questID) =>
        { return false; };

        // C2S => QuestAbandon
        public delegate
        bool QuestAbandonDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int32 questID);
        public QuestAbandonDelegate QuestAbandon = (remote, rmiContext, accountIDX, questID) =>
        { return false; };

        // C2S => GetQuestList
        public delegate
        bool GetQuestListDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetQuestListDelegate GetQuestList = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => GetDailyQuestList
        public delegate
        bool GetDailyQuestListDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetDailyQuestListDelegate GetDailyQuestList = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => SetDailyQuestRefresh
        public delegate
        bool SetDailyQuestRefreshDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public SetDailyQuestRefreshDelegate SetDailyQuestRefresh = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => SetAchievement
        public delegate
        bool SetAchievementDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int32 propertyID);
        /// <summary>
        /// propertyID is an Int32 read after accountIDX.
        /// </summary>
        public SetAchievementDelegate SetAchievement = (remote, rmiContext, accountIDX, propertyID) =>
        { return false; };

        // C2S => UseCoupon
        public delegate
        bool UseCouponDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, String coupon);
        /// <summary>
        /// coupon is declared with String, which is the same type as string; it reaches the handler
        /// as read.
        /// </summary>
        public UseCouponDelegate UseCoupon = (remote, rmiContext, accountIDX, coupon) =>
        { return false; };

        // C2S => GetUserNewMessageList
        public delegate
        bool GetUserNewMessageListDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetUserNewMessageListDelegate GetUserNewMessageList = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => GetFriendList
        public delegate
        bool GetFriendListDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetFriendListDelegate GetFriendList = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => SetAddFriendRequest
        public delegate
        bool SetAddFriendRequestDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int64 friendIDX);
        public SetAddFriendRequestDelegate SetAddFriendRequest = (remote, rmiContext, accountIDX, friendIDX) =>
        { return false; };

        // C2S => GetFriendResponseList
        public delegate
        bool GetFriendResponseListDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetFriendResponseListDelegate GetFriendResponseList = (remote, rmiContext, accountIDX) =>
        { return false; };
        
		// C2S => SetFriendResponse
        public delegate
        bool SetFriendResponseDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int64 friendIDX);
        public SetFriendResponseDelegate SetFriendResponse = (remote, rmiContext, accountIDX, friendIDX) =>
        { return false; };

        // C2S => SetDelFriend
        public delegate
        bool SetDelFriendDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int64 friendIDX);
        public SetDelFriendDelegate SetDelFriend = (remote, rmiContext, accountIDX, friendIDX) =>
        { return false; };

        // C2S => GetFriendSearch
        public delegate
        bool GetFriendSearchDelegate(
            HostID remote, RmiContext rmiContext,
            String name);
        /// <summary>
        /// Takes only the name string, with no account argument.
        /// </summary>
        public GetFriendSearchDelegate GetFriendSearch = (remote, rmiContext, name) =>
        { return false; };

        // C2S => DclineFriend
        public delegate
        bool DclineFriendDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int64 friendIDX);
        /// <summary>
        /// Same accountIDX and friendIDX pair as SetFriendResponse and SetDelFriend; the handler
        /// name is spelled DclineFriend.
        /// </summary>
        public DclineFriendDelegate DclineFriend = (remote, rmiContext, accountIDX, friendIDX) =>
        { return false; };

        // C2S => GetRecommendFriend
        public delegate
        bool GetRecommendFriendDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetRecommendFriendDelegate GetRecommendFriend = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => GetBattleFriendList
        public delegate
        bool GetBattleFriendListDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public GetBattleFriendListDelegate GetBattleFriendList = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => GetMessageList
        public delegate
        bool GetMessageListDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int64 messageIDX, Int16 count);
        /// <summary>
        /// messageIDX and an Int16 count follow accountIDX. count is signed, so the handler must
        /// cope with zero or negative values.
        /// </summary>
        public GetMessageListDelegate GetMessageList = (remote, rmiContext, accountIDX, messageIDX, count) =>
        { return false; };

        // C2S => SendMessage
        public delegate
        bool SendMessageDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int64 targetIDX, String targetName, String message);
        /// <summary>
        /// Carries both targetIDX and targetName, so the two may disagree; message is read last.
        /// </summary>
        public SendMessageDelegate SendMessage = (remote, rmiContext, accountIDX, targetIDX, targetName, message) =>
        { return false; };

        // C2S => ReadMessage
        public delegate
        bool ReadMessageDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 messageIDX);
        /// <summary>
        /// Only the Int64 messageIDX; there is no account argument on this call or on
        /// DeleteMessage.
        /// </summary>
        public ReadMessageDelegate ReadMessage = (remote, rmiContext, messageIDX) =>
        { return false; };

        // C2S => DeleteMessage
        public delegate
        bool DeleteMessageDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 messageIDX);
        public DeleteMessageDelegate DeleteMessage = (remote, rmiContext, messageIDX) =>
        { return false; };

        // C2S => GetGiftList2
        public delegate
        bool GetGiftList2Delegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Int64 giftIDX, Int16 count);
        /// <summary>
        /// Same layout as GetMessageList: accountIDX, a starting Int64 index and an Int16 count.
        /// </summary>
        public GetGiftList2Delegate GetGiftList2 = (remote, rmiContext, accountIDX, giftIDX, count) =>
        { return false; };

        // C2S => RequestGift2
        public delegate
        bool RequestGift2Delegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, Gift giftItem);
        /// <summary>
        /// giftItem is a whole Gift object, decoded by the CustomMarshaler overload for Gift after
        /// accountIDX.
        /// </summary>
        public RequestGift2Delegate RequestGift2 = (remote, rmiContext, accountIDX, giftItem) =>
        { return false; };

        // C2S => RequestAllGift2
        public delegate
        bool RequestAllGift2Delegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX);
        public RequestAllGift2Delegate RequestAllGift2 = (remote, rmiContext, accountIDX) =>
        { return false; };

        // C2S => DeleteGift
        public delegate
        bool DeleteGiftDelegate(
            HostID remote, RmiContext rmiContext,
            Gift giftItem);
        /// <summary>
        /// Receives a Gift with no accountIDX, so the call identifies the gift only by the object's
        /// contents.
        /// </summary>
        public DeleteGiftDelegate DeleteGift = (remote, rmiContext, giftItem) =>
        { return false; };

        // C2S => GetItemShop
        public delegate
        bool GetItemShopDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, byte shopType, byte type);
        /// <summary>
        /// shopType and type are two bytes read in that order after accountIDX.
        /// </summary>
        public GetItemShopDelegate GetItemShop = (remote, rmiContext, accountIDX, shopType, type) =>
        { return false; };

        // C2S => GetAvailableItemList
        public delegate
        bool GetAvailableItemListDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, byte marketType);
        public GetAvailableItemListDelegate GetAvailableItemList = (remote, rmiContext, accountIDX, marketType) =>
        { return false; };

        // C2S => GetOneTimeItem
        public delegate
        bool GetOneTimeItemDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, byte marketType);
        public GetOneTimeItemDelegate GetOneTimeItem = (remote, rmiContext, accountIDX, marketType) =>
        { return false; };

        // C2S => BuyItem
        public delegate
        bool BuyItemDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, byte shopType, string productID, string billingData);
        /// <summary>
        /// Reads accountIDX, the shopType byte, then productID and billingData as strings.
        /// billingData is handed to the handler as raw text.
        /// </summary>
        public BuyItemDelegate BuyItem = (remote, rmiContext, accountIDX, shopType, productID, billingData) =>
        { return false; };

        // C2S => BuyPotion
        public delegate
        bool BuyPotionDelegate(
            HostID remote, RmiContext rmiContext, 
            Int64 accountIDX, string productID);
        /// <summary>
        /// accountIDX followed by a productID string.
        /// </summary>
        public BuyPotionDelegate BuyPotion = (remote, rmiContext, accountIDX, productID) =>
        { return false; };

        // C2S => GetHSPItemList
        public delegate
        bool GetHSPItemListDelegate(
            HostID remote, RmiContext rmiContext,
            byte storeID);
        /// <summary>
        /// Takes only the storeID byte.
        /// </summary>
        public GetHSPItemListDelegate GetHSPItemList = (remote, rmiContext, storeID) =>
        { return false; };

        // C2S => BuyHSPItem
        public delegate
        bool BuyHSPItemDelegate(
            HostID remote, RmiContext rmiContext,
            Int64 accountIDX, byte storeID, string productID);
        /// <summary>
        /// accountIDX, storeID and productID, with the byte between the Int64 and the string.
        /// </summary>
        public BuyHSPItemDelegate BuyHSPItem = (remote, rmiContext, accountIDX, storeID, productID) =>
        { return false; };

        // Reads the RmiID, then each argument in order, and runs the handler of that call.
        public override bool ProcessReceivedMessage(HostID remote, Message __msg)
        {
            RmiID __rmiID;
            // The ID must come off the message before any argument. If even this read fails, the
            // method returns false before any handler runs.
            if (!__msg.Read(out __rmiID)) return false;
            // Set once and passed unchanged to every handler; no case reads or alters it.
            RmiContext rmiContext = RmiContext.ReliableSend;
            // Each case opens its own braces, so names such as accountIDX can be declared again in
            // the next case. Every case ends in a return, so none falls through.
            switch (__rmiID)
            {
                // Example trace: a message holding the GetServerInfo ID followed by one Int64
                // lands here. The Int64 becomes uuid and GetServerInfo is invoked; with the
                // default handler, ProcessReceivedMessage then returns false.
                case Common.GetServerInfo:
                {
                    Int64 uuid; CustomMarshaler.Read(__msg, out uuid);
                    return GetServerInfo(remote, rmiContext, uuid);
                }
                case Common.GetTokenCheck:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    // The two strings are read after accountIDX in the same order as the handler's
                    // parameters; each Read advances past the value it consumed.
                    string accessToken; CustomMarshaler.Read(__msg, out accessToken);
                    string sdkVersion; CustomMarshaler.Read(__msg, out sdkVersion);
                    return GetTokenCheck(remote, rmiContext, accountIDX, accessToken, sdkVersion);
                }
                case Common.GetTokenCheckFbGp:
                {
                    byte loginType; CustomMarshaler.Read(__msg, out loginType);
                    // This position is read as a string, so the sender has to have written a
                    // string here. An Int64 written by mistake would be decoded as a string
                    // instead.
                    string accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    string accessToken; CustomMarshaler.Read(__msg, out accessToken);
                    return GetTokenCheckFbGp(remote, rmiContext, loginType, accountIDX, accessToken);
                }
                case Common.NewAlert:
                {
                    Byte key; CustomMarshaler.Read(__msg, out key);
                    Int64 dataIDX; CustomMarshaler.Read(__msg, out dataIDX);
                    // The whole list comes from a single Read; its element count is taken from the
                    // message, not fixed here.
                    System.Collections.Generic.List<Int64> idxs; CustomMarshaler.Read(__msg, out idxs);
                    return NewAlert(remote, rmiContext, key, dataIDX, idxs);
                }
                case Common.LoginTStore:
                {
                    string publisherToken; CustomMarshaler.Read(__msg, out publisherToken);
                    System.Guid internalToken; CustomMarshaler.Read(__msg, out internalToken);
                    string id; CustomMarshaler.Read(__msg, out id);
                    string pw; CustomMarshaler.Read(__msg, out pw);
                    byte device; CustomMarshaler.Read(__msg, out device);
                    string deviceID; CustomMarshaler.Read(__msg, out deviceID);
                    // firstLogin is read last, after deviceID; the relogin cases below stop one
                    // read earlier.
                    byte firstLogin; CustomMarshaler.Read(__msg, out firstLogin);
                    return LoginTStore(remote, rmiContext, publisherToken, internalToken, id, pw, device, deviceID, firstLogin);
                }
                case Common.LoginTStore2:
                {
                    string publisherToken; CustomMarshaler.Read(__msg, out publisherToken);
                    System.Guid internalToken; CustomMarshaler.Read(__msg, out internalToken);
                    string id; CustomMarshaler.Read(__msg, out id);
                    string pw; CustomMarshaler.Read(__msg, out pw);
                    byte device; CustomMarshaler.Read(__msg, out device);
                    string deviceID; CustomMarshaler.Read(__msg, out deviceID);
                    byte firstLogin; CustomMarshaler.Read(__msg, out firstLogin);
                    return LoginTStore2(remote, rmiContext, publisherToken, internalToken, id, pw, device, deviceID, firstLogin);
                }
                case Common.ReloginTStore:
                {
                    string publisherToken; CustomMarshaler.Read(__msg, out publisherToken);
                    System.Guid internalToken; CustomMarshaler.Read(__msg, out internalToken);
                    string id; CustomMarshaler.Read(__msg, out id);
                    string pw; CustomMarshaler.Read(__msg, out pw);
                    byte device; CustomMarshaler.Read(__msg, out device);
                    string deviceID; CustomMarshaler.Read(__msg, out deviceID);
                    // Only six reads here, ending at deviceID; there is no firstLogin byte in this
                    // call.
                    return ReloginTStore(remote, rmiContext, publisherToken, internalToken, id, pw, device, deviceID);
                }
                case Common.ReloginTStore2:
                {
                    string publisherToken; CustomMarshaler.Read(__msg, out publisherToken);
                    System.Guid internalToken; CustomMarshaler.Read(__msg, out internalToken);
                    string id; CustomMarshaler.Read(__msg, out id);
                    string pw; CustomMarshaler.Read(__msg, out pw);
                    byte device; CustomMarshaler.Read(__msg, out device);
                    string deviceID; CustomMarshaler.Read(__msg, out deviceID);
                    return ReloginTStore2(remote, rmiContext, publisherToken, internalToken, id, pw, device, deviceID);
                }
                case Common.SetTStorePW:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    string id; CustomMarshaler.Read(__msg, out id);
                    string oldPW; CustomMarshaler.Read(__msg, out oldPW);
                    string newPW; CustomMarshaler.Read(__msg, out newPW);
                    return SetTStorePW(remote, rmiContext, accountIDX, id, oldPW, newPW);
                }
                case Common.SetTStoreLogout:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    string id; CustomMarshaler.Read(__msg, out id);
                    string pw; CustomMarshaler.Read(__msg, out pw);
                    return SetTStoreLogout(remote, rmiContext, accountIDX, id, pw);
                }
                case Common.SetTStoreUnregister:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    string id; CustomMarshaler.Read(__msg, out id);
                    string pw; CustomMarshaler.Read(__msg, out pw);
                    return SetTStoreUnregister(remote, rmiContext, accountIDX, id, pw);
                }
                case Common.LoginFbGp:
                {
                    string publisherToken; CustomMarshaler.Read(__msg, out publisherToken);
                    System.Guid internalToken; CustomMarshaler.Read(__msg, out internalToken);
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    byte device; CustomMarshaler.Read(__msg, out device);
                    string deviceID; CustomMarshaler.Read(__msg, out deviceID);
                    // accountIDX is read as an Int64 after the two tokens, matching LoginFbGp's
                    // signature.
                    return LoginFbGp(remote, rmiContext, publisherToken, internalToken, accountIDX, device, deviceID);
                }
                case Common.ReloginFbGp:
                {
                    string publisherToken; CustomMarshaler.Read(__msg, out publisherToken);
                    System.Guid internalToken; CustomMarshaler.Read(__msg, out internalToken);
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    byte device; CustomMarshaler.Read(__msg, out device);
                    string deviceID; CustomMarshaler.Read(__msg, out deviceID);
                    return ReloginFbGp(remote, rmiContext, publisherToken, internalToken, accountIDX, device, deviceID);
                }
                case Common.RequestVersionInfo:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    byte device; CustomMarshaler.Read(__msg, out device);
                    string version; CustomMarshaler.Read(__msg, out version);
                    return RequestVersionInfo(remote, rmiContext, accountIDX, device, version);
                }
                case Common.RequestBannerInfo:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return RequestBannerInfo(remote, rmiContext, accountIDX);
                }
                case Common.RequestFriendKakao:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return RequestFriendKakao(remote, rmiContext, accountIDX);
                }
                case Common.DelFriendKakao:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    // The list is decoded in one call; an empty list reaches DelFriendKakao as an
                    // empty list.
                    System.Collections.Generic.List<KatokFriend> delKatokFriends; CustomMarshaler.Read(__msg, out delKatokFriends);
                    return DelFriendKakao(remote, rmiContext, accountIDX, delKatokFriends);
                }
                case Common.AddFriendKakao:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    System.Collections.Generic.List<KatokFriend> addKatokFriends; CustomMarshaler.Read(__msg, out addKatokFriends);
                    return AddFriendKakao(remote, rmiContext, accountIDX, addKatokFriends);
                }
                case Common.EventFriendKakao:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return EventFriendKakao(remote, rmiContext, accountIDX);
                }
                case Common.InviteFriendKakao:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    KatokFriend inviteFriend; CustomMarshaler.Read(__msg, out inviteFriend);
                    return InviteFriendKakao(remote, rmiContext, accountIDX, inviteFriend);
                }
                case Common.SignupFriendKakao:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    System.Collections.Generic.List<KatokFriend> signupKatokFriends; CustomMarshaler.Read(__msg, out signupKatokFriends);
                    return SignupFriendKakao(remote, rmiContext, accountIDX, signupKatokFriends);
                }
                case Common.AddFriendFromFriendKakao:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int64 friendKakaoIDX; CustomMarshaler.Read(__msg, out friendKakaoIDX);
                    return AddFriendFromFriendKakao(remote, rmiContext, accountIDX, friendKakaoIDX);
                }
                case Common.DelFriendFromFriendKakao:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int64 friendKakaoIDX; CustomMarshaler.Read(__msg, out friendKakaoIDX);
                    return DelFriendFromFriendKakao(remote, rmiContext, accountIDX, friendKakaoIDX);
                }
                case Common.SendGiftFriendKakao:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int64 friendKakaoIDX; CustomMarshaler.Read(__msg, out friendKakaoIDX);
                    byte checkBlock; CustomMarshaler.Read(__msg, out checkBlock);
                    return SendGiftFriendKakao(remote, rmiContext, accountIDX, friendKakaoIDX, checkBlock);
                }
                case Common.SetKatokGiftBlocked:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    byte katokGiftBlocked; CustomMarshaler.Read(__msg, out katokGiftBlocked);
                    return SetKatokGiftBlocked(remote, rmiContext, accountIDX, katokGiftBlocked);
                }
                case Common.SetKatokUnregister:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    string HashedIDX; CustomMarshaler.Read(__msg, out HashedIDX);
                    return SetKatokUnregister(remote, rmiContext, accountIDX, HashedIDX);
                }
                case Common.GetPushBlocked:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetPushBlocked(remote, rmiContext, accountIDX);
                }
                case Common.SetPushBlocked:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    byte pushBlocked; CustomMarshaler.Read(__msg, out pushBlocked);
                    return SetPushBlocked(remote, rmiContext, accountIDX, pushBlocked);
                }
                case Common.SetDeckNumber:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    byte deck; CustomMarshaler.Read(__msg, out deck);
                    return SetDeckNumber(remote, rmiContext, accountIDX, deck);
                }
                case Common.Login2:
                {
                    string publisherToken; CustomMarshaler.Read(__msg, out publisherToken);
                    System.Guid internalToken; CustomMarshaler.Read(__msg, out internalToken);
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    byte device; CustomMarshaler.Read(__msg, out device);
                    // Four reads and no deviceID, unlike the LoginFbGp case.
                    return Login2(remote, rmiContext, publisherToken, internalToken, accountIDX, device);
                }
                case Common.SetCampSelect:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    byte camp; CustomMarshaler.Read(__msg, out camp);
                    return SetCampSelect(remote, rmiContext, accountIDX, camp);
                }
                case Common.SetTianaCostumeSelect:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    int costumeID; CustomMarshaler.Read(__msg, out costumeID);
                    return SetTianaCostumeSelect(remote, rmiContext, accountIDX, costumeID);
                }
                case Common.SetTutorialState:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int16 value; CustomMarshaler.Read(__msg, out value);
                    return SetTutorialState(remote, rmiContext, accountIDX, value);
                }
                case Common.GetUserInfo:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetUserInfo(remote, rmiContext, accountIDX);
                }
                case Common.SetUserNickName:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    string nickName; CustomMarshaler.Read(__msg, out nickName);
                    return SetUserNickName(remote, rmiContext, accountIDX, nickName);
                }
                case Common.UpdateBp:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return UpdateBp(remote, rmiContext, accountIDX);
                }
                case Common.RequestFp:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return RequestFp(remote, rmiContext, accountIDX);
                }
                case Common.RequestOnActivateUpdate:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    System.Collections.Generic.List<System.Guid> monsters; CustomMarshaler.Read(__msg, out monsters);
                    return RequestOnActivateUpdate(remote, rmiContext, accountIDX, monsters);
                }
                case Common.Relogin:
                {
                    string publisherToken; CustomMarshaler.Read(__msg, out publisherToken);
                    System.Guid internalToken; CustomMarshaler.Read(__msg, out internalToken);
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    byte device; CustomMarshaler.Read(__msg, out device);
                    return Relogin(remote, rmiContext, publisherToken, internalToken, accountIDX, device);
                }
                case Common.GetMonsterList:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetMonsterList(remote, rmiContext, accountIDX);
                }
                case Common.GetMonsterInfo:
                {
                    System.Guid itemIDX; CustomMarshaler.Read(__msg, out itemIDX);
                    // Reads only the Guid; there is no account value on the wire for this call.
                    return GetMonsterInfo(remote, rmiContext, itemIDX);
                }
                case Common.MonsterSummon:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    System.Guid itemIDX; CustomMarshaler.Read(__msg, out itemIDX);
                    Int32 classID; CustomMarshaler.Read(__msg, out classID);
                    Int16 slot; CustomMarshaler.Read(__msg, out slot);
                    return MonsterSummon(remote, rmiContext, accountIDX, itemIDX, classID, slot);
                }
                case Common.GetCollectCoin:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetCollectCoin(remote, rmiContext, accountIDX);
                }
                case Common.SetMonsterTeam:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    // The whole dictionary is built by one Read after accountIDX.
                    System.Collections.Generic.Dictionary<System.Guid,byte> dicMonsters; CustomMarshaler.Read(__msg, out dicMonsters);
                    return SetMonsterTeam(remote, rmiContext, accountIDX, dicMonsters);
                }
                case Common.SetMonsterTeamDeck:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    // The nested dictionary is read in one call, and the deck byte after it, so
                    // deck is the final value on the wire.
                    System.Collections.Generic.Dictionary<byte,System.Collections.Generic.Dictionary<byte,System.Guid>> deckBundle; CustomMarshaler.Read(__msg, out deckBundle);
                    byte deck; CustomMarshaler.Read(__msg, out deck);
                    return SetMonsterTeamDeck(remote, rmiContext, accountIDX, deckBundle, deck);
                }
                case Common.MonsterTeamReGeneration:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return MonsterTeamReGeneration(remote, rmiContext, accountIDX);
                }
                case Common.UnLockNewSlot:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return UnLockNewSlot(remote, rmiContext, accountIDX);
                }
                case Common.RemoveMonster:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    System.Guid monseterIDX; CustomMarshaler.Read(__msg, out monseterIDX);
                    return RemoveMonster(remote, rmiContext, accountIDX, monseterIDX);
                }
                case Common.MonsterTraining:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    System.Guid monsterIDX; CustomMarshaler.Read(__msg, out monsterIDX);
                    // The coins dictionary is read after the monster Guid, in the same order as
                    // the MonsterEvolution case.
                    System.Collections.Generic.Dictionary<Int32,Int16> coins; CustomMarshaler.Read(__msg, out coins);
                    return MonsterTraining(remote, rmiContext, accountIDX, monsterIDX, coins);
                }
                case Common.MonsterReGeneration:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    System.Guid MonsterIDX; CustomMarshaler.Read(__msg, out MonsterIDX);
                    return MonsterReGeneration(remote, rmiContext, accountIDX, MonsterIDX);
                }
                case Common.MonsterEvolution:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    System.Guid monsterIDX; CustomMarshaler.Read(__msg, out monsterIDX);
                    System.Collections.Generic.Dictionary<Int32,Int16> items; CustomMarshaler.Read(__msg, out items);
                    return MonsterEvolution(remote, rmiContext, accountIDX, monsterIDX, items);
                }
                case Common.GetMaterialList:
                {
                    Int32 materialID; CustomMarshaler.Read(__msg, out materialID);
                    return GetMaterialList(remote, rmiContext, materialID);
                }
                case Common.SetMixMonster:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int32 classid; CustomMarshaler.Read(__msg, out classid);
                    return SetMixMonster(remote, rmiContext, accountIDX, classid);
                }
                case Common.MonsterRebornX:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    System.Guid MonsterIDX; CustomMarshaler.Read(__msg, out MonsterIDX);
                    return MonsterRebornX(remote, rmiContext, accountIDX, MonsterIDX);
                }
                case Common.MonsterReborn:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    System.Guid MonsterIDX; CustomMarshaler.Read(__msg, out MonsterIDX);
                    return MonsterReborn(remote, rmiContext, accountIDX, MonsterIDX);
                }
                case Common.AddMonsterCoin:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    int classID; CustomMarshaler.Read(__msg, out classID);
                    int count; CustomMarshaler.Read(__msg, out count);
                    return AddMonsterCoin(remote, rmiContext, accountIDX, classID, count);
                }
                case Common.AddToken:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    int count; CustomMarshaler.Read(__msg, out count);
                    return AddToken(remote, rmiContext, accountIDX, count);
                }
                case Common.AddItem:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    int classID; CustomMarshaler.Read(__msg, out classID);
                    int count; CustomMarshaler.Read(__msg, out count);
                    return AddItem(remote, rmiContext, accountIDX, classID, count);
                }
                case Common.AddPotion:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    int count; CustomMarshaler.Read(__msg, out count);
                    return AddPotion(remote, rmiContext, accountIDX, count);
                }
                case Common.AddRecipe:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    int classID; CustomMarshaler.Read(__msg, out classID);
                    int count; CustomMarshaler.Read(__msg, out count);
                    return AddRecipe(remote, rmiContext, accountIDX, classID, count);
                }
                case Common.UseBpPotion:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    int classID; CustomMarshaler.Read(__msg, out classID);
                    return UseBpPotion(remote, rmiContext, accountIDX, classID);
                }
                case Common.RefreshBp:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return RefreshBp(remote, rmiContext, accountIDX);
                }
                case Common.RefreshEnergy:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return RefreshEnergy(remote, rmiContext, accountIDX);
                }
                case Common.GetGachaInfo:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetGachaInfo(remote, rmiContext, accountIDX);
                }
                case Common.PlayGacha:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int32 gachaID; CustomMarshaler.Read(__msg, out gachaID);
                    return PlayGacha(remote, rmiContext, accountIDX, gachaID);
                }
                case Common.PlayGacha2:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int32 gachaID; CustomMarshaler.Read(__msg, out gachaID);
                    Int32 playCount; CustomMarshaler.Read(__msg, out playCount);
                    return PlayGacha2(remote, rmiContext, accountIDX, gachaID, playCount);
                }
                case Common.PlayGacha3:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int32 gachaID; CustomMarshaler.Read(__msg, out gachaID);
                    Int32 playCount; CustomMarshaler.Read(__msg, out playCount);
                    return PlayGacha3(remote, rmiContext, accountIDX, gachaID, playCount);
                }
                case Common.GetFieldInfo:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetFieldInfo(remote, rmiContext, accountIDX);
                }
                case Common.SetAirGem:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int16 count; CustomMarshaler.Read(__msg, out count);
                    return SetAirGem(remote, rmiContext, accountIDX, count);
                }
                case Common.SetEarthGem:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int16 count; CustomMarshaler.Read(__msg, out count);
                    return SetEarthGem(remote, rmiContext, accountIDX, count);
                }
                case Common.SetFireGem:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int16 count; CustomMarshaler.Read(__msg, out count);
                    return SetFireGem(remote, rmiContext, accountIDX, count);
                }
                case Common.SetSoulGem:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int16 count; CustomMarshaler.Read(__msg, out count);
                    return SetSoulGem(remote, rmiContext, accountIDX, count);
                }
                case Common.SetWaterGem:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int16 count; CustomMarshaler.Read(__msg, out count);
                    return SetWaterGem(remote, rmiContext, accountIDX, count);
                }
                case Common.UpdateEnergy:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return UpdateEnergy(remote, rmiContext, accountIDX);
                }
                case Common.GetUserProperty:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetUserProperty(remote, rmiContext, accountIDX);
                }
                case Common.SetUserProperty:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int32 propertyID; CustomMarshaler.Read(__msg, out propertyID);
                    Int32 value; CustomMarshaler.Read(__msg, out value);
                    return SetUserProperty(remote, rmiContext, accountIDX, propertyID, value);
                }
                case Common.GetUserAchievement:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetUserAchievement(remote, rmiContext, accountIDX);
                }
                case Common.JoinBattle:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int64 friendIDX; CustomMarshaler.Read(__msg, out friendIDX);
                    Int32 towerID; CustomMarshaler.Read(__msg, out towerID);
                    Int16 floor; CustomMarshaler.Read(__msg, out floor);
                    return JoinBattle(remote, rmiContext, accountIDX, friendIDX, towerID, floor);
                }
                case Common.BattleResult:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int32 potionCount; CustomMarshaler.Read(__msg, out potionCount);
                    // The monster dictionary is the last value; potionCount is read before it.
                    System.Collections.Generic.Dictionary<System.Guid,Monster> monsters; CustomMarshaler.Read(__msg, out monsters);
                    return BattleResult(remote, rmiContext, accountIDX, potionCount, monsters);
                }
                case Common.TowerClear:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int32 towerID; CustomMarshaler.Read(__msg, out towerID);
                    Int16 floor; CustomMarshaler.Read(__msg, out floor);
                    return TowerClear(remote, rmiContext, accountIDX, towerID, floor);
                }
                case Common.BattleFail:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int32 monsterID; CustomMarshaler.Read(__msg, out monsterID);
                    // Hp is read after monsterID and before potionCount. All three are Int32, so
                    // only this order ties each value to the right parameter.
                    Int32 Hp; CustomMarshaler.Read(__msg, out Hp);
                    Int32 potionCount; CustomMarshaler.Read(__msg, out potionCount);
                    System.Collections.Generic.Dictionary<System.Guid,Monster> monsters; CustomMarshaler.Read(__msg, out monsters);
                    return BattleFail(remote, rmiContext, accountIDX, monsterID, Hp, potionCount, monsters);
                }
                case Common.RaidNotification:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return RaidNotification(remote, rmiContext, accountIDX);
                }
                case Common.CreatePrivateRaid:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int32 raidID; CustomMarshaler.Read(__msg, out raidID);
                    return CreatePrivateRaid(remote, rmiContext, accountIDX, raidID);
                }
                case Common.GetRaidList:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetRaidList(remote, rmiContext, accountIDX);
                }
                case Common.GetRaidInfo:
                {
                    int raidIDX; CustomMarshaler.Read(__msg, out raidIDX);
                    byte raidType; CustomMarshaler.Read(__msg, out raidType);
                    return GetRaidInfo(remote, rmiContext, raidIDX, raidType);
                }
                case Common.GetPartInfo:
                {
                    int raidIDX; CustomMarshaler.Read(__msg, out raidIDX);
                    int raidID; CustomMarshaler.Read(__msg, out raidID);
                    byte phase; CustomMarshaler.Read(__msg, out phase);
                    byte partNo; CustomMarshaler.Read(__msg, out partNo);
                    return GetPartInfo(remote, rmiContext, raidIDX, raidID, phase, partNo);
                }
                case Common.AttackRaidPart:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    int raidIDX; CustomMarshaler.Read(__msg, out raidIDX);
                    int raidID; CustomMarshaler.Read(__msg, out raidID);
                    byte phase; CustomMarshaler.Read(__msg, out phase);
                    byte partNo; CustomMarshaler.Read(__msg, out partNo);
                    return AttackRaidPart(remote, rmiContext, accountIDX, raidIDX, raidID, phase, partNo);
                }
                case Common.GetRaidLog:
                {
                    int raidIDX; CustomMarshaler.Read(__msg, out raidIDX);
                    return GetRaidLog(remote, rmiContext, raidIDX);
                }
                case Common.GetRaidRanking:
                {
                    // The raid index is read before accountIDX here, the reverse of most other
                    // cases.
                    Int32 raidIDX; CustomMarshaler.Read(__msg, out raidIDX);
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetRaidRanking(remote, rmiContext, raidIDX, accountIDX);
                }
                case Common.GetWorldRaidRanking:
                {
                    Int32 raidIDX; CustomMarshaler.Read(__msg, out raidIDX);
                    Int32 page; CustomMarshaler.Read(__msg, out page);
                    return GetWorldRaidRanking(remote, rmiContext, raidIDX, page);
                }
                case Common.GetWorldRaidRanking2:
                {
                    Int32 raidIDX; CustomMarshaler.Read(__msg, out raidIDX);
                    Int32 page; CustomMarshaler.Read(__msg, out page);
                    return GetWorldRaidRanking2(remote, rmiContext, raidIDX, page);
                }
                case Common.GetOldRaidList:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetOldRaidList(remote, rmiContext, accountIDX);
                }
                case Common.GetEventList:
                {
                    // Nothing follows the RmiID for this call; any further bytes in the message
                    // are left unread.
                    return GetEventList(remote, rmiContext);
                }
                case Common.GetEventTowerInfo:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int32 towerID; CustomMarshaler.Read(__msg, out towerID);
                    Int16 floor; CustomMarshaler.Read(__msg, out floor);
                    return GetEventTowerInfo(remote, rmiContext, accountIDX, towerID, floor);
                }
                case Common.GetOntimeEventInfo:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetOntimeEventInfo(remote, rmiContext, accountIDX);
                }
                case Common.GetEventTowerRankingList:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int32 towerID; CustomMarshaler.Read(__msg, out towerID);
                    Int32 page; CustomMarshaler.Read(__msg, out page);
                    return GetEventTowerRankingList(remote, rmiContext, accountIDX, towerID, page);
                }
                case Common.GetOldEventTowerList:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetOldEventTowerList(remote, rmiContext, accountIDX);
                }
                case Common.GetServerEventDataList:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetServerEventDataList(remote, rmiContext, accountIDX);
                }
                case Common.SetQuestStart:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int32 questID; CustomMarshaler.Read(__msg, out questID);
                    return SetQuestStart(remote, rmiContext, accountIDX, questID);
                }
                case Common.SetQuestState:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int32 questID; CustomMarshaler.Read(__msg, out questID);
                    return SetQuestState(remote, rmiContext, accountIDX, questID);
                }
                case Common.SetQuestEnd:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int32 questID; CustomMarshaler.Read(__msg, out questID);
                    return SetQuestEnd(remote, rmiContext, accountIDX, questID);
                }
                case Common.QuestAbandon:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int32 questID; CustomMarshaler.Read(__msg, out questID);
                    return QuestAbandon(remote, rmiContext, accountIDX, questID);
                }
                case Common.GetQuestList:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetQuestList(remote, rmiContext, accountIDX);
                }
                case Common.GetDailyQuestList:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetDailyQuestList(remote, rmiContext, accountIDX);
                }
                case Common.SetDailyQuestRefresh:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return SetDailyQuestRefresh(remote, rmiContext, accountIDX);
                }
                case Common.SetAchievement:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int32 propertyID; CustomMarshaler.Read(__msg, out propertyID);
                    return SetAchievement(remote, rmiContext, accountIDX, propertyID);
                }
                case Common.UseCoupon:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    String coupon; CustomMarshaler.Read(__msg, out coupon);
                    return UseCoupon(remote, rmiContext, accountIDX, coupon);
                }
                case Common.GetUserNewMessageList:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetUserNewMessageList(remote, rmiContext, accountIDX);
                }
                case Common.GetFriendList:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetFriendList(remote, rmiContext, accountIDX);
                }
                case Common.SetAddFriendRequest:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int64 friendIDX; CustomMarshaler.Read(__msg, out friendIDX);
                    return SetAddFriendRequest(remote, rmiContext, accountIDX, friendIDX);
                }
                case Common.GetFriendResponseList:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetFriendResponseList(remote, rmiContext, accountIDX);
                }
                case Common.SetFriendResponse:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int64 friendIDX; CustomMarshaler.Read(__msg, out friendIDX);
                    return SetFriendResponse(remote, rmiContext, accountIDX, friendIDX);
                }
                case Common.SetDelFriend:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int64 friendIDX; CustomMarshaler.Read(__msg, out friendIDX);
                    return SetDelFriend(remote, rmiContext, accountIDX, friendIDX);
                }
                case Common.GetFriendSearch:
                {
                    String name; CustomMarshaler.Read(__msg, out name);
                    return GetFriendSearch(remote, rmiContext, name);
                }
                case Common.DclineFriend:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int64 friendIDX; CustomMarshaler.Read(__msg, out friendIDX);
                    return DclineFriend(remote, rmiContext, accountIDX, friendIDX);
                }
                case Common.GetRecommendFriend:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetRecommendFriend(remote, rmiContext, accountIDX);
                }
                case Common.GetBattleFriendList:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return GetBattleFriendList(remote, rmiContext, accountIDX);
                }
                case Common.GetMessageList:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int64 messageIDX; CustomMarshaler.Read(__msg, out messageIDX);
                    Int16 count; CustomMarshaler.Read(__msg, out count);
                    return GetMessageList(remote, rmiContext, accountIDX, messageIDX, count);
                }
                case Common.SendMessage:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int64 targetIDX; CustomMarshaler.Read(__msg, out targetIDX);
                    String targetName; CustomMarshaler.Read(__msg, out targetName);
                    String message; CustomMarshaler.Read(__msg, out message);
                    return SendMessage(remote, rmiContext, accountIDX, targetIDX, targetName, message);
                }
                case Common.ReadMessage:
                {
                    Int64 messageIDX; CustomMarshaler.Read(__msg, out messageIDX);
                    return ReadMessage(remote, rmiContext, messageIDX);
                }
                case Common.DeleteMessage:
                {
                    Int64 messageIDX; CustomMarshaler.Read(__msg, out messageIDX);
                    return DeleteMessage(remote, rmiContext, messageIDX);
                }
                case Common.GetGiftList2:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    Int64 giftIDX; CustomMarshaler.Read(__msg, out giftIDX);
                    Int16 count; CustomMarshaler.Read(__msg, out count);
                    return GetGiftList2(remote, rmiContext, accountIDX, giftIDX, count);
                }
                case Common.RequestGift2:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    // The Gift is decoded after accountIDX by its own marshaler overload.
                    Gift giftItem; CustomMarshaler.Read(__msg, out giftItem);
                    return RequestGift2(remote, rmiContext, accountIDX, giftItem);
                }
                case Common.RequestAllGift2:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    return RequestAllGift2(remote, rmiContext, accountIDX);
                }
                case Common.DeleteGift:
                {
                    // The Gift is the only value read, with no accountIDX before it.
                    Gift giftItem; CustomMarshaler.Read(__msg, out giftItem);
                    return DeleteGift(remote, rmiContext, giftItem);
                }
                case Common.GetItemShop:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    byte shopType; CustomMarshaler.Read(__msg, out shopType);
                    byte type; CustomMarshaler.Read(__msg, out type);
                    return GetItemShop(remote, rmiContext, accountIDX, shopType, type);
                }
                case Common.GetAvailableItemList:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    byte marketType; CustomMarshaler.Read(__msg, out marketType);
                    return GetAvailableItemList(remote, rmiContext, accountIDX, marketType);
                }
                case Common.GetOneTimeItem:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    byte marketType; CustomMarshaler.Read(__msg, out marketType);
                    return GetOneTimeItem(remote, rmiContext, accountIDX, marketType);
                }
                case Common.BuyItem:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    byte shopType; CustomMarshaler.Read(__msg, out shopType);
                    string productID; CustomMarshaler.Read(__msg, out productID);
                    // billingData is the last of four reads and is passed to BuyItem as a string.
                    string billingData; CustomMarshaler.Read(__msg, out billingData);
                    return BuyItem(remote, rmiContext, accountIDX, shopType, productID, billingData);
                }
                case Common.BuyPotion:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    string productID; CustomMarshaler.Read(__msg, out productID);
                    return BuyPotion(remote, rmiContext, accountIDX, productID);
                }
                case Common.GetHSPItemList:
                {
                    byte storeID; CustomMarshaler.Read(__msg, out storeID);
                    return GetHSPItemList(remote, rmiContext, storeID);
                }
                case Common.BuyHSPItem:
                {
                    Int64 accountIDX; CustomMarshaler.Read(__msg, out accountIDX);
                    byte storeID; CustomMarshaler.Read(__msg, out storeID);
                    string productID; CustomMarshaler.Read(__msg, out productID);
                    return BuyHSPItem(remote, rmiContext, accountIDX, storeID, productID);
                }
                // An RmiID with no case here returns false, and nothing after the ID is read from
                // the message.
                default:
                    return false;
            }
        }
    }
}
