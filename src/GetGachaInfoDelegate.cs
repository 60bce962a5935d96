/*
 * Reply signature delivering error and a single User object.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool GetGachaInfoDelegate(HostID remote, RmiContext rmiContext, short error, User user);
