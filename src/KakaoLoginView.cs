// Stand-in for the Kakao SDK sample's Login view (no drawing here).
public class KakaoLoginView : KakaoBaseView
{
	public KakaoLoginView() : base(KakaoViewType.Login)
	{
	}
}
