// Stand-in for the Kakao SDK's KakaoResponseHandler: the answer delegates of the message sends.
using UnityEngine;

public class KakaoResponseHandler : MonoBehaviour
{
	public delegate void delegateSendMessageComplete();
	public delegate void delegateSendMessageError(string status, string message);
	public delegate void delegateSendImageMessageComplete();
	public delegate void delegateSendImageMessageError(string status, string message);
	public delegate void delegateSendInviteImageMessageComplete();
	public delegate void delegateSendInviteImageMessageError(string status, string message);
	public delegate void delegateSendGameMessageComplete();
	public delegate void delegateSendGameMessageError(string status, string message);
	public delegate void delegateSendInviteGameMessageComplete();
	public delegate void delegateSendInviteGameMessageError(string status, string message);

	static KakaoResponseHandler instance;

	public static KakaoResponseHandler Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject("KakaoResponseHandler").AddComponent<KakaoResponseHandler>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}
}
