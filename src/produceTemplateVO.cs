/*
 * Serializable row of fatigue, a produce type/id/number per unit of time, and rob.
 */
using System;

[Serializable]
public class produceTemplateVO
{
	public int ID;
	public int fatigue;
	public int produceunittimetype;
	public int produceunittimeid;
	public int produceunittimenum;
	public int rob;
}
