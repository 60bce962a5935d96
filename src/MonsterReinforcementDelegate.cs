/*
 * Same shape as MonsterEvolutionDelegate: error, the Monster before and after, and Consume
 * entries.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool MonsterReinforcementDelegate(HostID remote, RmiContext rmiContext, short error, Monster bMonster, Monster aMonster, Dictionary<int, Consume> consumes);
