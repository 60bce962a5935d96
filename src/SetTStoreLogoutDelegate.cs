/*
 * Reply signature delivering error and the Int64 accountIDX.
 */
using UnityEngine;
using Nettention.Proud;
using System;

public delegate bool SetTStoreLogoutDelegate(HostID remote, RmiContext rmiContext, short error, Int64 accountIDX);
