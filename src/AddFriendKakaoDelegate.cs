/*
 * Reply handler signature reporting an error code and how many friends were added.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool AddFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error,int addCount);
