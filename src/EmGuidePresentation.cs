#pragma warning disable 109
using global::System;
using global::UnityEngine;
public enum EmGuidePresentation
{
	/// <summary>
	/// 0 is the default presentation.
	/// </summary>
	Default,
	SkillDragging,
	Empty,
	Tip
}
