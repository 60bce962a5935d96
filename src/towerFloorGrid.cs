/*
 * Holds the tower screen's floor buttons, bottom bar and monster-select popup.
 */
using UnityEngine;

public class towerFloorGrid : MonoBehaviour
{
	[SerializeField]
	public GameObject popupMonsterSelect;

	public TowerBottom towerBottom;
    public floorBtn[] floorBtns;
}
