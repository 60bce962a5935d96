/*
 * Reply signature delivering error, the User and a list of Tower entries.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool JoinBattleDelegate(HostID remote, RmiContext rmiContext, short error, User user, List<Tower> tower);
