/*
 * Maps UI assets to per-language replacements read from a CSV asset and swaps them across a
 * GameObject tree. SetCsvData groups rows by ID plus type into localeChangeDic, each group holding
 * a name and resource path per language slot. It also indexes every row by asset name, type and
 * slot in localeCheckDic. setLocaleAll finds each atlas or texture by its current name in slot 0,
 * loads the target slot's resource and assigns it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LocaleTableManager : MonoBehaviour
{
	/// <summary>
	/// Five slots per array, indexed by the slot SetCsvData derives from the nation code.
	/// </summary>
	public class localeChangeData
	{		
		public string dataID;
		public int dataType;
		public string[] atlasName = new string[5];
		public string[] atlasPath = new string[5];
	}
	
	/// <summary>
	/// Sprite is 0 and Texture is 1. These numbers are compared with the CSV Type column when keys
	/// are built and searched.
	/// </summary>
	public enum localeChangeType
	{
		Sprite,
		Texture,
		TextAsset,
		
		MAX,
	}

	public enum localeDataCsv
	{
		LocaleID,
		Type,
		LocaleNation,
		LocaleName,
		LocalePath,
	}
	
	private bool isInited = false;

	private UnityEngine.Object obj;
	
	static LocaleTableManager _instance = null;

	public static LocaleTableManager Instance
	{
		get
		{
			if (_instance == null) {
				_instance = ( new GameObject("LocaleTableManager")).AddComponent<LocaleTableManager>();
			}
			return _instance;
		}
	}
	
	void Awake()
	{
		DontDestroyOnLoad (this);
	}
	
	void OnApplicationQuit()
	{
		Destroy (_instance);
	}
	
	// Use this for initialization
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// Keys are asset name, type and slot joined with no separator, so name "A", type 0, slot 0
	/// gives "A00". The value is the matching localeChangeDic key.
	/// </summary>
	public Dictionary<string, string> localeCheckDic = new Dictionary<string, string>();
	public Dictionary<string, localeChangeData> localeChangeDic = new Dictionary<string, localeChangeData>();

	public void SetCSVInfo(TextAsset csvFile)
	{
		if( isInited )
			return ;
		
		string[,] grid = CSVReader.Instance.SplitCsvGrid( csvFile );
		SetCsvData( grid );
		isInited = true;
	}

	void SetCsvData(string[,] grid )
	{
		for (int y = 1; y < grid.GetUpperBound(1); y++) 
		{
			string LocaleID = grid [(int)localeDataCsv.LocaleID, y ];
			int LocalType = int.Parse ( grid[(int)localeDataCsv.Type, y ] );
			// Group key made of ID and type joined, so ID "A" with type 1 gives "A1". Rows sharing
			// this key fill different slots of one entry.
			string LocalNationData = string.Format("{0}{1}",LocaleID, LocalType);
			string LocaleNation = grid[(int)localeDataCsv.LocaleNation, y ];
			int LocaleNationType = 0;
			string LocaleName = grid[(int)localeDataCsv.LocaleName, y ];
			string LocalePath = grid[(int)localeDataCsv.LocalePath, y ];
			
			// kr, en, cs, ct and jp map to slots 0 to 4. Any other code keeps slot 0 and
			// overwrites the kr data.
			if(LocaleNation.Equals("kr")) LocaleNationType = 0;
			else if(LocaleNation.Equals("en")) LocaleNationType = 1;
			else if(LocaleNation.Equals("cs")) LocaleNationType = 2;
			else if(LocaleNation.Equals("ct")) LocaleNationType = 3;
			else if(LocaleNation.Equals("jp")) LocaleNationType = 4;

			localeChangeData _localeData;
			
			// The first row of a group creates it with every slot null, so only slots named in the
			// CSV become non-null.
			if(localeChangeDic.ContainsKey(LocalNationData) == false)
			{
				_localeData = new localeChangeData();
				_localeData.dataID = LocaleID;
				_localeData.dataType = LocalType;
				for(int i=0; i<5;i++)
				{
					_localeData.atlasName[i] = null;
					_localeData.atlasPath[i] = null;
				}
				localeChangeDic.Add(LocalNationData, _localeData);
			}
			else
			{
				_localeData = localeChangeDic[LocalNationData];
			}
			
			_localeData.atlasName[LocaleNationType] = LocaleName;
			_localeData.atlasPath[LocaleNationType] = LocalePath;

			// Dictionary.Add throws ArgumentException on a repeated name, type and slot key. That
			// stops the load with isInited still false.
			localeCheckDic.Add(string.Format("{0}{1}{2}", _localeData.atlasName[LocaleNationType], _localeData.dataType , LocaleNationType), LocalNationData);
		}
	}
	
	public void setLocaleAll(GameObject tempGameObject, UserManager.LOCALE targetLocale, bool ignoreSameFlag)
	{
		UIAtlas _uiAtlas = null;
		Texture _texture = null;

		// 1. UIAtlas
		if(targetLocale == UserManager.LOCALE.Korean && ignoreSameFlag == true )
		{
			UILocaleSize[] titems = tempGameObject.GetComponentsInChildren<UILocaleSize>(true);
			foreach(UILocaleSize o in titems)
			{
				o.ApplyLocaleSize(targetLocale);
			}
		}
		else
		{
			UISprite[] items = tempGameObject.GetComponentsInChildren<UISprite>(true);
			foreach(UISprite o in items)
			{
				// The search always uses slot 0, so only atlases currently carrying their slot-0
				// name are matched. An atlas already switched to another language is not found
				// again.
				string searchString = string.Format("{0}{1}{2}", o.atlas.name, (int)localeChangeType.Sprite, 0);
				if(localeCheckDic.ContainsKey(searchString))
				{
					string searchStringStr = localeCheckDic[searchString];
					localeChangeData _localeData = localeChangeDic[searchStringStr];

					// (int)targetLocale is the slot index. An empty slot, or a path that does not
					// load, leaves the sprite and its size unchanged.
					if(_localeData.atlasName[(int)targetLocale] != null )
					{
						_uiAtlas = Resources.Load( _localeData.atlasPath[(int)targetLocale] , typeof(UIAtlas)) as UIAtlas;
						if(_uiAtlas != null)
						{
							o.atlas = _uiAtlas;
							
							UILocaleSize _localesize = o.gameObject.GetComponent<UILocaleSize>();
							
							if(_localesize != null)
							{
								_localesize.ApplyLocaleSize(targetLocale);
							}
						}
					}
				}
			}

			UISlicedSprite[] items2 = tempGameObject.GetComponentsInChildren<UISlicedSprite>(true);
			foreach(UISlicedSprite o in items2)
			{
				string searchString = string.Format("{0}{1}{2}", o.atlas.name, (int)localeChangeType.Sprite, 0);
				if(localeCheckDic.ContainsKey(searchString))
				{
					string searchStringStr = localeCheckDic[searchString];
					localeChangeData _localeData = localeChangeDic[searchStringStr];
					
					if(_localeData.atlasName[(int)targetLocale] != null )
					{
						_uiAtlas = Resources.Load( _localeData.atlasPath[(int)targetLocale] , typeof(UIAtlas)) as UIAtlas;
						if(_uiAtlas != null)
						{
							o.atlas = _uiAtlas;

							UILocaleSize _localesize = o.gameObject.GetComponent<UILocaleSize>();
							
							if(_localesize != null)
							{
								_localesize.ApplyLocaleSize(targetLocale);
							}
						}
					}
				}
			}

			UITexture[] items3 = tempGameObject.GetComponentsInChildren<UITexture>(true);
			foreach(UITexture o in items3)
			{
				// Textures use the same slot-0 lookup, with type Texture and the texture's name.
				string searchString = string.Format("{0}{1}{2}", o.mainTexture.name, (int)localeChangeType.Texture, 0);
				if(localeCheckDic.ContainsKey(searchString))
				{
					string searchStringStr = localeCheckDic[searchString];
					localeChangeData _localeData = localeChangeDic[searchStringStr];
					
					if(_localeData.atlasName[(int)targetLocale] != null )
					{
						_texture = Resources.Load( _localeData.atlasPath[(int)targetLocale] , typeof(Texture)) as Texture;
						if(_texture != null)
						{
							o.mainTexture = _texture;

							UILocaleSize _localesize = o.gameObject.GetComponent<UILocaleSize>();
							
							if(_localesize != null)
							{
								_localesize.ApplyLocaleSize(targetLocale);
							}
						}
					}
				}
			}
		}		
	}

	/// <summary>
	/// Applies only the given object's own UILocaleSize, not its children's, using the current
	/// locale.
	/// </summary>
	public void ApplyLocaleSizeCurrentLocale(GameObject baseObject)
	{
		UILocaleSize _localesize = baseObject.GetComponent<UILocaleSize>();

		if(_localesize != null)
		{
			_localesize.ApplyLocaleSize(UserManager.Instance.currentLocale);
		}
	}
}
