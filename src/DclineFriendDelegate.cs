/*
 * Reply handler signature carrying only the RMI context and an error code.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool DclineFriendDelegate(HostID remote, RmiContext rmiContext, short error);
