using Nettention.Proud;
using System;
using System.Collections.Generic;

/// <summary>
/// Reply to storing a player property; only the error code comes back.
/// </summary>
public delegate bool setUserPropertyDelegate(HostID remote, RmiContext rmiContext, short error);
