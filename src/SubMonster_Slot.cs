/*
 * Shows a sub party monster's box, background and frame when the slot holds a monster, and hides
 * the box otherwise. Init is its only behaviour; Start and Update are empty.
 */
using UnityEngine;


public class SubMonster_Slot : MonoBehaviour {	
	[SerializeField]
	private UITexture Sprite_monsterbox;
	
    [SerializeField]
	private UISprite sprite_MonsterFrame;
	
    [SerializeField]
	private UISprite sprite_MonsterBG;
	
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	public void Init(Monster monInfo)
	{
		if(monInfo != null)
		{
			commonFuction.SetMonsterBox(false, monInfo, Sprite_monsterbox, null, sprite_MonsterBG, sprite_MonsterFrame);
			
			Sprite_monsterbox.gameObject.SetActive(true);
		}
		else
		{
			Sprite_monsterbox.gameObject.SetActive(false);
		}
	}
}
