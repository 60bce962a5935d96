/*
 * Same shape as SetTStoreLogoutDelegate: error and accountIDX.
 */
using UnityEngine;
using Nettention.Proud;
using System;

public delegate bool SetTStorePWDelegate(HostID remote, RmiContext rmiContext, short error,Int64 accountIDX);
