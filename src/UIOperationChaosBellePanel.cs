/*
 * Runs the chaos-belle event panel: left boxes unlock by total recharge, right boxes by total
 * consumption, and a centre box needs both, with a boy and a belle figure placed along their rows
 * as thresholds are met. RefreshChaosBelleInfo takes the server message, stores the totals the
 * boxes read back through GetInstance, splits the awards by which requirement is non-zero, fills
 * the box controls and places the figures. Clicking a box shows its reward detail and enables the
 * receive button by the same thresholds; OnReceiveBtnClick sends the claim and GetReceiveInfo
 * marks the matching box received and opens the common reward panel. The instance and data
 * callbacks are set on open and the callbacks removed on close.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class UIOperationChaosBellePanel : UIPanelCtrlBase
{
    public UILabel lblActivityTime;
    public UILabel lblCurChargeNum;
    public UILabel lblCurConsumeNum;
    public GameObject awardShowObj;
    public AwardGridCtrl curAwardDetailGrid;
    public UIButton3 receiveBtn;
    public GameObject receivedBtn;
    public Transform leftBoy;
    public Transform rightBelles;

    public AwardGridCtrl finalAwardGrid;
    public GameObject kissEffect;
    public UIParticleEffect clickEffect;
    public UIScrollView awardShowScroll;

    public UIOperationChaosBelleBoxCtrl centerBox;

    [HideInInspector]
    public int chargeNum;
    [HideInInspector]
    public int consumeNum;

    /// <summary>
    /// posConstHeight lifts a figure above the box it stands on; posConstOffset is the sideways gap
    /// each figure keeps from the centre box once it gets there.
    /// </summary>
    private const int posConstHeight = 100; //boy or lady 
    private const int posConstOffset = 30;

    public List<UIOperationChaosBelleBoxCtrl> leftBoxList = new List<UIOperationChaosBelleBoxCtrl>();
    public List<UIOperationChaosBelleBoxCtrl> rightBoxList = new List<UIOperationChaosBelleBoxCtrl>();

    /// <summary>
    /// ID of the last clicked box, sent by OnReceiveBtnClick; 0 until a box is clicked.
    /// </summary>
    private int curAwardId;
    //如果是大于等于长度，则为中间那个奖励，显示亲亲
    private int leftIndex;
    //如果是大于等于长度，则为中间那个奖励，显示亲亲
    private int rightIndex;
    /// <summary>
    /// Last clicked box; GetReceiveInfo ignores claim results until it is set.
    /// </summary>
    private UIOperationChaosBelleBoxCtrl curBoxCtrl;

    /// <summary>
    /// Replaced by each info message; the Get helpers filter it afresh on every call.
    /// </summary>
    private List<BellesAwardInfo> awardInfoList = new List<BellesAwardInfo>();

    private static UIOperationChaosBellePanel _instance;

    public static UIOperationChaosBellePanel GetInstance()
    {
        return _instance;
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // Must be set before the info callback fills boxes, since box SetInfo reads the totals
        // through GetInstance.
        _instance = this;
        OnCloseStopEffect();
        awardShowObj.SetActive(false);

        DisplayModelManager.ShowModel(-1, false, EmModelDisplayType.ChaoBelles);

        DynamicDataCenter.RequestData(EmDataType.ChaosBelleInfo, RefreshChaosBelleInfo, true);
        DynamicDataCenter.RequestData(EmDataType.ChaosBelleReceive, GetReceiveInfo, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        OnCloseStopEffect();

        DisplayModelManager.Release();

        DynamicDataCenter.RemoveCallBack(EmDataType.ChaosBelleInfo, RefreshChaosBelleInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.ChaosBelleReceive, GetReceiveInfo);
    }

    protected override void _OnResume()
    {
        base._OnResume();
        // Requests the info again on resume so totals and boxes refresh.
        ChargeCGMessage.CG_Show_Belles(true);
    }

    protected override void _OnPause()
    {
        OnCloseStopEffect();
    }

    private void OnCloseStopEffect()
    {
        if (kissEffect != null)
        {
            kissEffect.SetActive(false);
        }
        clickEffect.Stop(false);
    }

    private void GetReceiveInfo(params object[] paras)
    {
        // Claim results are ignored until a box has been clicked on this panel.
        if (paras.Length < 1 || curBoxCtrl == null)
        {
            return;
        }

        awardShowObj.SetActive(false);

        GC_Get_Belles_Award_Msg temp = (GC_Get_Belles_Award_Msg)paras[0];
        // The clicked box is updated directly; otherwise every left, right and centre box with the
        // claimed ID is marked received.
        if (temp.id == curBoxCtrl.bellesAwardInfo.id)
        {
            curBoxCtrl.bellesAwardInfo.status = (int)ChaosBelleStatusType.Received;
            curBoxCtrl.UpdateStatus();
        }
        else
        {
            var scource = leftBoxList.Where(t => t.bellesAwardInfo.id == temp.id);
            foreach (var item in scource)
            {
                item.bellesAwardInfo.status = (int)ChaosBelleStatusType.Received;
                item.UpdateStatus();
            }

            var scource2 = rightBoxList.Where(t => t.bellesAwardInfo.id == temp.id);
            foreach (var item in scource2)
            {
                item.bellesAwardInfo.status = (int)ChaosBelleStatusType.Received;
                item.UpdateStatus();
            }

            if (centerBox.bellesAwardInfo.id == temp.id)
            {
                centerBox.bellesAwardInfo.status = (int)ChaosBelleStatusType.Received;
                centerBox.UpdateStatus();
            }
        }

        List<RewardData> rewardList = new List<RewardData>();
        // Takes the reward list of the last award with the claimed ID, or an empty list when none
        // matches; the reward panel opens either way.
        for (int i = 0; i < awardInfoList.Count; i++)
        {
            if (awardInfoList[i].id == temp.id)
            {
                rewardList = awardInfoList[i].rewardList;
            }
        }

        UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", new object[] { rewardList });
    }

    private void RefreshChaosBelleInfo(params object[] paras)
    {
        if (paras.Length < 1)
        {
            return;
        }

        GC_Show_Belles_Msg temp = (GC_Show_Belles_Msg)paras[0];

        // Totals are stored before any box is filled because each box's SetInfo reads them back.
        chargeNum = temp.recharge;
        consumeNum = temp.cost;
        lblCurChargeNum.text = string.Format(StormLocalization.Get("ChaosBelle_CurChargeNum"), chargeNum);
        lblCurConsumeNum.text = string.Format(StormLocalization.Get("ChaosBelle_CurConsumeNum"), consumeNum);
        lblActivityTime.text = string.Format("{0}-{1}", MUtils.GetTime(temp.beginTime), MUtils.GetTime(temp.endTime));

        awardInfoList = temp.list;

        // The list is sorted by rising recharge, so leftIndex ends as the count of met thresholds:
        // thresholds 100, 300, 600 with recharge 350 give leftIndex 2. leftBoxList needs at least
        // as many controls as left awards.
        if (GetLeftAwardList().Count > 0 && GetLeftAwardList() != null)
        {
            for (int i = 0; i < GetLeftAwardList().Count; i++)
            {
                BellesAwardInfo leftItem = GetLeftAwardList()[i];
                if (chargeNum >= leftItem.recharge)
                {
                    leftIndex = i + 1;
                }
                leftBoxList[i].SetInfo(leftItem, ChaosBellePosType.Left, gameObject);
            }
        }

        // Same counting for consumption; rightBoxList needs at least as many controls as right
        // awards.
        if (GetRightAwardList().Count > 0 && GetRightAwardList() != null)
        {
            for (int i = 0; i < GetRightAwardList().Count; i++)
            {
                BellesAwardInfo rightItem = GetRightAwardList()[i];
                if (consumeNum >= rightItem.cost)
                {
                    rightIndex = i + 1;
                }
                rightBoxList[i].SetInfo(rightItem, ChaosBellePosType.Right, gameObject);
            }
        }

        // Awards with both requirements zero belong to no box and are never shown.
        if (GetCenterAward() != null)
        {
            centerBox.SetInfo(GetCenterAward(), ChaosBellePosType.Center, gameObject);

            finalAwardGrid.ShowAwards(GetCenterAward().rewardList, false, false);
        }

        SetBellePos();
    }

    private void SetBellePos()
    {
        Vector3 temp;

        // The boy stands above the first box not yet reached; once all are reached he stands 30
        // left of the centre box. Example: leftIndex 2 with three boxes puts him above
        // leftBoxList[2].
        if (leftIndex < leftBoxList.Count)
        {
            temp = leftBoxList[leftIndex].transform.localPosition;
        }
        else
        {
            temp = centerBox.transform.localPosition;
            temp.x -= posConstOffset;
        }

        temp.y += posConstHeight;
        leftBoy.localPosition = temp;

        if (rightIndex < rightBoxList.Count)
        {
            temp = rightBoxList[rightIndex].transform.localPosition;
        }
        else
        {
            temp = centerBox.transform.localPosition;
            temp.x += posConstOffset;
        }

        temp.y += posConstHeight;
        rightBelles.localPosition = temp;

        // The kiss shows only when both indexes are equal and past the left list: three left and
        // three right boxes all met give 3 == 3, but three left and four right all met give no
        // kiss.
        kissEffect.SetActive(leftIndex == rightIndex && leftIndex >= leftBoxList.Count);
    }

    private BellesAwardInfo GetCenterAward()
    {
        // Null when no award needs both, which skips the centre box and final award grid.
        return awardInfoList.FirstOrDefault(temp => temp.recharge > 0 && temp.cost > 0);
    }

    private List<BellesAwardInfo> GetLeftAwardList()
    {
        List<BellesAwardInfo> awardList = awardInfoList.Where(award => award.recharge > 0 && award.cost == 0).ToList();
        // Ascending order is what lets the index of the last met threshold count the reached
        // boxes.
        awardList.Sort(new Comparison<BellesAwardInfo>(CompareToLeft));
        return awardList;
    }

    private List<BellesAwardInfo> GetRightAwardList()
    {
        List<BellesAwardInfo> awardList = awardInfoList.Where(award => award.recharge == 0 && award.cost > 0).ToList();
        awardList.Sort(new Comparison<BellesAwardInfo>(CompareToRight));
        return awardList;
    }

    private int CompareToLeft(BellesAwardInfo my, BellesAwardInfo other)
    {
        return my.recharge.CompareTo(other.recharge);
    }

    private int CompareToRight(BellesAwardInfo my, BellesAwardInfo other)
    {
        return my.cost.CompareTo(other.cost);
    }

    public void OnChargeBtnClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
    }

    /// <summary>
    /// Private but reached through SendMessage from the box controls.
    /// </summary>
    private void OnChaosBelleItemClick(UIOperationChaosBelleBoxCtrl boxCtrl)
    {
        if (boxCtrl == null) { return; }

        bool hasCenter = false;
        curBoxCtrl = boxCtrl;
        curAwardId = boxCtrl.bellesAwardInfo.id;
        curAwardDetailGrid.ShowAwards(boxCtrl.bellesAwardInfo.rewardList, false, false);

        switch (boxCtrl.posType)
        {
            case ChaosBellePosType.Left:
                // Each case enables receiving only when the box's own thresholds are met and its
                // status is 0.
                receiveBtn.isEnabled = chargeNum >= boxCtrl.bellesAwardInfo.recharge && boxCtrl.bellesAwardInfo.status == 0;
                break;
            case ChaosBellePosType.Center:
                hasCenter = true;
                // For the centre box the detail opens through the callback given to
                // clickEffect.Play instead of at once; while the effect is still playing, another
                // click starts no new callback.
                if (!clickEffect.IsPlaying)
                {
                    clickEffect.Play(0.6f, ShowAndResetPos);
                }
                receiveBtn.isEnabled = chargeNum >= boxCtrl.bellesAwardInfo.recharge && consumeNum >= boxCtrl.bellesAwardInfo.cost && boxCtrl.bellesAwardInfo.status == 0;
                break;
            case ChaosBellePosType.Right:
                receiveBtn.isEnabled = consumeNum >= boxCtrl.bellesAwardInfo.cost && boxCtrl.bellesAwardInfo.status == 0;
                break;
        }

        // A received box shows the received marker in place of the receive button.
        receiveBtn.gameObject.SetActive(boxCtrl.bellesAwardInfo.status != (int)ChaosBelleStatusType.Received);
        receivedBtn.SetActive(boxCtrl.bellesAwardInfo.status == (int)ChaosBelleStatusType.Received);

        if (!hasCenter)
        {
            ShowAndResetPos();
        }
    }

    private void ShowAndResetPos()
    {
        awardShowObj.SetActive(true);
        // Returns the detail scroll view to its start position each time it is shown.
        awardShowScroll.ResetPosition();
    }

    public void OnCloseAwardDetailBtnClick()
    {
        awardShowObj.SetActive(false);
    }

    public void OnReceiveBtnClick()
    {
        // The server's answer returns through GetReceiveInfo, which updates the boxes and shows
        // the rewards.
        ChargeCGMessage.CG_Get_Belles_Award(curAwardId);
    }

    public void OnHelpBtnClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("ChaosBelle_Help"));
    }
}
