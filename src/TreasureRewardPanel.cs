/*
 * Shows the results of a treasure draw. SetInfo stores the reward list and loads the lottery
 * template, then fills the award grid and sets up the bottom buttons. When the grid animation
 * ends, OnJumpAnimation scales the popup in. The "again" button sends a ten-draw request. Before
 * it does, CheckRemindDiamondTip checks the player's item and diamond stock. It also shares a
 * reminder flag through TreasureDataCenter.remindItemDic, so the player is asked once before
 * diamonds start being spent.
 */
using System.Collections.Generic;

public class TreasureRewardPanel : UIPanelCtrlBase
{
    public AwardGridCtrl awardCtrl;
    public FbJieSuanWinAwardGridAnimation awardGridAnimation;
    public UnityEngine.GameObject popUpObj;
    public UnityEngine.GameObject btnAgain;
    public UnityEngine.GameObject btnOK;
    /// <summary>
    /// The OK button moves to the left slot when an "again" button sits beside it. It moves to the
    /// center slot when it stands alone.
    /// </summary>
    public static UnityEngine.Vector3 OKBtnPositionLeft = new UnityEngine.Vector3(-118f, 6f, 0f);
    public static UnityEngine.Vector3 OKBtnPositionCenter = new UnityEngine.Vector3(0f, 6f, 0f);
    /// <summary>
    /// Set by SetInfo and read by every display and draw method below.
    /// </summary>
    List<LotteryRewardInfo> resultMsg;
    LotteryTemplateVO treasureTmp;
    TreasureItemData treasureData;


    public bool test;
    /// <summary>
    /// When the inspector flag test is set, this replays SetInfo with the last results and template
    /// once, then clears the flag.
    /// </summary>
    void Update()
    {
        if (test)
        {
            SetInfo(resultMsg, treasureTmp.ID);
            test = false;
        }
    }
    void InitUI()
    {

        awardGridAnimation.gameObject.SetActive(false);
    }

    protected override void _OnOpen(params object[] obj)
    {
        // Needs two arguments: the reward list and the lottery template id. A single argument
        // passes this check but is ignored by the Length >= 2 test.
        if (obj == null || obj.Length == 0)
        {
            UnityEngine.Debug.LogError("TreasureRewardPanel: no open parameters");
            return;
        }
        if (obj.Length >= 2)
            SetInfo((List<LotteryRewardInfo>)obj[0], (int)obj[1]);
    }

    protected override void _OnClose()
    {
        // Reports the close to the beginners' guide as a click on blank screen, so a guide step
        // waiting on this panel can advance.
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
    }

    #region Refresh UI

    public void SetInfo(List<LotteryRewardInfo> rewardinfo, int lotteryId)
    {
        // The grid animation object is hidden first so that ShowAwardGrid can reactivate it and
        // replay the animation on each refresh.
        InitUI();
        resultMsg = rewardinfo;
        treasureTmp = LotteryTemplateVODataCenter.GetTemplateVO(lotteryId);
        ShowTitle();
        ShowBtn();
    }
    /// <summary>
    /// 显示底部按键，取决于次数
    /// </summary>
    public void ShowBtn()
    {
        // More than one reward counts as a multi-draw, which gets the "again" button. A single
        // reward hides it and centers OK. The popup stays hidden until OnJumpAnimation runs.
        if (resultMsg.Count > 1)
        {
            btnOK.transform.localPosition = OKBtnPositionLeft;
        }
        else
        {
            btnOK.transform.localPosition = OKBtnPositionCenter;
        }
        btnAgain.SetActive(resultMsg.Count > 1);
        popUpObj.SetActive(false);
    }
    /// <summary>
    /// 显示标题
    /// </summary>
    public void ShowTitle()
    {
        SetGetMoneyNumInfo();
    }
    public void SetGetMoneyNumInfo()
    {
        if (treasureTmp != null)
        {
            // Both branches end in ShowAwardGrid, because ShowGetMoneyNum only forwards to it. The
            // treasureType 3 check picks the route, not the result.
            if (treasureTmp.treasureType == 3)
                ShowGetMoneyNum();
            else
                ShowAwardGrid();
        }
        else
            ShowAwardGrid();
    }
    #endregion

    #region show each

