/*
 * Same shape as RefreshBpDelegate, with energy in place of bp.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool RefreshEnergyDelegate(HostID remote, RmiContext rmiContext, short error,int token,short energy);
