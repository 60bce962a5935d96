/*
 * Reply signature delivering error and Property entries keyed by int.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetDailyQuestListDelegate(HostID remote, RmiContext rmiContext, short error,Dictionary<int,Property> props);
