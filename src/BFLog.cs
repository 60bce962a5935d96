/*
 * Debug logging wrappers that forward to the Unity console and the NGUIDebug on-screen log. Every
 * method carries Conditional("BF_DEBUG"), so unless that symbol is defined the compiler removes
 * each call from builds, argument expressions included, and nothing is logged. The Debug alias
 * makes plain Debug mean UnityEngine.Debug rather than System.Diagnostics.Debug, which the
 * Conditional attribute's namespace would otherwise bring in.
 */
using UnityEngine;
using System;
using System.Diagnostics;
using System.Collections.Generic;
using Debug = UnityEngine.Debug;

public class BFLog {
	[Conditional("BF_DEBUG")]
	public static void Log(object message) {
		Debug.Log(message);
	}
	[Conditional("BF_DEBUG")]
	public static void Log(object message, UnityEngine.Object context) {
		Debug.Log(message, context);
	}

	[Conditional("BF_DEBUG")]
	public static void LogError(object message) {
		Debug.LogError(message);
	}
	[Conditional("BF_DEBUG")]
	public static void LogError(object message, UnityEngine.Object context) {
		Debug.LogError(message, context);
	}

	[Conditional("BF_DEBUG")]
	public static void LogException(Exception exception) {
		Debug.LogException(exception);
	}
	[Conditional("BF_DEBUG")]
	public static void LogException(Exception exception, UnityEngine.Object context) {
		Debug.LogException(exception, context);
	}

	[Conditional("BF_DEBUG")]
	public static void LogWarning(object message) {
		Debug.LogWarning(message);
	}
	[Conditional("BF_DEBUG")]
	public static void LogWarning(object message, UnityEngine.Object context) {
		Debug.LogWarning(message, context);
	}

	[Conditional("BF_DEBUG")]
	public static void NGUILog(string text) {
		NGUIDebug.Log(text);
	}

	[Conditional("BF_DEBUG")]
	public static void NGUIDoubleLog(string message) {
		// Writes the same text to both the NGUI on-screen log and the Unity console.
		NGUIDebug.Log(message);
		Debug.Log(message);
	}
	[Conditional("BF_DEBUG")]
	public static void LogDeck(string caption, Dictionary<byte, Dictionary<byte, Guid>> deck, int deckIndex) {
		// Walks deck indices from 0 up to MT2.DeckCountMax and positions from 1 up to
		// MT2.MonsterPerDeck, skipping any key missing from the outer or inner dictionary.
		for (int i = 0; i < MT2.DeckCountMax; ++i) {
			if (!deck.ContainsKey((byte)i)) {
				continue;
			}
			for (int j = 0; j < MT2.MonsterPerDeck; ++j) {
				// Positions are 1-based, so loop index j maps to key j + 1.
				byte position = (byte)(j + 1);
				if (!deck[(byte)i].ContainsKey(position)) {
					continue;
				}
			}
		}
	}
	/// <summary>
	/// Logs the deck.
	/// </summary>
	/// <param name="caption"></param>
	[Conditional("BF_DEBUG")]
	public static void LogDeck( string caption ) {
	}
}
