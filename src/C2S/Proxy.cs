// Generated RMI proxy of the C2S calls (ids in Common.cs, parameters as in Stub.Handlers.cs).
using System;
using Nettention.Proud;

namespace C2S
{
    /// <summary>
    /// Each method turns one call into one outgoing message: a new Message, the call's id from
    /// Common first, then every argument in parameter order through CustomMarshaler, then RmiSend
    /// with the caller's remote and rmiContext. The receiving side reads the fields back in that
    /// same order. Reordering parameters, changing a parameter's type, or adding a write shifts
    /// every later field, so the far end decodes wrongly unless its reader changes with it. No
    /// method waits for a reply. Any answer has to arrive as a separate incoming message.
    /// </summary>
    public class Proxy : RmiProxy
    {
        /// <summary>
        /// The ids this proxy declares come from Common.RmiIDList, the same class whose fields each
        /// method writes first. A new call's id belongs in that list too, so the declared set
        /// matches what is actually sent.
        /// </summary>
        public override RmiID[] GetRmiIDList { get { return Common.RmiIDList; } }

        /// <summary>
        /// Unlike most calls here, this one carries a uuid instead of an accountIDX. The message is
        /// just the id followed by that one Int64.
        /// </summary>
        public bool GetServerInfo(HostID remote, RmiContext rmiContext, Int64 uuid)
        {
            // A fresh Message per call means no two calls share a buffer. Nothing here keeps or
            // reuses the message after it is handed to RmiSend.
            Message __msg = new Message();
            // The id must stay the first write. The receiving end reads it before anything else to
            // decide how the remaining bytes are decoded.
            __msg.Write(Common.GetServerInfo);
            // Arguments follow the id in declaration order. In every method below, this order is
            // the whole wire contract for the call.
            CustomMarshaler.Write(__msg, uuid);
            // remote and rmiContext pass through untouched. The bool is only what RmiSend reports
            // for the send and says nothing about what the server then did.
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Writes accountIDX, then accessToken, then sdkVersion. The two strings sit next to each
        /// other, so swapping them at a call site still compiles and sends, but each value arrives
        /// in the other's field.
        /// </summary>
        public bool GetTokenCheck(HostID remote, RmiContext rmiContext, Int64 accountIDX, string accessToken, string sdkVersion)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetTokenCheck);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, accessToken);
            CustomMarshaler.Write(__msg, sdkVersion);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Here accountIDX is a string, while GetTokenCheck sends it as Int64. loginType comes
        /// first as a byte, so it holds 0 to 255.
        /// </summary>
        public bool GetTokenCheckFbGp(HostID remote, RmiContext rmiContext, byte loginType, string accountIDX, string accessToken)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetTokenCheckFbGp);
            CustomMarshaler.Write(__msg, loginType);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, accessToken);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// The key byte leads, followed by dataIDX and a list of Int64 values. The Write overload
        /// picked for List&lt;Int64&gt; decides how the list's length and items are laid out.
        /// </summary>
        public bool NewAlert(HostID remote, RmiContext rmiContext, Byte key, Int64 dataIDX, System.Collections.Generic.List<Int64> idxs)
        {
            Message __msg = new Message();
            __msg.Write(Common.NewAlert);
            CustomMarshaler.Write(__msg, key);
            CustomMarshaler.Write(__msg, dataIDX);
            CustomMarshaler.Write(__msg, idxs);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Seven fields after the id: publisherToken, internalToken as a Guid, then id and pw as
        /// adjacent strings, device, deviceID and firstLogin. The two trailing values are a byte
        /// and a string, so they cannot be swapped silently.
        /// </summary>
        public bool LoginTStore(HostID remote, RmiContext rmiContext, string publisherToken, System.Guid internalToken, string id, string pw, byte device, string deviceID, byte firstLogin)
        {
            Message __msg = new Message();
            __msg.Write(Common.LoginTStore);
            CustomMarshaler.Write(__msg, publisherToken);
            CustomMarshaler.Write(__msg, internalToken);
            CustomMarshaler.Write(__msg, id);
            CustomMarshaler.Write(__msg, pw);
            CustomMarshaler.Write(__msg, device);
            CustomMarshaler.Write(__msg, deviceID);
            CustomMarshaler.Write(__msg, firstLogin);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// The argument layout is identical to LoginTStore. Only the id written first differs, so
        /// the receiver tells the two calls apart by that id alone.
        /// </summary>
        public bool LoginTStore2(HostID remote, RmiContext rmiContext, string publisherToken, System.Guid internalToken, string id, string pw, byte device, string deviceID, byte firstLogin)
        {
            Message __msg = new Message();
            __msg.Write(Common.LoginTStore2);
            CustomMarshaler.Write(__msg, publisherToken);
            CustomMarshaler.Write(__msg, internalToken);
            CustomMarshaler.Write(__msg, id);
            CustomMarshaler.Write(__msg, pw);
            CustomMarshaler.Write(__msg, device);
            CustomMarshaler.Write(__msg, deviceID);
            CustomMarshaler.Write(__msg, firstLogin);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// This is LoginTStore's layout without the trailing firstLogin byte. A receiver expecting
        /// the login layout would read past the end of this message.
        /// </summary>
        public bool ReloginTStore(HostID remote, RmiContext rmiContext, string publisherToken, System.Guid internalToken, string id, string pw, byte device, string deviceID)
        {
            Message __msg = new Message();
            __msg.Write(Common.ReloginTStore);
            CustomMarshaler.Write(__msg, publisherToken);
            CustomMarshaler.Write(__msg, internalToken);
            CustomMarshaler.Write(__msg, id);
            CustomMarshaler.Write(__msg, pw);
            CustomMarshaler.Write(__msg, device);
            CustomMarshaler.Write(__msg, deviceID);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same six-field layout as ReloginTStore. As with the login pair, only the leading id
        /// separates the two.
        /// </summary>
        public bool ReloginTStore2(HostID remote, RmiContext rmiContext, string publisherToken, System.Guid internalToken, string id, string pw, byte device, string deviceID)
        {
            Message __msg = new Message();
            __msg.Write(Common.ReloginTStore2);
            CustomMarshaler.Write(__msg, publisherToken);
            CustomMarshaler.Write(__msg, internalToken);
            CustomMarshaler.Write(__msg, id);
            CustomMarshaler.Write(__msg, pw);
            CustomMarshaler.Write(__msg, device);
            CustomMarshaler.Write(__msg, deviceID);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// oldPW and newPW are adjacent strings. Passing them in the wrong order compiles and
        /// sends, and the server receives the values the other way round.
        /// </summary>
        public bool SetTStorePW(HostID remote, RmiContext rmiContext, Int64 accountIDX, string id, string oldPW, string newPW)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetTStorePW);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, id);
            CustomMarshaler.Write(__msg, oldPW);
            CustomMarshaler.Write(__msg, newPW);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Writes accountIDX, id and pw. SetTStoreUnregister sends exactly the same three fields,
        /// so the leading id is the only difference.
        /// </summary>
        public bool SetTStoreLogout(HostID remote, RmiContext rmiContext, Int64 accountIDX, string id, string pw)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetTStoreLogout);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, id);
            CustomMarshaler.Write(__msg, pw);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same three-field layout as SetTStoreLogout; only the call id differs.
        /// </summary>
        public bool SetTStoreUnregister(HostID remote, RmiContext rmiContext, Int64 accountIDX, string id, string pw)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetTStoreUnregister);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, id);
            CustomMarshaler.Write(__msg, pw);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Unlike GetTokenCheckFbGp, accountIDX here is Int64. A string account value from that
        /// call cannot be passed through unchanged.
        /// </summary>
        public bool LoginFbGp(HostID remote, RmiContext rmiContext, string publisherToken, System.Guid internalToken, Int64 accountIDX, byte device, string deviceID)
        {
            Message __msg = new Message();
            __msg.Write(Common.LoginFbGp);
            CustomMarshaler.Write(__msg, publisherToken);
            CustomMarshaler.Write(__msg, internalToken);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, device);
            CustomMarshaler.Write(__msg, deviceID);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same five-field layout as LoginFbGp; only the leading id differs.
        /// </summary>
        public bool ReloginFbGp(HostID remote, RmiContext rmiContext, string publisherToken, System.Guid internalToken, Int64 accountIDX, byte device, string deviceID)
        {
            Message __msg = new Message();
            __msg.Write(Common.ReloginFbGp);
            CustomMarshaler.Write(__msg, publisherToken);
            CustomMarshaler.Write(__msg, internalToken);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, device);
            CustomMarshaler.Write(__msg, deviceID);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX, then the device byte, then version as a string. Nothing here parses or
        /// checks the version text.
        /// </summary>
        public bool RequestVersionInfo(HostID remote, RmiContext rmiContext, Int64 accountIDX, byte device, string version)
        {
            Message __msg = new Message();
            __msg.Write(Common.RequestVersionInfo);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, device);
            CustomMarshaler.Write(__msg, version);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// The message holds only the id and accountIDX. Many calls below share exactly this
        /// two-field shape.
        /// </summary>
        public bool RequestBannerInfo(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.RequestBannerInfo);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only, the same shape as RequestBannerInfo.
        /// </summary>
        public bool RequestFriendKakao(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.RequestFriendKakao);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// After accountIDX comes a list of KatokFriend. The Write overload bound for
        /// List&lt;KatokFriend&gt; decides how each friend entry and the list length are written.
        /// </summary>
        public bool DelFriendKakao(HostID remote, RmiContext rmiContext, Int64 accountIDX, System.Collections.Generic.List<KatokFriend> delKatokFriends)
        {
            Message __msg = new Message();
            __msg.Write(Common.DelFriendKakao);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, delKatokFriends);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same layout as DelFriendKakao. The list type is identical, so only the leading id tells
        /// the server whether to add or remove.
        /// </summary>
        public bool AddFriendKakao(HostID remote, RmiContext rmiContext, Int64 accountIDX, System.Collections.Generic.List<KatokFriend> addKatokFriends)
        {
            Message __msg = new Message();
            __msg.Write(Common.AddFriendKakao);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, addKatokFriends);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool EventFriendKakao(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.EventFriendKakao);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Sends a single KatokFriend rather than a list, so it is written with the element
        /// overload, not the list overload.
        /// </summary>
        public bool InviteFriendKakao(HostID remote, RmiContext rmiContext, Int64 accountIDX, KatokFriend inviteFriend)
        {
            Message __msg = new Message();
            __msg.Write(Common.InviteFriendKakao);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, inviteFriend);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same accountIDX-plus-list layout as AddFriendKakao and DelFriendKakao.
        /// </summary>
        public bool SignupFriendKakao(HostID remote, RmiContext rmiContext, Int64 accountIDX, System.Collections.Generic.List<KatokFriend> signupKatokFriends)
        {
            Message __msg = new Message();
            __msg.Write(Common.SignupFriendKakao);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, signupKatokFriends);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX and friendKakaoIDX are both Int64 and adjacent. A swapped pair at the call
        /// site is not caught by the compiler.
        /// </summary>
        public bool AddFriendFromFriendKakao(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int64 friendKakaoIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.AddFriendFromFriendKakao);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, friendKakaoIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same two-Int64 layout as AddFriendFromFriendKakao; only the id differs.
        /// </summary>
        public bool DelFriendFromFriendKakao(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int64 friendKakaoIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.DelFriendFromFriendKakao);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, friendKakaoIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// The two Int64 values are followed by checkBlock as a trailing byte. The byte is sent
        /// exactly as given, with no mapping from bool here.
        /// </summary>
        public bool SendGiftFriendKakao(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int64 friendKakaoIDX, byte checkBlock)
        {
            Message __msg = new Message();
            __msg.Write(Common.SendGiftFriendKakao);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, friendKakaoIDX);
            CustomMarshaler.Write(__msg, checkBlock);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// katokGiftBlocked is written as a raw byte. Whatever value the caller passes, not only 0
        /// or 1, reaches the receiver unchanged.
        /// </summary>
        public bool SetKatokGiftBlocked(HostID remote, RmiContext rmiContext, Int64 accountIDX, byte katokGiftBlocked)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetKatokGiftBlocked);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, katokGiftBlocked);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// HashedIDX is written as the caller supplies it. No hashing or encoding happens in this
        /// method.
        /// </summary>
        public bool SetKatokUnregister(HostID remote, RmiContext rmiContext, Int64 accountIDX, string HashedIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetKatokUnregister);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, HashedIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// The read side of the push setting: just the id and accountIDX.
        /// </summary>
        public bool GetPushBlocked(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetPushBlocked);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// The write side of the push setting: accountIDX followed by pushBlocked as a raw byte.
        /// </summary>
        public bool SetPushBlocked(HostID remote, RmiContext rmiContext, Int64 accountIDX, byte pushBlocked)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetPushBlocked);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, pushBlocked);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// deck is a byte, so deck numbers are limited to 0 to 255 on the wire.
        /// </summary>
        public bool SetDeckNumber(HostID remote, RmiContext rmiContext, Int64 accountIDX, byte deck)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetDeckNumber);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, deck);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// This is LoginFbGp's layout without the trailing deviceID string. Relogin uses the same
        /// four fields.
        /// </summary>
        public bool Login2(HostID remote, RmiContext rmiContext, string publisherToken, System.Guid internalToken, Int64 accountIDX, byte device)
        {
            Message __msg = new Message();
            __msg.Write(Common.Login2);
            CustomMarshaler.Write(__msg, publisherToken);
            CustomMarshaler.Write(__msg, internalToken);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, device);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// camp goes out as one byte after accountIDX.
        /// </summary>
        public bool SetCampSelect(HostID remote, RmiContext rmiContext, Int64 accountIDX, byte camp)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetCampSelect);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, camp);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// costumeID is an int. Unlike the other selection calls here, which use bytes, it is not
        /// narrowed.
        /// </summary>
        public bool SetTianaCostumeSelect(HostID remote, RmiContext rmiContext, Int64 accountIDX, int costumeID)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetTianaCostumeSelect);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, costumeID);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// value is Int16, so it holds -32768 to 32767. If a caller narrows an int such as 40000
        /// with a plain cast, -25536 is what gets sent.
        /// </summary>
        public bool SetTutorialState(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int16 value)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetTutorialState);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, value);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetUserInfo(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetUserInfo);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// nickName is written as given. No trimming or length check happens in this method.
        /// </summary>
        public bool SetUserNickName(HostID remote, RmiContext rmiContext, Int64 accountIDX, string nickName)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetUserNickName);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, nickName);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only; the same shape as RequestFp.
        /// </summary>
        public bool UpdateBp(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.UpdateBp);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool RequestFp(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.RequestFp);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// After accountIDX comes a list of monster Guids. An empty list still produces a message
        /// with the id and accountIDX.
        /// </summary>
        public bool RequestOnActivateUpdate(HostID remote, RmiContext rmiContext, Int64 accountIDX, System.Collections.Generic.List<System.Guid> monsters)
        {
            Message __msg = new Message();
            __msg.Write(Common.RequestOnActivateUpdate);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, monsters);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same four-field layout as Login2; only the leading id differs.
        /// </summary>
        public bool Relogin(HostID remote, RmiContext rmiContext, string publisherToken, System.Guid internalToken, Int64 accountIDX, byte device)
        {
            Message __msg = new Message();
            __msg.Write(Common.Relogin);
            CustomMarshaler.Write(__msg, publisherToken);
            CustomMarshaler.Write(__msg, internalToken);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, device);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetMonsterList(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetMonsterList);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Sends only the monster's Guid, with no accountIDX.
        /// </summary>
        public bool GetMonsterInfo(HostID remote, RmiContext rmiContext, System.Guid itemIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetMonsterInfo);
            CustomMarshaler.Write(__msg, itemIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// classID is Int32 and slot is Int16, so a slot above 32767 cannot be expressed.
        /// </summary>
        public bool MonsterSummon(HostID remote, RmiContext rmiContext, Int64 accountIDX, System.Guid itemIDX, Int32 classID, Int16 slot)
        {
            Message __msg = new Message();
            __msg.Write(Common.MonsterSummon);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, itemIDX);
            CustomMarshaler.Write(__msg, classID);
            CustomMarshaler.Write(__msg, slot);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetCollectCoin(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetCollectCoin);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// The team is sent as a Dictionary from monster Guid to byte. Dictionary keys are unique,
        /// so each monster can appear only once per call.
        /// </summary>
        public bool SetMonsterTeam(HostID remote, RmiContext rmiContext, Int64 accountIDX, System.Collections.Generic.Dictionary<System.Guid,byte> dicMonsters)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetMonsterTeam);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, dicMonsters);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// deckBundle nests two levels of byte keys that end in monster Guids, and the separate
        /// deck byte is written after the whole bundle. Keys are unique at each level, so a given
        /// inner byte key maps to exactly one Guid.
        /// </summary>
        public bool SetMonsterTeamDeck(HostID remote, RmiContext rmiContext, Int64 accountIDX, System.Collections.Generic.Dictionary<byte,System.Collections.Generic.Dictionary<byte,System.Guid>> deckBundle, byte deck)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetMonsterTeamDeck);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, deckBundle);
            CustomMarshaler.Write(__msg, deck);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool MonsterTeamReGeneration(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.MonsterTeamReGeneration);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool UnLockNewSlot(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.UnLockNewSlot);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX, then the monster's Guid under the parameter name monseterIDX.
        /// </summary>
        public bool RemoveMonster(HostID remote, RmiContext rmiContext, Int64 accountIDX, System.Guid monseterIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.RemoveMonster);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, monseterIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// coins maps an Int32 key to an Int16 count. Keys are unique, so two amounts for the same
        /// key must be merged first; for example, 3 and 4 become one entry of 7. Each value is
        /// capped at 32767.
        /// </summary>
        public bool MonsterTraining(HostID remote, RmiContext rmiContext, Int64 accountIDX, System.Guid monsterIDX, System.Collections.Generic.Dictionary<Int32,Int16> coins)
        {
            Message __msg = new Message();
            __msg.Write(Common.MonsterTraining);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, monsterIDX);
            CustomMarshaler.Write(__msg, coins);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX, then one monster Guid.
        /// </summary>
        public bool MonsterReGeneration(HostID remote, RmiContext rmiContext, Int64 accountIDX, System.Guid MonsterIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.MonsterReGeneration);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, MonsterIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Uses the same Int32-to-Int16 dictionary type as MonsterTraining, so the same
        /// one-entry-per-key and 32767 limits apply to items.
        /// </summary>
        public bool MonsterEvolution(HostID remote, RmiContext rmiContext, Int64 accountIDX, System.Guid monsterIDX, System.Collections.Generic.Dictionary<Int32,Int16> items)
        {
            Message __msg = new Message();
            __msg.Write(Common.MonsterEvolution);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, monsterIDX);
            CustomMarshaler.Write(__msg, items);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Sends only materialID, with no accountIDX.
        /// </summary>
        public bool GetMaterialList(HostID remote, RmiContext rmiContext, Int32 materialID)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetMaterialList);
            CustomMarshaler.Write(__msg, materialID);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX, then classid as an Int32.
        /// </summary>
        public bool SetMixMonster(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int32 classid)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetMixMonster);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, classid);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same accountIDX-plus-Guid layout as MonsterReborn; only the leading id differs.
        /// </summary>
        public bool MonsterRebornX(HostID remote, RmiContext rmiContext, Int64 accountIDX, System.Guid MonsterIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.MonsterRebornX);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, MonsterIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX, then one monster Guid.
        /// </summary>
        public bool MonsterReborn(HostID remote, RmiContext rmiContext, Int64 accountIDX, System.Guid MonsterIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.MonsterReborn);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, MonsterIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// classID and count are both int and adjacent. Swapping them compiles and sends the count
        /// as a class.
        /// </summary>
        public bool AddMonsterCoin(HostID remote, RmiContext rmiContext, Int64 accountIDX, int classID, int count)
        {
            Message __msg = new Message();
            __msg.Write(Common.AddMonsterCoin);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, classID);
            CustomMarshaler.Write(__msg, count);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Like AddMonsterCoin but without classID: accountIDX, then count.
        /// </summary>
        public bool AddToken(HostID remote, RmiContext rmiContext, Int64 accountIDX, int count)
        {
            Message __msg = new Message();
            __msg.Write(Common.AddToken);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, count);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same accountIDX, classID, count layout as AddMonsterCoin, with the same swap risk
        /// between the two ints.
        /// </summary>
        public bool AddItem(HostID remote, RmiContext rmiContext, Int64 accountIDX, int classID, int count)
        {
            Message __msg = new Message();
            __msg.Write(Common.AddItem);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, classID);
            CustomMarshaler.Write(__msg, count);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX, then count; the same shape as AddToken.
        /// </summary>
        public bool AddPotion(HostID remote, RmiContext rmiContext, Int64 accountIDX, int count)
        {
            Message __msg = new Message();
            __msg.Write(Common.AddPotion);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, count);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same three-field layout as AddItem; only the leading id differs.
        /// </summary>
        public bool AddRecipe(HostID remote, RmiContext rmiContext, Int64 accountIDX, int classID, int count)
        {
            Message __msg = new Message();
            __msg.Write(Common.AddRecipe);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, classID);
            CustomMarshaler.Write(__msg, count);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX, then classID as an int.
        /// </summary>
        public bool UseBpPotion(HostID remote, RmiContext rmiContext, Int64 accountIDX, int classID)
        {
            Message __msg = new Message();
            __msg.Write(Common.UseBpPotion);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, classID);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only; the same shape as RefreshEnergy.
        /// </summary>
        public bool RefreshBp(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.RefreshBp);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool RefreshEnergy(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.RefreshEnergy);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetGachaInfo(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetGachaInfo);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX and gachaID, with no play count. PlayGacha2 and PlayGacha3 add playCount as a
        /// third field.
        /// </summary>
        public bool PlayGacha(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int32 gachaID)
        {
            Message __msg = new Message();
            __msg.Write(Common.PlayGacha);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, gachaID);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// The layout is identical to PlayGacha3. The two are told apart only by the leading id,
        /// not by any field.
        /// </summary>
        public bool PlayGacha2(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int32 gachaID, Int32 playCount)
        {
            Message __msg = new Message();
            __msg.Write(Common.PlayGacha2);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, gachaID);
            CustomMarshaler.Write(__msg, playCount);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same accountIDX, gachaID, playCount layout as PlayGacha2.
        /// </summary>
        public bool PlayGacha3(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int32 gachaID, Int32 playCount)
        {
            Message __msg = new Message();
            __msg.Write(Common.PlayGacha3);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, gachaID);
            CustomMarshaler.Write(__msg, playCount);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetFieldInfo(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetFieldInfo);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// count is Int16. Each gem kind has its own call id rather than a type field, so five
        /// methods share this exact layout.
        /// </summary>
        public bool SetAirGem(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int16 count)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetAirGem);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, count);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same accountIDX-plus-Int16 layout as SetAirGem.
        /// </summary>
        public bool SetEarthGem(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int16 count)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetEarthGem);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, count);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same accountIDX-plus-Int16 layout as SetAirGem.
        /// </summary>
        public bool SetFireGem(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int16 count)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetFireGem);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, count);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same accountIDX-plus-Int16 layout as SetAirGem.
        /// </summary>
        public bool SetSoulGem(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int16 count)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetSoulGem);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, count);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same accountIDX-plus-Int16 layout as SetAirGem.
        /// </summary>
        public bool SetWaterGem(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int16 count)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetWaterGem);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, count);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool UpdateEnergy(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.UpdateEnergy);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetUserProperty(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetUserProperty);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// propertyID and value are both Int32 and adjacent, so a swapped pair still compiles and
        /// is sent.
        /// </summary>
        public bool SetUserProperty(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int32 propertyID, Int32 value)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetUserProperty);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, propertyID);
            CustomMarshaler.Write(__msg, value);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetUserAchievement(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetUserAchievement);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX and friendIDX are adjacent Int64 values, then towerID as Int32 and floor as
        /// Int16. A floor above 32767 cannot be sent.
        /// </summary>
        public bool JoinBattle(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int64 friendIDX, Int32 towerID, Int16 floor)
        {
            Message __msg = new Message();
            __msg.Write(Common.JoinBattle);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, friendIDX);
            CustomMarshaler.Write(__msg, towerID);
            CustomMarshaler.Write(__msg, floor);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// potionCount precedes a Dictionary from Guid to Monster. The Write overload for that
        /// dictionary decides which Monster fields are actually carried.
        /// </summary>
        public bool BattleResult(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int32 potionCount, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters)
        {
            Message __msg = new Message();
            __msg.Write(Common.BattleResult);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, potionCount);
            CustomMarshaler.Write(__msg, monsters);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// JoinBattle's layout without friendIDX: accountIDX, towerID, floor.
        /// </summary>
        public bool TowerClear(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int32 towerID, Int16 floor)
        {
            Message __msg = new Message();
            __msg.Write(Common.TowerClear);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, towerID);
            CustomMarshaler.Write(__msg, floor);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// monsterID, Hp and potionCount are three Int32 values in a row. Any reordering at the
        /// call site goes unnoticed by the compiler, and the monster dictionary follows them.
        /// </summary>
        public bool BattleFail(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int32 monsterID, Int32 Hp, Int32 potionCount, System.Collections.Generic.Dictionary<System.Guid,Monster> monsters)
        {
            Message __msg = new Message();
            __msg.Write(Common.BattleFail);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, monsterID);
            CustomMarshaler.Write(__msg, Hp);
            CustomMarshaler.Write(__msg, potionCount);
            CustomMarshaler.Write(__msg, monsters);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool RaidNotification(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.RaidNotification);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX, then raidID as an Int32.
        /// </summary>
        public bool CreatePrivateRaid(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int32 raidID)
        {
            Message __msg = new Message();
            __msg.Write(Common.CreatePrivateRaid);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, raidID);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetRaidList(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetRaidList);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// No accountIDX is sent here: raidIDX as an int, then raidType as a byte.
        /// </summary>
        public bool GetRaidInfo(HostID remote, RmiContext rmiContext, int raidIDX, byte raidType)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetRaidInfo);
            CustomMarshaler.Write(__msg, raidIDX);
            CustomMarshaler.Write(__msg, raidType);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// raidIDX and raidID are adjacent ints, followed by phase and partNo as adjacent bytes.
        /// Each pair can be swapped silently.
        /// </summary>
        public bool GetPartInfo(HostID remote, RmiContext rmiContext, int raidIDX, int raidID, byte phase, byte partNo)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetPartInfo);
            CustomMarshaler.Write(__msg, raidIDX);
            CustomMarshaler.Write(__msg, raidID);
            CustomMarshaler.Write(__msg, phase);
            CustomMarshaler.Write(__msg, partNo);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// GetPartInfo's five fields with accountIDX placed in front. Both calls must keep the same
        /// order for the shared part.
        /// </summary>
        public bool AttackRaidPart(HostID remote, RmiContext rmiContext, Int64 accountIDX, int raidIDX, int raidID, byte phase, byte partNo)
        {
            Message __msg = new Message();
            __msg.Write(Common.AttackRaidPart);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, raidIDX);
            CustomMarshaler.Write(__msg, raidID);
            CustomMarshaler.Write(__msg, phase);
            CustomMarshaler.Write(__msg, partNo);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Sends only raidIDX.
        /// </summary>
        public bool GetRaidLog(HostID remote, RmiContext rmiContext, int raidIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetRaidLog);
            CustomMarshaler.Write(__msg, raidIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// raidIDX comes before accountIDX, the reverse of most calls here, where accountIDX leads.
        /// </summary>
        public bool GetRaidRanking(HostID remote, RmiContext rmiContext, Int32 raidIDX, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetRaidRanking);
            CustomMarshaler.Write(__msg, raidIDX);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// raidIDX, then page; both are Int32.
        /// </summary>
        public bool GetWorldRaidRanking(HostID remote, RmiContext rmiContext, Int32 raidIDX, Int32 page)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetWorldRaidRanking);
            CustomMarshaler.Write(__msg, raidIDX);
            CustomMarshaler.Write(__msg, page);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same raidIDX-and-page layout as GetWorldRaidRanking; only the leading id differs.
        /// </summary>
        public bool GetWorldRaidRanking2(HostID remote, RmiContext rmiContext, Int32 raidIDX, Int32 page)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetWorldRaidRanking2);
            CustomMarshaler.Write(__msg, raidIDX);
            CustomMarshaler.Write(__msg, page);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetOldRaidList(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetOldRaidList);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Takes no arguments, so the message holds nothing but the id.
        /// </summary>
        public bool GetEventList(HostID remote, RmiContext rmiContext)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetEventList);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same accountIDX, towerID, floor layout as TowerClear, with floor as Int16.
        /// </summary>
        public bool GetEventTowerInfo(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int32 towerID, Int16 floor)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetEventTowerInfo);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, towerID);
            CustomMarshaler.Write(__msg, floor);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetOntimeEventInfo(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetOntimeEventInfo);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// page is an Int32 here, where the tower calls above send floor as an Int16.
        /// </summary>
        public bool GetEventTowerRankingList(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int32 towerID, Int32 page)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetEventTowerRankingList);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, towerID);
            CustomMarshaler.Write(__msg, page);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetOldEventTowerList(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetOldEventTowerList);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetServerEventDataList(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetServerEventDataList);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX, then questID. SetQuestState, SetQuestEnd and QuestAbandon share exactly this
        /// layout.
        /// </summary>
        public bool SetQuestStart(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int32 questID)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetQuestStart);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, questID);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same accountIDX-plus-questID layout as SetQuestStart.
        /// </summary>
        public bool SetQuestState(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int32 questID)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetQuestState);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, questID);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same accountIDX-plus-questID layout as SetQuestStart.
        /// </summary>
        public bool SetQuestEnd(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int32 questID)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetQuestEnd);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, questID);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same accountIDX-plus-questID layout as SetQuestStart.
        /// </summary>
        public bool QuestAbandon(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int32 questID)
        {
            Message __msg = new Message();
            __msg.Write(Common.QuestAbandon);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, questID);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetQuestList(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetQuestList);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetDailyQuestList(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetDailyQuestList);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool SetDailyQuestRefresh(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetDailyQuestRefresh);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX, then propertyID as an Int32.
        /// </summary>
        public bool SetAchievement(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int32 propertyID)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetAchievement);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, propertyID);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// The coupon string is written exactly as given. No trimming or case change happens here.
        /// </summary>
        public bool UseCoupon(HostID remote, RmiContext rmiContext, Int64 accountIDX, String coupon)
        {
            Message __msg = new Message();
            __msg.Write(Common.UseCoupon);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, coupon);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetUserNewMessageList(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetUserNewMessageList);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetFriendList(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetFriendList);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX, then friendIDX. SetFriendResponse, SetDelFriend and DclineFriend use the
        /// same two-Int64 layout.
        /// </summary>
        public bool SetAddFriendRequest(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int64 friendIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetAddFriendRequest);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, friendIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetFriendResponseList(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetFriendResponseList);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same two-Int64 layout as SetAddFriendRequest; only the leading id differs.
        /// </summary>
        public bool SetFriendResponse(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int64 friendIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetFriendResponse);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, friendIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same two-Int64 layout as SetAddFriendRequest; only the leading id differs.
        /// </summary>
        public bool SetDelFriend(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int64 friendIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.SetDelFriend);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, friendIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Sends only the search name, with no accountIDX.
        /// </summary>
        public bool GetFriendSearch(HostID remote, RmiContext rmiContext, String name)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetFriendSearch);
            CustomMarshaler.Write(__msg, name);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same two-Int64 layout as SetAddFriendRequest; only the leading id differs.
        /// </summary>
        public bool DclineFriend(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int64 friendIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.DclineFriend);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, friendIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetRecommendFriend(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetRecommendFriend);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool GetBattleFriendList(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetBattleFriendList);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX, messageIDX, then count as Int16, so at most 32767 can be asked for in one
        /// call.
        /// </summary>
        public bool GetMessageList(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int64 messageIDX, Int16 count)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetMessageList);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, messageIDX);
            CustomMarshaler.Write(__msg, count);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// targetIDX and targetName both identify the recipient. targetName and message are
        /// adjacent strings that can be swapped silently.
        /// </summary>
        public bool SendMessage(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int64 targetIDX, String targetName, String message)
        {
            Message __msg = new Message();
            __msg.Write(Common.SendMessage);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, targetIDX);
            CustomMarshaler.Write(__msg, targetName);
            CustomMarshaler.Write(__msg, message);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Sends only messageIDX, with no accountIDX.
        /// </summary>
        public bool ReadMessage(HostID remote, RmiContext rmiContext, Int64 messageIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.ReadMessage);
            CustomMarshaler.Write(__msg, messageIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same single-messageIDX layout as ReadMessage.
        /// </summary>
        public bool DeleteMessage(HostID remote, RmiContext rmiContext, Int64 messageIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.DeleteMessage);
            CustomMarshaler.Write(__msg, messageIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same Int64, Int64, Int16 layout as GetMessageList, with giftIDX in the middle position.
        /// </summary>
        public bool GetGiftList2(HostID remote, RmiContext rmiContext, Int64 accountIDX, Int64 giftIDX, Int16 count)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetGiftList2);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, giftIDX);
            CustomMarshaler.Write(__msg, count);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX, then a whole Gift. The Write overload for Gift decides which of its fields
        /// are sent.
        /// </summary>
        public bool RequestGift2(HostID remote, RmiContext rmiContext, Int64 accountIDX, Gift giftItem)
        {
            Message __msg = new Message();
            __msg.Write(Common.RequestGift2);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, giftItem);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Id plus accountIDX only.
        /// </summary>
        public bool RequestAllGift2(HostID remote, RmiContext rmiContext, Int64 accountIDX)
        {
            Message __msg = new Message();
            __msg.Write(Common.RequestAllGift2);
            CustomMarshaler.Write(__msg, accountIDX);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Sends only the Gift, with no accountIDX.
        /// </summary>
        public bool DeleteGift(HostID remote, RmiContext rmiContext, Gift giftItem)
        {
            Message __msg = new Message();
            __msg.Write(Common.DeleteGift);
            CustomMarshaler.Write(__msg, giftItem);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// shopType and type are adjacent bytes, so a swapped pair goes unnoticed by the compiler.
        /// </summary>
        public bool GetItemShop(HostID remote, RmiContext rmiContext, Int64 accountIDX, byte shopType, byte type)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetItemShop);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, shopType);
            CustomMarshaler.Write(__msg, type);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX, then marketType as a byte; the same shape as GetOneTimeItem.
        /// </summary>
        public bool GetAvailableItemList(HostID remote, RmiContext rmiContext, Int64 accountIDX, byte marketType)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetAvailableItemList);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, marketType);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Same accountIDX-plus-byte layout as GetAvailableItemList.
        /// </summary>
        public bool GetOneTimeItem(HostID remote, RmiContext rmiContext, Int64 accountIDX, byte marketType)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetOneTimeItem);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, marketType);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// productID and billingData are adjacent strings written as given. Nothing here inspects
        /// or alters the billing text.
        /// </summary>
        public bool BuyItem(HostID remote, RmiContext rmiContext, Int64 accountIDX, byte shopType, string productID, string billingData)
        {
            Message __msg = new Message();
            __msg.Write(Common.BuyItem);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, shopType);
            CustomMarshaler.Write(__msg, productID);
            CustomMarshaler.Write(__msg, billingData);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX, then productID as a string.
        /// </summary>
        public bool BuyPotion(HostID remote, RmiContext rmiContext, Int64 accountIDX, string productID)
        {
            Message __msg = new Message();
            __msg.Write(Common.BuyPotion);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, productID);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// Sends only storeID as a byte.
        /// </summary>
        public bool GetHSPItemList(HostID remote, RmiContext rmiContext, byte storeID)
        {
            Message __msg = new Message();
            __msg.Write(Common.GetHSPItemList);
            CustomMarshaler.Write(__msg, storeID);
            return RmiSend(remote, rmiContext, __msg);
        }

        /// <summary>
        /// accountIDX, storeID, then productID as a string.
        /// </summary>
        public bool BuyHSPItem(HostID remote, RmiContext rmiContext, Int64 accountIDX, byte storeID, string productID)
        {
            Message __msg = new Message();
            __msg.Write(Common.BuyHSPItem);
            CustomMarshaler.Write(__msg, accountIDX);
            CustomMarshaler.Write(__msg, storeID);
            CustomMarshaler.Write(__msg, productID);
            return RmiSend(remote, rmiContext, __msg);
        }
    }
}
