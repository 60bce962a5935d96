/*
 * Login is 0 and the values count up in declaration order.
 */
using UnityEngine;

public enum KakaoViewType {
	Login = 0,
	Main,
	Friends,
	Leaderboard,
	Messages,
	GameFriends,
	Test,
};
