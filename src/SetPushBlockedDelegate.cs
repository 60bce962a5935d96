/*
 * Same shape as GetPushBlockedDelegate: error, accountIDX and a pushBlocked byte.
 */
using UnityEngine;
using Nettention.Proud;
using System;

public delegate bool SetPushBlockedDelegate(HostID remote, RmiContext rmiContext, short error, Int64 accountIDX, byte pushBlocked);
