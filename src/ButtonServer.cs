/*
 * Sets one sprite name on all four states of the UIImageButton found on the same GameObject in
 * Awake, then refreshes it; serviceType is not read in this class.
 */
using UnityEngine;

public class ButtonServer : MonoBehaviour {
    public MT2.ServiceType serviceType;
    
    private UIImageButton uiImageButton = null;

    void Awake()
    {
        uiImageButton = this.gameObject.GetComponent<UIImageButton>();
    }

    public void ChangeButtonImageWhole(string spriteName)
    {
        uiImageButton.normalSprite = spriteName;
        uiImageButton.hoverSprite = spriteName;
        uiImageButton.pressedSprite = spriteName;
        uiImageButton.disabledSprite = spriteName;
        uiImageButton.RefreshImage();
    }
}
