/*
 * Four animation sequence kinds valued 0 to 3; DaiJi is the default.
 */
#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmModelAnimationOrder
{
	DaiJi,
	ChuSheng_DaiJi_ZhanDouDaiji,
	ZhanDouDaiJi,
	DaiJi_GongJi
}
