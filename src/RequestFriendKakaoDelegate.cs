/*
 * Reply signature delivering error and a list of KatokFriend entries.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool RequestFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error,List<KatokFriend> katokFriends);
