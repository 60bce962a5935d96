/*
 * Reply signature delivering error and the nickName string.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool SetUserNickNameDelegate(HostID remotes, RmiContext rmiContext, short error, string nickName);
