/*
 * Visible only inside its assembly; None is 0, followed by three states.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
internal enum EmMyStatus
{
	None,
	ScaleSartDelay,
	Scale,
	ScaleEndDelay
}
