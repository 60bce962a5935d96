/*
 * Same as ReloginTStore2Delegate without deckBundle, matching LoginTStoreDelegate's parameters.
 */
using UnityEngine;
using Nettention.Proud;
using System;
using System.Collections.Generic;

public delegate bool ReloginTStoreDelegate(HostID remote, RmiContext rmiContext, short error,string notice,User user,Dictionary<Guid,Monster> monsters,Dictionary<byte,List<int>> consumeList, Dictionary<int,short> collectionList,Dictionary<int,Consume> consumes, Dictionary<int, Property> props,bool bQuest,short fp);
