/*
 * Reply signature delivering error and a single Consume.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool GetOntimeEventInfoDelegate(HostID remote, RmiContext rmiContext, short error, Consume consume);
