// Stand-in for the Kakao SDK's KakaoLocalUser: filled from LocalPlayer.txt when KakaoNativeExtension.LocalUser answers.
public class KakaoLocalUser
{
	static readonly KakaoLocalUser instance = new KakaoLocalUser();

	public static KakaoLocalUser Instance { get { return instance; } }

	public string userId;
	public string nickName;
	public string profileImageUrl;
	public bool messageBlocked;
}
