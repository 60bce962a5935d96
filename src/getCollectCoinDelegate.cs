using Nettention.Proud;
using System;
using System.Collections.Generic;

/// <summary>
/// Reply with the collection book (coin class IDs by kind) and the owned consumables.
/// </summary>
public delegate bool getCollectCoinDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<byte, List<int>> consumeList, Dictionary<int, Consume> consumes);
