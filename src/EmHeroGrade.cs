/*
 * Six grades valued 1 to 6; max shares orange's value of 6.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmHeroGrade
{
	green = 1,
	blue,
	purple,
	red,
	gold,
	orange,
	max = 6
}
