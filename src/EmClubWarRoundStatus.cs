/// <summary>
/// 军团战：一刻/二刻/天刻，准备/战斗/结算
/// </summary>
public enum EmClubWarRoundStatus
{
    /// <summary>
    /// Starts at 1, so a zero value is not a round phase.
    /// </summary>
    Preparing = 1, //本刻准备
    Fighting = 2,  //本刻战斗
    Accounting = 3,//本刻结算
}
