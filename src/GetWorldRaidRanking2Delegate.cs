/*
 * Paged ranking reply: error, pos, Int64 totalDamage, current and total page, and RaidRankItem
 * rows.
 */
using UnityEngine;
using Nettention.Proud;
using System;
using System.Collections.Generic;

public delegate bool GetWorldRaidRanking2Delegate(HostID remote, RmiContext rmiContext, short error,int pos,Int64 totalDamage,int curpage,int totalpage,List<RaidRankItem> rankingList);
