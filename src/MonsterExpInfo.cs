/*
 * Plain holder for five integer values of one monster experience entry, with no logic.
 */
using UnityEngine;
using System;

public class MonsterExpInfo
{
	public int Type { get; set; }
	public int Level { get; set; }
	public int ExpRequires { get; set; }
	public int AccExp { get; set; }
	public int RegenTime { get; set; }
}
