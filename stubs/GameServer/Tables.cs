// Part of the game-server stand-in: the data tables of src/AssetBundles, read straight from their CSV files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace GameServer
{
    // One CSV table: the header and the data rows (cells as text, "" quoting as the client's reader honours it).
    public class Table
    {
        public readonly string[] Header;
        public readonly List<string[]> Rows = new List<string[]>();

        public Table(string path)
        {
            List<string[]> lines = Parse(File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : string.Empty);
            Header = lines.Count > 0 ? lines[0] : new string[0];
            Rows = lines.Skip(1).Where(r => r.Length > 1 || r[0].Length > 0).ToList();
        }

        public int Col(string name) { return Array.FindIndex(Header, h => string.Equals(h, name, StringComparison.OrdinalIgnoreCase)); }

        // A cell as a whole number: "60.5" gives 60, an empty or missing cell 0.
        public static int N(string[] row, int col)
        {
            double d;
            return col >= 0 && col < row.Length && double.TryParse(row[col], NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0;
        }

        public static float F(string[] row, int col)
        {
            float f;
            return col >= 0 && col < row.Length && float.TryParse(row[col], NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0;
        }

        public static string S(string[] row, int col) { return col >= 0 && col < row.Length ? row[col] : string.Empty; }

        static List<string[]> Parse(string text)
        {
            var rows = new List<string[]>();
            var row = new List<string>();
            var cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"') cell.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"') { cell.Append('"'); i++; }
                    else quoted = false;
                }
                else if (c == '"') quoted = true;
                else if (c == ',') { row.Add(cell.ToString()); cell.Clear(); }
                else if (c == '\n') { row.Add(cell.ToString()); cell.Clear(); rows.Add(row.ToArray()); row.Clear(); }
                else if (c != '\r') cell.Append(c);
            }
            if (cell.Length > 0 || row.Count > 0) { row.Add(cell.ToString()); rows.Add(row.ToArray()); }
            return rows;
        }
    }

    // The tables the server needs numbers from, by the column layout DATA.md gives (and the quest table by header).
    public class Tables
    {
        public readonly string Folder;
        public readonly Dictionary<int, string[]> Monster = new Dictionary<int, string[]>();
        public readonly Dictionary<int, string[]> Material = new Dictionary<int, string[]>();
        public readonly Dictionary<int, string[]> Item = new Dictionary<int, string[]>();
        public readonly Dictionary<int, string[]> Skill = new Dictionary<int, string[]>();
        public readonly Dictionary<int, string[]> Level = new Dictionary<int, string[]>();
        public readonly Dictionary<int, string[]> Raid = new Dictionary<int, string[]>();
        public readonly Dictionary<int, string[]> Event = new Dictionary<int, string[]>();
        public readonly Dictionary<int, string[]> Mix = new Dictionary<int, string[]>();
        public readonly Dictionary<int, string[]> DeleteReward = new Dictionary<int, string[]>();
        public readonly Dictionary<int, string[]> MaterialSet = new Dictionary<int, string[]>();
        public readonly List<string[]> MonsterExp, RaidPart, RaidReward, Achievement;
        public readonly Dictionary<int, List<string[]>> Tower = new Dictionary<int, List<string[]>>();
        public readonly Dictionary<int, List<string[]>> EventTower = new Dictionary<int, List<string[]>>();
        public readonly Table Quest;

        public Tables(string folder)
        {
            Folder = folder;
            Fill(Monster, "Monster_Table");
            Fill(Material, "Material_Table");
            Fill(Item, "Item_Table");
            Fill(Skill, "Skill_Table");
            Fill(Level, "level_table");
            Fill(Raid, "raid_table");
            Fill(Event, "event_table");
            Fill(Mix, "Mix_Table");
            Fill(DeleteReward, "DeleteReward_Table");
            Fill(MaterialSet, "MaterialSet_Table");
            MonsterExp = Load("Monster_Exp_Table").Rows;
            RaidPart = Load("raid_part_table").Rows;
            RaidReward = Load("raid_reward_table").Rows;
            Achievement = Load("achievement_table").Rows;
            Group(Tower, "tower_table");
            Group(EventTower, "event_tower_table");
            Quest = Load("quest_table");
        }

        public Table Load(string name) { return new Table(Path.Combine(Folder, name + ".csv")); }

        void Fill(Dictionary<int, string[]> dict, string name)
        {
            foreach (string[] r in Load(name).Rows)
                if (!dict.ContainsKey(Table.N(r, 0))) dict.Add(Table.N(r, 0), r);
        }

        void Group(Dictionary<int, List<string[]>> dict, string name)
        {
            foreach (string[] r in Load(name).Rows)
            {
                if (!dict.ContainsKey(Table.N(r, 0))) dict.Add(Table.N(r, 0), new List<string[]>());
                dict[Table.N(r, 0)].Add(r);
            }
        }

        // The consume type (e_consume) of a class id: a monster coin's MonType, a material's MaterialType, an item's typeFlag.
        public byte TypeOf(int classID)
        {
            if (Material.ContainsKey(classID)) return (byte)Table.N(Material[classID], 2);
            if (Monster.ContainsKey(classID)) return (byte)Table.N(Monster[classID], 81);
            if (Item.ContainsKey(classID)) return (byte)Table.N(Item[classID], 5);
            if (Mix.ContainsKey(classID)) return 20;
            return 0;
        }

        // Monster_Exp_Table: the accumulated EXP at the end of a level (0 for level 0), and the regen seconds of a level.
        public long AccExp(int type, int level) { return level <= 0 ? 0 : ExpRow(type, level) is string[] r ? Table.N(r, 3) : long.MaxValue; }
        public int RegenSeconds(int type, int level) { return ExpRow(type, level) is string[] r ? Table.N(r, 4) : 60; }
        string[] ExpRow(int type, int level) { return MonsterExp.FirstOrDefault(r => Table.N(r, 0) == type && Table.N(r, 1) == level); }

        public int QuestCell(int questID, string column)
        {
            string[] row = Quest.Rows.FirstOrDefault(r => Table.N(r, 0) == questID);
            return row == null ? 0 : Table.N(row, Quest.Col(column));
        }

        public bool IsQuest(int id) { return Quest.Rows.Any(r => Table.N(r, 0) == id); }

        public IEnumerable<string[]> RaidParts(int raidID, int phase) { return RaidPart.Where(r => Table.N(r, 0) == raidID && Table.N(r, 1) == phase); }

        public string MonsterName(int classID) { return Monster.ContainsKey(classID) ? Table.S(Monster[classID], 6) : classID.ToString(); }
    }
}
