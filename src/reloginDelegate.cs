using Nettention.Proud;
using System;
using System.Collections.Generic;

/// <summary>
/// Reply to Relogin; carries the same data as a Login2 reply.
/// </summary>
public delegate bool reloginDelegate(HostID remote, RmiContext rmiContext, short error, string notice, User user, Dictionary<Guid, Monster> monsters, Dictionary<byte, List<int>> consumeList, Dictionary<int, short> collectionList, Dictionary<int, Consume> consumes, Dictionary<int, Property> props, bool bQuest, short fp);
