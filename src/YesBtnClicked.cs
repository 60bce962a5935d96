/*
 * Parameterless void callback; any void method without parameters fits.
 */
using UnityEngine;

public delegate void YesBtnClicked();
