/*
 * Fills one row of a tower ranking list from a ranking entry. The row shows the monster box
 * through the shared helper, the monster's name and level, the player's name and level, the floor
 * reached and the position. Start sets one fixed caption from the text table.
 */
using UnityEngine;

public class ListItemEventRanking : MonoBehaviour
{
	private const int TextNum_lastConnectTime							= 810071;
	private const int TextNum_FriendLevel								= 810072;
	private const int TextNum_FriendNickName							= 810073;
	private const int TextNum_LastConnectTime_Until_OneHour				= 810136;
	private const int TextNum_LastConnectTime_Until_OneDay				= 810137;
	private const int TextNum_LastConnectTime_Until_OneMonth			= 810138;
	private const int TextNum_LastConnectTime_More_OneMonth				= 810139;

	//UI
	[SerializeField]
	private UITexture 		spriteMonsterImage;
	[SerializeField]
	private UILabel			txtLevel;
	[SerializeField]
	private UILabel			txtUserName;
	[SerializeField]
	private UILabel			txtLastConnectTime;
	[SerializeField]
	private UILabel			lblLastConnectTime;

	[SerializeField]
	private UISprite 		spriteNew;
	[SerializeField]
	private UILabel			lblUserName;
	[SerializeField]
	private UILabel			lblNoBtntxt;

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
	private UILabel txtRanking;

	void Start()
	{
		lblLastConnectTime.text = TextTableManager.Instance.getText(810638);
	}
	
	void Update()
	{
	}

	public void Init(TowerRankItem raidRankItem)
	{
		// The position is used both as the object's name and, below, as the rank text.
		gameObject.name = raidRankItem.Pos.ToString();

		commonFuction.SetMonsterBox(true, raidRankItem, 
		                            spriteMonsterImage, null, 
		                            spriteMonsterBG, spriteMonsterFrame, 
		                            mbAlignment, mbRarity, mbSpecies);

		// The floor goes into the label whose field name speaks of last-connect time; floor 12
		// reads "12F".
		txtLastConnectTime.text = string.Format("{0}F", raidRankItem.Floor);
		// The monster's name comes from its name text ID; a level 30 monster gives "<name> [LV
		// 30]".
		txtLevel.text = string.Format("{0} [LV {1}]", TextTableManager.Instance.getText(MonsterInfoManager.Instance[raidRankItem.MonsterID].MonNameTextID),
		                              raidRankItem.MonsterLevel);
		
		txtUserName.text = string.Format("{0} [LV {1}]", raidRankItem.Name, raidRankItem.Level).ToString();

		txtRanking.text = raidRankItem.Pos.ToString();
	}
}
