/// <summary>
/// 膜拜
/// </summary>
public class ImpressGCHandler
{
    /// <summary>
    /// 膜拜信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Show_Worship(GC_Show_Worship_Msg msg)
    {
        // All worship replies are passed to static members of ImpressPanel, so they are handled
        // whether or not the panel is shown.
        ImpressPanel.ReceiveImpressInfoFromServer(msg);
    }


    /// <summary>
    /// 膜拜结果
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Worship(GC_Worship_Msg msg)
    {
        ImpressPanel.ReceiveImpressResultFromServer(msg);

        // The gold count from the worship result is reported as coin gained under the "Worship"
        // label.
        DataEyeUtil.GetInstance().DataEyeCoinGain("Worship", 1, msg.goldCount);
    }

    /// <summary>
    /// 投票信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Show_Ballot(GC_Show_Ballot_Msg msg)
    {
        ImpressPanel.ReceiveShowBallotFromServer(msg);
    }

    /// <summary>
    /// 投票结果
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Ballot(GC_Ballot_Msg msg)
    {
        ImpressPanel.ReceiveBallotResultFromServer(msg);
    }

    /// <summary>
    /// 排名信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Show_Ranks(GC_Show_Ranks_Msg msg)
    {
        ImpressPanel.ReceiveShowRanksFromServer(msg);
    }
}
