// Stand-in for the Kakao SDK sample's view base: kakaoTalkPlatformImp keeps one view per KakaoViewType (here, as the enum is the game's own).
public class KakaoBaseView
{
	public KakaoViewType type;

	public KakaoBaseView(KakaoViewType type)
	{
		this.type = type;
	}
}
