/*
 * Serializable row listing up to six ways of obtaining one item, identified by itmeType and
 * itmeID.
 */
using System;

[Serializable]
public class obtainTemplateVO
{
	public int ID;
	public int itmeType;
	public int itmeID;
	public string wayOfObtaining;
	/// <summary>
	/// Each numbered way has an obtain text, an obtainType, a goTo target with its argument, and a
	/// picture int; every field but the picture is a string, so any numeric meaning has to be
	/// parsed by the reader.
	/// </summary>
	public string obtain1;
	public string obtainType1;
	public string goTo1;
	public string goTo1Argument;
	public int picture1;
	public string obtain2;
	public string obtainType2;
	public string goTo2;
	public string goTo2Argument;
	public int picture2;
	public string obtain3;
	public string obtainType3;
	public string goTo3;
	public string goTo3Argument;
	public int picture3;
	public string obtain4;
	public string obtainType4;
	public string goTo4;
	public string goTo4Argument;
	public int picture4;
	public string obtain5;
	public string obtainType5;
	public string goTo5;
	public string goTo5Argument;
	public int picture5;
	public string obtain6;
	public string obtainType6;
	public string goTo6;
	public string goTo6Argument;
	public int picture6;
}
