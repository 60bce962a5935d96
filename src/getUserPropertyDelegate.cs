using Nettention.Proud;
using System;
using System.Collections.Generic;

/// <summary>
/// Reply with the player's stored properties.
/// </summary>
public delegate bool getUserPropertyDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<int, Property> props);
