/*
 * Creates a single persistent IAPManager object on first access. It picks a store listener from
 * MT2's service type, TStore or otherwise Google Play, and initialises that listener at once.
 * Purchase requests pass straight to the listener. On quit, the listener's PreDest runs before the
 * instance is destroyed and cleared.
 */
using UnityEngine;

public class IAPManager : MonoBehaviour {
	
	public interface IIAPListner {
		bool RequestProduct(string productID, DelegateOnFinishedProductRequest del);
		void Init();
		void PreDest();
	}
	
	/// <summary>
	/// The TStore listener passes the product ID and receipt on success, and only the error text on
	/// failure.
	/// </summary>
	public delegate void DelegateOnFinishedProductRequest(bool isSuccessed, string productID, string receipt, string error);
	
	#region CREAT INSTANCE
	private IIAPListner iapListner = null;
	private static IAPManager _instance = null;
	public static IAPManager Instance {
		get {
			if (_instance == null) {
				_instance = new GameObject("IAPManager").AddComponent<IAPManager>();
				if(MT2.Instance.serviceType == MT2.ServiceType.TStore )
				{
					_instance.iapListner = new IAPListnerTStore();
				}
				else
				{
					_instance.iapListner = new IAPListnerGooglePlayStore();
				}
				if( _instance.iapListner != null )
				{
					_instance.iapListner.Init();
				}
			}
			return _instance;
		}
	}
	#endregion
	
	void Awake() {
		DontDestroyOnLoad(this);
	}
	
	void OnApplicationQuit() {
		if( _instance != null ) {
			if( _instance.iapListner != null ) {
				((IIAPListner)iapListner).PreDest();
			}
		}
		
		Destroy(_instance);
		_instance = null;
	}
	
	public bool RequestProduct(string productID, DelegateOnFinishedProductRequest del)
	{
		if( _instance.iapListner != null )
		{
			return iapListner.RequestProduct(productID, del);
		}
		return false;
	}
}
