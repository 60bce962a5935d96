/*
 * Reply signature delivering error, one Parts entry and friends as strings.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetPartInfoDelegate(HostID remote,RmiContext rmiContext,short error,Parts part, List<string> friends);
