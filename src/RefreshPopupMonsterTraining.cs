/*
 * Parameterless void callback signature; any void method without parameters fits.
 */
using UnityEngine;
using Nettention.Proud;

public delegate void RefreshPopupMonsterTraining();
