/*
 * Login reply signature: error, notice, user, Guid-keyed monsters, byte-keyed consume lists,
 * collection counts, consumes, properties, a quest flag and fp. It ends with deckBundle, a
 * byte-to-byte-to-Guid map.
 */
using UnityEngine;
using Nettention.Proud;
using System;
using System.Collections.Generic;

public delegate bool LoginFbGpDelegate(HostID remote, RmiContext rmiContext, short error,string notice,User user,Dictionary<Guid,Monster> monsters,Dictionary<byte,List<int>> consumeList, Dictionary<int,short> collectionList,Dictionary<int,Consume> consumes, Dictionary<int, Property> props,bool bQuest,short fp,Dictionary<byte,Dictionary<byte,Guid>> deckBundle);
