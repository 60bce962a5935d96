/*
 * Reply signature with error, a Tower, plus ptg, pos and totalUser.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool GetEventTowerInfoDelegate(HostID remote,RmiContext rmiContext, short error,Tower tower,short ptg,int pos,int totalUser);
