/*
 * Reply signature delivering error and an int potionCount.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool addPotionDelegate(HostID remote, RmiContext rmiContext, short error,int potionCount);
