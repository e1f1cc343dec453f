#pragma warning disable 109
using global::System;
using global::UnityEngine;
/// <summary>
/// Starts at 1, so an uninitialised 0 never equals any event.
/// </summary>
public enum EmGuideEvent
{
	/// <summary>
	/// The values run 1 through 26; appending at the end keeps the existing values stable.
	/// </summary>
	MountPointClicked = 1,
	NewFunctionOpened,
	EnterInstance,
	EnterCity,
	BattleAccount,
	StartBattle,
	FinishGuide,
	MissionCompleted,
	PreStepFinished,
	DialoguePlayStarted,
	DialogueFinishAWord,
	LoadingStart,
	LoadingFinish,
	GamePrologueFinished,
	NameFinished,
	MountPointAppear,
	ClosePanelViaClickScreenBlank,
	BattleResourcesChanged,
	MountPointAppearAndHaveHero,
	PassInstance,
	NewFunctionOpenTipFinished,
	LevelUpNotePanelOpened,
	LevelUpNotePanelClosed,
	DragFinished,
	CameraAutoMoveFinished,
	BgDragTipAnimationFinished
}
