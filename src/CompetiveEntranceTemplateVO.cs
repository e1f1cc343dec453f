/*
 * Serializable record of five ints and three strings; nameId, functionDesID and reward are
 * strings, and type is the last int.
 */
using System;
using UnityEngine;


[Serializable]
public class CompetiveEntranceTemplateVO
{
	public int ID;
	public int functionId;
	public int pictureId;
	public int iconId;
	public string nameId;
	public string functionDesID;
	public string reward;
	public int type;
}
