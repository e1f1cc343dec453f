/*
 * Shows sweep results row by row. On open, the GC_War_End_Msg reward sets are queued and the first
 * one is shown. Each later ShowNextReward call adds the next row, and once the queue is empty it
 * adds a final row that merges all rewards. Rows are kept in rewardObjList so ClearObjs can
 * destroy them on open and on close. Row colliders stay off until ShowLevelUpNotePanel turns them
 * back on and shows the confirm button.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 副本扫荡结果
/// </summary>
public class UIDailySaoDangResultPanel : UIPanelCtrlBase
{
    public GameObject btnSureGo;
    public UILabel lblSaoDangTimes;

    public GameObject resultItemPrefab;
    public UIScrollView saodangScrollView;
    public UIPanel saodangPanel;
    public UIGrid saodangGrid;

    public GameObject doubleRewardTip;
    public GameObject tripleRewardTip;

    /// <summary>
    /// One-based number of the reward row last shown. The merged summary row is given 0 instead.
    /// </summary>
    private int curResultIndex = 0;

    /// <summary>
    /// Both collections are filled from the same message. The queue is consumed row by row, while
    /// the list keeps every set for the final merge.
    /// </summary>
    private Queue<RewardsInfo> saoDangOneResultQueue;
    private List<RewardsInfo> saoDangOneResultList;

    private static UIDailySaoDangResultPanel instance;
    private List<GameObject> rewardObjList = new List<GameObject>();

    public static bool isOpened = false;

    public static UIDailySaoDangResultPanel Instance
    {
        get { return UIDailySaoDangResultPanel.instance; }
    }

    protected override void _OnOpen(params object[] obj)
    {
        UIDailySaoDangResultPanel.instance = this;
        ClearObjs();
        UIDailySaoDangResultPanel.isOpened = true;

        btnSureGo.SetActive(false);

        // The base class receives an empty argument array, and the message itself is handled here.
        base._OnOpen(new object[0]);


        // Opening without arguments shows no rows.
        if (obj != null && obj.Length > 0)
        {
            SetShowDataFromServer((GC_War_End_Msg)obj[0]);
            ShowOneReward(saoDangOneResultQueue.Dequeue());
        }

    }



    protected override void _OnClose()
    {
        UIDailySaoDangResultPanel.isOpened = false;
        ClearObjs();
        CheckRoleLevelUp();
        RoleDataCenter.CheckIsShowBlackMarket();
        base._OnClose();
    }

    /// <summary>
    /// Resets the scroll panel's position and clip offset to zero, and destroys every spawned row
    /// along with the row counter.
    /// </summary>
    private void ClearObjs()
    {
        curResultIndex = 0;
        saodangPanel.transform.localPosition = Vector3.zero;
        saodangPanel.clipOffset = Vector2.zero;
        for (int i = 0; i < rewardObjList.Count; i++)
        {
            GameObject.Destroy(rewardObjList[i]);
        }
        rewardObjList.Clear();
    }

    private void ShowOneReward(RewardsInfo tempInfo)
    {
        curResultIndex++;

        GameObject instance = NGUITools.AddChild(saodangGrid.gameObject, resultItemPrefab);
        rewardObjList.Add(instance);
        saodangGrid.Reposition();

        UIDailySaoDangResultItem tempSDItem = instance.GetComponent<UIDailySaoDangResultItem>();

        // Reuses the scroll view's SpringPanel, adding one if it is missing, and hands it to the
        // row.
        SpringPanel tempSProllpanel = saodangScrollView.gameObject.GetComponent<SpringPanel>();
        if (tempSProllpanel == null)
        {
            tempSProllpanel = saodangScrollView.gameObject.AddComponent<SpringPanel>();
        }

        tempSDItem.SetContent(tempInfo.rewardDataList, curResultIndex, false, tempSProllpanel, saodangScrollView.transform);

        //屏蔽结算单个奖励时滑动
        EnableCollider(tempSDItem, false);
    }

    void EnableCollider(UIDailySaoDangResultItem saodangItem,bool enableCollider)
    {
        saodangItem.GetComponent<BoxCollider>().enabled = enableCollider;
        foreach (var award in saodangItem.awardGrid.listAwardCtrl)
        {
            award.GetComponent<BoxCollider>().enabled = enableCollider;
        }
    }


    /// <summary>
    /// Does nothing when MUtils.IsActive reports this transform inactive. Once the queue is empty,
    /// each call appends another summary row.
    /// </summary>
    public void ShowNextReward()
    {
        if (!MUtils.IsActive(this.transform)) return;
        if (saoDangOneResultQueue.Count > 0)
        {
            ShowOneReward(saoDangOneResultQueue.Dequeue());
        }
        else
        {
            GameObject instance = NGUITools.AddChild(saodangGrid.gameObject, resultItemPrefab);
            rewardObjList.Add(instance);
            saodangGrid.Reposition();
            UIDailySaoDangResultItem tempSDItem = instance.GetComponent<UIDailySaoDangResultItem>();
            tempSDItem.SetContent(SetShowEndData(), 0, true, null, null);
        }
    }


    private void SetShowDataFromServer(GC_War_End_Msg msg)
    {
        TDDebug.LogNet("打开结果界面", DebugLevel.Detail);

        // The label, queue and list are rebuilt only while the panel is active in the hierarchy.
        // The reward-tip switch below runs either way.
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

        int tripleActivityLeftCounts = OperationActivityDataCenter.doubleTrial;//额外奖励系数（双倍：2 三倍：3）
        switch (tripleActivityLeftCounts)
        {
            case 2:
                doubleRewardTip.SetActive(true);
                tripleRewardTip.SetActive(false);
                break;

            case 3:
                doubleRewardTip.SetActive(false);
                tripleRewardTip.SetActive(true);
                break;

            default:
                doubleRewardTip.SetActive(false);
                tripleRewardTip.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Concatenates every set and merges entries that share rewardId and rewardKind by summing
    /// counts. For example, [A×2, B×1] and [A×3] become [A×5, B×1]. The sums are written into the
    /// first RewardData object of each kind, which is the same object still held in
    /// saoDangOneResultList.
    /// </summary>
    private List<RewardData> SetShowEndData()
    {
        List<RewardData> tempAwardObjList = new List<RewardData>();
        List<RewardData> realAwardObjList = new List<RewardData>();
        for (int v = 0; v < saoDangOneResultList.Count; v++)
        {
            tempAwardObjList.AddRange(saoDangOneResultList[v].rewardDataList);
        }
        if (tempAwardObjList.Count > 0)
        {
            realAwardObjList.Add(tempAwardObjList[0]);
        }
        else
        {
            UnityEngine.Debug.LogError("Reward length is wrong!");
        }
        bool isSame = false;
        for (int i = 1; i < tempAwardObjList.Count; i++)
        {
            isSame = false;
            RewardData tempItem = tempAwardObjList[i];
            for (int k = 0; k < realAwardObjList.Count; k++)
            {
                if (realAwardObjList[k].rewardId == tempItem.rewardId && realAwardObjList[k].rewardKind == tempItem.rewardKind)
                {
                    realAwardObjList[k].rewardCount += tempItem.rewardCount;
                    isSame = true;
                }
            }
            if (!isSame)
            {
                realAwardObjList.Add(tempItem);
            }
        }
        return realAwardObjList;
    }


    /// <summary>
    /// Adds UIDragScrollView to any row that lacks it and re-enables the colliders, so the rows can
    /// be scrolled once all results are shown.
    /// </summary>
    public void ShowLevelUpNotePanel()
    {
        btnSureGo.SetActive(true);
        for (int i = 0; i < rewardObjList.Count; i++)
        {
            if (rewardObjList[i].GetComponent<UIDragScrollView>() == null)
                rewardObjList[i].AddComponent<UIDragScrollView>();
            EnableCollider(rewardObjList[i].GetComponent<UIDailySaoDangResultItem>(),true);
        }

        CheckRoleLevelUp();
    }

    private void CheckRoleLevelUp()
    {

    }

    public void OnClick()
    {
        CloseClick();
    }
}
