/*
 * Battle result reply signature. It carries error, last floor, reward, a level-up flag with user,
 * raid and monster IDs, friend, Guid-keyed monsters and int-keyed level-up rewards.
 */
using UnityEngine;
using Nettention.Proud;
using System;
using System.Collections.Generic;

public delegate bool BattleResultDelegate(HostID remote, RmiContext rmiContext, short error, byte lastFloor,Consume reward,bool levelUp,User user,int raidID,int monsterID,Friend friend,Dictionary<Guid,Monster> monsters, Dictionary<int, Consume> lvlupReward);
