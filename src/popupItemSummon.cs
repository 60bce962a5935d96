/*
 * Shows a material's name and description from MaterialManager, with a texture or a sprite
 * depending on its type; both buttons only clear the top popup.
 */
using UnityEngine;

public class popupItemSummon : popupGameObject
{
    [SerializeField]
    private UILabel txt_Name = null;
    [SerializeField]
    private UISprite spriteMaterialItemBox = null;
    [SerializeField]
    private UITexture textureItemMonster = null;
    [SerializeField]
    private UISprite sprite_title = null;
    [SerializeField]
    private UILabel txtConfirmBtn = null;
    [SerializeField]
    private UILabel txtItemExplain = null;
    [SerializeField]
    private GameObject btnPopupClose = null;
    [SerializeField]
    private GameObject btnMonSummon = null;

    private MaterialInfo curMaterial;

    void Start()
    {
        UIEventListener.Get(btnPopupClose).onClick = OnClickBtnPopupClose;
        UIEventListener.Get(btnMonSummon).onClick = OnClickBtnMonSummon;
    }

    void Update()
    {

    }

    void OnClickBtnPopupClose(GameObject go)
    {
        PWManager.Instance.pwm.clearToppestPopup();
    }

    void OnClickBtnMonSummon(GameObject go)
    {
        PWManager.Instance.pwm.clearToppestPopup();
    }

    /// <summary>
    /// Name and description are looked up by MaterialID; both image objects are hidden first so
    /// only the branch taken shows one.
    /// </summary>
    public void Init(MaterialInfo _material)
    {
        curMaterial = _material;
        this.txt_Name.text = TextTableManager.Instance.getText(MaterialManager.Instance[curMaterial.MaterialID].NameID);
        this.txtItemExplain.text = TextTableManager.Instance.getText(MaterialManager.Instance[curMaterial.MaterialID].DescID);
        this.txtConfirmBtn.text = TextTableManager.Instance.getText(810002);
        textureItemMonster.gameObject.SetActive(false);
        spriteMaterialItemBox.gameObject.SetActive(false);

        // Types 11 and 12 load a texture by ID, e.g. MaterialID 3001 loads "3001_0" with path
        // "monster/3001_0". Every other type sets the sprite through
        // MT2.SetMaterialItemSpriteWithoutFrame.
        if (curMaterial.MaterialType == 11 || curMaterial.MaterialType == 12)
        {
            textureItemMonster.gameObject.SetActive(true);
            AssetBundleManager.Instance.ResourcesLocaleLoadTextureWithSchedule(
                textureItemMonster, string.Format("{0}_0", curMaterial.MaterialID),
                string.Format("monster/{0}_0", curMaterial.MaterialID));
        }
        else
        {
            spriteMaterialItemBox.gameObject.SetActive(true);
            MT2.SetMaterialItemSpriteWithoutFrame(spriteMaterialItemBox, (curMaterial.MaterialID));
        }
    }
}
