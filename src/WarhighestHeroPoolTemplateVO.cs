/// <summary>
/// Hero pool used for a given win-streak type.
/// </summary>
[System.Serializable]
public class WarhighestHeroPoolTemplateVO {
	// 编号
	public int ID;
	// 连胜次数
	public int type;
	// 英雄池
	public int heroPoolID;
}
