/*
 * Three states valued 0 to 2; NOT_BUY is the default zero value.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmMonthCardStatus
{
	NOT_BUY,
	NOT_GET,
	ALREADY_GET
}
