/*
 * Reply signature carrying error and a delCount of removed friends.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool DelFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error,int delCount);
