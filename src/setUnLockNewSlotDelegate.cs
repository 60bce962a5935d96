using Nettention.Proud;
using System;
using System.Collections.Generic;

/// <summary>
/// Reply to unlocking a monster slot, returning the updated user.
/// </summary>
public delegate bool setUnLockNewSlotDelegate(HostID remote, RmiContext rmiContext, short error, User user);
