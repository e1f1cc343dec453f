/*
 * Two states: ACCOUNT_NOT_ARRIVE is 0, the default, and ACCOUNT_ARRIVE is 1.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmOrderStatus
{
	ACCOUNT_NOT_ARRIVE,
	ACCOUNT_ARRIVE
}
