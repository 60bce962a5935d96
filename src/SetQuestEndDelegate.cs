/*
 * Reply with error, a level-up flag, User, a Consume, a Property and int-keyed level-up rewards.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool SetQuestEndDelegate(HostID remote, RmiContext rmiContext, short error, bool levelUp, User user, Consume consume,Property property, Dictionary<int,Consume> lvlupReward);
