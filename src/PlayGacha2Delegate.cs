/*
 * Reply with error, the list of Consume results and the gachaID.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool PlayGacha2Delegate(HostID remote, RmiContext rmiContext, short error,List<Consume> consumeList, int gachaID);
