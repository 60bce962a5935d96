/*
 * Reply signature delivering error, a Guid internalToken and the Int64 accountIDX.
 */
using UnityEngine;
using Nettention.Proud;
using System;

public delegate bool GetTokenCheckFbGpDelegate(HostID remote, RmiContext rmiContext, short error,Guid internalToken,Int64 accountIDX);
