/*
 * Reply handler signature carrying an error code and the affected friendKakaoIDX.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool AddFriendFromFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error,long friendKakaoIDX);
