/*
 * Shows a reward popup for roulette results. _OnOpen turns the opener's reward list into
 * LotteryRewardInfo entries and stores the count and close target. It then runs one chain:
 * SetInfo, SetGetMoneyNumInfo and ShowAwardGrid fill the score icon and label, fill the award grid
 * and start its animation. When that animation ends, OnJumpAnimation scales the popup in. Closing
 * sends the stored method name to the stored receiver, and disabling the object stops the popup
 * animation keyed by this instance's ID.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 获取奖励UI
/// </summary>
public class RoulettleRewardPanel : UIPanelCtrlBase
{
    #region public members
    public AwardGridCtrl awardCtrl;
    public FbJieSuanWinAwardGridAnimation awardGridAnimation;
    public GameObject popUpObj;
    public UILabel lblMoneyGetNum;
    public UIImageCtrl itemIcon;
    public static Vector3 OKBtnPositionLeft = new Vector3(-118f, 0, 0);
    public static Vector3 OKBtnPositionCenter = new Vector3(0, 0, 0);
    #endregion
    private List<LotteryRewardInfo> resultMsg;
    #region Incoming closeMsgReceiver
    private GameObject closeMsgReceiver;
    private string closeMsgHandleFunc;
    #endregion
    private object otherInfo;

    protected override void _OnOpen(params object[] obj)
    {
        // With null or empty arguments the panel only logs an error; popUpObj is not hidden in
        // that case.
        if (obj == null || obj.Length == 0)
        {
            Debug.LogError("TreasureRewardPanel: no open parameters");
            return;
        }
        popUpObj.SetActive(false);
        // Arguments are positional: [0] is a List of RewardItemData and is cast directly, so any
        // other type throws; [1] is the value shown after "X"; [2] is the close receiver, and
        // since it is read with an as-cast, anything that is not a GameObject gives null and no
        // close message is sent; [3] is the method name. With fewer than four arguments nothing is
        // shown.
        if (obj.Length > 3)
        {
            List<RewardItemData> arr = (List<RewardItemData>)obj[0];
            if (arr != null)
            {
                List<LotteryRewardInfo> rewardArr = new List<LotteryRewardInfo>();
                foreach(RewardItemData data in arr)
                {
                    LotteryRewardInfo reward = new LotteryRewardInfo();
                    reward.itemId = data.rewardId;
                    reward.itemType = data.rewardKind;
                    reward.itemCount = data.rewardCount;
                    reward.isMessage = data.flicker;
                    rewardArr.Add(reward);
                }
                otherInfo = obj[1];
                closeMsgReceiver = obj[2] as GameObject;
                closeMsgHandleFunc = (string)obj[3];
                SetInfo(rewardArr, 0);
            }
        }
    }

    protected override void _OnClose()
    {
        if (closeMsgReceiver != null)
        {
            closeMsgReceiver.SendMessage(closeMsgHandleFunc, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void SetInfo(List<LotteryRewardInfo> rewardinfo, int lotteryId)
    {
        awardGridAnimation.gameObject.SetActive(false);
        resultMsg = rewardinfo;
        SetGetMoneyNumInfo();
    }

    public void SetGetMoneyNumInfo()
    {
        lblMoneyGetNum.gameObject.SetActive(true);
        CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo((int)EItemType.RouletteScore, 0);
        if (info != null)
        {
            itemIcon.SetImage(info.iconID);
        }

        lblMoneyGetNum.text = "X" + otherInfo.ToString();
        ShowAwardGrid();
    }

    public void ShowAwardGrid()
    {
        awardGridAnimation.gameObject.SetActive(true);
        awardCtrl.ShowAwards(resultMsg, true);
        awardGridAnimation.Play(OnJumpAnimation);
    }

    public void OnJumpAnimation()
    {
        popUpObj.SetActive(true);
		// The popup grows from 0.01 to full scale over 0.5; the animation is keyed by
		// GetInstanceID so OnDisable stops this same one.
		UIAnimCenter.StartAnim(GetInstanceID(), popUpObj.transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_Appear, 0.5f);
    }
    void OnDisable()
    {
        UIAnimCenter.StopAnim(GetInstanceID());
    }
}
