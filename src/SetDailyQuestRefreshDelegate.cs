/*
 * Reply with error, the updated User and int-keyed Property entries.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool SetDailyQuestRefreshDelegate(HostID remote, RmiContext rmiContext, short error, User user,Dictionary<int,Property> props);
