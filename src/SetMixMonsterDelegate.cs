/*
 * Reply with error, byte-keyed int lists, int-keyed Consume entries and a classid.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool SetMixMonsterDelegate(HostID remote, RmiContext rmiContext, short error,Dictionary<byte,List<int>> consumeList, Dictionary<int,Consume> consumes ,int classid);
