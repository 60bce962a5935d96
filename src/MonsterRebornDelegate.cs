/*
 * Reply signature delivering error, a Monster and a Consume named Token.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool MonsterRebornDelegate(HostID remote, RmiContext rmiContext, short error, Monster monster, Consume Token);
