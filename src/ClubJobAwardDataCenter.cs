/*
 * Builds and caches the club job reward tables from static templates and handles the server's
 * job-award messages. UpdateClubJobList turns each reward template row into a ClubJobTab with a
 * localized name, then finds the player's own job in that list and the reward id that goes with
 * it. UpdateClubJobAwardList separately groups each row's up to four reward slots under the row's
 * reward id. ReceiveClubGetJobAward reads rewardDic by the message's id, so UpdateClubJobAwardList
 * must fill it before a claim arrives. All state lives in static fields that the UI reads after
 * DynamicDataCenter notifications.
 */
using System.Collections.Generic;

public class ClubJobAwardDataCenter
{
    /// <summary>
    /// Set to the player's own job id each time FindClubPosition runs.
    /// </summary>
    public static int currentSelectJobType;

    /// <summary>
    /// Index of the player's job within clubJobList, or -1 when no row has that job.
    /// </summary>
    public static int jobPosition;

    public static GC_Show_Job_Award_Msg jobShowAwardMsg;

    public static GC_Get_Job_Award_Msg jobGetAwardMsg;

    /// <summary>
    /// Maps a template row's rewardID to that row's reward entries; UpdateClubJobAwardList rebuilds
    /// it in full.
    /// </summary>
    public static Dictionary<int, List<RewardData>> rewardDic = new Dictionary<int, List<RewardData>>();

    public static List<ClubJobTab> clubJobList = new List<ClubJobTab>();

    /// <summary>
    /// Reward id of the player's own job, or -1 when no template row matches.
    /// </summary>
    public static int rewardId = -1;

    public static void ReceiveClubShowJobAward(GC_Show_Job_Award_Msg msg)
    {
        jobShowAwardMsg = msg;
        // Only stores the message; listeners registered for ClubShowJobAward read jobShowAwardMsg
        // themselves.
        DynamicDataCenter.ReceiveData(EmDataType.ClubShowJobAward);
    }

    public static void ReceiveClubGetJobAward(GC_Get_Job_Award_Msg msg)
    {       
        jobGetAwardMsg = msg;
        // The indexer throws KeyNotFoundException when myId has no entry, so the award dictionary
        // has to be built before this message is handled.
        UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", new object[] { rewardDic[jobGetAwardMsg.myId] });
        // After opening the reward panel, sends the show-job-award request for the player's
        // current club.
        ClubCGMessage.CG_Show_Job_Award(ClubDataCenter.clubInfo.id,true);
    }

    public static void UpdateClubJobList()
    {
        // Cleared first, so a missing template array leaves an empty list rather than stale
        // entries.
        clubJobList.Clear();
        if (ClubJobRewardTemplateVODataCenter.instance.array == null)
        {
            return;
        }
        for (int i = 0; i < ClubJobRewardTemplateVODataCenter.instance.array.Length; i++)
        {
            ClubJobTab clubJob = new ClubJobTab();
            clubJob.jobType = ClubJobRewardTemplateVODataCenter.instance.array[i].jobType;
            clubJob.jobName = GetNameByType(clubJob.jobType);
            clubJob.rewardId = ClubJobRewardTemplateVODataCenter.instance.array[i].rewardID;
            clubJobList.Add(clubJob);
        }        
        // FindClubPosition searches the list just rebuilt, so it has to follow the loop.
        FindClubPosition();
        GetClubRewardId();
    }

    private static string GetNameByType(int jobType)
    {
        if (JobTemplateVODataCenter.instance.array == null)
        {
            return string.Empty;
        }
        for (int i = 0; i < JobTemplateVODataCenter.instance.array.Length; i++)
        {
            if (jobType == JobTemplateVODataCenter.instance.array[i].jobID)
            {
                // The first row with a matching jobID wins, and its nameID is resolved through
                // localization; unknown job types fall through to an empty name.
                return StormLocalization.Get(JobTemplateVODataCenter.instance.array[i].nameID);
            }
        }
        return string.Empty;
    }

