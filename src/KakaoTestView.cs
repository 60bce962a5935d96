// Stand-in for the Kakao SDK sample's Test view (no drawing here).
public class KakaoTestView : KakaoBaseView
{
	public KakaoTestView() : base(KakaoViewType.Test)
	{
	}
}
