/// <summary>
/// Level map prefab name used for a given win-streak type.
/// </summary>
[System.Serializable]
public class WarhighestMapPoolTemplateVO {
	// 编号
	public int ID;
	// 连胜次数
	public int type;
	// 关卡地图
	public string levelPrefab;
}
