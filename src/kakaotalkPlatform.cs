using UnityEngine;
using kakao;

/// <summary>
/// Each call forwards to the adapter from getExtPlatformImp() and returns its result unchanged, so
/// behaviour depends entirely on that adapter.
/// </summary>
internal class kakaoTalkPlatform : externalPlatform
{
	 public override bool init() { return getExtPlatformImp().initImp(); }
	// 인증여부 확인
	public override bool authorized() { return getExtPlatformImp().authorizedImp(); }
	// 로그인 창열기
	public override bool login() { return getExtPlatformImp().loginImp(); }
	// 로그인 창열기
	public override bool loginWithWebview() { return getExtPlatformImp().loginWithWebviewImp(); }
	// 사용자 정보 확인
	public override bool localUser() { return getExtPlatformImp().localUserImp(); }
	// 사용자 친구목록 확인 : 등록되어있지 않으면 등록 시도
	public override bool friends() { return getExtPlatformImp().friendsImp(); }
	// 카카오톡 메시지 보내기 : 메시지 보내기창을 연후에 bool값 리턴함
	public override bool sendMessage(System.Object objParam) { return getExtPlatformImp().sendMessageImp(objParam); }
	// 카카오톡 이미지 메시지 보내기 : 메시지 보내기창을 연후에 bool값 리턴함
	public override bool sendImageMessage(System.Object objParam) { return getExtPlatformImp().sendImageMessageImp(objParam); }
	// 카카오톡 이미지 메시지 초대하기 : 메시지 보내기창을 연후에 bool값 리턴함
	public override bool sendInviteImageMessage(System.Object objParam) { return getExtPlatformImp().sendInviteImageMessageImp(objParam); }

	// 소셜네트워크 : 카카오스토리 보내기 : 보내기 창을 연 후에 bool값 리턴
	public override bool postToSNS() { return getExtPlatformImp().postToSNSImp(); }
	// 로그아웃
	public override bool logout() { return getExtPlatformImp().logoutImp(); }
	// 로그아웃 및 사용자정보 삭제
	public override bool unregister() { return getExtPlatformImp().unregisterImp(); }
	// alert 메시지 표시
	public override bool showAlertMessage() { return getExtPlatformImp().showAlertMessageImp(); }
	// 게임정보 요청
	public override bool loadGameInfo() { return getExtPlatformImp().loadGameInfoImp(); }
	// 게임회원정보 보기
	public override bool loadGameUserInfo() { return getExtPlatformImp().loadGameUserInfoImp(); }
	// 게임회원정보 기록
	public override bool updateUser(System.Object objParam) { return getExtPlatformImp().updateUserImp(objParam); }
	// 하트 소비
	public override bool useHeart() { return getExtPlatformImp().useHeartImp(); }
	// 점수 기록 : 반드시 HandlerResult를 통해 결과를 확인해야 합니다. 특히 Nick이름을 변경을 고려한다면 반드시 getGameUserInfo 와 함께 사용되어야 합니다.
	public override bool updateResult() { return getExtPlatformImp().updateResultImp(); }
	// 멀티 점수기록 : 처리한계가 50개 이므로 명심합니다, 반드시 HandlerResult를 통해 결과를 확인해야 합니다. 특히 Nick이름을 변경을 고려한다면 반드시 getGameUserInfo 와 함께 사용되어야 합니다.
	public override bool updateMultipleResults() { return getExtPlatformImp().updateMultipleResultsImp(); }
	// 리더보드 요청
	public override bool loadLeaderboard() { return getExtPlatformImp().loadLeaderboardImp(); }
	// 메시지 요청거부
	public override bool blockMessage() { return getExtPlatformImp().blockMessageImp(); }
	// 카카오 게임톡 메시지 보내기 : 게임톡 메시지 보내기창을 연후에 bool값 리턴함
	public override bool sendGameMessage(System.Object objParam) { return getExtPlatformImp().sendGameMessageImp(objParam); }
	// 카카오 게임톡 메시지 초대하기 :  게임톡 메시지 초대보내기창을 연후에 bool값 리턴함
	public override bool sendInviteGameMessage(System.Object objParam) { return getExtPlatformImp().sendInviteGameMessageImp(objParam); }
	// 받은 메시지함에서 메시지 수락하기 : 게임톡 수령 처리
	public override bool acceptGameMessage() { return getExtPlatformImp().acceptGameMessageImp(); }
	// 친구목록 요청
	public override bool loadGameFriends() { return getExtPlatformImp().loadGameFriendsImp(); }
	// 받은 메시지함 요청
	public override bool loadGameMessages() { return getExtPlatformImp().loadGameMessagesImp(); }
	// 게임톡 : 받은 메시지함에서 모든 메시지 수락하기 : 게임톡 수령 처리
	public override bool acceptAllGameMessages() { return getExtPlatformImp().acceptAllGameMessagesImp(); }
	// 회원탈퇴
	public override bool deleteUser() { return getExtPlatformImp().deleteUserImp(); }

	// 액세스 토큰 업데이트
	public override bool updateTokenCache() { return getExtPlatformImp().updateTokenCacheImp(); }
	// 액세스 토큰 유무 검사
	public override bool hasValidTokenCache() { return getExtPlatformImp().hasValidTokenCacheImp(); }
	
	// 카카오 테스트
	public override bool test() { return getExtPlatformImp().testImp(); }
	// 카카오톡 친구목록 요청(권한 획득한 것 확인 되었다는 전제:Delegate버전 추가)
	public override bool requestExternalFriendWithDelegate(getFriendSuccessDelegate successDel, getFriendErrorDelegate errorDel)
	{
		// The adapter's return value is discarded; this method always reports true, and results
		// arrive only through the two delegates.
		getExtPlatformImp().requestExternalFriendWithDelegateImp(successDel, errorDel);
		return true;
	}


}
