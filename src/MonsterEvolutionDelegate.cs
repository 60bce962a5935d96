/*
 * Reply with error, the Monster before and after, and int-keyed Consume entries.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool MonsterEvolutionDelegate(HostID remote, RmiContext rmiContext, short error, Monster bMonster, Monster aMonster, Dictionary<int, Consume> consumes);
