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
	Tip,
	/// <summary>
	/// The step shows no pointer or mask: it waits (openArgument2 ms) and then plays its dialogue.
	/// </summary>
	Dialogue,
	/// <summary>
	/// The step plays tipDialogID as a newbie dialogue without the mask.
	/// </summary>
	Dialog_Novices
}
