/*
 * Reply with error, received gifts keyed by int and an Int64 list of excluded gifts.
 */
using UnityEngine;
using Nettention.Proud;
using System;
using System.Collections.Generic;

public delegate bool RequestAllGiftDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<int, Consume> gifts, List<Int64> excludeGifts);
