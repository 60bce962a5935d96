using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Quest data from quest_table and quest_text_table, and the quest state kept per quest in
/// UserManager.quests. The server stores a quest's progress as the property of its ID: -1 is
/// completed, 0 or more is accepted with that many floor clears.
/// </summary>
public class QuestManager : MonoBehaviour
{
	#region 데이터 정보

	public const int MaxObjMonsterCoin = 3;

	public enum QuestCategory { Main = 0, Sub = 1, Daily = 2, Event = 3 }
	public enum QuestType { ClearFloor = 0, ObtainItem = 1, ObtainMonsterCoin = 2 }
	/// <summary>Whole is only the list filter's "every step"; no quest is ever in it.</summary>
	public enum QuestStep { Unavailable = 0, Available, Accepted, Completed, Whole }

	public class QuestInfo
	{
		public int questID;
		public QuestCategory category;
		public QuestType type;
		public int nameID;
		public int reqQuestID;					// 0 = 선행 퀘스트 없음
		public int objTower;
		public int objFloor;
		public int objClearCount;
		public int objItemID;
		public int objItemCount;
		public int[] objMonsterCoinIDs = new int[MaxObjMonsterCoin];
		public long rewExp;
		public int[] rewGem = new int[5];		// GemType 순서
		public int rewToken;
		public int rewItemID;
		public int rewItemCount;
		public int rewMonsterCoinID;
		public int rewMonsterCount;
		public int textIDProcess;
		public int textIDComplete;
	}

	public enum QInfo
	{
		QuestID = 0, Category, Type, NameID, ReqQuestID, ObjTower, ObjFloor, ObjClearCount, ObjItemID, ObjItemCount,
		ObjMonsterCoinID1, RewExp = ObjMonsterCoinID1 + MaxObjMonsterCoin, RewGem1, RewToken = RewGem1 + 5, RewItemID, RewItemCount,
		RewMonsterCoinID, RewMonsterCount, TextIDProcess, TextIDComplete
	}

	/// <summary>quest_text_table: the layout QuestTextManager reads; only the first text column is shown.</summary>
	public enum QTInfo { QuestTextID = 0, Step = 1, Text = 2 }

	/// <summary>
	/// One quest of the player. step, the counters and isReadyToComplete follow the server's
	/// property and the coins, items and floor clears the player gets.
	/// </summary>
	public class Quest
	{
		public QuestInfo info;
		public QuestStep step = QuestStep.Unavailable;
		public bool isReadyToComplete;
		public int towerClearCount;
		public int itemCount;
		// 레벨업 팝업용: 완료 전의 최대치
		public short prevMaxEnergy;
		public short prevMaxBp;
		public short prevMaxFriend;

		/// <summary>Back to the start (daily and event reset), then available if its condition holds.</summary>
		public void Init()
		{
			step = QuestStep.Unavailable;
			towerClearCount = 0;
			itemCount = 0;
			isReadyToComplete = false;
			CheckQuestAvailable(true);
		}

		/// <summary>An unavailable quest becomes available once its required quest is completed.</summary>
		public void CheckQuestAvailable(bool isCallFromPopupQuestList)
		{
			if (step != QuestStep.Unavailable)
				return;

			QuestManager.Quest required;
			if (info.reqQuestID != 0 && (!UserManager.Instance.quests.TryGetValue(info.reqQuestID, out required) || required.step != QuestStep.Completed))
				return;

			step = QuestStep.Available;
			// 퀘스트 목록 밖에서 열린 퀘스트는 new 표시
			if (!isCallFromPopupQuestList)
				NewManager.Instance.SetNew(NewManager.NewType.Quest, info.questID);
		}

		/// <summary>The server's property: -1 completed, 0 or more accepted with that many floor clears.</summary>
		public void SetQuestProperty(int value, bool isCallFromPopupQuestList)
		{
			if (value == -1)
			{
				CompleteQuest();
			}
			else if (value >= 0)
			{
				step = QuestStep.Accepted;
				towerClearCount = value;
				UpdateReadyToComplete();
			}
		}

