/// <summary>
/// Skill presentation for one showID: effects, key frames, darkening, two smoke effects, screen
/// shake and sounds. The frame fields count frames. Shake has a count, type, range, duration and
/// damping.
/// </summary>
[System.Serializable]
public class PvpShowTemplateVO {
    /// <summary>
    /// 技能表现ID
    /// </summary>
    public int showID;
    /// <summary>
    /// 角色特效
    /// </summary>
    public int effectId;
    /// <summary>
    /// 技能次数
    /// </summary>
    public int skillNum;
    /// <summary>
    /// 关键帧
    /// </summary>
    public string keyFrame;
    /// <summary>
    /// 背景
    /// </summary>
    public int background;
    /// <summary>
    /// 装备发光帧
    /// </summary>
    public int zhuangbilityFrame;
    /// <summary>
    /// 变黑的帧数
    /// </summary>
    public int blackFrame;
    /// <summary>
    /// 出现烟雾的帧数1
    /// </summary>
    public int smokeFrame1;
    /// <summary>
    /// 出现烟雾的Prefab1
    /// </summary>
    public int smokeEffectId1;
    /// <summary>
    /// 出现烟雾的帧数2
    /// </summary>
    public int smokeFrame2;
    /// <summary>
    /// 出现烟雾的Prefab2
    /// </summary>
    public int smokeEffectId2;
    /// <summary>
    /// 震动次数
    /// </summary>
    public int shockNum;
    /// <summary>
    /// 震动的触发帧
    /// </summary>
    public int shockFrame;
    /// <summary>
    /// 震动类型
    /// </summary>
    public int shockType;
    /// <summary>
    /// 震动幅度
    /// </summary>
    public int shockRange;
    /// <summary>
    /// 震动的持续时间
    /// </summary>
    public int shockDuration;
    /// <summary>
    /// 震动的衰减时间
    /// </summary>
    public int shockDamping;
    /// <summary>
    /// 击中音效
    /// </summary>
    public int hitSoundID;
    /// <summary>
    /// 技能释放音效
    /// </summary>
    public int soundID;
}
