/*
 * Power ranking panel that shows the top list, the player's own rank and power, an activity
 * picture, the end time, and a progress bar with reward boxes placed along it. On open it
 * registers three DynamicDataCenter handlers, then requests the power rank list, the player's own
 * rank and the activity detail, and _OnClose removes the handlers. SetGMData stores the activity
 * data, sets the picture and end time, and drives the slider from the player's reward progress. It
 * also positions each reward box along the bar in proportion to its value and rebuilds the grid if
 * the rank list came first.
 */
using UnityEngine;

public class PowerRankPanel : UIPanelCtrlBase
{
    public UITextureCtrl npcImage;
    public UILabel timeLbl;
    public UILabel myRank;
    public UILabel myPower;
    public UISuperGrid rankGrid;
    public GameObject rankItem;
    private GC_Show_Rank_Msg rankInfo;

    public UISlider progressSlider;
    /// <summary>
    /// Maximum reward progress; both the slider fraction and the box positions divide by it.
    /// </summary>
    private long totalProgress;
    /// <summary>
    /// Fixed set of boxes; entries beyond the number of rewards are hidden.
    /// </summary>
    public UIRankRewardBox[] taskBoxList;

    [HideInInspector]
    public OperationActiviyData activityData;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.RANKING_SHOW, this.SetData);
        DynamicDataCenter.RequestData(EmDataType.RANKING_SELF, this.SetMyData);
        DynamicDataCenter.RequestData(EmDataType.OperationActivityShowItemDetail, this.SetGMData);
        // Sent only after the handlers above are registered, so the responses find them in place.
        RankCGMessage.CG_Show_Rank((int)ERankingType.PowerRanking);
        RankCGMessage.CG_Self_Rank((int)ERankingType.PowerRanking);
        OperationActiviyData data = OperationActivityDataCenter.GetActivityByTYpe(ActivityType.RANK_POWER);
        if (data != null)
        {
            ActivityCGMessage.CG_Show_ActivityDetail(data.activityListData.activityId);
        }
        else
        {
            TDDebug.LogUI("PowerRankPanel has no GM data response.");
        }
    }

    private void SetData(params object[] paras)
    {
        if (paras == null || paras.Length <= 0)
        {
            TDDebug.LogUI("PowerRankPanel.SetData has no response. (RankCGMessage.CG_Show_Rank)");
            return;
        }
        if (paras[0] is GC_Show_Rank_Msg == false)
        {
            TDDebug.LogUI("PowerRankPanel.SetData got different DATA response." + paras[0].GetType().ToString());
            return;
        }
        rankInfo = (paras[0] as GC_Show_Rank_Msg);
        // Responses for another ranking type are dropped by this check.
        if (rankInfo.rankType != (int)ERankingType.PowerRanking)
        {
            TDDebug.LogUI("PowerRankPanel.SetData got different TYPE response." + ((ERankingType)rankInfo.rankType).ToString());
            return;
        }
        rankGrid.SetInfoList<RankInfo>(rankInfo.rankInfoList, rankItem);
    }

    private void SetMyData(params object[] paras)
    {
        if (paras == null || paras.Length <= 0)
        {
            TDDebug.LogUI("PowerRankPanel.SetMyData has no response. (RankCGMessage.CG_Self_Rank)");
            return;
        }
        if (paras[0] is GC_Self_Rank_Msg == false)
        {
            TDDebug.LogUI("PowerRankPanel.SetMyData got different DATA response." + paras[0].GetType().ToString());
            return;
        }
        GC_Self_Rank_Msg selfRank = paras[0] as GC_Self_Rank_Msg;
        if (selfRank.rankType != (int)ERankingType.PowerRanking)
        {
            TDDebug.LogUI("PowerRankPanel.SetMyData got different TYPE response." + ((ERankingType)selfRank.rankType).ToString());
            return;
        }
        if (myRank != null)
        {
            myRank.text = selfRank.rank.ToString();
        }
        if (myPower != null)
        {
            myPower.text = selfRank.rankValue.ToString();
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
            TDDebug.LogUI("PowerRankPanel.SetGMData got different DATA response." + paras[0].GetType().ToString());
            return;
        }
        activityData = paras[0] as OperationActiviyData;
        if (npcImage != null)
        {
            int picId = npcImage.fixImageID;
            int.TryParse(activityData.activityListData.activityPic, out picId);
            npcImage.SetTexture(picId);

        }
        if (activityData.activityItemDetail != null)
        {
            if (timeLbl)
            {
                // Shows the end time once. While the detail is held, Update then overwrites
                // timeLbl every frame with the remaining time.
                timeLbl.text = MUtils.GetTimeFormat(activityData.activityItemDetail.endTime, true, true, true, true, true, true);
            }
            OperationActiviyData.MyReward myReward = activityData.MyRewardData;
            if (myReward != null)
            {
                totalProgress = myReward.max;
                // A max of 0 leaves the slider untouched. Otherwise, for example, current 300 of
                // max 1000 gives a value of 0.3.
                if (progressSlider && totalProgress > 0)
                {
                    progressSlider.value = myReward.current / (float)totalProgress;
                }
                if (taskBoxList != null)
                {
                    SetRewardBoxs(myReward);
                }
            }
        }
        if (rankInfo != null)
        {
            rankGrid.SetInfoList<RankInfo>(rankInfo.rankInfoList, rankItem);
        }
    }
    /// <summary>
    /// Places reward boxes along the slider's second child sprite. The start x is the slider's
    /// local x plus that child's local x, and each box sits at start + width * rewardValue /
    /// totalProgress. With width 400, total 1000 and a box value of 250, the box lands 100 units
    /// past the start. The slider needs at least two children, and the second must carry a
    /// UISprite.
    /// </summary>
    private void SetRewardBoxs(OperationActiviyData.MyReward myReward)
    {
        float xPos = progressSlider.transform.localPosition.x + progressSlider.transform.GetChild(1).localPosition.x;
        float totalWidth = progressSlider.transform.GetChild(1).GetComponent<UISprite>().width;
        for (int i = 0; i < taskBoxList.Length; i++)
        {
            // Only as many boxes as selfRewardData has entries receive data.
            if (i < myReward.selfRewardData.Count)
            {
                // SetInfo must run before the position is computed, because it sets rewardValue.
                taskBoxList[i].SetInfo(i, myReward);
                Vector3 pos = taskBoxList[i].gameObject.transform.localPosition;
                pos.x = xPos + totalWidth * taskBoxList[i].rewardValue / totalProgress;
                taskBoxList[i].gameObject.transform.localPosition = pos;
                if (!taskBoxList[i].gameObject.activeSelf)
                    taskBoxList[i].gameObject.SetActive(true);
            }
            else
            {
                taskBoxList[i].gameObject.SetActive(false);
            }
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
            // Same folding of days into hours as the level panel; for example, 3,723,000 ms shows
            // as 1 hour, 2 minutes, 3 seconds.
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
        // Removing the handlers keeps later responses from reaching the closed panel.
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
