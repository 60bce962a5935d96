using UnityEngine;

/// <summary>
/// The ground under a tower's first floor, drawn in the tower's own atlas.
/// </summary>
public class TowerBottom : MonoBehaviour
{
	[SerializeField] private UISprite spriteBottom;

	public int towerID;

	public void setTowerBottom(int towerID)
	{
		this.towerID = towerID;
		AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule(spriteBottom, string.Format("towerAtlas_{0}", towerID), string.Format("Tower/towerAtlas_{0}/towerAtlas_{0}", towerID), string.Format("{0}_towerBottom", towerID), null);
	}
}
