/*
 * Reply signature delivering error and an int costumeID.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool SetTianaCostumeSelectDelegate(HostID remote, RmiContext rmiContext, short error,int costumeID);
