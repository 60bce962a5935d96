/*
 * Reply signature delivering error and a list of ServerEventData entries.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetServerEventDataListDelegate(HostID remote, RmiContext rmiContext, short error,List<ServerEventData> serverEventDataList);
