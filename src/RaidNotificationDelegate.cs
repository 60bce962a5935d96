/*
 * Reply with error and int lists keyed by byte.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool RaidNotificationDelegate(HostID remote, RmiContext rmiContext, short error,Dictionary<byte,List<int>> raidList);
