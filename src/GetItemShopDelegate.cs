/*
 * Same shape as GetAvailableItemListDelegate: error plus a ShopItem list.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetItemShopDelegate(HostID remote, RmiContext rmiContext, short error,List<ShopItem> items);
