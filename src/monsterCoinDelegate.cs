using Nettention.Proud;
using System;
using System.Collections.Generic;

/// <summary>
/// Reply to granting a monster coin: the coin's item ID, class and new count.
/// </summary>
public delegate bool monsterCoinDelegate(HostID remote, RmiContext rmiContext, short error, Guid itemIDX, int classID, int itemCount);
