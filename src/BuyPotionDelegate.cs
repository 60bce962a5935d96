/*
 * Same shape as BuyItemDelegate: error, updated user and a Consume.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool BuyPotionDelegate(HostID remote, RmiContext rmiContext, short error, User user, Consume consume);
