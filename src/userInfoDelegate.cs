using Nettention.Proud;
using System;
using System.Collections.Generic;

/// <summary>
/// Reply with the player's user record.
/// </summary>
public delegate bool userInfoDelegate(HostID remote, RmiContext rmiContext, short error, User user);
