/// <summary>
/// Skill effect values. targetBuffId and extraBuffId are strings, not int IDs.
/// </summary>
[System.Serializable]
public class SkillEffectTemplateVO {
	/** 编号 */
	public int effectId;
	/** 效果类型 */
	public int type;
	/** 作用比率 */
	public int percentValue;
	/** 作用数值 */
	public int numberValue;
	/** 作用次数 */
	public int amount;
	/** 显示时间 */
	public int duration;
	/** 作用属性 */
	public int attribute;
	/** 击飞方向 */
	public int blowToDepartment;
	/** 关联BUFF目标 */
	public string targetBuffId;
	/** 效果附加的BUFF */
	public string extraBuffId;
	/** 额外技能效果 */
	public int extraEffect;
}
