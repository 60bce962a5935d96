/*
 * Loads skill definitions from a CSV asset into a dictionary keyed by skill ID, reading columns at
 * the positions given by the SInfo enum. Lookups go through the indexer, which returns a built-in
 * normal attack/defence entry for IDs that are zero, negative or absent, so callers never get null
 * or an exception from it. SetCSVInfo parses once and ignores later calls, and the GameObject that
 * Instance creates survives scene loads.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class SkillTableManager : MonoBehaviour {

	#region 데이터 테이블

	//#01_Skill_Table
	enum SInfo{
		/// <summary>
		/// Each value is the zero-based column index that SetCsvData reads. If the file's columns
		/// are reordered, these numbers must be changed to match.
		/// </summary>
		SkillID = 0,
		Name = 1,
		Condition1 = 2,	// 공격횟수
		Condition2 = 3,	// 공격 몇 턴째 발동?
		SkillType = 4, // 스킬형태
		Moderator = 5,
		Moderator2 = 6, //보정계수2
		Description = 7,
		SkillUpgradeRate = 8,
		LeaderSkill = 9,
		Passive = 10,
		EffectType = 11,
		NameID = 12,
		DescriptionID = 13,
		FxIsAttack = 14, // effect가 attack몬스터인지?
		FxSkillID = 15,
		FxEffectID = 16,
		FxBuff = 17,
		SkillIndexID = 18, // 스킬인덱스번호 같은종류면 턴이 다르더라도 스킬효과가 중첩으로 걸리지 않도록 체크하기 위한 인덱스 (예 : P_001 의 20%)
		BattleLeaderFlag = 19,
		FxSoundID = 20,
		Level = 21,
		
	}
	
	
	#endregion

	#region 정보 및 수행
	
	bool isInited = false;
	
	private static SkillTableManager _instance = null;
	public static SkillTableManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject("SkillTableManager").AddComponent<SkillTableManager>() as SkillTableManager;
			}
			return _instance;
		}
	}
	
	Dictionary<int, SkillTableInfo> _SkillInfoDict = new Dictionary<int, SkillTableInfo>();
	
	public Dictionary<int, SkillTableInfo> SkillInfoDict
	{
		get{ return _SkillInfoDict;}
	}
	
	// get 페상위치 읽음
	public SkillTableInfo this[int SkillID_IDX]
	{
		get{
			// IDs of 0 or below skip the lookup, so a skill stored under ID 0 is never returned
			// here.
			if(SkillID_IDX > 0 && SkillInfoDict.ContainsKey(SkillID_IDX))
			{
				return _SkillInfoDict[SkillID_IDX];
			}
			else{
				// 일반 공격
				SkillTableInfo NomalAtk = new SkillTableInfo();
				// A new object is built on every miss, so any change a caller makes to it is lost
				// before the next lookup.
				NomalAtk.setNormalAttackDefenceSkill();
				return NomalAtk;
			}
		}
	}
	
	void Awake() {
		DontDestroyOnLoad(this);
	}	
	
	void OnApplicationQuit(){
		Destroy(_instance);
	}
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
	
	public void SetCSVInfo(TextAsset csvFile)
	{
		if( isInited ){
			return;
		}
		
		string[,] grid = CSVReader.Instance.SplitCsvGrid(csvFile);
		
		SetCsvData(grid);
		
		isInited = true;
	}
	
	
	
	private void SetCsvData(string[,] grid)
	{
		// Description, SkillUpgradeRate and LeaderSkill are not read and keep their defaults.
		// float.Parse uses the invariant culture, so "1.5" reads the same in every locale.
		for(int i = 1; i < grid.GetUpperBound(1);i++)
		{
			// Reads rows 1 up to, but not including, GetUpperBound(1) of the [column, row] grid.
			SkillTableInfo SkillTableInfo = new SkillTableInfo();
			SkillTableInfo.SkillID        = int.Parse(grid[(int)SInfo.SkillID,i]);
			SkillTableInfo.Name           = grid[(int)SInfo.Name,i];
			SkillTableInfo.Condition1     = int.Parse(grid[(int)SInfo.Condition1,i]);
			SkillTableInfo.Condition2     = int.Parse(grid[(int)SInfo.Condition2,i]);
			SkillTableInfo.SkillType      = int.Parse(grid[(int)SInfo.SkillType,i]);
			SkillTableInfo.Moderator      = float.Parse(grid[(int)SInfo.Moderator,i], CultureInfo.InvariantCulture);
			SkillTableInfo.Moderator2      = float.Parse(grid[(int)SInfo.Moderator2,i], CultureInfo.InvariantCulture);
			SkillTableInfo.Passive      = int.Parse(grid[(int)SInfo.Passive,i]);
			SkillTableInfo.EffectType      = int.Parse(grid[(int)SInfo.EffectType,i]);
			SkillTableInfo.NameID      = int.Parse(grid[(int)SInfo.NameID,i]);
			SkillTableInfo.DescriptionID      = int.Parse(grid[(int)SInfo.DescriptionID,i]);
			// Any positive number gives true: "2" gives true, while "0" or "-1" gives false.
			SkillTableInfo.isAttack      = int.Parse(grid[(int)SInfo.FxIsAttack, i]) > 0 ? true : false;
			SkillTableInfo.fxSkillID      = int.Parse(grid[(int)SInfo.FxSkillID, i]);
			SkillTableInfo.fxEffectID      = int.Parse(grid[(int)SInfo.FxEffectID, i]);
			SkillTableInfo.fxBuffID      = int.Parse(grid[(int)SInfo.FxBuff, i]);
			SkillTableInfo.SkillIndexID      = int.Parse(grid[(int)SInfo.SkillIndexID, i]);
			SkillTableInfo.BattleLeaderFlag      = int.Parse(grid[(int)SInfo.BattleLeaderFlag, i]);
			SkillTableInfo.fxSoundID      = int.Parse(grid[(int)SInfo.FxSoundID, i]);
			SkillTableInfo.Level      = int.Parse(grid[(int)SInfo.Level, i]);
			// Unlike the other tables, a duplicate SkillID throws ArgumentException here. Parsing
			// then stops and isInited stays false, so a retry throws again on the rows already
			// added.
			SkillInfoDict.Add(SkillTableInfo.SkillID, SkillTableInfo);
		}
	}
	
	public class SkillTableInfo
	{
		public int    SkillID { get; set; }									// 번호
		public string Name { get; set; }										// 이름
		public int    Condition1 { get; set; }							// 조건1
		public int    Condition2 { get; set; }							// 조건2
        public int    SkillType { get; set; }							// 스킬타입 (id:1001~4999)
        public float  Moderator { get; set; }							// 모디레이터
		public float  Moderator2 { get; set; }						// 보정계수2
		public string Description { get; set; }							// 스킬테이블 설명
        public int    SkillUpgradeRate { get; set; }			// 스킬업그레이드포인트
		public bool	  LeaderSkill { get; set; }						// 리더스킬 여부
		public int	  Passive { get; set; }								// 패시브
		public int	  EffectType { get; set; }							//1. temporary stat 2. Stat 3. Summoner
		public int	  NameID { get; set; }
		public int	  DescriptionID { get; set; }
		public bool isAttack = false;
		public int fxSkillID = 0;
		public int fxEffectID = 0;
		public int fxBuffID = 0;
		public int SkillIndexID { get; set; }								// 스킬인덱스번호 같은종류면 턴이 다르더라도 스킬효과가 중첩으로 걸리지 않도록 체크하기 위한 인덱스 (예 : P_001 의 20%)
		public int fxSoundID = 0;
		public int BattleLeaderFlag { get; set; }
		public int Level { get; set; }

        /// <summary>
        /// Overwrites this instance with fixed values: ID 0, Condition1 10000, Condition2 1 and
        /// type 0. Members it does not set, such as Moderator2, Passive and the fx IDs, keep what
        /// the object already held, which on a fresh object is 0, false or null.
        /// </summary>
        public void setNormalAttackDefenceSkill()
        {
            SkillTableInfo skillInfo = this;
            skillInfo.SkillID = 0;
            skillInfo.Name = "NormalAtkDef";
            skillInfo.Condition1 = 10000;
            skillInfo.Condition2 = 1;
            skillInfo.SkillType = 0;
            skillInfo.Moderator = 0;
            skillInfo.Description = "Normal Attack Defence";
            skillInfo.EffectType = 0;             
        }
	}
	#endregion
}
