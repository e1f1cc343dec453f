/*
 * Serializable row: a trigger with four parameters, message text, a priority, and VIP fields
 * including a startVip to endVip range.
 */
using System;

[Serializable]
public class messageTemplateVO
{
	public int ID;
	public int theTrigger;
	public int parameter1;
	public int parameter2;
	public int parameter3;
	public int parameter4;
	public string message;
	public string messageTriggerID;
	public int priority;
	public int vip;
	public int isCommonPool;
	public int startVip;
	public int endVip;
	public string otherid;
}
