/*
 * Reply signature delivering error and a list of EventTowerItem entries.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetOldEventTowerListDelegate(HostID remote, RmiContext rmiContext, short error,List<EventTowerItem> towerList);
