/*
 * Reply with error, rank, a RaidList list, and pos out of totalUser.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetRaidListDelegate(HostID remote, RmiContext rmiContext, short error, short rank, List<RaidList> raidList,int pos,int totalUser);
