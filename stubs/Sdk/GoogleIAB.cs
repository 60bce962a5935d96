// Stand-in for Prime31's GoogleIAB (Google Play billing): answers unpaid through GoogleIABManager's events.
public static class GoogleIAB
{
	/// <summary>
	/// Billing answers unpaid: a purchase fails as not paid. Only a test's own call sets this to true
	/// (a purchase then succeeds with a test token); nothing in the game or the Player sets it.
	/// </summary>
	public static bool PayForTests;

	public static void init(string publicKey)
	{
		GoogleIABManager.AnswerInit();
	}

	public static void queryInventory(string[] skus)
	{
		GoogleIABManager.AnswerQueryInventory();
	}

	public static void purchaseProduct(string sku, string developerPayload)
	{
		GoogleIABManager.AnswerPurchase(sku, PayForTests);
	}

	public static void consumeProduct(string sku)
	{
		GoogleIABManager.AnswerConsume(sku);
	}

	public static void consumeProducts(string[] skus)
	{
		foreach (string sku in skus)
			GoogleIABManager.AnswerConsume(sku);
	}
}
