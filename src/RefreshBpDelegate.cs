/*
 * Reply with error, an int token value and a short bp.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool RefreshBpDelegate(HostID remote, RmiContext rmiContext, short error,int token,short bp);
