/*
 * Empty MonoBehaviour whose Start, Update and androidLog do nothing.
 */
using UnityEngine;
using Foundation.Benchmark;
using System.Security.Cryptography;
using P31;
using Jsonic;

public class patchMainTemp : MonoBehaviour
{	
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	
	public void androidLog(string log)
	{
	}
}
