/*
 * Reply with error, User, byte-keyed int lists, and int-keyed Consume and Property entries.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool SetTutorialStateDelegate(HostID remote, RmiContext rmiContext, short error,User user, Dictionary<byte,List<int>> consumeList, Dictionary<int,Consume> consumes, Dictionary<int,Property> props);
