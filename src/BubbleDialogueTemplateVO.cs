/*
 * Serializable record of four ints followed by three strings (speaker, showPos and textID), with
 * no logic.
 */
using System;
using UnityEngine;


[Serializable]
public class BubbleDialogueTemplateVO
{
	public int id;
	public int wave;
	public int openEvent;
	public int openTime;
	public string speaker;
	public string showPos;
	public string textID;

}
