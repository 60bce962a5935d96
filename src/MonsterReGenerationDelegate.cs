/*
 * Reply signature delivering error and a Consume named Token.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool MonsterReGenerationDelegate(HostID remote, RmiContext rmiContext, short error,Consume Token);
