/*
 * Reply signature returning error and an updated User object.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool FrinedSendBPDelegate(HostID remote, RmiContext rmiContext, short error,User user);
