/*
 * Reply handler signature with the remote, RMI context and error only.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool SetAddFriendRequestDelegate(HostID remote, RmiContext rmiContext, short error);
