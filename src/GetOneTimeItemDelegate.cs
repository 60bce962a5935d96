/*
 * Reply describing one offer: productID, classID, count, prices as strings, bonus item and
 * expireTime.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool GetOneTimeItemDelegate(HostID remote, RmiContext rmiContext, short error,string productID,int classID,int count,string price,string discountPrice,int bonusItemClassID, short bonusItemCount,int expireTime);
