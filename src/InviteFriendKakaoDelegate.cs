/*
 * Reply with error, the invited KatokFriend, numInvite, and an item classID with count.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool InviteFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error, KatokFriend katokFriend, int numInvite, int classID, short itemCount);
