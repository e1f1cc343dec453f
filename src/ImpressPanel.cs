using System.Collections.Generic;

/// <summary>
/// 膜拜
/// The worship (impress) panel. The server's worship, ballot and rank replies are kept in static
/// members, so they are stored whether or not the panel is shown.
/// </summary>
public class ImpressPanel : UIPanelCtrlBase
{
    public static GC_Show_Worship_Msg worshipInfo;
    public static int lastWorshipGold;
    public static GC_Show_Ballot_Msg ballotInfo;
    // The ballot entries, newest first.
    public static List<BallotBeanItemData> ballotItems = new List<BallotBeanItemData>();
    public static GC_Show_Ranks_Msg ranksInfo;

    public static void ReceiveImpressInfoFromServer(GC_Show_Worship_Msg msg)
    {
        worshipInfo = msg;
    }

    /// <summary>
    /// A successful worship uses one worship and keeps the gold it gave.
    /// </summary>
    public static void ReceiveImpressResultFromServer(GC_Worship_Msg msg)
    {
        if (msg.feedback != BagDataCenter.FeedBackSuccess)
        {
            return;
        }
        lastWorshipGold = msg.goldCount;
        if (worshipInfo != null)
        {
            worshipInfo.useWorship++;
        }
    }

    public static void ReceiveShowBallotFromServer(GC_Show_Ballot_Msg msg)
    {
        ballotInfo = msg;
        ballotItems = new List<BallotBeanItemData>();
        for (int i = 0; i < msg.BallotsList.Count; i++)
        {
            BallotBeanItemData item = new BallotBeanItemData();
            item.data = msg.BallotsList[i];
            ballotItems.Add(item);
        }
        ballotItems.Sort();
    }

    /// <summary>
    /// A successful ballot updates whether another ballot is allowed and whether it was the best.
    /// </summary>
    public static void ReceiveBallotResultFromServer(GC_Ballot_Msg msg)
    {
        if (msg.feedback != BagDataCenter.FeedBackSuccess)
        {
            return;
        }
        if (ballotInfo != null)
        {
            ballotInfo.canBallot = msg.canBallot;
            ballotInfo.isBest = msg.isBest;
        }
        if (worshipInfo != null)
        {
            worshipInfo.canBallot = msg.canBallot;
        }
    }

    public static void ReceiveShowRanksFromServer(GC_Show_Ranks_Msg msg)
    {
        ranksInfo = msg;
    }
}
