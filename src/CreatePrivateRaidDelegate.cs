/*
 * Reply signature with error, the created RaidList and its Parts list.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool CreatePrivateRaidDelegate(HostID remote,RmiContext rmiContext, short error,RaidList raidList,List<Parts> raidParts);
