/*
 * Parameterless void callback signature; any matching method can be assigned or combined.
 */
using UnityEngine;

public delegate void ExternalDelegate();
