/*
 * Reply signature with error, gifts keyed by Int64 and a totalRow count.
 */
using UnityEngine;
using Nettention.Proud;
using System;
using System.Collections.Generic;

public delegate bool GetGiftListDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<Int64, Gift> gifts, int totalRow);
