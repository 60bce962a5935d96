/*
 * Holds a message string, a short display time and a type byte.
 */
using UnityEngine;

public class shortMessage {
	
	public string strValue {
		get;
		set;
	}

	public short displayTime {
		get;
		set;
	}

	public byte type {
		get;
		set;
	}

	
}
