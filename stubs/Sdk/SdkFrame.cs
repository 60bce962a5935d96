// Part of the phone SDK stand-ins: runs their answers on the next frame, as the native SDKs answer through the player loop.
using System;
using System.Collections.Generic;
using UnityEngine;

internal class SdkFrame : MonoBehaviour
{
	static SdkFrame host;
	static readonly Queue<Action> answers = new Queue<Action>();

	internal static void Later(Action answer)
	{
		if (host == null)
		{
			// A new host means a new world: answers left from an old one are dropped.
			answers.Clear();
			host = new GameObject("SdkFrame").AddComponent<SdkFrame>();
			DontDestroyOnLoad(host.gameObject);
		}
		answers.Enqueue(answer);
	}

	void Update()
	{
		for (int n = answers.Count; n > 0; n--)
			answers.Dequeue()();
	}
}
