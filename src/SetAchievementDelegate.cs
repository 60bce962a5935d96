/*
 * Reply with error, a Property, step and complete bytes, and an int ap.
 */
using UnityEngine;
using Nettention.Proud;

public delegate bool SetAchievementDelegate(HostID remote, RmiContext rmiContext, short error,Property property,byte step,byte complete,int ap);
