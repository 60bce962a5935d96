/*
 * Two void callbacks: one takes no parameters and the other receives a GameObject.
 */
using UnityEngine;
using Nettention.Proud;

public delegate void copyBackGroundDelegate();

public delegate void copyBackGroundGameObjectDelegate(GameObject go);
