using Nettention.Proud;
using System;
using System.Collections.Generic;

/// <summary>
/// Reply to a monster state change: the updated user and monsters.
/// </summary>
public delegate bool setMonsterStateDelegate(HostID remote, RmiContext rmiContext, short error, User user, Dictionary<Guid, Monster> monsters);