    public void ShowGetMoneyNum()
    {
        ShowAwardGrid();
    }
    /// <summary>
    /// 显示奖励物品列表
    /// </summary>
    public void ShowAwardGrid()
    {
        awardGridAnimation.gameObject.SetActive(true);
        awardCtrl.ShowAwards(resultMsg);
        // OnJumpAnimation is passed as the completion callback, so the popup appears only after
        // the grid animation finishes.
        awardGridAnimation.Play(OnJumpAnimation);
    }
    #endregion

    #region event from ui
    /// <summary>
    /// 关闭
    /// </summary>
    public void OnClickClose()
    {
        CloseClick();
        // After closing, the main treasure panel is told to play the luck effect.
        TreasureUIpanel.Instance.SetEffectStart();
    }
    public void OnJumpAnimation()
    {
        popUpObj.SetActive(true);
        // Scales the popup from 1% to full size. The animation is keyed by this component's
        // instance id, which lets OnDisable stop it.
        UIAnimCenter.StartAnim(this.GetInstanceID(), popUpObj.transform, UnityEngine.Vector3.one * 0.01f,
        UnityEngine.Vector3.one, CurveMethod.Scale_Appear, 0.5f);

    }
    void OnDisable()
    {
        UIAnimCenter.StopAnim(this.GetInstanceID());
    }
    /// <summary>
    /// 再次抽奖
    /// </summary>
    public void OnBtnTreasureAgainClick()
    {
        if (TreasureUIpanel.Instance != null)
        {
            // Key is template id + 10, the draw count, as TreasureItemCtrl and CheckRemindDiamondTip
            // store it.
            if (TreasureDataCenter.remindItemDic
                .ContainsKey(treasureTmp.ID + 10)
                && TreasureDataCenter.remindItemDic[treasureTmp.ID + 10] == EItemType.Diamond)
            {
                // The reminder is removed before the notice opens, so the diamond warning shows
                // once per flag. Confirming runs the ten-draw; cancelling closes this panel.
                TreasureDataCenter.remindItemDic.Remove(treasureTmp.ID + 10);
                MUtils.ShowNotice(StormLocalization.Get("TreasureUseDiamondTip"),
                        ToCGTenLottery, CloseClick, LogPanelType.type_01);
            }
            else
                ToCGTenLottery();
        }
    }
    private void ToCGTenLottery()
    {

        // A true result means a resource-source panel was opened instead, so no draw request is
        // sent.
        if (CheckRemindDiamondTip())
        {
            return;
        }

        DataEyeUtil.GetInstance().DataEyeCoinLost("Lottery", 2, treasureTmp.tenNum);
        // Requests a ten-draw for this template. The third argument is passed as true.
        LotteryCGMessage.CG_Lottery(this.treasureTmp.ID, 10, true);
    }

    /// <summary>
    /// Returns true only when it opened MaterialOriginPanel to block the draw. Short on items with
    /// diamonds allowed: it blocks only if diamonds are below tenNum, otherwise the draw goes
    /// ahead. Short on items with diamonds not allowed: it always opens the item source panel.
    /// Enough items with diamonds allowed: it flags a reminder when the rest can't cover another
    /// draw. Example: need 10, own 15, so 5 remain, which is below 10, so key ID+10 is set to
    /// Diamond.
    /// </summary>
    private bool CheckRemindDiamondTip()
    {
        int nNeedCount = treasureTmp.itemTenNum;

        int nCollectNowCount = BagDataCenter.GetItemNumByID(treasureTmp.itemID);

        if (nCollectNowCount < nNeedCount)
        {
            if (treasureTmp.isDiamond == 1)
            {
                int nCostDiamonNum = treasureTmp.tenNum;
                if (RoleDataCenter.roleInfoData.roleResBean.diamond < nCostDiamonNum)
                {
                    UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
                    return true;
                }
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", treasureTmp.itemID, treasureTmp.itemType);
                return true;
            }
        }
        else if (treasureTmp.isDiamond == 1)//可以用钻石抽奖
        {
            if (!TreasureDataCenter.remindItemDic
                        .ContainsKey(treasureTmp.ID + 10)
                        && nCollectNowCount - nNeedCount < nNeedCount)
            {
                TreasureDataCenter.remindItemDic.Add(treasureTmp.ID + 10, EItemType.Diamond);
            }
        }

        return false;
    }
    #endregion
}
