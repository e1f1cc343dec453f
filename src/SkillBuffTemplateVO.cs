/// <summary>
/// Buff definition: values, timing, stacking, boss immunity and aura settings. offsetGain and
/// auraBuff are strings, unlike the other aura fields.
/// </summary>
[System.Serializable]
public class SkillBuffTemplateVO {
	/** 编号 */
	public int buffId;
	/** 效果展示1 */
	public int showId;
	public int showEndId;
	public int iconId;
	/** 名称 **/
	public string name;
	/** 名称ID **/
	public string nameId;
	/** 描述 **/
	public string desc;
	/** 描述ID **/
	public string descId;
	/** 类型 */
	public int type;
	/** 作用比率 **/
	public int percentValue;
	/** 作用数值 **/
	public int numberValue;
	/** 开始时间 */
	public int startTime;
	/** 触发间隔 **/
	public int interval;
	/** 触发次数 */
	public int amount;
	/** 作用属性 **/
	public int attribute;
	/** 可叠加上限 **/
	public int stack;
	/** 是否增益Buff */
	public int isBuff;
	/** 对boss免疫 **/
	public int bossImmune;
	/** 疊加组合 **/
	public int stackNum;
	/** 光环偏移 **/
	public string offsetGain;
	public int moreLvBuffEffect;
	/** 光环目标参数 */
	public int auraTarget;
	/** 光环目标范围参数 */
	public int auraRadius;
	/** 光环触发参数 */
	public int auraTrigger;
	/** 光环赋予的BUFF */
	public string auraBuff;
}
