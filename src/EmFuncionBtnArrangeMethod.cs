/*
 * Four ordering combinations valued 0 through 3, with LeftRightAndTopBottom as default.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmFuncionBtnArrangeMethod
{
	LeftRightAndTopBottom,
	LeftRightAndBottomTop,
	RightLeftAndTopBottom,
	RightLeftAndBottomTop
}
