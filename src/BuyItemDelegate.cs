/*
 * Purchase reply signature returning error, the updated user and a Consume.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool BuyItemDelegate(HostID remote, RmiContext rmiContext, short error, User user, Consume consume);
