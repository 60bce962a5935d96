// Stand-in for the Kakao SDK sample's Messages view (no drawing here).
public class KakaoMessagesView : KakaoBaseView
{
	public KakaoMessagesView() : base(KakaoViewType.Messages)
	{
	}
}
