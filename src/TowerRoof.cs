using UnityEngine;

/// <summary>
/// The top floor of a tower (its boss floor) drawn under the tower's roof. It is a floor button
/// in every other way, and stands in towerFloorGrid.floorBtns at the last floor's index.
/// </summary>
public class TowerRoof : floorBtn
{
	[SerializeField] private UISprite spriteRoof;

	public override void setFloorBtnInfo(TowerInfo tInfo, Property _curTowerInfo, int _floorIdx)
	{
		base.setFloorBtnInfo(tInfo, _curTowerInfo, _floorIdx);
		AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule(spriteRoof, string.Format("towerAtlas_{0}", tInfo.TowerID), string.Format("Tower/towerAtlas_{0}/towerAtlas_{0}", tInfo.TowerID), string.Format("{0}_towerRoof", tInfo.TowerID), null);
	}
}
