/*
 * Stores the latest HappyGo activity detail message in a static field and answers queries from it.
 * The queries cover the favor value, the favor hero, rewards by item id, and the reward list
 * ordered by required favor. A favor requirement is parsed from each item's progress string, and
 * the maximum favor is the last requirement after sorting. RequestDataFromServer asks for the
 * detail only when the HappyGo activity and its list data exist.
 */
using System.Collections.Generic;
public class HappyGoDataCenter
{
    static GC_Show_HappyGo_ActivityDetail_Msg happyGoDetail;

    public static void ReceiveHappyGoDetail(GC_Show_HappyGo_ActivityDetail_Msg msg)
    {
        happyGoDetail = msg;     
    }
    public static GC_Show_HappyGo_ActivityDetail_Msg GetHappyGoDetail()
    {       
        return happyGoDetail;
    }

    public static int GetMyFavorValue()
    {
        return happyGoDetail.favor;
    }

    public static void RequestDataFromServer()
    {
        // Sends no request when the activity or its list data is absent.
        if (OperationActivityDataCenter.GetActivityByTYpe(ActivityType.HAPPYGO) != null && OperationActivityDataCenter.GetActivityByTYpe(ActivityType.HAPPYGO).activityListData != null)
        {
            ActivityCGMessage.CG_Show_ActivityDetail(OperationActivityDataCenter.GetActivityByTYpe(ActivityType.HAPPYGO).activityListData.activityId);
        }
    }


    /// <summary>
    /// 快乐GO是否正在显示中
    /// </summary>
    /// <returns></returns>
    public static bool isHappyGoIsActive()
    {
        bool isActive = false;
        // Returns false when the panel is not found; otherwise it reports the panel transform's
        // active state.
        UIOperationHappyGoPanel panel = UIPanelManagerLocal.instance.GetPanelSimply("City/OperationHappyGoPanel") as UIOperationHappyGoPanel;

        if (panel != null)
        {
            isActive = MUtils.IsActive(panel.transform);
        }

        return isActive;
    }

    /// <summary>
    /// 获取好感度上限
    /// </summary>
    /// <returns></returns>
    public static float GetMaxFavorValue()
    {        
        List<ActivityItemBean> favorRewardList = GetFavorRewardDataList();
        if (favorRewardList != null && favorRewardList.Count > 0)
        {
            // The list is sorted in ascending order, so the last item carries the highest
            // requirement. Returns 0 when there is no detail or no items.
            return GetFavorValue(favorRewardList[favorRewardList.Count - 1]);
        }

        return 0;
    }

    /// <summary>
    /// 获取打到的英雄数据
    /// </summary>
    /// <returns></returns>
    public static HeroTemplateVO GetFavorHeroVO()
    {
        // A heroId of 0 means no hero, and null is returned.
        if (happyGoDetail.heroId != 0)
        {
            return HeroTemplateVODataCenter.GetTemplateVO(happyGoDetail.heroId);
        }      

        return null;
    }

    /// <summary>
    /// 设置好感度值
    /// </summary>
    /// <param name="favor"></param>
    public static void ChangFavorValue(int favor)
    {
        // Does nothing before a detail has been received.
        if (happyGoDetail != null)
        {
            happyGoDetail.favor = favor;
        }
    }

    /// <summary>
    /// 根据加成ID获取奖励列表
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static List<RewardData> GetFavorRewardData(int id)
    {
        if (happyGoDetail == null)
        {
            return null;
        }

        // Returns the first item whose id matches, or null when none does.
        for (int i = 0; i < happyGoDetail.activityItemfavorList.Count; i++)
        {
            if (happyGoDetail.activityItemfavorList[i].activityItemId == id)
            {
                return happyGoDetail.activityItemfavorList[i].itemRewardList;
            }
        }

        return null;
    }

    /// <summary>
    /// 获取当前可领取奖励列表
    /// </summary>
    /// <returns></returns>
    public static List<ActivityItemBean> GetFavorRewardDataList()
    {
        if (happyGoDetail != null)
        {
            // Sorts the stored list in place on every call and returns that same list, not a copy.
            happyGoDetail.activityItemfavorList.Sort(CompareFavorValue);
            return happyGoDetail.activityItemfavorList;
        }

        return null;
    }

    //按照好感度从小到大排
    public static int CompareFavorValue(ActivityItemBean x, ActivityItemBean y)
    {
        float favorX = GetFavorValue(x);
        float favorY = GetFavorValue(y);

        return favorX.CompareTo(favorY);
    }

    /// <summary>
    /// 获取所需好感度值
    /// </summary>
    /// <param name="activityData"></param>
    /// <returns></returns>
    public static float GetFavorValue(ActivityItemBean activityData)
    {
        float favor = 0f;

        // The progress string is the requirement. Text that cannot be parsed yields 0, for example
        // "120" gives 120 and "" gives 0.
        float.TryParse(activityData.progress, out favor);

        return favor;
    }
}
