/// <summary>
/// Links a recruit to a box with its odds, luck value and luck cap.
/// </summary>
[System.Serializable]
public class PubBoxTemplateVO {
	// 编号
	public int ID;
	// 招募ID
	public int recruitID;
	// 箱子ID
	public int boxID;
	// 概率
	public int boxOdds;
	// 幸运值
	public int luck;
	// 幸运值上限
	public int lucklimit;
}
