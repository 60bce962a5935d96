/*
 * Parameterless void callback; any matching method or lambda can be assigned.
 */
using UnityEngine;

public delegate void NoBtnClicked();
