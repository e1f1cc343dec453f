/*
 * Two kinds: TAKEDAMAGE is 0, the default value, and DODGE is 1.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmHitPlannnerPopType
{
	TAKEDAMAGE,
	DODGE
}
