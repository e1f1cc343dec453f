/// <summary>
/// The type is named RestoreMpVO, not after its file. It holds high-rate mana regen timing and
/// amount.
/// </summary>
[System.Serializable]
public class RestoreMpVO {
    /// <summary>
    /// 编号
    /// </summary>
	public int ID;
    /// <summary>
    /// 触发时机
    /// </summary>
    public int triggerTime;
    /// <summary>
    /// 持续时间
    /// </summary>
    public int lastTime;
    /// <summary>
    /// 高频回魔间隔
    /// </summary>
    public int highRestMpInterval;
    /// <summary>
    /// 高频回魔量
    /// </summary>
	public int highRestMpNum;
}
