// 技能控制数据的格式
[System.Serializable]
public class SkillControlTemplateVO {
	/** 技能ID */
	public int skillId;
	/** 黑屏时间 */
	public int blackTime;
	/** 施法时间 */
	public int releaseTime;
	/** 飞行时间 */
	public int flyTime;
	/** 放置时间 */
	public int placeTime;
	/** 弹道类型 */
	public int type;
	/** 弹道飞行间隔 */
	public int range;
	/** 弹道飞完时间 */
	public int duration;
	/** 震动的衰减时间 */
	public int damping;
    /** 击中音效ID */
    public int hitSoundID;
    /** 技能释放音效ID */
    public int SoundID;
    /** 飞行中声效id */
    public int flyTimeSound;
}
