/*
 * Handler signature with only the remote and RMI context; no error code is passed.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool ReadMessageDelegate(HostID remote, RmiContext rmiContext);
