/*
 * Coin box button for the training popup. On raycast it finds the popup by object name and
 * registers itself as the training material.
 */
using UnityEngine;

public class coinBoxButtonTraining : CoinBoxButton
{
	public coinBoxButtonTraining() : base() { }

	void Start()
	{
		
	}

	void Update()
	{
		
	}

	public void init()
	{
		monCoinSprite = GameObject.Find("MonCoinSprite").GetComponent<UISprite>();	
	}

	public override void RayCast()
	{
		popupMonsterTraining popup = GameObject.Find("popupMonsterTraining").GetComponent<popupMonsterTraining>();
		popup.setTrainingMaterial(this);
       
	}
}
