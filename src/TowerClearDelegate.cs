/*
 * Reply with error, a Consume named token and a Property.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool TowerClearDelegate(HostID remote, RmiContext rmiContext, short error,Consume token,Property prop);
