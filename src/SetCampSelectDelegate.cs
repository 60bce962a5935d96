/*
 * Reply signature delivering error and a single Monster.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool SetCampSelectDelegate(HostID remote, RmiContext rmiContext, short error,Monster monster);
