/*
 * Same as LoginTStore2Delegate without the final deckBundle parameter, so a handler for one can't
 * be assigned to the other.
 */
using UnityEngine;
using Nettention.Proud;
using System;
using System.Collections.Generic;

public delegate bool LoginTStoreDelegate(HostID remote, RmiContext rmiContext, short error,string notice,User user,Dictionary<Guid,Monster> monsters,Dictionary<byte,List<int>> consumeList, Dictionary<int,short> collectionList,Dictionary<int,Consume> consumes, Dictionary<int, Property> props,bool bQuest,short fp);
