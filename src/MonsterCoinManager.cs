/*
 * Keeps a singleton that survives scene loads and holds a list of monster coin pages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MonsterCoinManager : MonoBehaviour 
{
	private const int MaxMonsterCoinPage = 6;

	private ArrayList monsterCoinPageList = new ArrayList();

	static MonsterCoinManager _instance = null;
	
	void Awake()
	{
		DontDestroyOnLoad (this);
	}
	
	void OnApplicationQuit()
	{
		Destroy (_instance);
	}

	public static MonsterCoinManager Instance
	{
		get
		{
			if (_instance == null) {
				_instance = ( new GameObject("MonsterCoinManager")).AddComponent<MonsterCoinManager>();
			}
			return _instance;
		}
	}


	/// <summary>
	/// Appends MaxMonsterCoinPage empty Dictionary&lt;int, int&gt; pages to the ArrayList, so
	/// readers must cast each element back. Calling it twice yields twelve pages.
	/// </summary>
	private void init()
	{
		for( int i=0; i< MaxMonsterCoinPage; i++ )
		{
			Dictionary<int, int> monsterCoinPage = new Dictionary<int, int>();
			monsterCoinPageList.Add(monsterCoinPage);
		}
	}

	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
