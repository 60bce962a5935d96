/*
 * Reply signature delivering error plus an ip string and port number.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool GetServerInfoDelegate(HostID remote, RmiContext rmiContext, short error, string ip, int port);
