/*
 * Generic reply signature delivering error and one Consume.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool ItemDelegate(HostID remote, RmiContext rmiContext, short error,Consume consume);
