/*
 * Holds one recipe row's widgets and IDs, which popupRecipeSelect.Init fills in. A click on an
 * opened row marks its mix as seen, hides the new badge and queues the mix popup when all four IDs
 * are non-zero. Locked rows ignore clicks.
 */
using UnityEngine;

public class recipeBtn : MonoBehaviour {

	public UILabel lblMonName;
	public UILabel lblRarity;
	public UISprite spriteBtnAvailable;
	public UISprite spriteBtnDisable;
	public UISprite spriteMonsterCoin;
	public UISprite spriteLock;
	public UISprite spriteNew;
	public UISprite spriteNameAvailable;
	public UISprite spriteNameDisable;

	public int MixID;
	public int ResultMonID;
	public int materialMon1ClassID;
	public int materialMon2ClassID;
	public bool isOpened;

	// Use this for initialization
	void Start () {
		UIEventListener.Get( gameObject ).onClick = OnClickRecipeBtn;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClickRecipeBtn( GameObject go ) {
		if( !isOpened ) {
			return;
		}

		NewManager.Instance.SawNew( NewManager.NewType.Recipe, MixID );
		spriteNew.gameObject.SetActive( false );

		if( isOpened && MixID != 0 && ResultMonID != 0 && materialMon1ClassID != 0 && materialMon2ClassID != 0 ) {
			PWManager.Instance.pwm.AddPopupMonsterMix( MixID, ResultMonID, materialMon1ClassID, materialMon2ClassID );
		}
		// Runs the popup queue even when no mix popup was added.
		PWManager.Instance.pwm.executePopupSequence();
	}
}
