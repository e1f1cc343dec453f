/*
 * Serializable row chaining to a nextID, with a wait time and reward text.
 */
using System;

[Serializable]
public class timeRewardTemplateVO
{
	public int ID;
	public int nextID;
	public int WaitTime;
	public string TimeReward;
}
