/*
 * Reply signature delivering error and a list of Friend entries.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetBattleFriendListDelegate(HostID remote, RmiContext rmiContext, short error,List<Friend> friends);
