// Stand-in for the Kakao SDK sample's Friends view (no drawing here).
public class KakaoFriendsView : KakaoBaseView
{
	public KakaoFriendsView() : base(KakaoViewType.Friends)
	{
	}
}
