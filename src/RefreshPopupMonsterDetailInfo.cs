/*
 * Parameterless void callback; though shaped like RefreshFriendTextInfo, instances of the two
 * types aren't interchangeable.
 */
using UnityEngine;
using Nettention.Proud;

public delegate void RefreshPopupMonsterDetailInfo();
