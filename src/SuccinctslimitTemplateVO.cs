/// <summary>
/// Growth stage with its level cap and library ID.
/// </summary>
[System.Serializable]
public class SuccinctslimitTemplateVO {
	/** 编号 */
	public int ID;
	/** 成长阶段 */
	public int succinctStagelimit;
	/** 成长等级上限 */
	public int succinctLimitLv;
	/** 成长库 */
	public int liburaryuseID;
}
