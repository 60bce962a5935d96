/*
 * Same shape as UpdateBPDelegate: error and a User.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool UpdateEnergyDelegate(HostID remote, RmiContext rmiContext, short error,User user);
