/*
 * Level ranking panel that shows the top list, the player's own rank and level, an activity
 * picture and a countdown to the activity's end. On open it registers three handlers with
 * DynamicDataCenter, then sends the matching requests, and _OnClose removes the handlers. Each
 * handler checks the payload type, and the rank handlers also check the ranking type, before using
 * the data. SetData fills the grid as soon as the list arrives, and SetGMData fills it again if
 * the list is already held, so the rows are rebuilt after the detail response whichever comes
 * first.
 */
using UnityEngine;

public class LevelRankPanel : UIPanelCtrlBase
{
    public UITextureCtrl npcImage;
    public UILabel timeLbl;
    public UILabel myRank;
    public UILabel myLv;
    public UISuperGrid rankGrid;
    public GameObject rankItem;
    /// <summary>
    /// Last accepted rank list, kept so that SetGMData can rebuild the grid from it.
    /// </summary>
    private GC_Show_Rank_Msg rankInfo;
    /// <summary>
    /// Set by SetGMData; Update and OnHelpBtnClick do nothing until it is non-null.
    /// </summary>
    private OperationActiviyData activityData;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // The handlers are registered before the requests below are sent, so they are in place
        // when the responses come back.
        DynamicDataCenter.RequestData(EmDataType.RANKING_SHOW, this.SetData);
        DynamicDataCenter.RequestData(EmDataType.RANKING_SELF, this.SetMyData);
        DynamicDataCenter.RequestData(EmDataType.OperationActivityShowItemDetail, this.SetGMData);


        RankCGMessage.CG_Show_Rank((int)ERankingType.LevelRanking);
        RankCGMessage.CG_Self_Rank((int)ERankingType.LevelRanking);

        // The detail request needs the activity id from the data center. Without the activity,
        // only a log line is written and no detail is requested.
        OperationActiviyData data = OperationActivityDataCenter.GetActivityByTYpe(ActivityType.RANK_LEVEL);
        if (data != null)
        {
            ActivityCGMessage.CG_Show_ActivityDetail(data.activityListData.activityId);
        }
        else
        {
            TDDebug.LogUI("LevelRankPanel has no GM data response.");
        }
        // Placeholder until Update can compute the remaining time.
        timeLbl.text = "-";
    }

    private void SetData(params object[] paras)
    {
        if (paras == null || paras.Length <= 0)
        {
            TDDebug.LogUI("LevelRankPanel.SetData has no response. (RankCGMessage.CG_Show_Rank)");
            return;
        }
        if (paras[0] is GC_Show_Rank_Msg == false)
        {
            TDDebug.LogUI("LevelRankPanel.SetData got different DATA response." + paras[0].GetType().ToString());
            return;
        }
        rankInfo = (paras[0] as GC_Show_Rank_Msg);
        // Responses for another ranking type are ignored, so this handler only reacts to level
        // ranking data.
        if (rankInfo.rankType != (int)ERankingType.LevelRanking)
        {
            TDDebug.LogUI("LevelRankPanel.SetData got different TYPE response." + ((ERankingType)rankInfo.rankType).ToString());
            return;
        }
        rankGrid.SetInfoList<RankInfo>(rankInfo.rankInfoList, rankItem);
    }

    private void SetMyData(params object[] paras)
    {
        if (paras == null || paras.Length <= 0)
        {
            TDDebug.LogUI("LevelRankPanel.SetMyData has no response. (RankCGMessage.CG_Self_Rank)");
            return;
        }
        if (paras[0] is GC_Self_Rank_Msg == false)
        {
            TDDebug.LogUI("LevelRankPanel.SetMyData got different DATA response." + paras[0].GetType().ToString());
            return;
        }
        GC_Self_Rank_Msg selfRank = paras[0] as GC_Self_Rank_Msg;
        if (selfRank.rankType != (int)ERankingType.LevelRanking)
        {
            TDDebug.LogUI("LevelRankPanel.SetMyData got different TYPE response." + ((ERankingType)selfRank.rankType).ToString());
            return;
        }
        if (myRank != null)
        {
            myRank.text = selfRank.rank.ToString();
        }
        if (myLv != null)
        {
            // For this ranking type, rankValue is what goes into the level label.
            myLv.text = selfRank.rankValue.ToString();
        }
    }

    private void SetGMData(params object[] paras)
    {
        if (paras == null || paras.Length <= 0)
        {
            TDDebug.LogUI("LevelRankPanel.SetGMData has no response. (ActivityCGMessage.CG_Show_ActivityDetail)");
            return;
        }
        if (paras[0] is OperationActiviyData == false)
        {
            TDDebug.LogUI("LevelRankPanel.SetGMData got different DATA response." + paras[0].GetType().ToString());
            return;
        }
        activityData = paras[0] as OperationActiviyData;
        if (npcImage != null)
        {
            int picId = 0;
            // activityPic holds the picture id as text. If the text does not parse, TryParse
            // leaves picId at 0.
            int.TryParse(activityData.activityListData.activityPic, out picId);
            npcImage.SetTexture(picId);
        }
        // Rebuilds the grid when the rank list arrived first, so the rows are built again after
        // this detail response.
        if (rankInfo != null)
        {
            rankGrid.SetInfoList<RankInfo>(rankInfo.rankInfoList, rankItem);
        }
    }

    void Update()
    {
        if (activityData == null)
        {
            return;
        }
        if (activityData.activityItemDetail == null)
        {
            return;
        }
        if (timeLbl != null)
        {
            long curTime = SystemDataCenter.GetServerTime();
            // The time values are treated as milliseconds, and an end time already past clamps to
            // zero.
            long disMs = activityData.activityItemDetail.endTime - curTime;
            if (disMs < 0)
                disMs = 0;
            long day = disMs / 86400000;
            disMs -= day * 86400000;
            long hour = disMs / 3600000;
            disMs -= hour * 3600000;
            long minitues = disMs / 60000;
            disMs -= minitues * 60000;
            long seconds = disMs / 1000;
            // Days are folded into hours, so the format shows only hours, minutes and seconds. For
            // example, 90,061,000 ms gives 1 day, 1 hour, 1 minute and 1 second, displayed as 25,
            // 1, 1.
            hour += day * 24;

            timeLbl.text = string.Format(StormLocalization.Get("ID_General_TimeFormat1"), hour, minitues, seconds);
        }
    }

    protected override void _OnPause()
    {
        base._OnPause();
    }

    protected override void _OnResume()
    {
        base._OnResume();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        // Removing the handlers keeps late responses from reaching a closed panel.
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SHOW, this.SetData);
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SELF, this.SetMyData);
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityShowItemDetail, this.SetGMData);
    }

    public void OnHelpBtnClick()
    {
        if (activityData != null && activityData.activityListData != null)
        {
            // Opens the shared help panel with the activity's notice text.
            UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", activityData.activityListData.activityNotice);
        }
    }
}
