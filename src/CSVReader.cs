using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Splits comma separated text. A cell in double quotes may hold commas and line breaks, and ""
/// inside it stands for one quote. A line break that ends the text adds no row.
/// </summary>
public class CSVReader
{
	private static CSVReader _instance = null;
	public static CSVReader Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new CSVReader();
			}
			return _instance;
		}
	}

	public string[,] SplitCsvGrid(TextAsset csvFile)
	{
		return SplitCsvGridText(csvFile.text);
	}

	/// <summary>
	/// grid[column, row]; row 0 is the header. One empty row follows the last line, because every
	/// table reader loops up to GetUpperBound(1) and so stops one row early. Short rows leave
	/// their missing cells null.
	/// </summary>
	public string[,] SplitCsvGridText(string csvText)
	{
		List<List<string>> rows = ParseRows(csvText);
		int width = 0;
		foreach (List<string> row in rows)
		{
			width = System.Math.Max(width, row.Count);
		}

		string[,] grid = new string[width, rows.Count + 1];
		for (int y = 0; y < rows.Count; y++)
		{
			for (int x = 0; x < rows[y].Count; x++)
			{
				grid[x, y] = rows[y][x];
			}
		}
		return grid;
	}

	/// <summary>
	/// The cells of one line; an empty line gives none.
	/// </summary>
	public string[] SplitCsvLine(string line)
	{
		List<List<string>> rows = ParseRows(line);
		return rows.Count == 0 ? new string[0] : rows[0].ToArray();
	}

	private static List<List<string>> ParseRows(string text)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool quoted = false;
		int i = 0;
		while (i < text.Length)
		{
			char c = text[i++];
			if (quoted)
			{
				if (c != '"')
				{
					cell.Append(c);
				}
				else if (i < text.Length && text[i] == '"')
				{
					cell.Append('"');
					i++;
				}
				else
				{
					quoted = false;
				}
			}
			else if (c == '"')
			{
				quoted = true;
			}
			else if (c == ',')
			{
				row.Add(cell.ToString());
				cell.Length = 0;
			}
			else if (c == '\n')
			{
				row.Add(cell.ToString());
				cell.Length = 0;
				rows.Add(row);
				row = new List<string>();
			}
			else if (c != '\r')
			{
				cell.Append(c);
			}
		}
		if (cell.Length > 0 || row.Count > 0)
		{
			row.Add(cell.ToString());
			rows.Add(row);
		}
		return rows;
	}
}
