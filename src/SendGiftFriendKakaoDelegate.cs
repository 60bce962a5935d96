/*
 * Reply with error, friendKakaoIDX, a checkBlock byte, and an item classID and count.
 */
using UnityEngine;
using Nettention.Proud;
using System;

public delegate bool SendGiftFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error,Int64 friendKakaoIDX, byte checkBlock, int classID, short itemCount);
