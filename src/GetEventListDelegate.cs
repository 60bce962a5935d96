/*
 * Reply signature delivering error and EventInfo entries keyed by int.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetEventListDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<int, EventInfo> events);
