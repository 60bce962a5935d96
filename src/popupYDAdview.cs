using UnityEngine;

#if UNITY_ANDROID
public class popupYDAdview : MonoBehaviour
{
	#region Attributes
	protected AndroidJavaObject ajo = null;
	#endregion
	
	#region System Methods
	protected virtual void Start()
	{
		AndroidJNI.AttachCurrentThread();
		
		if((int)AdviewEnum.ADVIEW_SUCCESS == this.Init())
			setYDADVIEW();
	}
	
	protected virtual void Destroy()
	{
		
	}
	#endregion
	
	#region Custom Methods
	protected virtual int Init()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		if(null != jc)
		{
			ajo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			
			jc.Dispose();
			
			if(null == ajo)
				return (int)AdviewEnum.ADVIEW_FAIL;
			
			return (int)AdviewEnum.ADVIEW_SUCCESS;
		}
		
		return (int)AdviewEnum.ADVIEW_FAIL;
	}
	
	protected virtual void setYDADVIEW()
	{
		
	}
	
	protected virtual string makeInfoString()
	{
		return string.Empty;
	}
	#endregion
}
#else
public class popupYDAdview : MonoBehaviour
{
	#region Attributes
	protected AndroidJavaObject ajo = null;
	#endregion
	
	#region System Methods
	protected virtual void Start()
	{
		
	}
	protected virtual void Destroy()
	{
		
	}	
	#endregion
	
	#region Custom Methods
	protected virtual int Init()
	{
		return (int)-1;
	}	
	protected virtual void setYDADVIEW()
	{
		
	}	
	protected virtual string makeInfoString()
	{
		return string.Empty;
	}
	#endregion
}
#endif
