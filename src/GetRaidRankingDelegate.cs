/*
 * Reply signature delivering error and a short rank value.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool GetRaidRankingDelegate(HostID remote, RmiContext rmiContext, short error,short rank);
