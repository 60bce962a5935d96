// Stand-in for the Kakao SDK sample's Main view (no drawing here).
public class KakaoMainView : KakaoBaseView
{
	public KakaoMainView() : base(KakaoViewType.Main)
	{
	}
}
