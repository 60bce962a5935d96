/*
 * Close is 0 and the rest count up by one, so the default value is Close.
 */
using UnityEngine;

public enum DlgReturnValue{
	Close = 0,
	OK,
	Yes,
	No,
	Max,
}
