using UnityEngine;
/*
Locale 별로 다른 Atlas 및 Texture 사용이 필요한경우 리소스 네이밍 규칙을 참조(지역화_비지역화 이름으로 네이밍)
*/
[AddComponentMenu("Valvotix/MTLocaleChange")]
public class MTLocaleChange : MonoBehaviour {
    [SerializeField]
    private UIAtlas targetAtlas;
    [SerializeField]
    private Texture targetTexture;
    [SerializeField]
    private MT2.ServiceType targetServiceType;

    private UIWidgetAfterProcess tempAfterProcess;

    // Use this for initialization
    void Start () {
        // Applies only for the matching service type. Otherwise the component removes itself and
        // leaves the widget unchanged.
        if ((int)targetServiceType != UserManager.Instance.lastSelectServiceType)
        {
            Destroy(this);
            return;
        }

        if(targetAtlas != null) {
            UISprite tempSprite = this.gameObject.GetComponent<UISprite>();
            if(tempSprite != null) {
                tempSprite.atlas = targetAtlas;
            }
        }

        if(targetTexture != null) {
            UITexture tempTexture = this.gameObject.GetComponent<UITexture>();
            if(tempTexture != null) {
                tempTexture.mainTexture = targetTexture;
            }            
        }

        //MDPI / HDPI 의 경우 Aftermaking 기능으로 픽셀퍼펙트 되어있으므로 이를 리세팅 해줌.
        if(targetAtlas != null || targetTexture != null) {
            tempAfterProcess = this.gameObject.GetComponent<UIWidgetAfterProcess>();
            if(tempAfterProcess != null) {
                tempAfterProcess.uiWidgetMakeFixelPerfect();
            }
        }        

        // One-shot: removed after applying.
        Destroy(this);
    }
}
