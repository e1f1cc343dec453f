/// <summary>
/// 军团战：一战/二战/三战，未开始/已开始/已结束
/// </summary>
public enum EmClubWarStatus
{
    /// <summary>
    /// Starts at 1, so a zero value is not a war state.
    /// </summary>
    Unopen = 1, //本战未开始
    Opened = 2,  //本战开始
    Finished = 3,//本战结束
}
