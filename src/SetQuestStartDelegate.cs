/*
 * Reply signature delivering error and a Property.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool SetQuestStartDelegate(HostID remote, RmiContext rmiContext, short error,Property property);
