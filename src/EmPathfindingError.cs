/*
 * Result codes where success is 0, the default, and failures 1 to 4.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmPathfindingError
{
	success,
	failed_inaccessible,
	failed_justwalkable,
	failed_unsupported,
	failed_outOfRoad
}
