/*
 * Lists every monster mix recipe as a button under gridRecipe. Init collects the owned recipe IDs
 * from UserManager, then instantiates one recipeBtn for each entry of MonsterMixManager's mix
 * table. Owned mixes get their result monster's name, rarity and coin sprite, plus the IDs
 * recipeBtn needs to open the mix popup. The rest are drawn locked, with a grey placeholder name.
 * Closing restores the original background through a coroutine, then calls SawNew for the Recipe
 * type and removes the popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class popupRecipeSelect : popupGameObject {

	[SerializeField] GameObject btnPopupClose;
	[SerializeField] GameObject recipeBtn;
	[SerializeField] GameObject gridRecipe;

	// Use this for initialization
	void Start () {
		UIEventListener.Get( btnPopupClose ).onClick 	= OnClickBtnPopupClose;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClickBtnPopupClose( GameObject go ) {
		// The coroutine runs _OnClose once the background is restored, so the popup stays open
		// until then.
		StartCoroutine( PWManager.Instance.pwm.setOriginalBackGround( _OnClose ) );
		
	}
	
	void _OnClose() {
		NewManager.Instance.SawNew( NewManager.NewType.Recipe );
		PWManager.Instance.pwm.clearToppestPopup();
	}
	
	public void Init() {
		
		
		// Holds the owned recipe keys, sorted ascending; the loop below only tests membership
		// against the mix table's keys.
		List<int> userrecipe = new List<int>();
		foreach(KeyValuePair<int, Recipe> item in UserManager.Instance.recipes) {
			userrecipe.Add( item.Key );
		}
		
		userrecipe.Sort( new System.Comparison<int>( (x , y) => x.CompareTo( y ) ) );
		
		foreach( KeyValuePair<int, MonsterMixManager.MonsterMixInfo> item in MonsterMixManager.Instance.monsterInfoDict ) {			
			
			GameObject tmp = Instantiate(recipeBtn) as GameObject;
			tmp.transform.parent = gridRecipe.transform;

			// A mix counts as owned when its mix-table key is one of the user's recipe keys.
			if( userrecipe.Contains( item.Key ) ) {
				tmp.GetComponent<recipeBtn>().lblMonName.text 						= TextTableManager.Instance.getText( MonsterInfoManager.Instance[item.Value.ResultMonID].MonNameTextID );
				tmp.GetComponent<recipeBtn>().lblRarity.text						= MonsterInfoManager.Instance.getRarityName( MonsterInfoManager.Instance[item.Value.ResultMonID].Rarity );
				tmp.GetComponent<recipeBtn>().spriteBtnAvailable.enabled 			= true;
				tmp.GetComponent<recipeBtn>().spriteBtnDisable.enabled 				= false;
				tmp.GetComponent<recipeBtn>().spriteMonsterCoin.enabled 			= true;
				MT2.SetMonsterCoinSprite( tmp.GetComponent<recipeBtn>().spriteMonsterCoin , item.Value.ResultMonID , MT2.EvolutionType.Normal );
				tmp.GetComponent<recipeBtn>().spriteLock.enabled 					= false;
				tmp.GetComponent<recipeBtn>().isOpened 								= true;
				tmp.GetComponent<recipeBtn>().MixID									= item.Value.MixID;
				tmp.GetComponent<recipeBtn>().ResultMonID							= item.Value.ResultMonID;
				tmp.GetComponent<recipeBtn>().materialMon1ClassID					= item.Value.MonID1;
				tmp.GetComponent<recipeBtn>().materialMon2ClassID					= item.Value.MonID2;
				// The new badge follows NewManager for this mix key; SawNew on close and in
				// recipeBtn clears it.
				tmp.GetComponent<recipeBtn>().spriteNew.gameObject.SetActive( NewManager.Instance.IsNew( NewManager.NewType.Recipe, item.Key ) );
				tmp.GetComponent<recipeBtn>().spriteNameAvailable.gameObject.SetActive( true );
				tmp.GetComponent<recipeBtn>().spriteNameDisable.gameObject.SetActive( false );
								
			} else {
				tmp.GetComponent<recipeBtn>().lblMonName.text 						= "???";
				// A value of 111 of 255 on every channel gives a medium grey for the hidden name.
				tmp.GetComponent<recipeBtn>().lblMonName.color 						= new Color(111 / 255f, 111 / 255f, 111 / 255f);
				tmp.GetComponent<recipeBtn>().lblRarity.text 						= string.Empty;
				tmp.GetComponent<recipeBtn>().spriteBtnAvailable.enabled 			= false;
				// For locked rows, the disable sprite, lock and disable name are activated on
				// their GameObjects as well as enabled, so the prefab's own active states do not
				// matter.
				tmp.GetComponent<recipeBtn>().spriteBtnDisable.gameObject.SetActive( true );
				tmp.GetComponent<recipeBtn>().spriteBtnDisable.enabled 				= true;
				tmp.GetComponent<recipeBtn>().spriteMonsterCoin.enabled 			= false;
				tmp.GetComponent<recipeBtn>().spriteLock.gameObject.SetActive( true );
				tmp.GetComponent<recipeBtn>().spriteLock.enabled 					= true;
				// With isOpened false, recipeBtn ignores clicks. MixID and the material IDs keep
				// their prefab values.
				tmp.GetComponent<recipeBtn>().isOpened 								= false;
				tmp.GetComponent<recipeBtn>().spriteNew.gameObject.SetActive( false );
				tmp.GetComponent<recipeBtn>().spriteNameAvailable.gameObject.SetActive( false );
				tmp.GetComponent<recipeBtn>().spriteNameDisable.gameObject.SetActive( true );
			}
		}
	}

	/// <summary>
	/// Orders recipe pairs by the recipe's ClassID, ascending.
	/// </summary>
	private class cTmpComparer : IComparer<KeyValuePair<int, Recipe>>
	{
		#region IComparer<KeyValuePair<int, Recipe>> Members

		public int Compare(KeyValuePair<int, Recipe> x, KeyValuePair<int, Recipe> y)
		{
			return x.Value.ClassID.CompareTo(y.Value.ClassID);
		}

		#endregion
	}

	
}
