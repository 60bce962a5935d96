// Stand-in for the Kakao SDK sample's screen views: each view only names its type; nothing is drawn.
public enum KakaoViewType { Login, Main, Friends, Leaderboard, Messages, GameFriends, Test }

public class KakaoBaseView
{
	public readonly KakaoViewType type;
	protected KakaoBaseView(KakaoViewType type) { this.type = type; }
}

public class KakaoLoginView : KakaoBaseView { public KakaoLoginView() : base(KakaoViewType.Login) { } }
public class KakaoMainView : KakaoBaseView { public KakaoMainView() : base(KakaoViewType.Main) { } }
public class KakaoFriendsView : KakaoBaseView { public KakaoFriendsView() : base(KakaoViewType.Friends) { } }
public class KakaoLeaderboardView : KakaoBaseView { public KakaoLeaderboardView() : base(KakaoViewType.Leaderboard) { } }
public class KakaoMessagesView : KakaoBaseView { public KakaoMessagesView() : base(KakaoViewType.Messages) { } }
public class KakaoGameFriendsView : KakaoBaseView { public KakaoGameFriendsView() : base(KakaoViewType.GameFriends) { } }
public class KakaoTestView : KakaoBaseView { public KakaoTestView() : base(KakaoViewType.Test) { } }
