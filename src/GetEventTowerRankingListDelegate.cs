/*
 * Paged ranking reply: error, pos and floor, current and total page, and TowerRankItem rows.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool GetEventTowerRankingListDelegate(HostID remote, RmiContext rmiContext, short error,int pos,int floor,int curpage,int totalpage,List<TowerRankItem> rankingList);
