/*
 * Adapts a TStore purchase binding to IAPManager's listener interface. Init creates the binding
 * from a prefab and registers two result callbacks. RequestProduct saves the caller's delegate and
 * product ID, then starts the purchase. The first callback to fire hands the result to that
 * delegate and clears it.
 */
using UnityEngine;

public class IAPListnerTStore : IAPManager.IIAPListner
{
	IAPManager.DelegateOnFinishedProductRequest del;
	private TStoreBinding tstoreBinding;
	private string currentSKU = string.Empty;

	#region Request Product
	public bool RequestProduct (string productID, IAPManager.DelegateOnFinishedProductRequest del)
	{
		this.del = del;
		currentSKU = productID;
		tstoreBinding.RequestPurchase( productID );
		return true;
	}
	#endregion
	#region Init
	public void Init ()
	{
		if( GameObject.Find("TStoreBinding") != null )
		{
			return;
		}
		
		// 스토어바인딩 생성
		GameObject tstoreGameObj = GameObject.Instantiate(Resources.Load("Prefab/TStore/TStoreBinding")) as GameObject;
		tstoreGameObj.name = "TStoreBinding";
		tstoreBinding = tstoreGameObj.GetComponent<TStoreBinding>();
		tstoreBinding.Init( PurchaseRequestComplete, PurchaseRequestFailed);
	}
	#endregion
	
	#region PreDest
	public void PreDest ()
	{
	}
	#endregion
	
	public void PurchaseRequestComplete( string data ) {
		if( del == null ) { return; }
		
		del(true, currentSKU, data, null);
		// Clearing the delegate means a later callback with no new request in between does
		// nothing.
		del = null;
	}
	
	public void PurchaseRequestFailed( string data ) {
		if( del == null ) { return; }
		
		del(false, null, null, data);
		del = null;
	}
}
