/*
 * Sets up the title screen. Start loads the background and title textures through the asset bundle
 * manager, using a separate title texture for the USA service type. It then activates
 * spriteBuffstone and fires the delegate stored by SetDelegate. The delegate is read only once, in
 * Start, so SetDelegate must run before this component's first frame to have any effect.
 */
using UnityEngine;

public class ObjectTitle : MonoBehaviour {
	public delegate void DoOnFinish();

	#region Title

	[SerializeField] UISprite	spriteBuffstone;
	[SerializeField] public UIImageButton buttonStart;
	[SerializeField] public UIImageButton buttonUserStart;
	
	[SerializeField] public UIImageButton buttonKakaoStart;
	[SerializeField] public UIImageButton buttonFacebookStart;
	/// <summary>
	/// Google Plus 버튼
	/// </summary>
	[SerializeField] public UIImageButton buttonGooglePlusStart;

	[SerializeField] GameObject objectTower;

	[SerializeField] UITexture imgBG;
	[SerializeField] UITexture imgTitle;

	#endregion

	public DoOnFinish del = null;

	public void SetDelegate(DoOnFinish del_) {
		del = del_;
	}

	void SetTextures() {
		
		MTAssetLoading asset;
		
			//texture
			string bAssetName = "img_bg2";
			string resAssetName = "Titles/img_bg2";
			
			// When the loader returns an asset object, pixel-perfect sizing is deferred to it
			// through makePerfectFlag. When it returns null, the texture is resized here at once.
			asset = AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(imgBG, bAssetName, resAssetName);
			
			if(asset != null) {
				asset.makePerfectFlag = true;
			} else {
				imgBG.MakePixelPerfect();
			}
			
			if(MT2.Instance.serviceType == MT2.ServiceType.USA) {
				bAssetName = "img_title_us";
				resAssetName = "Titles/img_title_us";
		
				asset = AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(imgTitle, bAssetName, resAssetName);

				if(asset != null) {
					asset.makePerfectFlag = true;
				} else {
					imgTitle.MakePixelPerfect();
				}	
			} else {
				bAssetName = "img_title";
				resAssetName = "Titles/img_title";
				
				asset = AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(imgTitle, bAssetName, resAssetName);

				if(asset != null) {
					asset.makePerfectFlag = true;
				} else {
					imgTitle.MakePixelPerfect();
				}
			}
		
	}
	
	// Use this for initialization
	void Start () {
		SetTextures();
		AppearRemains();
	}



	#region Title
	void AppearRemains() {
		spriteBuffstone.gameObject.SetActive(true);


		// The delegate is null when SetDelegate was never called, so the callback is optional.
		if( this.del != null ) {
			this.del();
		}
	}
	#endregion	
}
