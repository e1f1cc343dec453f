/*
 * Three path kinds; none is last at 2, so default 0 is oneway.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmPathType
{
	oneway,
	loop,
	none
}
