using System;

/// <summary>
/// Serializable row for one daily task: text and icon fields, times and points, two reward
/// type/ID/number slots, and travel, openlv and display fields.
/// </summary>
[Serializable]
public class dailytaskTemplateVO
{
	public int id;
	public string desc;
	public string descId;
	public int icon;
	public int times;
	public int points;
	/// <summary>
	/// The two reward slots are separate fields matched by their 1 or 2 suffix, not an array.
	/// </summary>
	public int rewardType1;
	public int rewardID1;
	public int rewardNum1;
	public int rewardType2;
	public int rewardID2;
	public int rewardNum2;
	public string travel;
	public int travelID;
	public int openlv;
	public int changesence;
	public int showserial;
	public int playerExp;
	public int rewardPara;
}
