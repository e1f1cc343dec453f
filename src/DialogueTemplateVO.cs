/*
 * Serializable record of eighteen fields with no logic. Choices A to C each pair an int with a
 * text ID string, and displacementA is a string.
 */
using System;
using UnityEngine;


[Serializable]
public class DialogueTemplateVO
{
	public int ID;
	public int dialogueID;
	public string speakerNameID;
	public string speakerName;
	public int speakerPhotoID;
	public string textTypeID;
	public string textID;
	public int dialogueType;
	public int position;
	public int choiceA;
	public string choiceATextID;
	public int choiceB;
	public string choiceBTextID;
	public int choiceC;
	public string choiceCTextID;
	public int backGroundID;
	public string displacementA;
	public int loseTime;

}
