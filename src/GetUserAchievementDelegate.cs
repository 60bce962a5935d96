/*
 * Same shape as GetQuestListDelegate: error and int-keyed Property entries.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetUserAchievementDelegate(HostID remote, RmiContext rmiContext, short error,Dictionary<int,Property> props);
