#pragma warning disable 109
using global::System;
using global::UnityEngine;
/// <summary>
/// Starts at 1, so an uninitialised 0 never equals any event.
/// </summary>
public enum EmGuideEvent
{
	/// <summary>
	/// The values run 1 through 29; appending at the end keeps the existing values stable.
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
	BgDragTipAnimationFinished,
	/// <summary>
	/// As a step's openEvent: the step opens once arg reaches its openArgument, not only on an
	/// equal arg.
	/// </summary>
	GuideTriggeredByNewbeEvent,
	/// <summary>
	/// As a step's openEvent: the step is shown as soon as the step before it finishes.
	/// </summary>
	GuideTriggeredByGuide,
	DialogueFinished
}
