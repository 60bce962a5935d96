/*
 * Server list row: Init stores the server ID and shows the given name.
 */
using UnityEngine;

public class ListItemServerList : MonoBehaviour {

    [SerializeField]
    public UILabel labelAddress = null;

    public int serverID;

    public void Init(string name, int serverID)
    {
        this.serverID = serverID;
        labelAddress.text = name;
    }
}
