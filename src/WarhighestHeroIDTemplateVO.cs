/// <summary>
/// Hero IDs for groups one to eight, one field per group.
/// </summary>
[System.Serializable]
public class WarhighestHeroIDTemplateVO {
	// 编号
	public int ID;
	//组1英雄ID
	public int heroID1;
	//组2英雄ID
	public int heroID2;
	//组3英雄ID
	public int heroID3;
	//组4英雄ID
	public int heroID4;
	//组5英雄ID
	public int heroID5;
	//组6英雄ID
	public int heroID6;
	//组7英雄ID
	public int heroID7;
	//组8英雄ID
	public int heroID8;
}
