/*
 * Reply signature delivering error and a List of Friend entries.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetFriendListDelegate(HostID remote, RmiContext rmiContext, short error,List<Friend> friends);
