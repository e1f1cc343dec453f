using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 膜拜
/// The worship (impress) panel. The server's worship, ballot and rank replies are kept in static
/// members, so they are stored whether or not the panel is shown; while it is shown each reply
/// refreshes it. Opening it asks for all three; its buttons worship and ballot.
/// </summary>
public class ImpressPanel : UIPanelCtrlBase
{
    public static ImpressPanel instance;

    public UILabel lblUseWorship;
    public UILabel lblLeftWorship;
    public UILabel lblWorshipGold;
    public UIButton btnBallot;
    public UISuperGrid ballotGrid;
    public GameObject ballotItemPrefab;

    public static GC_Show_Worship_Msg worshipInfo;
    public static int lastWorshipGold;
    public static GC_Show_Ballot_Msg ballotInfo;
    // The ballot entries, newest first.
    public static List<BallotBeanItemData> ballotItems = new List<BallotBeanItemData>();
    public static GC_Show_Ranks_Msg ranksInfo;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        instance = this;
        ImpressCGMessage.CG_Show_Worship();
        ImpressCGMessage.CG_Show_Ballot();
        ImpressCGMessage.CG_Show_Ranks();
        Refresh();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        instance = null;
    }

    /// <summary>
    /// Worships used and those the VIP level leaves, the gold of the last worship, whether a ballot
    /// is allowed, and the ballot list newest first.
    /// </summary>
    void Refresh()
    {
        if (worshipInfo != null)
        {
            lblUseWorship.text = worshipInfo.useWorship.ToString();
            lblLeftWorship.text = (RoleDataCenter.GetVipPrivilegeTemplateVo().impress - worshipInfo.useWorship).ToString();
            btnBallot.isEnabled = worshipInfo.canBallot == 1;
        }
        lblWorshipGold.text = lastWorshipGold.ToString();
        ballotGrid.SetInfoList(ballotItems, ballotItemPrefab);
    }

    public void OnWorshipClick()
    {
        ImpressCGMessage.CG_Worship();
    }

    public void OnBallotClick()
    {
        ImpressCGMessage.CG_Ballot();
    }

    static void RefreshShown()
    {
        if (instance != null)
        {
            instance.Refresh();
        }
    }

    public static void ReceiveImpressInfoFromServer(GC_Show_Worship_Msg msg)
    {
        worshipInfo = msg;
        RefreshShown();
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
        RefreshShown();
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
        RefreshShown();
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
        RefreshShown();
    }

    public static void ReceiveShowRanksFromServer(GC_Show_Ranks_Msg msg)
    {
        ranksInfo = msg;
    }
}
