/*
 * Fills the enemy preview panel from a TowerInfo: boss box and sprites, floor, grade, name, tower
 * alignment label, and a battle count with up to four small monster icons. Init is the only entry
 * point and hides every icon before deciding which to show.
 */
using UnityEngine;

public class EnemyMonsterInfo : MonoBehaviour
{
	public const int MaxJakoMonster = 4;
	
	[SerializeField]
	private UITexture spriteMonsterBox;
	
	[SerializeField]
	private UILabel txtBattleCnt;
	
	[SerializeField]
	private UILabel txtFloorNumber;
	
	[SerializeField]
	private UILabel txtMonGrade;
	
	[SerializeField]
	private UILabel txtMonName;
	
	[SerializeField]
	private UILabel txtTowerProperty;
	
	[SerializeField]
	private UISprite sprite_Alignment;
	
	[SerializeField]
	private UISprite sprite_MonsterBG;
	
	[SerializeField]
	private UISprite sprite_MonsterFrame;
	
	[SerializeField]
	private UISprite sprite_Rarity;
	
	[SerializeField]
	private UISprite sprite_Species;
	
	[SerializeField]
	private UISprite[] spritesIconJako = new UISprite[MaxJakoMonster];
	
	public void Init(TowerInfo tInfo)
	{
		commonFuction.SetMonsterBox(true, tInfo, spriteMonsterBox, null, sprite_MonsterBG, sprite_MonsterFrame, sprite_Alignment, sprite_Rarity, sprite_Species);
		
		for(int i = 0; i < MaxJakoMonster; i++)
		{
			spritesIconJako[i].gameObject.SetActive(false);
		}

		// The count starts at 1 for the boss. Regular towers add their four battle counts, while
		// event towers show only the boss.
		int jakoMonsterCount = 1; // 메인 보스 1마리

		if(TowerInfoManager.Instance.GetTowerEventType(tInfo.TowerID) == -1)
		{
			jakoMonsterCount += tInfo.CBattle + tInfo.UCBattle + tInfo.RBattle + tInfo.LBattle;		
			
			txtBattleCnt.text = jakoMonsterCount.ToString(); // 메인보스 1마리 카운트에 넣기.
			// Icons fill from index 3 downward, one per non-zero category, so four categories
			// never go below 0. For example, CBattle 2 and RBattle 1 give a count of 4, with icon
			// 1 at index 3 and icon 3 at index 2.
			int icon_idx = 3;
			if(tInfo.CBattle > 0)
			{
				spritesIconJako[icon_idx].gameObject.SetActive(true);
				spritesIconJako[icon_idx].spriteName = "jako icon 1";
				icon_idx--;
			}
			if(tInfo.UCBattle > 0)
			{
				spritesIconJako[icon_idx].gameObject.SetActive(true);
				spritesIconJako[icon_idx].spriteName = "jako icon 2";
				icon_idx--;
			}
			if(tInfo.RBattle > 0)
			{
				spritesIconJako[icon_idx].gameObject.SetActive(true);
				spritesIconJako[icon_idx].spriteName = "jako icon 3";
				icon_idx--;
			}
			if(tInfo.LBattle > 0)
			{
				spritesIconJako[icon_idx].gameObject.SetActive(true);
				spritesIconJako[icon_idx].spriteName = "jako icon 4";
			}
		}
		else 
		{
			txtBattleCnt.text = jakoMonsterCount.ToString();
		}
		
		txtFloorNumber.text = tInfo.Floor.ToString();
		
		txtMonGrade.text = monsterDetailInfo.getEvolutionString((byte)tInfo.Grade);
		
		txtMonName.text = monsterDetailInfo.getMonsterName(tInfo.MonID);
		
		// Alignment 1 to 3 picks one of three texts and 0 hides the label. Any other value writes
		// a plain message and leaves the label's enabled state as it was.
		if(tInfo.TowerAlignment > 0 && tInfo.TowerAlignment <= 3)
		{
			txtTowerProperty.enabled = true;
			if(tInfo.TowerAlignment == 1)
			{
				txtTowerProperty.text = TextTableManager.Instance.getText(810545);
			}
			else if(tInfo.TowerAlignment == 2)
			{
				txtTowerProperty.text = TextTableManager.Instance.getText(810546);
			}
			else if(tInfo.TowerAlignment == 3)
			{
				txtTowerProperty.text = TextTableManager.Instance.getText(810547);
			}
		}
		else if(tInfo.TowerAlignment == 0)
		{
			txtTowerProperty.enabled = false;
		}
		else
		{
			txtTowerProperty.text = "Invalid Tower Property value!!";
		}
	}
}
