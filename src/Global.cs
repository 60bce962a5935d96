using UnityEngine;

/// <summary>
/// Debug output.
/// </summary>
public static class Global
{
	public static void WriteConsole(string message)
	{
		Debug.Log(message);
	}
}
