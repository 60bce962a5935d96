/*
 * Declares BattleFailDelegate, a reply signature carrying error and monsters keyed by Guid.
 */
using UnityEngine;
using Nettention.Proud;
using System;
using System.Collections.Generic;

public delegate bool BattleFailDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<Guid,Monster> monsters);
