/*
 * Reply signature delivering error and the updated User.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool RemoveMonsterDelegate(HostID remote, RmiContext rmiContext, short error, User user);
