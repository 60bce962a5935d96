/*
 * Reply with error, the signupFriends KatokFriend list, numSignup, and an item classID and count.
 */
using UnityEngine;
using Nettention.Proud;
using System.Collections.Generic;

public delegate bool SignupFriendKakaoDelegate(HostID remote, RmiContext rmiContext, short error, List<KatokFriend> signupFriends, int numSignup, int classID, short itemCount);
