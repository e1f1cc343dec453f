/// <summary>
/// Serializable row pairing an ID with a single int fightRatio value.
/// </summary>
[System.Serializable]
public class WarhighestFightRatioTemplateVO {
	// 编号
	public int ID;
	//英雄战力
	public int fightRatio;
}
