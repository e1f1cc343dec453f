/// <summary>
/// 任务类型
/// </summary>
public enum ETaskTypeDefine
{
    /// <summary>
    /// Values 1 to 4 are fixed by hand; 0 is unnamed.
    /// </summary>
    TRUNK = 1,      //主线
    RECHARGE = 2,   //充值
    VIP = 3,        //VIP
    BRANCH = 4,     //支线
}
