using UnityEngine;

public class ItemManager : MonoBehaviour {

    private static ItemManager _instance = null;
    public static ItemManager Instance {
        get {
            if (_instance == null) {
                // The instance is assigned only here, so the first access creates a new GameObject
                // carrying this component.
                _instance = new GameObject("ItemManager").AddComponent<ItemManager>();
            }

            return _instance;
        }
    }

    // Use this for initialization
    void Awake () {
        // Keeps this object alive across scene loads.
        DontDestroyOnLoad(this);
    }

    void OnApplicationQuit () {
        Destroy(_instance);
    }

	public bool isCostume(int itemNumber){
		// A missing item number short-circuits to false; otherwise true only when its typeFlag is
		// 60.
		if(ItemTableManager.Instance.itemInfoDict.ContainsKey(itemNumber)&&
			ItemTableManager.Instance.itemInfoDict[itemNumber].typeFlag == 60){
			return true;
		}else {

		return false;
		}
	}
}
