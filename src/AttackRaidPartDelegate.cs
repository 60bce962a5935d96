/*
 * Raid-part attack reply signature. It carries error, a level-up flag with the updated user,
 * damage, exp and part state. It also carries int-keyed rewards and pos out of totalUser.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool AttackRaidPartDelegate(HostID remote,RmiContext rmiContext, short error,bool isLevelUp,User user,int damage,int exp,Parts part,byte raidState,Dictionary<int, Consume> lvlupReward,byte isFirstAttack,short ptg,int pos,int totalUser);
