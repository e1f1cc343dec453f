#pragma warning disable 109
using global::System;
using global::UnityEngine;
/// <summary>
/// Eight kinds valued 0 to 7, with None as the default zero.
/// </summary>
public enum EmPVPType
{
	None,
	Arena,
	Grab,
	Tower,
	PVE,
	WorldBoss,
	ClubBoss,
	HitPlannner
}
