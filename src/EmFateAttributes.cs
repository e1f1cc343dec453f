/*
 * Nine attribute kinds numbered 1 through 9, so zero matches no member.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmFateAttributes
{
	Attack = 1,
	Defense,
	HP,
	Critical,
	Tenacity,
	Dodge,
	HitRate,
	Parry,
	Storm
}
