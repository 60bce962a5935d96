/*
 * Reply signature delivering error and an int tokenCount.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool addTokenDelegate(HostID remote, RmiContext rmiContext, short error,int tokenCount);
