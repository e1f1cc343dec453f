/*
 * Thirteen attributes numbered 1 to 13; Attack is 2 here but 1 in EmFateAttributes.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmHeroAttributes
{
	HP = 1,
	Attack,
	MagDefense,
	PhyDefense,
	Dodge,
	Critical,
	HitRate,
	Tenacity,
	Parry,
	Storm,
	FinalAttack,
	FinalDefense,
	TDAttack
}
