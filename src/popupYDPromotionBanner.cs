using UnityEngine;

#if UNITY_ANDROID
public class popupYDPromotionBanner : popupYDAdview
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
				ajo.Call ("setPopupPromotionBanner", info);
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
		//placement
		returnStr += "type1,";
		//market
		returnStr += MT2.Instance.specs.ydMarket + ",";
		//popup or banner
		returnStr += "y,";
		//close라벨 표시 유무 -> 프로모션배너에서만 이용함
		returnStr += "true";
		
		return returnStr;
	}
	#endregion	
}
#endif
