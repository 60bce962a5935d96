/*
 * Writes small CSV files to a temporary folder and loads them as TextAssets through Resources. It
 * checks that TextTableManager and LevelTableManager read quoted cells with doubled quotes and
 * embedded newlines, both CRLF and LF line ends, and a last row with no line end.
 */
using System.IO;
using UnityEngine;
using Xunit;

// CSVReader feeds the table managers: quoted cells, line ends, and the last data row is read.
public class CsvReaderTests
{
    static TextAsset Asset(string name, string text)
    {
        string dir = Path.Combine(Path.GetTempPath(), "csv-reader-tests");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, name + ".csv"), text);
        string root = EngineHost.ResourcesRoot;
        // ResourcesRoot is swapped only for this one load and restored in finally, so everything
        // else still resolves resources from the usual root.
        EngineHost.ResourcesRoot = dir;
        try { return (TextAsset)Resources.Load(name, typeof(TextAsset)); }
        finally { EngineHost.ResourcesRoot = root; }
    }

    [Fact]
    public void TablesAnswerFromTheirCsv()
    {
        Player.Load("Title");
        TextTableManager.Instance.clearDictionary();
        TextTableManager.Instance.SetCSVInfo(Asset("Text_Table",
            "TextID,Korean,English\r\n810002,OK,x\r\n811001,\"{0}, \"\"new\"\"\",x\r\n807000,\"two\nlines\",x\r\n"));
        Assert.Equal("OK", TextTableManager.Instance.getText(TextType.TT_CONFIRM));
        Assert.Equal("{0}, \"new\"", TextTableManager.Instance.getText(TextType.TT_DLGOBTAIN_NEW_RECIPE));
        Assert.Equal("two\nlines", TextTableManager.Instance.getText(807000));
        // An id with no row comes back wrapped in dashes instead of failing.
        Assert.Equal("-5-", TextTableManager.Instance.getText(5));

        LevelTableManager.Instance.SetCSVInfo(Asset("level_table",
            "Level,Energy,BP,FriendLimit,Exp,AccumulatedExp,FeverID\n1,10,5,20,0,0,0\n2,11,5,21,100,100,0"));
        Assert.Equal(2, LevelTableManager.Instance.levelInfoDict.Count);
        Assert.Equal(100L, LevelTableManager.Instance[2].accumulatedExp);

        Assert.Equal(new[] { "patch", "http://127.0.0.1/{0}" }, CSVReader.Instance.SplitCsvLine("patch,http://127.0.0.1/{0}\r"));
        // An empty line splits into no cells, not one empty cell.
        Assert.Empty(CSVReader.Instance.SplitCsvLine(""));
    }
}
