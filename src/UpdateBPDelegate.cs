/*
 * Reply signature delivering error and the updated User.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool UpdateBPDelegate(HostID remote, RmiContext rmiContext, short error,User user);
