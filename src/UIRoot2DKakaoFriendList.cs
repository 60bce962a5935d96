/*
 * Points the serialized UIViewport at the given source camera and its top-left and bottom-right
 * corner transforms.
 */
using UnityEngine;

public class UIRoot2DKakaoFriendList : MonoBehaviour {

    [SerializeField]
    UIViewport uiViewport;

    public void SetUIViewport(Camera sourceCamera, Transform transformTopLeft, Transform transformBottomRight)
    {
        uiViewport.sourceCamera = sourceCamera;
        uiViewport.topLeft = transformTopLeft;
        uiViewport.bottomRight = transformBottomRight;
    }
}
