/*
 * Parameterless void callback; a multicast instance runs each added method in order.
 */
using UnityEngine;
using Nettention.Proud;

public delegate void RefreshFriendTextInfo();
