/*
 * Handler without an error code, carrying displayTime, type, msgType and a list of string values.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool ShortMessageDelegate(HostID remote, RmiContext rmiContext,short displayTime,byte type,short msgType,List<string> values);
