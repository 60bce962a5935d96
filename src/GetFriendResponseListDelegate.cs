/*
 * Same shape as GetFriendListDelegate: error and a Friend list.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetFriendResponseListDelegate(HostID remote, RmiContext rmiContext, short error,List<Friend> friends);
