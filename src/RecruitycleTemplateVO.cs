/// <summary>
/// Per recruit type and Num: box, willBe hero string, odd-count guarantee flag and probability.
/// </summary>
[System.Serializable]
public class RecruitycleTemplateVO {
	// 编号
	public int ID;
	// 招募ID
	public int recruitType;
	// 数量
	public int Num;
	// 神秘宝箱
	public int boxID;
	// 将要幸运值为0随机英雄
	public string willBe;
	// 是否奇数次保底
	public int isCycle;
	// 概率
	public int probability;
}
