/*
 * Raid reply: error, RaidList, a phase byte, a Parts list, and ptg, pos and totalUser.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetRaidInfoDelegate(HostID remote,RmiContext rmiContext, short error,RaidList raidList,byte phase,List<Parts> raidParts,short ptg,int pos,int totalUser);
