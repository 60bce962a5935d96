/*
 * Reply signature delivering error and gifts as int-keyed Consume entries.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool RequestGiftDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<int, Consume> gifts);
