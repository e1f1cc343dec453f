/*
 * Three binding kinds valued 0 to 2; normal is the default value.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmGuideBindType
{
	normal,
	pathPoint,
	towerMark
}
