using Nettention.Proud;
using System;
using System.Collections.Generic;

/// <summary>
/// Reply with the gem field: gem counts, energy and the energy recharge time.
/// </summary>
public delegate bool fieldInfoDelegate(HostID remote, RmiContext rmiContext, short error, short air, short earth, short fire, short soul, short water, short energy, short maxEnergy, int rechargeTime);
