/*
 * Shared bundle state: page, bundle type, and coin counts.
 */
using UnityEngine;
public class BoxBundle : MonoBehaviour 
{
	public int currentCoinBoxPage;
	public CoinBoxBundleType bundleType;
	
	public int maxCoinCountInBundle;
	public int currentCoinCointInBundle;
}
