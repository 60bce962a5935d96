/*
 * Same shape as GetDailyQuestListDelegate: error and int-keyed Property entries.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetQuestListDelegate(HostID remote, RmiContext rmiContext, short error,Dictionary<int,Property> props);
