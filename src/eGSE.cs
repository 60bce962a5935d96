/// <summary>
/// Reply result of the shop and Kakao invite calls.
/// </summary>
public enum eGSE : short
{
	SUCCESSED = 0,
}
