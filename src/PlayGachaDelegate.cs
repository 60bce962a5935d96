/*
 * Reply with error, a single Consume result and the gachaID.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool PlayGachaDelegate(HostID remote, RmiContext rmiContext, short error, Consume consume,int gachaID);
