using UnityEngine;

#if UNITY_ANDROID
public class popupYDExit : popupYDAdview
{
	#region System Methods
	protected override void Start()
	{
		base.Start();
	}
	
	protected override void Destroy()
	{
		base.Destroy();
	}
	#endregion
	
	#region Custom Methods
	protected override int Init()
	{
		base.Init ();		
		
		return (int)AdviewEnum.ADVIEW_SUCCESS;
	}
	
	protected override void setYDADVIEW()
	{
		if(null != ajo)
		{
			try
			{
				string info = makeInfoString();	
			
				ajo.Call ("setPopupExit", info);
			}
			catch
			{
			}
			finally
			{
				ajo.Dispose();
			}
		}
	}

	protected override string makeInfoString()
	{
		string returnStr = string.Empty;
		
		//gameId
		returnStr += MT2.Instance.specs.ydGameID + ",";
		//market
		returnStr += MT2.Instance.specs.ydMarket;
		
		return returnStr;
	}
	#endregion
}
#endif
