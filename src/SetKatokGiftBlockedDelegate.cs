/*
 * Reply with error, the Int64 accountIDX and a katokGiftBlocked byte.
 */
using UnityEngine;
using Nettention.Proud;
using System;

public delegate bool SetKatokGiftBlockedDelegate(HostID remote, RmiContext rmiContext, short error, Int64 accountIDX, byte katokGiftBlocked);
