/*
 * Serializable row for one skin: two hero ids, name and obtain text, model sizing ints, a picture,
 * and three numbered slots, each of a key frame, an attack effect, an effect id and a value id.
 */
using System;

[Serializable]
public class skinTemplateVO
{
	public int skinID;
	public int skinType;
	public int heroID1;
	public int heroID2;
	public string name;
	public string nameType;
	public string obtainType;
	public string obtainTypeID;
	public int model;
	public int scale;
	public int high;
	public int colliderRadius;
	public int piture;
	public int keyFrame1;
	public int keyFrame2;
	public int keyFrame3;
	public int attackEffects1;
	public int attackEffects2;
	public int attackEffects3;
	public int effectId1;
	public int effectId2;
	public int effectId3;
	public int valueID1;
	public int valueID2;
	public int valueID3;
}
