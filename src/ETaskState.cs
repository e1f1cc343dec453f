/// <summary>
/// Value 1 is skipped: CannotReceive 0, then RECEIVE 2, CANFINISH 3 and FINISH 4.
/// </summary>
public enum ETaskState
{
    CannotReceive = 0,      //不可领取
    RECEIVE = 2,            //可领取
    CANFINISH = 3,          //已领取
    FINISH = 4,             //已完成
}
