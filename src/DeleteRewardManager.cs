/*
 * Loads a deletion reward table from a CSV file once and serves it by reward ID. Each ID maps to a
 * list of eight entries, each with an item ID, a count and a ratio. SetCSVInfo splits the file
 * through CSVReader and fills the dictionary, and the indexer returns null for unknown IDs.
 */
using UnityEngine;
using System.Collections.Generic;

public class DeleteRewardItem
{    
    public int ItemID;
    public int ItemCount;
    public int Ratio;
}

public class DeleteRewardManager : MonoBehaviour {
    public const int rewardKindCount = 8;

    private bool isInited = false;
    private Dictionary<int, List<DeleteRewardItem>> _deleteRewardItemDict = new Dictionary<int, List<DeleteRewardItem>>();
    
    public Dictionary<int, List<DeleteRewardItem>> deleteRewardItemDict{ 
        get{
    	    return _deleteRewardItemDict;
    	}   
    }
    
    /// <summary>
    /// Returns null instead of throwing for an unknown ID. The list returned is the stored one, so
    /// changes to it persist.
    /// </summary>
    public List<DeleteRewardItem> this[int DeleteRewardID]{
        get{
            if (! deleteRewardItemDict.ContainsKey(DeleteRewardID) ) {
                return null;
            }   
            return deleteRewardItemDict[DeleteRewardID];
        }
    }
    
    //싱글톤 
    public DeleteRewardManager() {
	}
	private static DeleteRewardManager _instance = null;
	public static DeleteRewardManager Instance {
		get {
			if(_instance == null)
				_instance = new GameObject("DeleteRewardManager").AddComponent<DeleteRewardManager>();
			return _instance;
		}
	}
    //싱글톤    End    
    
    //awake,onapplicationquit
    void Awake()
    {
        DontDestroyOnLoad(this);
    }
    
    void OnApplicationQuit() {
        Destroy(_instance);
    }
    //awake,onapplicationquit    end
    
    
    //삭제 보상 CSV파일을 읽는다.
    public void SetCSVInfo(TextAsset csvFile) {
        // Later calls are ignored once a load has completed. A load that throws partway leaves
        // isInited false but keeps the rows already added.
        if(isInited == true)
            return;
        string[,] grid = CSVReader.Instance.SplitCsvGrid(csvFile);
        SetCsvData(grid);
    }
    

    //CSV파일로부터 삭제 보상 테이블에 정보를 넣는다.
    private void SetCsvData(string[,] grid) {
        // Row 0 is skipped, and rows run up to but not including the upper bound of dimension 1.
        // The first array index selects the column.
        for (int i = 1; i < grid.GetUpperBound(1); i++) {
            int idx = 0;
            int delRewardID = int.Parse( grid[idx, i] );
            idx++;
            List<DeleteRewardItem> delItemList = new List<DeleteRewardItem>();
        
            // After the ID come eight triples of item ID, count and ratio: item 0 uses columns 1
            // to 3 and the last uses 22 to 24. int.Parse throws on a blank or non-numeric cell.
            for(int j =0; j < rewardKindCount; j++){
                DeleteRewardItem delItem = new DeleteRewardItem();
                delItem.ItemID = int.Parse( grid[idx, i] );
                idx++;
                delItem.ItemCount = int.Parse( grid[idx, i] );
                idx++;
                delItem.Ratio = int.Parse( grid[idx, i] );
                idx++;
                delItemList.Add( delItem );
            }
            
            // A repeated reward ID keeps its first row, and later rows with that ID are dropped.
            if( ! deleteRewardItemDict.ContainsKey( delRewardID ) ){
                deleteRewardItemDict.Add(delRewardID, delItemList);
            }
        }
                
        isInited = true;
    }
}
