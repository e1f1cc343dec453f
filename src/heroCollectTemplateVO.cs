/*
 * Serializable row placing a hero in a camp type with an order value.
 */
using System;

[Serializable]
public class heroCollectTemplateVO
{
	public int ID;
	public int campType;
	public int heroID;
	public int order;
}
