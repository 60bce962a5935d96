// Stand-in for the Kakao SDK sample's Leaderboard view (no drawing here).
public class KakaoLeaderboardView : KakaoBaseView
{
	public KakaoLeaderboardView() : base(KakaoViewType.Leaderboard)
	{
	}
}
