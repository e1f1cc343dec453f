/*
 * Serializable row for one entry: area, tab and position placement, two picture ids, names, grade,
 * ratio, a cost type/id/number and helpnum.
 */
using System;

[Serializable]
public class mineTemplateVO
{
	public int ID;
	public int areaid;
	public int tab;
	public int position;
	public int pictureId;
	public int LittlePicID;
	public string areaname;
	public string tabname;
	public string name;
	public int grade;
	public int ratio;
	public int costtype;
	public int costId;
	public int costnum;
	public int helpnum;
}
