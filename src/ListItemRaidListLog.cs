/*
 * Holds the label for one raid log line, which other code fills.
 */
using UnityEngine;
using P31RestKit;

public class ListItemRaidListLog : MonoBehaviour
{
    public UILabel labelLog;
}
