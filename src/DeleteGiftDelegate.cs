/*
 * Reply handler signature carrying only the remote, the RMI context and error.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool DeleteGiftDelegate(HostID remote, RmiContext rmiContext, short error);
