/*
 * Five road cell kinds numbered 1 through 5; zero names no member.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmHappyGoGameRoadCellType
{
	StarPos = 1,
	PlayAgain,
	Fight,
	DoubleAward,
	Item
}
