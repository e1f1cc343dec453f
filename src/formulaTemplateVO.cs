/*
 * Serializable row with up to four hero requirement slots (ID, type, star and number each) and two
 * material slots (type, ID and amount), matched by numeric suffix.
 */
using System;

[Serializable]
public class formulaTemplateVO
{
	public int ID;
	public int heroID;
	public int formulaType;
	public int indexType;
	public int index;
	/// <summary>
	/// Slots are separate fields, so code walking them must name each suffix in turn.
	/// </summary>
	public int heroID1;
	public int heroType1;
	public int heroStar1;
	public int heroNum1;
	public int heroID2;
	public int heroType2;
	public int heroStar2;
	public int heroNum2;
	public int heroID3;
	public int heroType3;
	public int heroStar3;
	public int heroNum3;
	public int heroID4;
	public int heroType4;
	public int heroStar4;
	public int heroNum4;
	public int materialType1;
	public int materialID1;
	public int material1;
	public int materialType2;
	public int materialID2;
	public int material2;
}
