using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The "new" marks: for each kind, the IDs the player has been shown as new (true) or has seen
/// (false). Kept in NewMark.txt under persistentDataPath, so a seen mark stays seen after a
/// restart. alpha is the shared pulse of every new-mark sprite.
/// </summary>
public class NewManager : MonoBehaviour
{
	public enum NewType
	{
		Friend,
		Invite,
		Coin,
		Message,
		Present,
		Quest,
		Raid,
		Recipe,
	}

	private static NewManager _instance = null;
	public static NewManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject("NewManager").AddComponent<NewManager>();
				DontDestroyOnLoad(_instance.gameObject);
				_instance.Load();
			}
			return _instance;
		}
	}

	public float alpha = 1f;
	private float phase = 0f;
	private Dictionary<NewType, Dictionary<long, bool>> marks = new Dictionary<NewType, Dictionary<long, bool>>();

	private void Update()
	{
		phase += Time.deltaTime;
		alpha = 0.6f + 0.4f * (float)System.Math.Cos(phase * 4f);
	}

	private Dictionary<long, bool> Marks(NewType type)
	{
		if (!marks.ContainsKey(type))
		{
			marks[type] = new Dictionary<long, bool>();
		}
		return marks[type];
	}

	public void SetNew(NewType type, long id)
	{
		Marks(type)[id] = true;
		Save();
	}

	/// <summary>
	/// With addUnseen, an ID met for the first time is recorded as new and answers true; without
	/// it, an unknown ID is not new.
	/// </summary>
	public bool IsNew(NewType type, long id, bool addUnseen = false)
	{
		bool isNew;
		if (Marks(type).TryGetValue(id, out isNew))
		{
			return isNew;
		}
		if (addUnseen)
		{
			SetNew(type, id);
		}
		return addUnseen;
	}

	public void SawNew(NewType type, long id)
	{
		bool isNew;
		if (!Marks(type).TryGetValue(id, out isNew) || isNew)
		{
			Marks(type)[id] = false;
			Save();
		}
	}

	public void SawNew(NewType type)
	{
		Dictionary<long, bool> m = Marks(type);
		foreach (long id in new List<long>(m.Keys))
		{
			m[id] = false;
		}
		Save();
	}

	/// <summary>
	/// Forgets every ID of the kind, seen or not (the gifts taken all at once are gone).
	/// </summary>
	public void DeleteNew(NewType type)
	{
		Marks(type).Clear();
		Save();
	}

	public int CountNew(NewType type)
	{
		int count = 0;
		foreach (bool isNew in Marks(type).Values)
		{
			if (isNew)
			{
				++count;
			}
		}
		return count;
	}

	/// <summary>
	/// New quests not yet completed, counted by list: [Normal] story and sub quests, [Daily], [Event].
	/// </summary>
	public int[] GetNewQuestCounts()
	{
		int[] count = new int[(int)PopupQuestList.QuestCategory.Max];
		foreach (QuestManager.Quest quest in UserManager.Instance.quests.Values)
		{
			if (quest.step == QuestManager.QuestStep.Completed || !IsNew(NewType.Quest, quest.info.questID))
			{
				continue;
			}
			if (quest.info.category == QuestManager.QuestCategory.Daily)
			{
				count[(int)PopupQuestList.QuestCategory.Daily]++;
			}
			else if (quest.info.category == QuestManager.QuestCategory.Event)
			{
				count[(int)PopupQuestList.QuestCategory.Event]++;
			}
			else
			{
				count[(int)PopupQuestList.QuestCategory.Normal]++;
			}
		}
		return count;
	}

	private string FilePath()
	{
		return Path.Combine(Application.persistentDataPath, "NewMark.txt");
	}

	private void Load()
	{
		if (!File.Exists(FilePath()))
		{
			return;
		}
		foreach (string line in File.ReadAllLines(FilePath()))
		{
			string[] cells = line.Split(',');
			if (cells.Length == 3)
			{
				Marks((NewType)int.Parse(cells[0]))[long.Parse(cells[1])] = cells[2] == "1";
			}
		}
	}

	private void Save()
	{
		List<string> lines = new List<string>();
		foreach (KeyValuePair<NewType, Dictionary<long, bool>> type in marks)
		{
			foreach (KeyValuePair<long, bool> mark in type.Value)
			{
				lines.Add(string.Format("{0},{1},{2}", (int)type.Key, mark.Key, mark.Value ? 1 : 0));
			}
		}
		File.WriteAllLines(FilePath(), lines.ToArray());
	}
}
