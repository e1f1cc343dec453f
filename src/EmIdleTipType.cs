/*
 * Idle tip kinds numbered from 0, where None is the default.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmIdleTipType
{
	None,
	LuckyValue,
	InstanceEntrance
}
