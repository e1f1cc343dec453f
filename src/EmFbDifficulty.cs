/*
 * Three difficulty levels valued 1 to 3; a zero value names no member.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmFbDifficulty
{
	Normal = 1,
	Elite,
	Nightmare
}
