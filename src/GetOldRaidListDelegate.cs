/*
 * Reply signature delivering error and a list of RaidListItem entries.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetOldRaidListDelegate(HostID remote, RmiContext rmiContext, short error,List<RaidListItem> raidList);
