/*
 * Same parameters as TryJoinCheckDelegate, yet instances of the two types aren't interchangeable.
 */
using UnityEngine;
using Nettention.Proud;

public delegate void TryLoginDelegate(string emailAddress, string password);
