/*
 * Plays back sweep results row by row. _OnOpen receives the war end message, queues each run's
 * rewards and shows the first row after 0.8 seconds. Each row's spring scroll ends in
 * ShowNextReward, which adds the next queued row or, once the queue is empty, a summary row with
 * all rewards merged. The summary row then calls ShowLevelUpNotePanel, which shows the confirm
 * button and makes the rows clickable and draggable. The static instance lets rows call back into
 * the panel. The panel also shows a double or triple reward tip from activity data based on the
 * wave kind.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FbSaoDangResultpanel : UIPanelCtrlBase
{
    /// <summary>
    /// Set in _OnOpen. Rows reach the panel only through Instance.
    /// </summary>
    static FbSaoDangResultpanel instance;

    public static FbSaoDangResultpanel Instance
    {
        get { return instance; }
    }

    public static bool isOpened = false;

    #region 控制结果面板的显示
    public GameObject btnSureGo;

    public UILabel lblSaoDangTimes;

    public GameObject resultItemPrefab;

    public UIScrollView saodangScrollView;

    public UIPanel saodangPanel;

    public UIGrid saodangGrid;

    public GameObject doubleRewardTip;

    public GameObject tripleRewardTip;

    int curResultIndex;

    List<GameObject> rewardObjList = new List<GameObject>();
    #endregion
    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        // Rows from a previous sweep are destroyed and the scroll position and clip offset reset,
        // so each opening starts at the top.
        ClearObjs();
        isOpened = true;
        // The confirm button stays hidden until ShowLevelUpNotePanel runs after the summary row.
        btnSureGo.SetActive(false);
        base._OnOpen();
        if (obj != null && obj.Length > 0)
        {
            SetShowDataFromServer((GC_War_End_Msg)obj[0]);

            // Invoke finds the method by its string name, so renaming DelayShowOneReward would
            // stop the first row from appearing.
            Invoke("DelayShowOneReward", 0.8f);
        }
    }

    void DelayShowOneReward()
    {
        if (saoDangOneResultQueue.Count > 0)
        {
            ShowOneReward(saoDangOneResultQueue.Dequeue());
        }
    }

    protected override void _OnClose()
    {
        isOpened = false;
        ClearObjs();
        CheckRoleLevelUp();
        RoleDataCenter.CheckIsShowBlackMarket();
        base._OnClose();
    }

    /// <summary>
    /// 清空
    /// </summary>
    void ClearObjs()
    {
        curResultIndex = 0;
        saodangPanel.transform.localPosition = Vector3.zero;
        saodangPanel.clipOffset = Vector2.zero;
        for (int i = 0; i < rewardObjList.Count; i++)
        {
            Object.Destroy(rewardObjList[i]);
        }
        rewardObjList.Clear();
    }

    /// <summary>
    /// 展示单个奖励
    /// </summary>
    void ShowOneReward(RewardsInfo tempInfo)
    {
        // The index goes up before use, so the first row is labelled 1.
        curResultIndex++;
        GameObject item = NGUITools.AddChild(saodangGrid.gameObject, resultItemPrefab);
        rewardObjList.Add(item);
        saodangGrid.Reposition();
        FbSaoDangResultUIItem resultItem = item.GetComponent<FbSaoDangResultUIItem>();
        // One SpringPanel on the scroll view is reused across rows and only added when missing.
        SpringPanel sp = saodangScrollView.gameObject.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = saodangScrollView.gameObject.AddComponent<SpringPanel>();
        }
        resultItem.SetContent(tempInfo.rewardDataList, curResultIndex, false, sp, saodangScrollView.transform);
        // Colliders stay off while rows animate and are turned back on in ShowLevelUpNotePanel.
        EnableCollider(resultItem, false);
    }

    void EnableCollider(FbSaoDangResultUIItem saodangItem, bool enableCollider)
    {
        saodangItem.GetComponent<BoxCollider>().enabled = enableCollider;
        foreach (AwardCtrl tempItem in saodangItem.awardGrid.listAwardCtrl)
        {
            tempItem.GetComponent<BoxCollider>().enabled = enableCollider;
        }
    }

    /// <summary>
    /// 显示下一个奖励，全部显示完后显示汇总
    /// </summary>
    public void ShowNextReward()
    {
        // An inactive panel returns here, so a late spring callback adds no rows.
        if (!MUtils.IsActive(transform))
        {
            return;
        }
        if (saoDangOneResultQueue.Count > 0)
        {
            ShowOneReward(saoDangOneResultQueue.Dequeue());
        }
        else
        {
            GameObject endItem = NGUITools.AddChild(saodangGrid.gameObject, resultItemPrefab);
            rewardObjList.Add(endItem);
            saodangGrid.Reposition();
            FbSaoDangResultUIItem endItemCtrl = endItem.GetComponent<FbSaoDangResultUIItem>();
            // The summary row uses index 0, isEnd true and no spring, so its last animation calls
            // ShowLevelUpNotePanel instead of scrolling.
            endItemCtrl.SetContent(SetShowEndData(), 0, true, null, null);
        }
    }

    Queue<RewardsInfo> saoDangOneResultQueue;

    List<RewardsInfo> saoDangOneResultList;

    void SetShowDataFromServer(GC_War_End_Msg msg)
    {
        TDDebug.LogNet("打开结果界面", DebugLevel.Detail);
        // The queue and the list hold the same entries. The queue is used up by display, and the
        // list is kept for the summary.
        if (gameObject.activeInHierarchy)
        {
            lblSaoDangTimes.text = string.Format(StormLocalization.Get("Fb_Complete_SD_Times"), msg.RewardsList.Count.ToString());
            saoDangOneResultQueue = new Queue<RewardsInfo>();
            saoDangOneResultList = new List<RewardsInfo>();
            foreach (RewardsInfo tempInfo in msg.RewardsList)
            {
                saoDangOneResultQueue.Enqueue(tempInfo);
                saoDangOneResultList.Add(tempInfo);
            }
        }

        int doubleCount = 0;

        BattleNormalSetVO wavetemplet = BattleNormalSetVODataCenter.GetTemplateVO(msg.waveId, true);
        if (wavetemplet != null)
        {
            // An isXtreme value of 0 or 1 uses doubleWar and 3 uses doubleEliteWar. Other values,
            // or a missing template, leave 0, which hides both tips.
            if (wavetemplet.isXtreme == 0 ||
                 wavetemplet.isXtreme == 1)
            {
                doubleCount = OperationActivityDataCenter.doubleWar;
            }
            else if (wavetemplet.isXtreme == 3)
            {
                doubleCount = OperationActivityDataCenter.doubleEliteWar;
            }
        }
        SetDoubleWar(doubleCount);
    }

    void SetDoubleWar(int doubleCount)
    {
        // A count of 2 shows the double tip and 3 the triple tip. Any other value hides both.
        if (doubleCount == 2)
        {
            doubleRewardTip.SetActive(true);
            tripleRewardTip.SetActive(false);
        }
        else if (doubleCount == 3)
        {
            doubleRewardTip.SetActive(false);
            tripleRewardTip.SetActive(true);
        }
        else
        {
            doubleRewardTip.SetActive(false);
            tripleRewardTip.SetActive(false);
        }
    }

    List<RewardData> SetShowEndData()
    {
        // All runs' rewards are flattened, then merged by id and kind. The first entry seeds the
        // result, and each later entry adds its count to a matching one or is appended. For
        // example, silver 100, silver 50, item x1 becomes silver 150, item x1. Counts are added
        // into the existing RewardData objects, so entries in saoDangOneResultList change in
        // place. An empty input logs an error and returns an empty list.
        List<RewardData> totalInfo = new List<RewardData>();
        List<RewardData> totalInfo1 = new List<RewardData>();
        for (int i = 0; i < saoDangOneResultList.Count; i++)
        {
            totalInfo.AddRange(saoDangOneResultList[i].rewardDataList);
        }
        if (totalInfo.Count > 0)
        {
            totalInfo1.Add(totalInfo[0]);
        }
        else
        {
            Debug.LogError("Reward length is wrong!");
        }

        bool isAdd = false;
        for (int i = 1; i < totalInfo.Count; i++)
        {
            isAdd = false;
            RewardData rD = totalInfo[i];
            for (int j = 0; j < totalInfo1.Count; j++)
            {
                if (totalInfo1[j].rewardId == rD.rewardId &&
                    totalInfo1[j].rewardKind == rD.rewardKind)
                {
                    totalInfo1[j].rewardCount += rD.rewardCount;
                    isAdd = true;
                }
            }
            if (!isAdd)
            {
                totalInfo1.Add(rD);
            }
        }
        return totalInfo1;
    }

    #region 显示到最后之后的处理
    public void ShowLevelUpNotePanel()
    {
        btnSureGo.SetActive(true);
        for (int i = 0; i < rewardObjList.Count; i++)
        {
            // A drag component is added only to rows that lack one, so the whole list can be
            // dragged once playback ends.
            if (rewardObjList[i].GetComponent<UIDragScrollView>() == null)
            {
                rewardObjList[i].AddComponent<UIDragScrollView>();
            }
            EnableCollider(rewardObjList[i].GetComponent<FbSaoDangResultUIItem>(), true);
        }
        CheckRoleLevelUp();
    }

    void CheckRoleLevelUp()
    {
    }
    #endregion

    #region 关闭面板
    public void OnClick()
    {
        CloseClick();
    }
    #endregion
}
