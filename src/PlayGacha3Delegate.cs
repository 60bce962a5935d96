/*
 * Adds mileage and a reward classID and count to PlayGacha2Delegate's parameters.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool PlayGacha3Delegate(HostID remote, RmiContext rmiContext, short error,List<Consume> consumeList, int gachaID, int mileage, int rewardClassID, int rewardCount);
