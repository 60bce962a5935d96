/*
 * Reply signature carrying error plus the numInvite and numSignup counts.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool EventFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error, int numInvite, int numSignup);
