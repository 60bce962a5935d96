/*
 * Reply signature with error, Messages keyed by Int64, and totalRow, mirroring
 * GetGiftListDelegate.
 */
using UnityEngine;
using Nettention.Proud;
using System;
using System.Collections.Generic;

public delegate bool GetMessageListDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<Int64,Messages> messages, int totalRow);
