using Nettention.Proud;
using System;
using System.Collections.Generic;

/// <summary>
/// Reply to saving the decks: every deck (deck, position, monster) and the current deck index.
/// </summary>
public delegate bool setMonsterTeamDeckDelegate(HostID remote, RmiContext rmiContext, short error, Dictionary<byte, Dictionary<byte, Guid>> deckBundle, byte deck);