    private static void FindClubPosition()
    {
        // Reset first, so a job absent from the list leaves -1. For example, with list job types
        // [1,2,3], own job 2 gives 1 and own job 5 gives -1.
        jobPosition = -1;
        currentSelectJobType = ClubDataCenter.myJobTempData.jobID;
        for (int i = 0; i < clubJobList.Count; i++)
        {
            if (ClubDataCenter.myJobTempData.jobID == clubJobList[i].jobType)
            {
                jobPosition = i;
                break;
            }
        }
    }

    private static void GetClubRewardId()
    {
        rewardId = -1;
        if (JobTemplateVODataCenter.instance.array == null)
        {
            return;
        }
        // There is no break, so when several rows share the player's jobType, the last row's
        // rewardID is kept.
        for (int i = 0; i < ClubJobRewardTemplateVODataCenter.instance.array.Length; i++)
        {
            if (ClubJobRewardTemplateVODataCenter.instance.array[i].jobType == ClubDataCenter.myJobTempData.jobID)
            {
                rewardId = ClubJobRewardTemplateVODataCenter.instance.array[i].rewardID;
            }
        }
    }

    public static void UpdateClubJobAwardList()
    {
        rewardDic.Clear();
        for(int i = 0; i < ClubJobRewardTemplateVODataCenter.instance.array.Length;i++)
        {
            List<RewardData> awardList = new List<RewardData>();
            // A slot counts only when its type is above zero. A row with slots 1 and 3 filled
            // gives a two-element list in slot order.
            if (ClubJobRewardTemplateVODataCenter.instance.array[i].rewardType1 > 0)
            {
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = ClubJobRewardTemplateVODataCenter.instance.array[i].rewardType1;
                rewardData.rewardId = ClubJobRewardTemplateVODataCenter.instance.array[i].rewardID1;
                rewardData.rewardCount = ClubJobRewardTemplateVODataCenter.instance.array[i].rewardNum1;
                awardList.Add(rewardData);
            }
            if (ClubJobRewardTemplateVODataCenter.instance.array[i].rewardType2 > 0)
            {
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = ClubJobRewardTemplateVODataCenter.instance.array[i].rewardType2;
                rewardData.rewardId = ClubJobRewardTemplateVODataCenter.instance.array[i].rewardID2;
                rewardData.rewardCount = ClubJobRewardTemplateVODataCenter.instance.array[i].rewardNum2;
                awardList.Add(rewardData);
            }
            if (ClubJobRewardTemplateVODataCenter.instance.array[i].rewardType3 > 0)
            {
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = ClubJobRewardTemplateVODataCenter.instance.array[i].rewardType3;
                rewardData.rewardId = ClubJobRewardTemplateVODataCenter.instance.array[i].rewardID3;
                rewardData.rewardCount = ClubJobRewardTemplateVODataCenter.instance.array[i].rewardNum3;
                awardList.Add(rewardData);
            }
            if (ClubJobRewardTemplateVODataCenter.instance.array[i].rewardType4 > 0)
            {
                RewardData rewardData = new RewardData();
                rewardData.rewardKind = ClubJobRewardTemplateVODataCenter.instance.array[i].rewardType4;
                rewardData.rewardId = ClubJobRewardTemplateVODataCenter.instance.array[i].rewardID4;
                rewardData.rewardCount = ClubJobRewardTemplateVODataCenter.instance.array[i].rewardNum4;
                awardList.Add(rewardData);
            }
            // Dictionary.Add throws on a repeated key, so rewardIDs must be unique across template
            // rows. A row with no filled slot still gets an empty list.
            rewardDic.Add(ClubJobRewardTemplateVODataCenter.instance.array[i].rewardID, awardList);
        }
    }

    public static void RemoveAllData()
    {
        // Only the two collections are emptied; the scalar fields and stored messages keep their
        // values.
        rewardDic.Clear();
        clubJobList.Clear();
    }
}

/// <summary>
/// One entry of the job list: the job id, its localized name and the reward id that also keys
/// rewardDic.
/// </summary>
public class ClubJobTab
{
    public int jobType;
    
    public string jobName;
    
    public int rewardId;
}
