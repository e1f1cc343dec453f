/// <summary>
/// Per equipment: four growth conditions, each paired with a stage count limit.
/// </summary>
[System.Serializable]
public class SuccinctTemplateVO {
	/** 装备ID */
	public int equipID;
	/** 需要达成的条件1 */
	public int succinct1;
	/** 阶段次数1 */
	public int limit1;
	/** 需要达成的条件2 */
	public int succinct2;
	/** 阶段次数2 */
	public int limit2;
	/** 需要达成的条件3 */
	public int succinct3;
	/** 阶段次数3 */
	public int limit3;
	/** 需要达成的条件4 */
	public int succinct4;
	/** 阶段次数4 */
	public int limit4;
}
