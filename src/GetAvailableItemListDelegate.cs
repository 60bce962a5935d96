/*
 * Reply signature delivering error and a list of ShopItem entries.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetAvailableItemListDelegate(HostID remote, RmiContext rmiContext, short error,List<ShopItem> items);
