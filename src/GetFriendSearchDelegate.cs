/*
 * Same shape as GetFriendListDelegate, returning a Friend list with error.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetFriendSearchDelegate(HostID remote, RmiContext rmiContext, short error,List<Friend> friends);
