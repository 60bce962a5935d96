/*
 * Same shape as SetDelFriendDelegate: error and a User.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool SetFriendResponseDelegate(HostID remote, RmiContext rmiContext, short error, User user);
