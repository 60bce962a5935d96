/*
 * Holds three list-row components. Each Init fills one row from a single data object, and the
 * three share no state. The reward row picks its icon from the monster or item ID and shows or
 * hides a rank. The raid history row shows the monster name and a shortened date. The ranking row
 * shows a monster box, damage, and monster and player levels.
 */
using UnityEngine;

public class ListItemRaidListReward : MonoBehaviour 
{
	[SerializeField]
	private UILabel			labelRank;
	[SerializeField]
	private UILabel			labelName;
	[SerializeField]
	private UISprite		spriteItemIcon;
	[SerializeField]
	private GameObject		objRank;
	[SerializeField]
	private UISprite		spriteCurrentRankCheck;

	public void Init(RewardManager.RewardInfo reward)
	{
		labelName.text = TextTableManager.Instance.getText(reward.rewardTextID);

		// monsterID is checked before itemID. A non-material item loads sprite "mi_"+itemID from
		// the item atlas. If both IDs are 0, the icon is left untouched.
		if (reward.monsterID != 0)
		{
			if (MonsterInfoManager.isMaterialMonster(reward.monsterID))
			{
				MT2.SetMaterialItemSpriteWithoutFrame(spriteItemIcon, reward.monsterID);
			}
			else
			{
				MT2.SetMonsterCoinSpriteWithoutFrame(spriteItemIcon, reward.monsterID, MT2.EvolutionType.Normal);
			}
		} 
		else if (reward.itemID != 0)
		{
			if (MonsterInfoManager.isMaterialMonster(reward.itemID))
			{
				MT2.SetMaterialItemSpriteWithoutFrame(spriteItemIcon, reward.itemID);
			}
			else
			{
				AssetBundleManager.Instance.ResourcesLocaleLoadUIAtlasWidthSchedule(spriteItemIcon, "ItemAtlas", "MaterialItem/materialItemAtlas" + "/ItemAtlas", "mi_" + reward.itemID, null);
			}
		}

		// When rewardGrade is 0, the rank object is hidden and the name moves to y = 0, keeping
		// its x and z.
		if (reward.rewardGrade != 0)
			labelRank.text = TextTableManager.Instance.getText(reward.nameID);
		else
		{
			objRank.SetActive(false);
			labelName.gameObject.transform.localPosition = new Vector3(labelName.gameObject.transform.localPosition.x, 0f, labelName.gameObject.transform.localPosition.z);
		}
	}

	public void SetCurrentRank()
	{
		// Only highlights rows whose rank is visible, which means rewardGrade was nonzero.
		if (objRank.activeSelf)
		{

			// Color components are the 0–255 values 215, 89, 219 scaled to the 0–1 range.
			labelRank.color = new Color(215f / 255f, 89f / 255f, 219f / 255f);
			spriteCurrentRankCheck.gameObject.SetActive(true);
		}
	}
}

public class ListItemRaidRankList : MonoBehaviour 
{
	[SerializeField]
	private UILabel		labelDate;
	[SerializeField]
	private UILabel		labelName;
	public RaidListItem raidRankItem;
	
	public void Init(RaidListItem raidRankItem_)
	{
		this.raidRankItem = raidRankItem_;
		// For an unknown raid ID, both labels are left unchanged, but the object is still renamed.
		if (RaidManager.Instance.raidInfoDict.ContainsKey(raidRankItem.RaidID))
		{
			RaidManager.RaidInfo	curRaid = RaidManager.Instance.raidInfoDict[raidRankItem.RaidID];
			labelName.text = TextTableManager.Instance.getText(MonsterInfoManager.Instance[curRaid.monsterID].MonNameTextID);
			// A date with at least three slash-separated parts, such as "a/b/c", is shown as "b /
			// c"; anything else is shown raw.
			string[] strArray = raidRankItem.CreateDate.Split('/');
			if (strArray.GetLength(0) >= 3)
			{
				labelDate.text = string.Format("{0} / {1}", strArray[1], strArray[2]);
			}
			else
				labelDate.text = raidRankItem.CreateDate;
		}
		
		gameObject.name = (raidRankItem.RaidIDX.ToString());
	}
}

public class ListItemRaidRanking : MonoBehaviour 
{
	private const int TextNum_lastConnectTime = 810071;
	private const int TextNum_FriendLevel = 810072;
	private const int TextNum_FriendNickName = 810073;
	private const int TextNum_LastConnectTime_Until_OneHour = 810136;
	private const int TextNum_LastConnectTime_Until_OneDay = 810137;
	private const int TextNum_LastConnectTime_Until_OneMonth = 810138;
	private const int TextNum_LastConnectTime_More_OneMonth = 810139;
	
	
	[SerializeField]
	private UITexture spriteMonsterImage;
	[SerializeField]
	private UILabel	txtLevel;
	[SerializeField]
	private UILabel	txtUserName;
	[SerializeField]
	private UILabel	txtLastConnectTime;						
	[SerializeField]
	private UILabel lblLastConnectTime;		
	[SerializeField]
	private UISprite spriteNew;		
	[SerializeField]
	private UILabel lblUserName;		
	
	[SerializeField]
	private UILabel	lblNoBtntxt;
	[SerializeField]
	private UISprite spriteMonsterBG;
	[SerializeField]
	private UISprite spriteMonsterFrame;
	[SerializeField]
	private UITexture textureMonsterBox;
	[SerializeField]
	private UISprite mbAlignment;
	[SerializeField]
	private UISprite mbRarity;
	[SerializeField]
	private UISprite mbSpecies;
	
	[SerializeField]
	private GameObject btnArrow;
	[SerializeField]
	private UILabel	txtRanking;
	
	void Start()
	{
		lblLastConnectTime.text = TextTableManager.Instance.getText(810633);
	}
	
	
	void Update()
	{
	}
	
	public void Init(RaidRankItem raidRankItem)
	{
		// The object is named by ranking position.
		gameObject.name = (raidRankItem.Pos.ToString());
		
		commonFuction.SetMonsterBox(true, raidRankItem, spriteMonsterImage, null, spriteMonsterBG, spriteMonsterFrame, mbAlignment, mbRarity, mbSpecies);
		
		
		// This label shows the damage value.
		txtLastConnectTime.text = raidRankItem.Damage.ToString();
		// Formats "monster name [LV level]"; the next line formats the player name and level the
		// same way.
		txtLevel.text = string.Format("{0} [LV {1}]", TextTableManager.Instance.getText(MonsterInfoManager.Instance[raidRankItem.MonsterID].MonNameTextID), raidRankItem.MonsterLevel);
		txtUserName.text = string.Format("{0} [LV {1}]", raidRankItem.Name, raidRankItem.Level).ToString();
		txtRanking.text = raidRankItem.Pos.ToString();
	}
}
