using Nettention.Proud;
using System;
using System.Collections.Generic;

/// <summary>
/// Reply to Login2: notice, user, monsters, collection, consumables, properties, quest flag and friend points.
/// </summary>
public delegate bool login2Delegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, Dictionary<Guid, Monster> monsters, Dictionary<byte, List<int>> consumeList, Dictionary<int, short> collectionList, Dictionary<int, Consume> consumes, Dictionary<int, Property> props, bool bQuest, short fp);
