using UnityEngine;

/// <summary>
/// One material slot of the evolution popup and its confirm popup: the material, how many the
/// player holds and how many the evolution takes (red when short). A tap shows the material's
/// info.
/// </summary>
public class BtnMaterialReinforcement : MonoBehaviour
{
	[SerializeField] public UISprite monCoinSprite;
	[SerializeField] public UILabel lblCount;

	public int materialClassID = 0;
	public int needCount = 0;

	void Start()
	{
		UIEventListener.Get(gameObject).onClick = OnClickBtnMaterial;
	}

	void OnClickBtnMaterial(GameObject go)
	{
		if (materialClassID <= 0)
		{
			return;
		}
		PWManager.Instance.pwm.AddPopupItemSummon(MaterialManager.Instance[materialClassID]);
		PWManager.Instance.pwm.executePopupSequence();
	}

	/// <summary>
	/// A class ID of 0 empties the slot.
	/// </summary>
	public void setMaterial(int classID, int need)
	{
		materialClassID = classID;
		needCount = need;
		gameObject.SetActive(classID > 0);
		if (classID <= 0)
		{
			return;
		}
		int owned = UserManager.Instance.items.ContainsKey(classID) ? UserManager.Instance.items[classID].Count : 0;
		MT2.SetMaterialItemSprite(monCoinSprite, classID);
		lblCount.text = string.Format("{0}/{1}", owned, need);
		lblCount.color = owned < need ? Color.red : Color.white;
	}
}
