/*
 * Hosts the all-stars reward list. Refresh builds one StarAwardInfo for each star reward template,
 * carrying the current normal star total and whether that template ID is already claimed. It then
 * fills the grid and selects the first unclaimed row. Opening registers ObtainAward for claim
 * replies and Refresh for battlefield level updates, and closing removes both. The one-key claim
 * here and a single row's claim both write their IDs into the shared ids list, and ObtainAward
 * marks exactly those rows as obtained before redrawing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FbAllStarAwardPanel : UIPanelCtrlBase
{
    public class StarAwardInfo
    {
        public int curStarNum;
        public BattleStarRewardTemplateVO temp;
        public bool obtained;   // 是否已领
        public int index;
    }

    public UISuperGrid awardList;
    public GameObject awardPrefab;

    public GameObject getBtn;
    public GameObject noGetBtn;

    public UILabel totalStar;

    private FbAllStarAwardCtrl curCtrl;
    private int curId;
    private bool hasNewAward = false;
    private int count;

    private List<StarAwardInfo> awardInfoList = new List<StarAwardInfo>();
    [HideInInspector]
    public List<int> ids = new List<int>();
    /// <summary>
    /// Index of the first unclaimed row, selected after each refresh; it stays 0 when every row is
    /// already claimed.
    /// </summary>
    private int reachedIndex;

    private string openUIAni = "FbAllStarAwardPanel";

    protected override void _OnOpen(params object[] obj)
    {
        // Refresh runs directly so the list is drawn on open, in addition to being registered
        // below as the level-info callback.
        Refresh();
        DynamicDataCenter.RequestData(EmDataType.GET_STAR_REWARD, ObtainAward, true);
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_LEVEL_INFO, Refresh, true);
    }

    // 刷新
    void Refresh(params object[] paras)
    {
        int totalNum = BattleFieldDataCenter.GetNormalStarTotalNumber();
        totalStar.text = totalNum.ToString();

        awardInfoList.Clear();
        count = BattleStarRewardTemplateVODataCenter.instance.array.Length;
        reachedIndex = 0;
        hasNewAward = false;

        for (int i = 0; i < count; i++)
        {
            StarAwardInfo info = new StarAwardInfo();
            info.curStarNum = totalNum;
            info.temp = BattleStarRewardTemplateVODataCenter.instance.array[i];

            if ( BattleFieldDataCenter.starRewardGotIds.Contains(info.temp.ID))
            {
                info.obtained = true;
            }

            info.index = i;
            awardInfoList.Add(info);

            // Only the first unclaimed template is recorded, without checking its star threshold,
            // so the selected row may not be reached yet.
            if (!hasNewAward && !info.obtained)
            {
                reachedIndex = i;
                hasNewAward = true;
            }
        }

        awardList.SetInfoList(awardInfoList, awardPrefab, false,false);
        // reachedIndex is already below count whenever count is positive; with no templates, count
        // is 0 and the selected index becomes -1.
        awardList.SelectItem(reachedIndex >= count ? count - 1 : reachedIndex, true);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.GET_STAR_REWARD, ObtainAward);
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO, Refresh);
    }

    // 一键领取
    public void OnObtainClick(object obj)
    {
        ids.Clear();
        int curStarNum = BattleFieldDataCenter.GetNormalStarTotalNumber();
        foreach (var info in awardInfoList)
        {
            // Sends only unclaimed rows whose threshold the current total meets; a total of 45
            // with thresholds 30, 45 and 60 sends the first two if they are unclaimed.
            if (!info.obtained && curStarNum >= info.temp.chapterGiftSet1) ids.Add(info.temp.ID);
        }
        // With nothing eligible, a localized tip pops up and no request is sent.
        if (ids.Count <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("FB_AwardUIpanel_tips"), true, "ffffff");
            return;
        }

        WarCGMessage.CG_Get_War_Star_Reward(ids, true);
    }

    // 领取回调
    public void ObtainAward(params object[] paras)
    {
        // Marks rows by the IDs now in ids, so the list must still hold the IDs of the request
        // being answered.
        foreach (StarAwardInfo info in awardInfoList)
        {
            if (ids.Contains(info.temp.ID))
            {
                info.obtained = true;
            }
        }
        // Redraws from the in-memory flags without re-reading the claimed set from
        // BattleFieldDataCenter.
        awardList.SetInfoList(awardInfoList, awardPrefab, false, false);
    }
}
