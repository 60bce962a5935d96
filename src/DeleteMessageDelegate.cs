/*
 * Same signature shape as DeleteGiftDelegate: remote, context and error only.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool DeleteMessageDelegate(HostID remote, RmiContext rmiContext, short error);
