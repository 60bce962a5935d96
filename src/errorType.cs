/// <summary>
/// The error code of the server replies (the short error of each S2C call). Screens name success
/// in five ways; all of them are 0.
/// </summary>
public enum errorType : short
{
	NoError = 0,
	Success = 0,
	SUCCESS = 0,
	OK = 0,
	ERROR_TYPE_NONE = 0,
	UnknownError = 1,
	NotEnoughBattlePoint = 2,
	BPLimitOver = 3,
	TowerChallengeLimit = 4,
	FloorCantEnter = 5,
	DeathMonster = 6,
	NotMyMonsterCoin = 7,
	ItemGiving = 8,
	ItemOverFlow = 9,
	AlreadyUsingNick = 10,
	WrongRegEx = 11,
	NoEnrollUser = 12,
	AlreadyRequestFriend = 13,
	AlreadyFullFriendLimit = 14,
	AlreadyFullTargetFriendLimit = 15,
	WrongFriendDelLimitTime = 16,
	FriendCooltimeNotFinished = 17,
	KakaoGiftCoolTime = 18,
}
