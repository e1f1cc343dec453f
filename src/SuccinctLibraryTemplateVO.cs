/// <summary>
/// Growth library entry. Each stat, from attack through damage reduction, comes as a 1 and 2 pair.
/// </summary>
[System.Serializable]
public class SuccinctLibraryTemplateVO {
	/** 编号 */
	public int ID;
	/** 成长库ID */
	public int liburaryID;
	/** 成长ID */
	public int succinctID;
	/** 攻击力1 */
	public int attack1;
	/** 攻击力2 */
	public int attack2;
	/** 物防1 */
	public int physicalDefense1;
	/** 物防2 */
	public int physicalDefense2;
	/** 魔防1 */
	public int magicDefense1;
	/** 魔防2 */
	public int magicDefense2;
	/** 生命1*/
	public int hp1;
	/** 生命2 */
	public int hp2;
	/** 真伤1 */
	public int realDamage1;
	/** 真伤2 */
	public int realDamage2;
	/** 减免伤害1 */
	public int finalReduction1;
	/** 减免伤害2 */
	public int finalReduction2;
}
