/*
 * Reply with error, the resulting short bp and a Consume.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool UseBpPotionDelegate(HostID remote, RmiContext rmiContext, short error,short bp,Consume consume);
