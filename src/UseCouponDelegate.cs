/*
 * Reply with error, an int item and a short count.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool UseCouponDelegate(HostID remote, RmiContext rmiContext, short error,int item,short count);
