// Stand-in for Prime31's GooglePurchase: a purchase record of the Google Play billing stand-in.
public class GooglePurchase
{
	public string productId;
	public string purchaseToken;
	public string signature;
}
