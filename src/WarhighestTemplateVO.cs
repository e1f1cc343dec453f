/// <summary>
/// 英雄关配置
/// </summary>
[System.Serializable]
public class WarhighestTemplateVO {
	// 编号
	public int ID;
	
	 // 连胜次数
	public string typePool;

	// 关卡名称
	public string levelName;

	// 关卡时间
	public int levelNum;
}
