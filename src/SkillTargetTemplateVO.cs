/// <summary>
/// Target selection shape: type, count, center, radius and angle, with minimum radius, minimum
/// angle and bullet radius.
/// </summary>
[System.Serializable]
public class SkillTargetTemplateVO {
	/** 编号 */
	public int targetId;
	/** 目标类型 */
	public int targetType;
	/** 目标数量 */
	public int targetNum;
	/** 特殊判定 */
	public int specialEffect;
	/** 选取范围 */
	public int castRange;
	/** 中心点 */
	public int castCenter;
	/** 范围半径 */
	public int castRadius;
	/** 角度 */
	public int castAngle;
	/** 最小选取半径 */
    public int minRadius;
	/** 最小选取角度 */
	public int minAngle;
	/** 子弹半径 */
	public int bulletRadius;
}
