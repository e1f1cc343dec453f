/*
 * Four tip text sides valued 1 to 4; a default zero matches none.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmGuideTipTextPos
{
	left = 1,
	right,
	top,
	bottom
}
