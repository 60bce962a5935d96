/*
 * Reply with error, friendCount, and three Int64 lists for new messages, new gifts and invites.
 */
using UnityEngine;
using Nettention.Proud;
using System;
using System.Collections.Generic;

public delegate bool GetUserNewMessageListDelegate(HostID remote, RmiContext rmiContext, short error, int friendCount, List<Int64> newMessage, List<Int64> newGift, List<Int64> inviteFriendList);
