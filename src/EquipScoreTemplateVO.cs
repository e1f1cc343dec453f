/*
 * Serializable record of four int fields, ID, equipType, succinctStage and equipScore, with no
 * behaviour.
 */
using System;
using UnityEngine;


[Serializable]
public class EquipScoreTemplateVO
{
	public int ID;
	public int equipType;
	public int succinctStage;
	public int equipScore;

}
