/*
 * Unknown is 0 and each later member adds one. Inserting or reordering members renumbers every
 * member after that point, and any int cast depends on this order.
 */
using UnityEngine;

public enum KakaoAction {
	Unknown = 0,
	Init,
	Authorized,
	Login,
	LoginWebview,
	LocalUser,
	Friends,
	SendMessage,
	SendImageMessage,
	SendInviteImageMessage,
	PostToKakaoStory,
	Logout,
	Unregister,
	Token,
	ShowAlertMessage,
	Test,
	LoadGameInfo,
	LoadGameUserInfo,
	UpdateUser,
	UseHeart,
	UpdateResult,
	UpdateMultipleResults,
	LoadLeaderboard,
	BlockMessage,
	SendGameMessage,
	SendInviteGameMessage,
	LoadGameFriends,
	LoadGameMessages,
	AcceptGameMessage,
	AcceptAllGameMessages,
	DeleteUser,
};
