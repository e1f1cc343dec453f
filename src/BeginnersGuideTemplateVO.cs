/*
 * Serializable record of guide step settings with no logic: 25 fields, all ints except
 * panelToClose and panelToOpen, which are strings.
 */
using System;
using UnityEngine;


[Serializable]
public class BeginnersGuideTemplateVO
{
	public int ID;
	public int groupID;
	public int stepID;
	public int isForced;
	public int openEvent;
	public int openArgument;
	public int openArgument2;
	public int finishEvent;
	public int finishArgument;
	public int finishArgument2;
	public int presentation;
	public int tipDialogID;
	public int isPause;
	public int stopGuideID;
	public int goOnID;
	public int flySign;
	public int functionID;
	public int autoFocus;
	/// <summary>
	/// tipText and GuideText are ints, not strings, so they hold numbers rather than text.
	/// </summary>
	public int tipText;
	public string panelToClose;
	public string panelToOpen;
	public int GuideTextPos;
	public int GuideText;
	public int MainUIMove;
	public int FingerDelay;

}