		public void CompleteQuest()
		{
			step = QuestStep.Completed;
			isReadyToComplete = false;
		}

		public void ConditionChangedFloorClear(int tower, int floor)
		{
			if (IsQuestAvailableFloor(tower, floor) == null)
				return;

			towerClearCount++;
			UpdateReadyToComplete();
		}

		public void ConditionChangedItem(int itemID)
		{
			if (itemID == info.objItemID)
				UpdateReadyToComplete();
		}

		public void ConditionChangedMonsterCoin(int monsterID)
		{
			if (Array.IndexOf(info.objMonsterCoinIDs, monsterID) >= 0)
				UpdateReadyToComplete();
		}

		/// <summary>This quest when it is an accepted floor quest of that floor, else null.</summary>
		public Quest IsQuestAvailableFloor(int tower, int floor)
		{
			if (step == QuestStep.Accepted && info.type == QuestType.ClearFloor && info.objTower == tower && info.objFloor == floor)
				return this;

			return null;
		}

		void UpdateReadyToComplete()
		{
			switch (info.type)
			{
			case QuestType.ClearFloor:
				isReadyToComplete = towerClearCount >= info.objClearCount;
				break;
			case QuestType.ObtainItem:
				itemCount = 0;
				foreach (Item item in UserManager.Instance.items.Values)
				{
					if (item.ClassID == info.objItemID)
						itemCount += item.Count;
				}
				isReadyToComplete = itemCount >= info.objItemCount;
				break;
			case QuestType.ObtainMonsterCoin:
				isReadyToComplete = true;
				foreach (int coinID in info.objMonsterCoinIDs)
				{
					if (coinID != 0 && !UserManager.Instance.coins.ContainsKey(coinID))
						isReadyToComplete = false;
				}
				break;
			}
		}

		/// <summary>
		/// After the quest dialogue closes: a completed quest shows its rewards, the level-up last.
		/// </summary>
		public void OnClosePopupQuestProcess(bool isComplete, long exp, int token, Consume consume, int consumeCount, bool isLevelUp, int[] gem, Guid popupGUID)
		{
			PopupWindowManager pwm = PWManager.Instance.pwm;
			pwm.popupNext(popupGUID);
			if (!isComplete)
				return;

			// 큐의 마지막 팝업이 먼저 보이므로 레벨업을 먼저 넣는다
			if (isLevelUp)
				pwm.AddPopupLevelUP(false, UserManager.Instance.levelBeforeLevelUp, prevMaxEnergy, prevMaxBp, prevMaxFriend, null);
			if (consume != null && consume.Type != 30 && consumeCount > 0)
				pwm.AddPopupObtainItem(consume, consumeCount, false);
			if (token > 0)
				pwm.AddPopupCommonConfirm(string.Format(TextTableManager.Instance.getText(810421), token), true);
			if (gem != null && Array.Exists(gem, g => g != 0))
				pwm.AddPopupObtainGem(gem, false);
			if (exp > 0)
				pwm.AddPanelDlgObtainExp(exp);
			pwm.executePopupSequence();
		}
	}

	#endregion

	#region 정보 및 수행

