/*
 * Button identifiers numbered from 0; NoName takes the default zero value.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmFunctionBtnName
{
	NoName,
	TimeLimitedActivityBtn,
	Formation
}
