using UnityEngine;

/// <summary>
/// Opens the support screen through the Android activity, passing one comma-separated string.
/// </summary>
public class popupYDCustomerCenter : popupYDAdview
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
		// The base result is ignored, so Start always proceeds to setYDADVIEW. The null check on
		// ajo there is the only guard.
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
				ajo.Call ("setPopupCustomerCenter", info);
			}
			catch
			{
			}
		}
	}
	
	/// <summary>
	/// Fields are positional. Empty slots still emit their comma, so the receiver can split by
	/// index; the last field is empty and has no trailing comma.
	/// </summary>
	protected override string makeInfoString()
	{
		string returnStr = string.Empty;

		//gameId
		returnStr += MT2.Instance.specs.ydGameID + ",";
		//adIndex
		returnStr += "1,";
		//userId
		returnStr += KakaoLocalUser.Instance.userId + ",";
		//siadSn
		returnStr += ",";
		//nickname
		returnStr += KakaoLocalUser.Instance.nickName + ",";
		//hw info
		returnStr += SystemInfo.deviceModel + ",";
		//market
		returnStr += MT2.Instance.specs.ydMarket + ",";
		//server ip
		returnStr += NetworkManager.Instance.serverIP + ",";
		//server host id
		returnStr += "testNickName,";
		//port
		returnStr += ",";
		//네트워크 waittime
		returnStr += ",";
		//네트워크 idle
		returnStr += ",";
		//네트워크 timeout
		returnStr += ",";
		//idle
		returnStr += ",";
		//프로모션배너에 뿌려줄 김리제이션 아이디
		returnStr += string.Empty;
		
		return returnStr;
	}
	#endregion
}
