/*
 * Reply with error, a device byte, a version string and a newVersion byte.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool RequestVersionInfoDelegate(HostID remote, RmiContext rmiContext, short error, byte device, string version, byte newVersion);
