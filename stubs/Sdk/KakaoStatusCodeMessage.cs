// Stand-in for the Kakao SDK's KakaoStatusCodeMessage: the text shown for a failed Kakao call.
public class KakaoStatusCodeMessage
{
	static readonly KakaoStatusCodeMessage instance = new KakaoStatusCodeMessage();

	public static KakaoStatusCodeMessage Instance { get { return instance; } }

	public string GetStatusCodeMessage(string status, string message)
	{
		return string.IsNullOrEmpty(message) ? status : message;
	}
}
