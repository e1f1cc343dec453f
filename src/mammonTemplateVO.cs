/*
 * Serializable row with useUp and five lowerLimit/upperLimit/weight triples; this class checks
 * neither that lower stays at or below upper nor any weight total.
 */
using System;

[Serializable]
public class mammonTemplateVO
{
	public int ID;
	public int useUp;
	public int lowerLimit1;
	public int upperLimit1;
	public int weight1;
	public int lowerLimit2;
	public int upperLimit2;
	public int weight2;
	public int lowerLimit3;
	public int upperLimit3;
	public int weight3;
	public int lowerLimit4;
	public int upperLimit4;
	public int weight4;
	public int lowerLimit5;
	public int upperLimit5;
	public int weight5;
}
