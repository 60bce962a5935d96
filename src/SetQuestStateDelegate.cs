/*
 * Same shape as SetQuestStartDelegate: error and a Property.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool SetQuestStateDelegate(HostID remote, RmiContext rmiContext, short error,Property property);
