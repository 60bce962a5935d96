using Nettention.Proud;
using System;
using System.Collections.Generic;

/// <summary>
/// Reply to summoning a monster from a coin: the new monster and the updated user.
/// </summary>
public delegate bool monsterSummonDelegate(HostID remote, RmiContext rmiContext, short error, Monster monster, User user);
