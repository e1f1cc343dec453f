#region 引导组

/// <summary>
/// 引导组
/// </summary>
public class GuideGroup
{
    /// <summary>
    /// 引导组id(同一个就是一组)
    /// </summary>
    public int groupID;

    /// <summary>
    /// 引导组索引
    /// </summary>
    public int groupIndex;

    /// <summary>
    /// 第一步索引
    /// </summary>
    public int firstStepIndex;

    /// <summary>
    /// 最后一步索引
    /// </summary>
    public int lastStepIndex;

    /// <summary>
    /// 关键一步的索引(表示开启系统的一步)
    /// </summary>
    public int keyStep;

    /// <summary>
    /// 引导功能
    /// </summary>
    public int functionID;

    /// <summary>
    /// 当前索引
    /// </summary>
    public int curStepIndex;

    //是否是强制引导
    public bool isNewbieForcedGuide;

    /// <summary>
    /// 引导中第几步
    /// </summary>
    public int curStep
    {
        get
        {
            // One-based position in the group, e.g. first 10 and cur 12 give step 3.
            return curStepIndex - firstStepIndex + 1;
        }
    }

    /// <summary>
    /// 引导组中共几步
    /// </summary>
    public int stepCount
    {
        get
        {
            // Count includes both ends, e.g. first 10 and last 14 give 5 steps.
            return lastStepIndex - firstStepIndex + 1;
        }
    }

    /// <summary>
    /// 是否完成
    /// </summary>
    public bool isFinished
    {
        get
        {
            // The group is done once the current index moves past the last step.
            return curStepIndex > lastStepIndex;
        }
    }

    public override string ToString()
    {
        return string.Format("GuideGroup: groupID = {0}, groupIndex = {1}, curStep = {2}, first = {3}, last = {4}, cur = {5}",
            groupID, groupIndex, curStep, firstStepIndex, lastStepIndex, curStepIndex);
    }
}

#endregion
