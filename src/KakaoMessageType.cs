/*
 * Unknown is 0 and the later members follow implicitly, so their order fixes their ints.
 */
using UnityEngine;

public enum KakaoMessageType {
	Unknown = 0,
	Message,
	ImageMessage,
	GameMessage,
};
