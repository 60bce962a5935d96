/*
 * Reply signature carrying error and the affected friendKakaoIDX.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool DelFriendFromFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error,long friendKakaoIDX);
