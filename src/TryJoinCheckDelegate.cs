/*
 * Void callback taking emailAddress and password strings.
 */
using UnityEngine;
using Nettention.Proud;

public delegate void TryJoinCheckDelegate(string emailAddress, string password);
