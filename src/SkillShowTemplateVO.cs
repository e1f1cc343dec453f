/// <summary>
/// Skill show with up to three hero and position pairs, plus caster and hit effects.
/// </summary>
[System.Serializable]
public class SkillShowTemplateVO {
	/** 技能表现ID */
	public int showId;
	/** 表演英雄id_1 */
	public int showHeroId_1;
	/** 该英雄位置_1 */
	public int pos_1;
	/** 表演英雄id_2 */
	public int showHeroId_2;
	/** 该英雄位置_2 */
	public int pos_2;
	/** 表演英雄id_3 */
	public int showHeroId_3;
	/** 该英雄位置_3 */
	public int pos_3;
	/** 展示对象位置 */
	public int showHeroType;
	/** 施法英雄特效 */
	public int showManuaId;
	/** 受击特效ID */
	public int showTargetId;
	/** 受击对象位置 */
	public int showTargetType;
}
