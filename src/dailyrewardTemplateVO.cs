/*
 * Serializable row linking a task and a level to a reward group held as text.
 */
using System;

[Serializable]
public class dailyrewardTemplateVO
{
	public int Id;
	public int taskId;
	public int lv;
	public string rewardGroup;
}
