// Stand-in for the Kakao SDK sample's GameFriends view (no drawing here).
public class KakaoGameFriendsView : KakaoBaseView
{
	public KakaoGameFriendsView() : base(KakaoViewType.GameFriends)
	{
	}
}
