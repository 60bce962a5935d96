/*
 * Reply signature with error, the Int64 accountIDX and a pushBlocked byte.
 */
using UnityEngine;
using Nettention.Proud;
using System;

public delegate bool GetPushBlockedDelegate(HostID remote, RmiContext rmiContext, short error, Int64 accountIDX, byte pushBlocked);