	private static QuestManager _instance = null;
	public static QuestManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject("QuestManager").AddComponent<QuestManager>();
			}
			return _instance;
		}
	}

	bool isInited = false;
	bool isTextInited = false;

	public Dictionary<int, QuestInfo> questInfoDict = new Dictionary<int, QuestInfo>();
	// <textID, 스텝 순서의 텍스트>
	Dictionary<int, SortedList<int, string>> questTextDict = new Dictionary<int, SortedList<int, string>>();

	/// <summary>The first quest of the table: its dialogue cannot be closed without accepting it.</summary>
	public int startQuestID;

	void Awake()
	{
		DontDestroyOnLoad(this);
	}

	void OnApplicationQuit()
	{
		Destroy(_instance);
	}

	public void SetCSVInfo(TextAsset csvFile)
	{
		if (isInited)
			return;

		string[,] grid = CSVReader.Instance.SplitCsvGrid(csvFile);

		// Row 0 is the header; the reader's extra last row is not read.
		for (int i = 1; i < grid.GetUpperBound(1); i++)
		{
			QuestInfo info = new QuestInfo();
			info.questID = Cell(grid, QInfo.QuestID, i);
			info.category = (QuestCategory)Cell(grid, QInfo.Category, i);
			info.type = (QuestType)Cell(grid, QInfo.Type, i);
			info.nameID = Cell(grid, QInfo.NameID, i);
			info.reqQuestID = Cell(grid, QInfo.ReqQuestID, i);
			info.objTower = Cell(grid, QInfo.ObjTower, i);
			info.objFloor = Cell(grid, QInfo.ObjFloor, i);
			info.objClearCount = Cell(grid, QInfo.ObjClearCount, i);
			info.objItemID = Cell(grid, QInfo.ObjItemID, i);
			info.objItemCount = Cell(grid, QInfo.ObjItemCount, i);
			for (int j = 0; j < MaxObjMonsterCoin; j++)
				info.objMonsterCoinIDs[j] = Cell(grid, QInfo.ObjMonsterCoinID1 + j, i);
			info.rewExp = Cell(grid, QInfo.RewExp, i);
			for (int j = 0; j < 5; j++)
				info.rewGem[j] = Cell(grid, QInfo.RewGem1 + j, i);
			info.rewToken = Cell(grid, QInfo.RewToken, i);
			info.rewItemID = Cell(grid, QInfo.RewItemID, i);
			info.rewItemCount = Cell(grid, QInfo.RewItemCount, i);
			info.rewMonsterCoinID = Cell(grid, QInfo.RewMonsterCoinID, i);
			info.rewMonsterCount = Cell(grid, QInfo.RewMonsterCount, i);
			info.textIDProcess = Cell(grid, QInfo.TextIDProcess, i);
			info.textIDComplete = Cell(grid, QInfo.TextIDComplete, i);

			if (questInfoDict.Count == 0)
				startQuestID = info.questID;

			if (!questInfoDict.ContainsKey(info.questID))
				questInfoDict.Add(info.questID, info);
		}

		isInited = true;
	}

	public void SetCSVInfoText(TextAsset csvFile)
	{
		if (isTextInited)
			return;

		string[,] grid = CSVReader.Instance.SplitCsvGrid(csvFile);

		for (int i = 1; i < grid.GetUpperBound(1); i++)
		{
			int textID = int.Parse(grid[(int)QTInfo.QuestTextID, i]);
			int step = int.Parse(grid[(int)QTInfo.Step, i]);

			if (!questTextDict.ContainsKey(textID))
				questTextDict.Add(textID, new SortedList<int, string>());
			if (!questTextDict[textID].ContainsKey(step))
				questTextDict[textID].Add(step, grid[(int)QTInfo.Text, i]);
		}

		isTextInited = true;
	}

	/// <summary>The number of dialogue pages of a text ID; 0 when it has none.</summary>
	public int getQuestTextCount(int textID)
	{
		return questTextDict.ContainsKey(textID) ? questTextDict[textID].Count : 0;
	}

	/// <summary>Page step (0-based, in step order) of a text ID; a missing one shows as "-id-".</summary>
	public string getQuestText(int textID, int step)
	{
		if (!questTextDict.ContainsKey(textID) || step >= questTextDict[textID].Count)
			return "-" + textID + "-";

		return questTextDict[textID].Values[step];
	}

	static int Cell(string[,] grid, QInfo column, int row)
	{
		return int.Parse(grid[(int)column, row]);
	}

	#endregion
}
