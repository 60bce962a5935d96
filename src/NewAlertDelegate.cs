/*
 * Handler signature with no error code, carrying a flag byte and an Int64 idx.
 */
using UnityEngine;
using Nettention.Proud;
using System;

public delegate bool NewAlertDelegate(HostID remote, RmiContext rmiContext,byte flag,Int64 idx);
