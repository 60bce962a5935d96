/*
 * Reply handler signature carrying error, current and maximum energy, and rechargeTime.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool AddGemDelegate(HostID remote, RmiContext rmiContext, short error,short energy, short maxEnergy, int rechargeTime);
