/*
 * Reply signature delivering error and the log as one string.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool GetRaidLogDelegate(HostID remote, RmiContext rmiContext, short error,string log);
